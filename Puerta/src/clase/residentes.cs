/*
 * Holds one resident's row and runs every query and update this screen needs for the residentes
 * table. The constructor that takes an id loads one row into the properties. graba saves those
 * properties through the spresidente_graba procedure and writes the returned key back into
 * idresidente. The list and search methods return DataTables, either from the inherited dtq or
 * from the local dtqParam, which binds values. elimina, bloquea and residente_baja_fecha first
 * write a fresh tagpi_cambio_seq value and a pi code into tagpi before touching residents. Errors
 * are logged through Seguro.Log and swallowed, so callers see an empty table, a 0 result or
 * unchanged properties.
 */
using System;
using System.Linq;
using System.Data;
using Npgsql;
using System.Windows.Forms;
using System.Drawing;

namespace Puerta.clase
{
    public class residentes : Basedb
    {
        /// <summary>
        /// Key of the loaded row; 0 means no row, and graba, elimina and atrae test it against 1.
        /// </summary>
        public long idresidente { get; set; }
        public string nombre { get; set; }
        public long idcasa { get; set; }
        public string auto { get; set; }
        public string placa { get; set; }
        public string obs { get; set; }
       
        /// <summary>
        /// Defaults to 1. bloquea sets it to 2 in the table, and ltXsinEntrar and
        /// residente_baja_fecha only consider rows where it is 1.
        /// </summary>
        public short picol { get; set; }
        public int idfoto { get; set; }
        /// <summary>
        /// Defaults to 1; listadoXcasaMuestra returns only rows where the column is 1.
        /// </summary>
        public short muestra { get; set; }
        /// <summary>
        /// Tag number, matched against tagpi.tag, asiste.passw and trabajadores.passw; 0 by
        /// default, and ltXsinEntrar skips rows where it is not above 0.
        /// </summary>
        public long passw { get; set; }
        /// <summary>
        /// limpea does not set it, so it stays null unless a row is loaded.
        /// </summary>
        public  string f_alta { get; set; }
        /// <summary>
        /// Sent to fotos.grabaFoto by graba only when cambioPer is 1.
        /// </summary>
        public Bitmap fotoPer { get; set; }
        /// <summary>
        /// Set to 1 to make graba store fotoPer; limpea resets it to 0.
        /// </summary>
        public  short cambioPer { get; set; }

        public residentes()
        {
            limpea();
        }
        /// <summary>
        /// Fields are read through ToString and then converted, so a null column yields an empty
        /// string and its conversion throws. The catch then leaves later fields at their limpea
        /// defaults. If no row matches, every field keeps its default.
        /// </summary>
        public residentes(long idr)
        {
            String cl;
            DataTable data = new DataTable();
            // Resetting first means a missing row or a failed conversion leaves predictable
            // defaults and not leftovers.
            limpea();
            try
            {
                cl = "SELECT * FROM residentes where idresidente =" + idr.ToString() + ";";

                data = this.dtq(cl, "clsresidentes");
                if (data.Rows.Count > 0)
                {
                    this.idresidente = Convert.ToInt64(data.Rows[0]["idresidente"].ToString());
                    this.nombre = data.Rows[0]["nombre"].ToString();
                    this.auto = data.Rows[0]["auto"].ToString();
                    this.idcasa = Convert.ToInt32(data.Rows[0]["idcasa"].ToString());
                    this.placa = data.Rows[0]["placa"].ToString();
                    this.obs = data.Rows[0]["obs"].ToString();
                    // Keeps only the first 10 characters of the column's text form; shorter text
                    // throws, so picol through passw keep their defaults.
                    this.f_alta = data.Rows[0]["f_alta"].ToString().Substring(0, 10);
                    this.picol = Convert.ToInt16(data.Rows[0]["picol"].ToString());
                    this.idfoto = Convert.ToInt32(data.Rows[0]["idfoto"].ToString());
                    this.muestra = Convert.ToInt16(data.Rows[0]["muestra"].ToString());
                    this.passw = Convert.ToInt64(data.Rows[0]["passw"].ToString());                     
                }
            }
            catch (Exception ex)
            {
                string s = ex.ToString();
                Seguro.Log("clsresidentes", s.Trim());
            }
        }

