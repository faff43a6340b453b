/*
 * Manages worker records in the trabajadores table. It loads them, lists and searches them, checks
 * that a tag number is unique, saves them through sptrabajador_graba, and changes their state:
 * active, inactive, activo 3, or moved to another house. Loading by id starts from limpea's
 * defaults and then overwrites them from the row. Tag-related state changes first clear the
 * worker's tagpi row and stamp it with a fresh tagpi_cambio_seq value, then update trabajadores.
 * Plain reads and writes use Basedb's dtq, ejecuta, OpenConn and CloseConn, while the name and
 * plate searches pass parameters through the private dtqParam. Every failure is logged with
 * Seguro.Log and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using Npgsql;

namespace Puerta.clase
{
    public class trabajadores:Basedb
    {
        #region PROPIEDADES
        public long idtrabajador { get; set; }
        public string nombre { get; set; }
        public long idcasa { get; set; }
        public string obs { get; set; }
        public short pitra { get; set; }
        public short h24 { get; set; }

        public int idfoto { get; set; }
        public int idfoto2 { get; set; }

        /// <summary>
        /// Holds the tag number: ltXtag, TagDuplicado and the tagpi updates all match on this
        /// value.
        /// </summary>
        public int passw { get; set; }

        public int oficio { get; set; }

        /// <summary>
        /// Kept as text, cut to the first 10 characters of the column value when loaded.
        /// </summary>
        public string f_alta { get; set; }
        /// <summary>
        /// Defaults to one year from now in limpea and is sent to the procedure as wf_baja.
        /// </summary>
        public DateTime f_baja { get; set; }

        public string calle { get; set; }

        public string colonia { get; set; }
        public string tel { get; set; }

        public string cp { get; set; }

        public string encargado { get; set; }

        /// <summary>
        /// Defaults to "1111111" in limpea and is saved upper-cased.
        /// </summary>
        public string dias { get; set; }

        /// <summary>
        /// graba saves this bitmap only when cambioPer is 1.
        /// </summary>
        public System.Drawing.Bitmap fotoPer { get; set; }
        public short cambioPer { get; set; }

        /// <summary>
        /// graba saves this bitmap only when cambioCred is 1, and stores it under idfoto2.
        /// </summary>
        public System.Drawing.Bitmap fotoCred { get; set; }
        public short cambioCred { get; set; }

        public short activo { get; set; }

        #endregion

        public trabajadores()
        {
            limpea();
        }

        /// <summary>
        /// limpea runs first, so a missing row leaves the defaults with idtrabajador 0. graba
        /// treats such an object as new, and elimina, atrae, boletina and activa return without
        /// doing anything. If a conversion throws partway, the fields already read keep their row
        /// values and the rest keep their defaults.
        /// </summary>
        public trabajadores(long idr)
        {
            string sql;
            DataTable resulta = new DataTable();
            limpea();
            try
            {
                sql = "SELECT * FROM trabajadores where idtrabajador =" + idr.ToString() + ";";
                resulta = dtq(sql, "clstrabajadores");
                if (resulta.Rows.Count > 0)
                {
                    idtrabajador = Convert.ToInt64(resulta.Rows[0]["idtrabajador"].ToString());
                    nombre = resulta.Rows[0]["nombre"].ToString();
                    idcasa = Convert.ToInt32(resulta.Rows[0]["idcasa"].ToString());
                    obs = resulta.Rows[0]["obs"].ToString();
                    // Substring(0, 10) throws on text shorter than 10 characters. The catch then
                    // leaves every later field at its default.
                    f_alta = resulta.Rows[0]["f_alta"].ToString().Substring(0, 10);
                    f_baja = Convert.ToDateTime(resulta.Rows[0]["f_baja"].ToString());
                    pitra = Convert.ToInt16(resulta.Rows[0]["pitra"].ToString());
                    idfoto = Convert.ToInt32(resulta.Rows[0]["idfoto"].ToString());
                    idfoto2 = Convert.ToInt32(resulta.Rows[0]["idfoto2"].ToString());
                    h24 = Convert.ToInt16(resulta.Rows[0]["h24"].ToString());
                    passw = Convert.ToInt32(resulta.Rows[0]["passw"].ToString());
                    oficio = Convert.ToInt32(resulta.Rows[0]["oficio"].ToString());
                    calle = resulta.Rows[0]["calle"].ToString();
                    colonia = resulta.Rows[0]["colonia"].ToString();
                    tel = resulta.Rows[0]["tel"].ToString();
                    cp = resulta.Rows[0]["cp"].ToString();
                    encargado = resulta.Rows[0]["encargado"].ToString();
                    dias = resulta.Rows[0]["dias"].ToString();
                    activo = Convert.ToInt16(resulta.Rows[0]["activo"].ToString());
                }
               

            }
            catch (Exception er)
            {
                string err = er.ToString();
                Seguro.Log("clstrabajadores", err.Trim());
            }

        }

        /// <summary>
        /// Sets defaults but leaves activo, fotoPer and fotoCred alone. A new object therefore has
        /// activo 0, so graba calls activa, which returns at once because idtrabajador is below 1.
        /// </summary>
        private void limpea()
        {

            this.idtrabajador = 0;
            this.nombre = "";
            this.idcasa = 0;
            this.obs = "";
            this.pitra = 1;
            h24 = 1;
            idfoto = 0;
            idfoto2 = 0;
            this.passw = 0;
            this.oficio = 0;
            this.f_alta = "";
            this.f_baja = DateTime.Now.AddYears(1);
            this.calle = "";
            this.colonia = "";
            tel = "";
            cp = "";
            encargado = "";
            dias = "1111111";

            this.cambioCred = 0;
            this.cambioPer = 0;
        }

        /// <summary>
        /// Opens the connection, attaches the given parameters, fills a table and closes. On error
        /// it logs under origen and returns whatever the table holds, usually empty.
        /// </summary>
        private DataTable dtqParam(string sql, string origen, List<NpgsqlParameter> parametros)
        {
            DataTable resulta = new DataTable();
            try
            {
                OpenConn();
                NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
                cmd.CommandType = CommandType.Text;
                foreach (NpgsqlParameter p in parametros)
                {
                    cmd.Parameters.Add(p);
                }
                NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd);
                da.Fill(resulta);
                CloseConn();
            }
            catch (Exception error)
            {
                string err = error.ToString();
                Seguro.Log(origen, err.Trim());
                CloseConn();
            }
            return resulta;
        }

        public DataTable listadoXcasa(long idcasa)
        {
            DataTable reg = new DataTable();
            string sql;
            // Only active workers of that house, sorted by nombre.
            sql = "select * from trabajadores where idcasa=" + idcasa.ToString()+ " and activo=1 order by nombre";
            reg = dtq(sql, "clsTrabajadores");
            return reg;
        }

        public DataTable listadoXcasaConBajas(long idcasa)
        {
            DataTable reg = new DataTable();
            string sql;
            // Same as listadoXcasa but includes workers of every activo value.
            sql = "select * from trabajadores where idcasa=" + idcasa.ToString() + " order by nombre";
            reg = dtq(sql, "clsTrabajadores");
            return reg;
        }


        /// <summary>
        /// Returns the concepto column of the conceptos row whose idconcepto equals id.
        /// </summary>
        public DataTable residenteXid(int id)
        {
            DataTable resulta = new DataTable();
            string sql;
            sql = "select concepto from conceptos where idconcepto = " + id.ToString() + ";";
            resulta = dtq(sql, "clsTrabajadores");
            return resulta;
        }

        /// <summary>
        /// Splits the upper-cased input at its first space and matches each part case-insensitively
        /// anywhere in nombre. "juan perez" gives p1 "%JUAN%" and p2 "%PEREZ%". "JUAN DE LA" gives
        /// p2 "%DE LA%". Empty input lists all active workers.
        /// </summary>
        public DataTable ltXnombre(string sdir1)
        {
            DataTable vsql = new DataTable();
            sdir1 = sdir1.ToUpper();
            sdir1 = sdir1.Trim();
            string sql;
            List<NpgsqlParameter> parametros = new List<NpgsqlParameter>();
            int i;
            // Leaves i at the index of the first space, or at Length when there is none.
            for (i = 0; i < sdir1.Length; i++)
            {
                if (sdir1.Substring(i, 1) == " ")
                {
                    break;
                }
            }
            string vdir2;
            if (i < sdir1.Length)
            {
                // vdir2 keeps the leading space, which the Trim in the parameter removes.
                vdir2 = sdir1.Substring(i, sdir1.Length - i);
                sdir1 = sdir1.Substring(0, i);
            }
            else
            {
                vdir2 = "";
            }

            if (sdir1.Length == 0)
            {
                sql = "select * from trabajadores where activo = 1 ORDER BY nombre;";
            }
            else if (sdir1.Length > 0 && vdir2.Length == 0)
            {
                sql = "select * from trabajadores where nombre ilike @p1 and activo = 1 ORDER BY nombre";
                parametros.Add(new NpgsqlParameter("p1", "%" + sdir1.Trim() + "%"));
            }
            else
            {
                sql = "select * from trabajadores where nombre ilike @p1 and nombre ilike @p2 and activo = 1 ORDER BY nombre";
                parametros.Add(new NpgsqlParameter("p1", "%" + sdir1.Trim() + "%"));
                parametros.Add(new NpgsqlParameter("p2", "%" + vdir2.Trim() + "%"));
            }
            vsql = dtqParam(sql, "clsTrabajadores", parametros);
            return vsql;
        }


        public DataTable ltXplaca(string placa)
        {
            DataTable vsql = new DataTable();
            // The plate is passed through filtro.pl before the substring match. Only active
            // workers are returned.
            placa = filtro.pl(placa);
            string sql = "select * from trabajadores where placa ilike @placa and activo=1";
            List<NpgsqlParameter> parametros = new List<NpgsqlParameter>();
            parametros.Add(new NpgsqlParameter("placa", "%" + placa + "%"));
            vsql = dtqParam(sql, "clsTrabajadores", parametros);
            return vsql;
        }

        /// <summary>
        /// Returns an empty table without querying when filtro.entero leaves nothing. Because the
        /// joins are inner joins, a worker without a matching casa or oficio concept is not
        /// returned.
        /// </summary>
        public DataTable ltXtag(string ltag)
        {
            DataTable vsql = new DataTable();
            ltag = filtro.entero(ltag);
            if (ltag.Length > 0)
            {
                string sql = "select r.*,c.pitra as picasa,c.direccion,o.concepto oficiot from trabajadores r inner join casas c on r.idcasa=c.idcasa";
                sql += " inner join conceptos o on r.oficio=o.idconcepto";
                sql = sql + " where r.passw = " + ltag + " and r.activo=1";
                vsql = dtq(sql, "clsTrabajadores");
            }
            return vsql;
        }

        /// <summary>
        /// Valida, si el numero del tag esxt
        /// a repetido 
        /// </summary>
        /// <param name="ltag">numero de tag a probar</param>
        /// <returns></returns>
        public bool TagDuplicado(string ltag)
        {
            // A tag counts as duplicate when another active worker holds it, or when any
            // residentes row has it, whatever that row's status. An empty or zero tag returns
            // false.
            DataTable vsql = new DataTable();
            ltag = filtro.entero(ltag);
            int n = ltag.Length > 0 ? Convert.ToInt32(ltag) : 0;
            if (ltag.Length > 0 && n > 0)
            {
                // Excluding this.idtrabajador lets a worker keep its own tag when it is saved
                // again.
                string sql = "select passw from trabajadores where passw = " + n.ToString() + " and activo=1 and idtrabajador <> " + this.idtrabajador.ToString();
                vsql = dtq(sql, "clsTrabajadores");
                if (vsql.Rows.Count > 0 )
                {
                    return true;
                }
                else
                {

                    sql = "select passw from residentes where passw = " + n.ToString()+";";
                    vsql = dtq(sql, "clsTrabajadores");
                    if (vsql.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// Saves the changed photos, logs an entry for a new worker, reactivates an inactive one,
        /// then calls the procedure. On success it returns idcasa, while the id from the procedure
        /// goes into idtrabajador. It returns 0 on a short name or an error.
        /// </summary>
        public long graba()
        {
            fotos objeto = new fotos();
            long k = 0;
            //Si presenta cambio la foto la graba la clase foto
            if (cambioPer == 1)
            {
                k = objeto.grabaFoto(idfoto, fotoPer);
            }
            if (idfoto < 1)
            {
                // idfoto is an int, so the long photo id is cast down.
                idfoto = (int)k;
            }
            long j = 0;
            //Si presenta cambio la foto la graba la clase foto
            if (cambioCred == 1)
            {
                j = objeto.grabaFoto(idfoto2, fotoCred);
            }
            if (idfoto2 < 1)
            {
                idfoto2 = (int)j;
            }

            if (this.idtrabajador < 1)
            {
                ClsLog log = new ClsLog();
                // Log kind 2 is written for every save with idtrabajador below 1, before the name
                // check, so it is written even when that check then returns 0.
                log.agrega(2, "dio de alta peaton automatizado " + this.nombre + "  " + this.passw.ToString() + " permite " + this.pitra.ToString());
            }

            if (this.activo == 0)
            {
                // activa runs in its own transaction before the save. For a new worker it returns
                // at once.
                activa();
            }


            try
            {
                if (this.nombre.Length < 4)
                    return 0;
                OpenConn();

                NpgsqlTransaction rtransaction = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand("sptrabajador_graba", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("widtrabajador", NpgsqlTypes.NpgsqlDbType.Bigint).Value = this.idtrabajador;
                cmd.Parameters.Add("wnombre", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.texto(this.nombre.ToUpper());
                cmd.Parameters.Add("widcasa", NpgsqlTypes.NpgsqlDbType.Bigint).Value = this.idcasa;
                cmd.Parameters.Add("wpitra", NpgsqlTypes.NpgsqlDbType.Smallint).Value = this.pitra;
                cmd.Parameters.Add("widfoto", NpgsqlTypes.NpgsqlDbType.Integer).Value = this.idfoto;
                cmd.Parameters.Add("widfoto2", NpgsqlTypes.NpgsqlDbType.Integer).Value = this.idfoto2;
                cmd.Parameters.Add("wobs", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.texto(this.obs.ToUpper());
                cmd.Parameters.Add("wpassw", NpgsqlTypes.NpgsqlDbType.Integer).Value = this.passw;
                cmd.Parameters.Add("wcalle", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.texto(this.calle.ToUpper());
                cmd.Parameters.Add("wcolonia", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.texto(this.colonia.ToUpper());
                cmd.Parameters.Add("wtel", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.texto(this.tel.ToUpper());
                cmd.Parameters.Add("wcp", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.texto(this.cp.ToUpper());
                cmd.Parameters.Add("wencargado", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.texto(this.encargado.ToUpper());
                cmd.Parameters.Add("woficio", NpgsqlTypes.NpgsqlDbType.Integer).Value = this.oficio;
                cmd.Parameters.Add("wh24", NpgsqlTypes.NpgsqlDbType.Smallint).Value = this.h24;
                cmd.Parameters.Add("wdias", NpgsqlTypes.NpgsqlDbType.Text).Value = this.dias.ToUpper();
                cmd.Parameters.Add("wf_baja", NpgsqlTypes.NpgsqlDbType.Timestamp).Value = this.f_baja;
                // The session's user id and caseta are sent along with the worker's data.
                cmd.Parameters.Add("widusuario", NpgsqlTypes.NpgsqlDbType.Bigint).Value = secion.idusuario;
                cmd.Parameters.Add("wcasetalog", NpgsqlTypes.NpgsqlDbType.Integer).Value = secion.caseta;
                long n = Convert.ToInt32(cmd.ExecuteScalar());
                rtransaction.Commit();
                idtrabajador = n;
                CloseConn();
            }
            catch (Exception error)
            {
                string err = error.ToString();
                Seguro.Log("clsResidentes", err.Trim());
                CloseConn();
                return 0;
            }
            return idcasa;

        }


        /// <summary>
        /// Clears pi on the worker's tagpi row, stamps it with a new sequence value, then sets
        /// activo=0. These are separate statements, not one transaction, and a worker with
        /// idtrabajador below 1 is skipped.
        /// </summary>
        public void elimina()
        {
            try
            {
                if (this.idtrabajador < 1)
                    return;

                ejecuta("update tagpi set pi=0 where tag=" + this.passw.ToString() + ";", "");
                DataTable dt = new DataTable();
                // nextval hands out a new sequence number on each call. That number is written to
                // the tag's cambio column.
                dt = dtq("select nextval('tagpi_cambio_seq') cambio;", "");
                if (dt.Rows.Count > 0)
                {
                    ejecuta("update tagpi set cambio=" + Convert.ToInt64(dt.Rows[0]["cambio"].ToString()) + " where tag=" + this.passw.ToString() + ";", "");
                }

                OpenConn();

                NpgsqlTransaction rtransaction = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand("update trabajadores set activo=0 where idtrabajador=" + this.idtrabajador.ToString(), conn);
                cmd.CommandType = CommandType.Text;
                long n = Convert.ToInt32(cmd.ExecuteScalar());
                rtransaction.Commit();

                CloseConn();
            }
            catch (Exception error)
            {
                string err = error.ToString();
                Seguro.Log("clsTrabajador", err.Trim());
                CloseConn();
            }

        }

        /// <summary>
        /// Guarda un nuevo id para atraer al trabajador a una casa
        /// </summary>
        public void atrae(long idcasaNvo)
        {
            // Moves the worker to idcasaNvo. Log kind 3 is written only after the update commits.
            try
            {
                if (this.idtrabajador < 1)
                    return;

                OpenConn();

                NpgsqlTransaction rtransaction = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand("update trabajadores set idcasa=" + idcasaNvo.ToString() + " where idtrabajador=" + this.idtrabajador.ToString(), conn);
                cmd.CommandType = CommandType.Text;
                long n = Convert.ToInt32(cmd.ExecuteScalar());
                rtransaction.Commit();
                CloseConn();

                ClsLog log = new ClsLog();
                log.agrega(3, "cambio de casa trabajador " + this.nombre + "  " + this.passw.ToString());
            }
            catch (Exception error)
            {
                string err = error.ToString();
                Seguro.Log("clsTrabajador", err.Trim());
                CloseConn();
            }

        }

        /// <summary>
        /// Does the same tagpi reset as elimina, then sets activo=3 and writes the current obs
        /// through a parameter.
        /// </summary>
        public void boletina()
        {
            try
            {
                if (this.idtrabajador < 1)
                    return;

                ejecuta("update tagpi set pi=0 where tag=" + this.passw.ToString() + ";", "");
                DataTable dt = new DataTable();
                dt = dtq("select nextval('tagpi_cambio_seq') cambio;", "");
                if (dt.Rows.Count > 0)
                {
                    ejecuta("update tagpi set cambio=" + Convert.ToInt64(dt.Rows[0]["cambio"].ToString()) + " where tag=" + this.passw.ToString() + ";", "");
                }

                OpenConn();

                NpgsqlTransaction rtransaction = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand("update trabajadores set activo=3, obs=@wobs where idtrabajador=" + this.idtrabajador.ToString(), conn);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("wobs", NpgsqlTypes.NpgsqlDbType.Text).Value = this.obs;
                long n = Convert.ToInt32(cmd.ExecuteScalar());
                rtransaction.Commit();

                CloseConn();
            }
            catch (Exception error)
            {
                string err = error.ToString();
                Seguro.Log("clsTrabajador", err.Trim());
                CloseConn();
            }

        }

        /// <summary>
        /// Activa un Trabajador de baja peons
        /// </summary>
        public void activa()
        {
            // Sets activo=1 for an existing worker. graba calls it when activo is 0.
            try
            {
                if (this.idtrabajador < 1)
                    return;

                OpenConn();

                NpgsqlTransaction rtransaction = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand("update trabajadores set activo=1 where idtrabajador=" + this.idtrabajador.ToString(), conn);
                cmd.CommandType = CommandType.Text;
                long n = Convert.ToInt32(cmd.ExecuteScalar());
                rtransaction.Commit();

                CloseConn();
            }
            catch (Exception error)
            {
                string err = error.ToString();
                Seguro.Log("clsTrabajador", err.Trim());
                CloseConn();
            }

        }


        public DataTable ltTags()
        {
            DataTable vsql = new DataTable();
            // Every active worker, in no set order.
            string sql = "select * from trabajadores where activo=1";
            vsql = dtq(sql, "clsTrabajadores");
            return vsql;
        }

        public void sptrabajador_baja_fecha()
        {
            // Runs the database function through ejecuta and ignores any result.
            ejecuta("SELECT sptrabajador_baja_fecha();", "clsTrabaja");
        }


    }
}
