/*
 * Holds one row of the casas table as properties and loads, lists, saves and deactivates houses
 * through Basedb. The id constructor fills the properties from the row. graba sends them to the
 * spcasa_graba procedure and then writes email and fechacuota with two separate parameterised
 * updates. elimina only sets activo to 0, which hides the house from both listing methods, and
 * listings also depend on the session values in secion.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;

using Npgsql;

namespace Puerta.clase
{
    public class casas : Basedb
    {
        public long idcasa { get; set; }
        public string direccion { get; set; }
        public string tel { get; set; }
        public int categoria { get; set; }
        public string lote { get; set; }
        public string restriccion { get; set; }
        public Int16 picol { get; set; }
        public Int16 pitra { get; set; }
        public Int16 caseta { get; set; }
        public int contrato { get; set; }
        public string email { get; set; }
        public DateTime fcuota { get; set; }

        public casas()  
        {
            limpea();
        }
        /// <summary>
        /// Every property is reset first, so a missing row leaves the defaults. Values pass through
        /// ToString before conversion, so a NULL numeric or date column becomes an empty string and
        /// throws FormatException. The catch logs it; properties set before that point keep their
        /// loaded values and the rest keep their defaults.
        /// </summary>
        public casas(long idc)
        {
            string sql;
            DataTable dt = new DataTable();
            limpea();
            try
            {
                sql = "SELECT * FROM casas where idcasa=" + idc.ToString() + ";";
                dt = dtq(sql, "clsCasas");
                if (dt.Rows.Count > 0)
                {
                    idcasa = Convert.ToInt64(dt.Rows[0]["idcasa"].ToString());
                    direccion = dt.Rows[0]["direccion"].ToString();
                    tel = dt.Rows[0]["tel"].ToString();
                    categoria = Convert.ToInt32(dt.Rows[0]["categoria"].ToString());
                    lote = dt.Rows[0]["lote"].ToString();
                    restriccion = dt.Rows[0]["restriccion"].ToString();
                    picol = Convert.ToInt16(dt.Rows[0]["picol"].ToString());
                    pitra = Convert.ToInt16(dt.Rows[0]["pitra"].ToString());
                    caseta = Convert.ToInt16(dt.Rows[0]["caseta"].ToString());
                    contrato = Convert.ToInt32(dt.Rows[0]["contrato"].ToString());
                    email = dt.Rows[0]["email"].ToString();
                    fcuota = Convert.ToDateTime(dt.Rows[0]["fechacuota"].ToString());
                }
            }
            catch
                (Exception e)
            {
                string salida = e.ToString(); Seguro.Log("clscasas", salida.Trim());
            }
            
        }
        /// <summary>
        /// Defaults for a new house: id 0, which elimina treats as nothing to deactivate, picol and
        /// pitra 1, caseta and contrato 0, empty texts and a fixed default fee date.
        /// </summary>
        private void limpea()
        {
            idcasa = 0;
            direccion = "";
            tel = "";
            categoria = 0;
            lote = "";
            restriccion = "";
            picol = 1;
            pitra = 1;
            caseta = 0;
            contrato = 0;
            email = "";
            fcuota = Convert.ToDateTime("2050/01/01");
        }
        /// <summary>
        /// Splits the search at its first space, as the driver search does. " av reforma 12 " gives
        /// %AV% and %REFORMA 12%, each matched anywhere in direccion, and empty text lists all
        /// active houses.
        /// </summary>
        public DataTable listado(string sdir1)
        {
         
            DataTable dt = new DataTable();
             sdir1 = sdir1.ToUpper();
            sdir1 = sdir1.Trim();
            string lsql, ldir2;
            int i;
            for (i = 0; i < sdir1.Length; i++)
            {
                if (sdir1.Substring(i, 1) == " ")
                { break; }
            }
            if (i >= sdir1.Length)
            { ldir2 = ""; }
            else { 
            
                 ldir2 = sdir1.Substring(i, sdir1.Length - i);
                 sdir1 = sdir1.Substring(0, i);
            
            }
            if (sdir1.Length == 0)
            {
                lsql = "select idcasa, direccion, categoria,lote from casas where activo = 1";
            }
            else
            {
                if (sdir1.Length > 0 && ldir2.Length == 0)
                {
                    lsql = "select idcasa, direccion, categoria,lote from casas where direccion ilike @dir1 and activo = 1";
                }
                else
                {
                    lsql = "select idcasa, direccion, categoria,lote from casas where direccion ilike @dir1 and direccion ilike @dir2 and activo = 1";
                }
            }
            // When secion.casetaPpal is false, only houses whose caseta equals secion.caseta are
            // listed. The filter is added before ORDER BY so that it stays in the WHERE clause.
            if (!secion.casetaPpal)
            {
                lsql = lsql + " and caseta=" +  secion.caseta.ToString(); 
            }
            lsql = lsql + " ORDER BY DIRECCION;";
            dt = dtq(lsql, "clsCasas", new NpgsqlParameter("dir1", "%" + sdir1.Trim() + "%"), new NpgsqlParameter("dir2", "%" + ldir2.Trim() + "%"));
            return dt;
        }
        /// <summary>
        /// Returns the active house with that id, with more columns than listado; a deactivated
        /// house yields no row.
        /// </summary>
        public DataTable listadoXid(long id)
        {
            DataTable dt = new DataTable();
            string lsql = "select idcasa, direccion, categoria,lote,picol,pitra,restriccion,tel,caseta,email from casas where idcasa = " + id.ToString() + " and activo=1 ORDER BY DIRECCION;";
            dt = dtq(lsql, "clsCasas");
            return dt;
        }

        /// <summary>
        /// Saves through the stored procedure, which returns the house id. Returns 0 when the
        /// address is under 4 characters or the save fails.
        /// </summary>
        public long graba()
        {
            
            try
            {
                // "AV 1" has 4 characters and is saved, while "A 1" has 3 and returns 0 before the
                // connection is opened. A null address throws here, is logged, and also returns 0.
                if (direccion.Length < 4)
                {
                    return 0;
                }
                OpenConn();
                NpgsqlTransaction tran = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand("spcasa_graba", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // idcasa is 0 for a house never saved, otherwise the id being updated. The
                // session's user and caseta are sent with it.
                cmd.Parameters.Add("widcasa", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idcasa;
                cmd.Parameters.Add("wdireccion", NpgsqlTypes.NpgsqlDbType.Varchar).Value = filtro.texto(direccion.ToUpper());                
                cmd.Parameters.Add("wtel", NpgsqlTypes.NpgsqlDbType.Varchar).Value = filtro.texto(tel.ToUpper());
                cmd.Parameters.Add("wcategoria", NpgsqlTypes.NpgsqlDbType.Integer).Value = categoria;
                cmd.Parameters.Add("wlote", NpgsqlTypes.NpgsqlDbType.Varchar).Value = filtro.texto(lote.ToUpper());
                cmd.Parameters.Add("wrestriccion", NpgsqlTypes.NpgsqlDbType.Varchar).Value = filtro.texto(restriccion.ToUpper());
                cmd.Parameters.Add("wpicol", NpgsqlTypes.NpgsqlDbType.Smallint).Value = picol;
                cmd.Parameters.Add("wpitra", NpgsqlTypes.NpgsqlDbType.Smallint).Value = pitra;
                cmd.Parameters.Add("wcaseta", NpgsqlTypes.NpgsqlDbType.Integer).Value = caseta;
                cmd.Parameters.Add("wcontrato", NpgsqlTypes.NpgsqlDbType.Integer).Value = contrato;
                cmd.Parameters.Add("widusuario", NpgsqlTypes.NpgsqlDbType.Bigint).Value = secion.idusuario;
                cmd.Parameters.Add("wcasetalog", NpgsqlTypes.NpgsqlDbType.Integer).Value = secion.caseta;

                // The procedure's scalar is converted through Int32 and becomes idcasa, which both
                // follow-up updates use in their WHERE clause.
                long lresult = Convert.ToInt32(cmd.ExecuteScalar());
                tran.Commit();
                idcasa = lresult;
                // Closed before ejecuta because ejecuta opens conn itself, so these two updates
                // run outside the committed transaction. Their errors are caught inside ejecuta,
                // so graba still returns the id.
                CloseConn();
                ejecuta("update casas set email=@email where idcasa=" + idcasa.ToString() + ";" , "clsCasas", new NpgsqlParameter("email", email ?? ""));
                // Only the date part of fcuota is stored.
                ejecuta("UPDATE casas set fechacuota=@fcuota where idcasa=" + idcasa.ToString() + ";", "clscasas", new NpgsqlParameter("fcuota", fcuota.Date));
            }
            catch (System.Exception ex)
                {
                    string lsalida = ex.ToString(); Seguro.Log("clsCasas", lsalida.Trim());
                    CloseConn();
                    return 0;
                }
            return idcasa;
        }
        public void elimina()
        {
            try
            {
                // An id below 1 means no saved house, so nothing is done.
                if (idcasa < 1) return;
                OpenConn();
                NpgsqlTransaction tran = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand("update casas set activo=0 where idcasa=" + idcasa.ToString(), conn);
                cmd.CommandType = System.Data.CommandType.Text;
                long lresult = Convert.ToInt32(cmd.ExecuteScalar());
                tran.Commit();
                CloseConn();
            }
            catch (System.Exception ex)
            {
                string salida = ex.ToString();
                Seguro.Log("clsCasa", salida.Trim());
                CloseConn();
            }
        }

    }
}
