/*
 * Stores and looks up vehicle drivers in the conductor table through Basedb's shared connection.
 * Some methods build commands on conn directly and others go through dtq. agregaExistente mixes
 * both: it reads a driver with dtq, which leaves conn closed, and only then opens conn for the
 * insert. Numeric ids are written into the SQL text while names go in as bound parameters, and
 * database errors are logged, not rethrown.
 */
using System;
using System.Data;
using Npgsql;
namespace Puerta.clase
{
    class Conductor: Basedb
    {
        /// <summary>
        /// A null name is stored as an empty string, and this insert sets no photo columns.
        /// </summary>
        public void agrega(long idvehiculo, string nombre)
        {
            try
            {
                OpenConn();
                string lsql = "insert into conductor (conductor, idvehiculo) values (@nombre," + idvehiculo.ToString() + ");";
                NpgsqlCommand cmd = new NpgsqlCommand(lsql, conn);
                cmd.Parameters.AddWithValue("nombre", nombre ?? "");
                int lresult = cmd.ExecuteNonQuery();
                CloseConn();
            }
            catch (System.Exception ex)
            {
                string salida = ex.ToString();
                // Only the first 60 characters of the exception text are logged. Math.Min keeps
                // Substring in range for shorter texts, so a 40-character text is logged whole.
                Seguro.Log("clsConductor", salida.Substring(0, Math.Min(60, salida.Length))); 
                CloseConn();
            }
        }

        /// <summary>
        /// Copies an existing driver to another vehicle: the new row gets the old row's name and
        /// both photo ids, so the two rows share photos. With no row for idconductor, Rows[0]
        /// throws and the failure is only logged.
        /// </summary>
        public void agregaExistente(long idvehiculo, long idconductor)
        {
            try
            {
                DataTable dt = new DataTable();
                string lsql = "";
                lsql = "select * from conductor where idconductor =" + idconductor.ToString() + ";";
                dt = dtq(lsql, "clsconductor");
                OpenConn();
                lsql = "insert into conductor (conductor, idvehiculo,idfoto1,idfoto2) values (@nombre," + idvehiculo.ToString() + ",@idfoto1,@idfoto2);";
                NpgsqlCommand cmd = new NpgsqlCommand(lsql, conn);
                cmd.Parameters.AddWithValue("nombre", dt.Rows[0]["conductor"].ToString());
                cmd.Parameters.AddWithValue("idfoto1", dt.Rows[0]["idfoto1"]);
                cmd.Parameters.AddWithValue("idfoto2", dt.Rows[0]["idfoto2"]);
                int lresult = cmd.ExecuteNonQuery();

                CloseConn();
            }
            catch (System.Exception ex)
            {
                string salida = ex.ToString();
                Seguro.Log("clsConductor", salida.Substring(0, Math.Min(60, salida.Length))); 
                CloseConn();
            }
        }
        /// <summary>
        /// The name must match exactly, with case, within one vehicle. A failed query yields an
        /// empty table and so false.
        /// </summary>
        public bool duplicado(long idvehiculo, string nombre)
        {
            DataTable dt = new DataTable();
            string lsql = "SELECT idconductor FROM conductor where idvehiculo = " + idvehiculo.ToString() + " and conductor = @nombre;";
            dt = dtq(lsql, "clsConductor", new NpgsqlParameter("nombre", nombre ?? ""));
            if (dt.Rows.Count > 0)
            {
                return true;

            }else
            {
                return false;
            }
        }
        /// <summary>
        /// Splits the upper-cased, trimmed text at its first space, so "juan perez lopez" gives
        /// %JUAN% and %PEREZ LOPEZ%, and both must match somewhere in the name via ilike. Drivers
        /// of vehicle id are left out, except for empty text, which lists every driver. A null text
        /// throws before any query.
        /// </summary>
        public DataTable ltXnombre(string sdir1, long id)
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
            else
            {
                ldir2 = sdir1.Substring(i, sdir1.Length - i);
                sdir1 = sdir1.Substring(0, i);

            }
            if (sdir1.Length == 0)
            {
                lsql = "select * from conductor ORDER BY conductor;";
            }
            else
            {
                if (sdir1.Length > 0 && ldir2.Length == 0)
                {
                    lsql = "select * from conductor where conductor ilike @nom1 and idvehiculo !=" + id.ToString() + " ORDER BY conductor;";
                }
                else
                {
                    lsql = "select * from conductor where conductor ilike @nom1 and conductor ilike @nom2 and idvehiculo !=" + id.ToString() + "  ORDER BY conductor;";
                }
            }
            dt = dtq(lsql, "clsconductor", new NpgsqlParameter("nom1", "%" + sdir1.Trim() + "%"), new NpgsqlParameter("nom2", "%" + ldir2.Trim() + "%"));
            return dt;
        }
        public void estausConductor(long idc,int st)
        {
            string lsql = "";
            try
            {
                OpenConn();
                lsql = "update conductor set estatus=" + st.ToString() + " where idconductor=" + idc.ToString() + ";";
                NpgsqlCommand cmd = new NpgsqlCommand(lsql, conn);
                int lresult = cmd.ExecuteNonQuery();

                CloseConn();
            }
            catch (System.Exception ex)
            {
                string salida = ex.ToString();
                Seguro.Log("clsConductor", salida.Trim());
                 
            }

        }
        public DataTable ConductorXid(long idc)
        {
            DataTable dt = new DataTable();
            string lsql = "";
            lsql = "select * from conductor where idconductor =" + idc.ToString() + ";";
            dt = dtq(lsql, "clsconductor");
          
            return dt;
        }

    }
}