        /// <summary>
        /// f_alta and fotoPer are not reset here.
        /// </summary>
        void limpea()
        {
            this.idresidente = 0;
            this.nombre = "";
            this.auto = "";
            this.idcasa = 0;
            this.placa = "";
            this.obs = "";
            this.picol = 1;
            this.idfoto = 0;
            this.muestra = 1;
            this.passw = 0;
            cambioPer = 0;
        }
        private DataTable dtqParam(string sql, params string[] valores)
        {
            DataTable data = new DataTable();
            try
            {
                this.OpenConn();
                NpgsqlCommand cmdq = new NpgsqlCommand(sql, conn);
                for (int i = 0; i < valores.Length; i++)
                {
                    // Every value goes in as a string, which is why the callers pass LIKE patterns
                    // already wrapped in %.
                    cmdq.Parameters.AddWithValue("p" + i.ToString(), valores[i]);
                }
                NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmdq);
                da.Fill(data);
                this.CloseConn();
            }
            catch (Exception ex)
            {
                string s = ex.ToString();
                Seguro.Log("clsResidentes", s.Trim());
                this.CloseConn();
            }
            return data;
        }
        /// <summary>
        /// Returns active residents of one house, ordered by name.
        /// </summary>
        public DataTable listadoXcasa(long idcasa)
        {
            DataTable dtr = new DataTable();
            string sqlresidentes = "select * from residentes where idcasa=" + idcasa.ToString() + " and activo=1 order by nombre";
            dtr = dtq(sqlresidentes, "clsResidentes");
            return dtr;
        }
        /// <summary>
        /// Same as listadoXcasa, with the extra condition muestra=1.
        /// </summary>
        public DataTable listadoXcasaMuestra(long idcasa)
        {
            DataTable dtr = new DataTable();
            string sqlresidentes = "select * from residentes where idcasa=" + idcasa.ToString() + " and activo=1 and muestra=1 order by nombre";
            dtr = dtq(sqlresidentes, "clsResidentes");
            return dtr;
        }
        /// <summary>
        /// Reads the concepto column from the conceptos table for the given idconcepto; it does not
        /// touch residentes.
        /// </summary>
        public DataTable residenteXid(int id)
        {
            DataTable data= new DataTable();
            String sql = "select concepto from conceptos where idconcepto = "+id.ToString()+";";
            data = dtq(sql,"clsResidentes");
            return data;
        }
        /// <summary>
        /// Uppercases and trims the input, then splits it at its first space into two words that
        /// must both appear in nombre, in any order. For example, " juan perez lopez " gives sdir1
        /// "JUAN" and sdir2 " PEREZ LOPEZ", and the second pattern becomes "%PEREZ LOPEZ%" after
        /// the trim.
        /// </summary>
        public DataTable ltXnombre(string sdir1)
        {
            DataTable data = new DataTable();
            sdir1 = sdir1.ToUpper();
            sdir1 = sdir1.Trim();
            string sql;
            int ix = 0 ;
            string sdir2 ;
            // Stops at the first space; if there is none, ix ends equal to Length.
            for (ix = 0; ix < sdir1.Length; ix++)
            {
                if (sdir1.Substring(ix, 1) == " ")
                {
                    break;
                }
            }
            // sdir2 keeps its leading space here; the Trim in the dtqParam call removes it.
            if (ix < sdir1.Length)
            {
                sdir2 = sdir1.Substring(ix, sdir1.Length - ix);
                sdir1 = sdir1.Substring(0, ix);
            }
            else
            {
                sdir2 = "";
            }
            // Because of the earlier Trim, a first space can never be at index 0, so sdir1 is
            // empty only for blank input, which lists all active residents.
            if (sdir1.Length == 0)
            {
                sql = "select * from residentes where activo = 1 ORDER BY nombre;";
                data = dtq(sql,"clsResidentes");
            }
            else
            {
                if (sdir1.Length > 0 && sdir2.Length == 0)
                {
                    sql = "select * from residentes where nombre ilike @p0 and activo = 1 ORDER BY nombre;";
                    data = dtqParam(sql, "%" + sdir1.Trim() + "%");
                }
                else
                {
                    sql = "select * from residentes where nombre ilike @p0 and nombre ilike @p1 and activo = 1 ORDER BY nombre;";
                    data = dtqParam(sql, "%" + sdir1.Trim() + "%", "%" + sdir2.Trim() + "%");
                }
            }
            return data;
        }
        /// <summary>
        /// Normalizes the plate with filtro.pl, the same filter graba applies to stored plates,
        /// then matches it as a substring of active rows.
        /// </summary>
        public DataTable ltXplaca(String placa)
        {
            DataTable data = new DataTable();
            placa = filtro.pl(placa);
            string sql = "select * from residentes where placa ilike @p0 and activo=1";
            data = dtqParam(sql, "%" + placa + "%");
            return data;
        }
        /// <summary>
        /// Keeps only what filtro.entero returns. If that is empty, the result is a table with no
        /// columns. Otherwise the join adds the house's picol as picasa, along with direccion.
        /// </summary>
        public DataTable ltXtag(String ltag)
        {
            DataTable data = new DataTable();
            ltag = filtro.entero(ltag);
            if (ltag.Length>0)
            {
                string sql = "select r.*,c.picol as picasa,c.direccion from residentes r inner join casas c on r.idcasa=c.idcasa where r.passw = " + ltag + " and r.activo=1";
                data = dtq(sql, "clsResidentes");
            }
            return data;
        }
        /// <summary>
        /// Returns all active residents with every column.
        /// </summary>
        public DataTable ltTags()
        {
            DataTable data = new DataTable();
           
             string sql = "select * from residentes where activo=1";
                data = dtq(sql, "clsResidentes");
            
            return data;
        }
        /// <summary>
        /// Returns true when the tag belongs to another active resident, or to any trabajadores
        /// row. The current resident is excluded through this.idresidente, so that field must be
        /// set before calling when editing.
        /// </summary>
        public bool TagDuplicado(String ltag)
        {
            DataTable data = new DataTable();
            ltag = filtro.entero(ltag);
            string sql;
            // An empty string from filtro.entero, or a number above 4294967295, leaves 0 and
            // returns false.
            uint ltago;
            uint.TryParse(ltag, out ltago);
            if (ltag.Length > 0 && ltago != 0)
            {
                // Excluding idresidente lets a resident be saved again with its own tag. A new
                // resident has id 0, so all active rows are checked.
                sql = "select passw from residentes where passw = " + ltago.ToString() + " and activo=1 and idresidente <> " + this.idresidente.ToString();
                data = dtq(sql, "clsResidentes");
                if (data.Rows.Count > 0)
                {
                    return true;
                }
                // The trabajadores check has no activo condition, so any row with that passw
                // counts.
                sql = "select passw from trabajadores where passw = " + ltago.ToString()+";";
                data = dtq(sql, "clsResidentes");
                if (data.Rows.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }
        public bool actualizaEnPi()
        {           

            return true;
        }
        /// <summary>
        /// Computes, for each passw, the days since its latest asiste fecha, and returns active
        /// residents with picol 1, a positive tag and more than dias days. For example, a last
        /// entry 10 days ago with dias=7 is included. Tags with no asiste rows drop out of the
        /// inner join, and a dias of 0 or less returns an empty table.
        /// </summary>
        public DataTable ltXsinEntrar(int dias)
        {
            DataTable data = new DataTable();
            if (dias >0)
            {
                string sql = "select r.idresidente,c.direccion,r.nombre,r.placa,r.auto, s.dias,r.passw   from residentes r inner join casas c on r.idcasa=c.idcasa inner join (select ( now()::date - max(fecha)::date) dias, passw from asiste group by passw) s on r.passw=s.passw ";
                sql = sql + "where r.picol = 1 and r.activo=1 and r.passw>0 and dias>" + dias.ToString();
                data = dtq(sql, "clsResidentes");
            }
            return data;
        }
        /// <summary>
        /// Runs in this order: store the photo if cambioPer is 1, fill idfoto when it is below 1,
        /// log a new record, reject names under 4 characters, then call spresidente_graba in a
        /// transaction. The key the procedure returns becomes idresidente.
        /// </summary>
        public long graba()
        {
            fotos fs = new fotos();
            long idfot = 0;
            if (cambioPer == 1)
            {
                // The current idfoto is passed in; the returned id is used below only when the
                // record had no photo yet.
                idfot = fs.grabaFoto(idfoto, fotoPer);
            }
            // With no new photo, idfot stays 0, so an idfoto below 1 becomes 0.
            if (this.idfoto<1)
            {
                idfoto =  (int)idfot;

            }
            // This log entry is written before the name-length check, so a rejected save still
            // logs it.
            if (idresidente < 1)
            {
                ClsLog log = new ClsLog();
                log.agrega(3, "dio de alta vehiculo automatizado " + nombre + "  " + passw.ToString() + " permite " + picol.ToString());

            }
            try
            {
                if (nombre.Length < 4)
                    return 0;
                    // The two branches match except for wpassw, which is sent as Bigint here and
                    // as Integer in the other branch.
                    if (Program.bytes4activo)
                {
                    this.OpenConn();
                    NpgsqlTransaction Ntransaccion = conn.BeginTransaction();
                    NpgsqlCommand cmdp = new NpgsqlCommand("spresidente_graba", conn);
                    cmdp.CommandType = CommandType.StoredProcedure;
                    cmdp.Parameters.Add("widresidente", NpgsqlTypes.NpgsqlDbType.Bigint).Value = this.idresidente;
                    // Text fields are uppercased and passed through filtro.texto; the plate goes
                    // through filtro.pl.
                    cmdp.Parameters.Add("wnombre", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.texto(this.nombre.ToUpper());
                    cmdp.Parameters.Add("widcasa", NpgsqlTypes.NpgsqlDbType.Bigint).Value = this.idcasa;
                    cmdp.Parameters.Add("wauto", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.texto(this.auto.ToUpper());
                    cmdp.Parameters.Add("wplaca", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.pl(this.placa.ToUpper());                    
                    cmdp.Parameters.Add("wpicol", NpgsqlTypes.NpgsqlDbType.Smallint).Value = this.picol;
                    cmdp.Parameters.Add("widfoto", NpgsqlTypes.NpgsqlDbType.Integer).Value = this.idfoto;
                    cmdp.Parameters.Add("wobs", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.texto(this.obs.ToUpper());
                    cmdp.Parameters.Add("wmuestra", NpgsqlTypes.NpgsqlDbType.Smallint).Value = this.muestra;
                    cmdp.Parameters.Add("wpassw", NpgsqlTypes.NpgsqlDbType.Bigint).Value = this.passw;
                    // The user and booth come from secion and are sent with every save.
                    cmdp.Parameters.Add("widusuario", NpgsqlTypes.NpgsqlDbType.Bigint).Value = secion.idusuario;
                    cmdp.Parameters.Add("wcasetalog", NpgsqlTypes.NpgsqlDbType.Integer).Value = secion.caseta;
                    // The procedure's scalar result is assigned to idresidente after the commit,
                    // so a new record gets its key here.
                    long igr = Convert.ToInt32(cmdp.ExecuteScalar());
                    Ntransaccion.Commit();
                    this.idresidente = igr;                    
                    this.CloseConn();
                }
                else 
                {
                    this.OpenConn();
                    NpgsqlTransaction Ntransaccion = conn.BeginTransaction();
                    NpgsqlCommand cmdp = new NpgsqlCommand("spresidente_graba", conn);
                    cmdp.CommandType = CommandType.StoredProcedure;
                    cmdp.Parameters.Add("widresidente", NpgsqlTypes.NpgsqlDbType.Bigint).Value = this.idresidente;
                    cmdp.Parameters.Add("wnombre", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.texto(this.nombre.ToUpper());
                    cmdp.Parameters.Add("widcasa", NpgsqlTypes.NpgsqlDbType.Bigint).Value = this.idcasa;
                    cmdp.Parameters.Add("wauto", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.texto(this.auto.ToUpper());
                    cmdp.Parameters.Add("wplaca", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.pl(this.placa.ToUpper());                    
                    cmdp.Parameters.Add("wpicol", NpgsqlTypes.NpgsqlDbType.Smallint).Value = this.picol;
                    cmdp.Parameters.Add("widfoto", NpgsqlTypes.NpgsqlDbType.Integer).Value = this.idfoto;
                    cmdp.Parameters.Add("wobs", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.texto(this.obs.ToUpper());
                    cmdp.Parameters.Add("wmuestra", NpgsqlTypes.NpgsqlDbType.Smallint).Value = this.muestra;
                    cmdp.Parameters.Add("wpassw", NpgsqlTypes.NpgsqlDbType.Integer).Value = this.passw;
                    cmdp.Parameters.Add("widusuario", NpgsqlTypes.NpgsqlDbType.Bigint).Value = secion.idusuario;
                    cmdp.Parameters.Add("wcasetalog", NpgsqlTypes.NpgsqlDbType.Integer).Value = secion.caseta;
                    long igr = Convert.ToInt32(cmdp.ExecuteScalar());
                    Ntransaccion.Commit(); 
                    this.idresidente = igr; 
                    this.CloseConn();
                }

            }
            catch (Exception ex)
            {
                string s = ex.ToString();
                Seguro.Log("clsResidentes", s.Trim());
                this.CloseConn();
                return 0;
            }
            // Returns idcasa, not the saved idresidente; a name shorter than 4 characters or a
            // failed save returns 0.
            return this.idcasa;
        }
        /// <summary>
        /// Deactivates the resident in three steps. It writes a fresh cambio value to the tagpi
        /// rows for passw, sets pi to 0 for that tag, then sets activo=0 in a transaction. A
        /// resident with idresidente below 1 is left untouched.
        /// </summary>
        public void elimina()
        {
            try
            {

            
            if (this.idresidente<1)
            {
                return;
            }
            DataTable data = new DataTable();
            // One sequence value is taken and written into cambio for every tagpi row with this
            // tag.
            data = this.dtq("select nextval('tagpi_cambio_seq') cambio;", "");
            if (data.Rows.Count>0)
            {
                this.ejecuta("update tagpi set cambio=" + Convert.ToInt64(data.Rows[0]["cambio"].ToString())+" where tag=" + passw.ToString() + ";","");
            }
            // pi 0 here; bloquea writes 3 and residente_baja_fecha writes 5 or 0.
            this.ejecuta("update tagpi set pi=0 where tag=" + passw.ToString() + ";", "");
            this.OpenConn();
                NpgsqlTransaction Ntransaccion = conn.BeginTransaction();
                // RETURNING idcasa makes ExecuteScalar yield the house, which is stored into
                // idcasa.
                NpgsqlCommand cmdp = new NpgsqlCommand("update residentes set activo=0 where idresidente="+this.idresidente.ToString()+" returning idcasa", conn);
                cmdp.CommandType = CommandType.Text;
                long igr = Convert.ToInt32(cmdp.ExecuteScalar());
                Ntransaccion.Commit();
                this.idcasa = igr;                
                this.CloseConn();
            }
            catch (Exception ex)
            {
                string s = ex.ToString();
                Seguro.Log("clsResidentes", s.Trim());
                this.CloseConn();
            }

        }
        /// <summary>
        /// Blocks a tag. It writes a fresh cambio and pi=3 into tagpi, sets picol=2 on every
        /// resident with that passw whatever their activo value, and logs the block. Tags below 1
        /// are ignored. Once picol is 2, the resident no longer appears in ltXsinEntrar or
        /// residente_baja_fecha.
        /// </summary>
        public void bloquea(int itag)
        {
            try
            {

                if (itag < 1)
                {
                    return;
                }
                DataTable data = new DataTable();
                data = this.dtq("select nextval('tagpi_cambio_seq') cambio;", "");
                if (data.Rows.Count > 0)
                {
                    this.ejecuta("update tagpi set cambio=" + Convert.ToInt64(data.Rows[0]["cambio"].ToString()) + " where tag=" + itag.ToString() + ";", "");
                }
                this.ejecuta("update tagpi set pi=3 where tag=" + itag.ToString() + ";", "");
                this.OpenConn();
                NpgsqlTransaction Ntransaccion = conn.BeginTransaction();
                NpgsqlCommand cmdp = new NpgsqlCommand("update residentes set picol=2 where passw=" + itag.ToString(), conn);
                cmdp.CommandType = CommandType.Text;
                long igr = Convert.ToInt32(cmdp.ExecuteScalar());
                Ntransaccion.Commit();               
                this.CloseConn();
                ClsLog log = new ClsLog();
                log.agrega(5, "Bloqueo por dias " + itag.ToString());
            }
            catch (Exception ex)
            {
                string s = ex.ToString();
                Seguro.Log("clsResidentes", s.Trim());
                this.CloseConn();
            }

        }
        /// <summary>
        /// Moves the resident to idcasaNva and updates idcasa only after the commit succeeds, so a
        /// failure leaves the old house in the property. A resident with idresidente below 1 is
        /// ignored.
        /// </summary>
        public void atrae(long idcasaNva)
        {
            try
            {


                if (this.idresidente < 1)
                {
                    return;
                }
                this.OpenConn();
                NpgsqlTransaction Ntransaccion = conn.BeginTransaction();
                NpgsqlCommand cmdp = new NpgsqlCommand("update residentes set idcasa=" + idcasaNva.ToString() + " where idresidente=" + this.idresidente.ToString(), conn);
                cmdp.CommandType = CommandType.Text;
                long igr = Convert.ToInt32(cmdp.ExecuteScalar());
                Ntransaccion.Commit();
                this.idcasa = idcasaNva;
                this.CloseConn();

                ClsLog log = new ClsLog();
                log.agrega(3, "cambio de casa residente " + nombre + "  " + passw.ToString() + " permite " + picol.ToString());

            }
            catch (Exception ex)
            {
                string s = ex.ToString();
                Seguro.Log("clsResidentes", s.Trim());
                this.CloseConn();
            }

        }

        /// <summary>
        /// Uses one sequence value for two updates on tagpi rows of picol-1 residents, chosen by
        /// their house's fechacuota. Past dates get pi 5, and dates more than 30 days past are then
        /// set to 0. For example, a fechacuota 10 days ago ends at 5, while one 40 days ago is set
        /// to 5 and then to 0.
        /// </summary>
        public void residente_baja_fecha() 
        {
           
            DataTable data = new DataTable();
            data = this.dtq("select nextval('tagpi_cambio_seq') cambio;", "");
            // If the sequence returns no row, neither update runs.
            if (data.Rows.Count > 0)
            {
                ejecuta("UPDATE tagpi set pi=5::smallint,  cambio=" + Convert.ToInt64(data.Rows[0]["cambio"].ToString()) + " where tag in (select r.passw from residentes r inner join casas c on r.idcasa=c.idcasa where c.fechacuota<now() and r.picol=1);", "clsTrabaja");
            ejecuta("UPDATE tagpi set pi=0::smallint,  cambio=" + Convert.ToInt64(data.Rows[0]["cambio"].ToString()) + " where tag in (select r.passw from residentes r inner join casas c on r.idcasa=c.idcasa where c.fechacuota<(now() - INTERVAL '30 DAY') and r.picol=1);", "clsTrabaja");

            }              
        }
    }
}
