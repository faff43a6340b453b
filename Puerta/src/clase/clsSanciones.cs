/*
 * Loads, lists, saves and soft-deletes fines in the sanciones table through Basedb's dtq and
 * ejecuta. The parameterless constructor starts from cleared defaults, while the id constructor
 * fills the fields from the stored row through Carga. GrabaSanciones chooses between update and
 * insert by _id, and after an insert it reloads the new row, so a later save on the same object
 * becomes an update. EliminaSanciones and FolioDuplicado both key on the _id of the fine currently
 * held.
 */
using System;
using System.Data;
using System.Linq;

namespace Puerta.clase
{
    /// <summary>
    /// Fine on a vehicle. activo means 1 = fine, 2 = paid, 3 = cancelled and 0 = deleted.
    /// </summary>
    public class clsSanciones:Basedb
    {
        /// <summary>
        /// Zero marks a fine that has not been saved yet. It changes only in Carga and Limpia,
        /// since the id property has no setter.
        /// </summary>
        long _id;
        int _idvehiculo;
        int _idusuario;
        DateTime _fi;
        DateTime _ff;
        string _recado;
        short _activo;
        int _ingresos;
        int _folio;
        DateTime _fa;

        public clsSanciones() {
            Limpia();
        }
        /// <summary>
        /// Resets every field. activo starts at 1, so a new fine is active, and the three dates
        /// take the current time.
        /// </summary>
        private void Limpia()
        {
            _id = 0;
            _idvehiculo = 0;
            _idusuario = 0;
            _fi = DateTime.Now;
            _ff = DateTime.Now;
            _recado = "";
            _activo = 1;
            _ingresos = 0;
            _folio = 0;
            _fa = DateTime.Now;
        }
        public clsSanciones(long id)
        {
            // An id with no row loads the cleared defaults, so id stays 0.
            Carga(id);
        }
        /// <summary>
        /// Copies every column of the row into the fields by converting its text form. Reading an
        /// id with no row goes through Limpia, which also sets _id back to 0.
        /// </summary>
        private void Carga(long id)
        {
            DataTable dt = new DataTable();
            string sql = "select * from sanciones where id=" + id.ToString() + ";";
            dt = dtq(sql, "clsSanciones");
            if (dt.Rows.Count > 0)
            {
                this._id = Convert.ToInt64(dt.Rows[0]["id"].ToString());
                this._idvehiculo = Convert.ToInt32(dt.Rows[0]["idvehiculo"].ToString());
                this._idusuario = Convert.ToInt32(dt.Rows[0]["idusuario"].ToString());
                this._fi = Convert.ToDateTime(dt.Rows[0]["fi"].ToString());
                this._ff = Convert.ToDateTime(dt.Rows[0]["ff"].ToString());
                this._recado = dt.Rows[0]["recado"].ToString();
                this._activo = Convert.ToInt16(dt.Rows[0]["activo"].ToString());
                this._ingresos = Convert.ToInt32(dt.Rows[0]["ingresos"].ToString());
                this._folio = Convert.ToInt32(dt.Rows[0]["folio"].ToString());
                this._fa = Convert.ToDateTime(dt.Rows[0]["fa"].ToString());
            }
            else
            {
                Limpia();
            }
        }
        /// <summary>
        /// Only recado goes through this quoting, because the other values are numbers or formatted
        /// dates. For example, it's becomes it''s.
        /// </summary>
        static string sqlTexto(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }
        /// <summary>
        /// Read-only, so callers cannot pick between update and insert themselves.
        /// </summary>
        public long id
        {
            get { return this._id; }
        }
        public int idvehiculo
        {
            get { return this._idvehiculo; }
            set { this._idvehiculo = value; }
        }
        public int idusuario
        {
            get { return this._idusuario; }
            set
            {
                this._idusuario = value;
            }
        }
        public DateTime fi
        {
            get { return this._fi; }
            set { this._fi = value; }
        }
        public DateTime ff
        {
            get { return this._ff; }
            set { this._ff = value; }
        }
        public string recado
        {
            get { return this._recado; }
            set { this._recado = value; }
        }
        public short activo
        {
            get { return this._activo; }
            set { this._activo = value; }
        }
        public int ingresos
        {
            get { return this._ingresos; }
            set { this._ingresos = value; }
        }
        public int folio
        {
            get { return this._folio; }
            set { this._folio = value; }
        }
        public DateTime fa
        {
            get { return this._fa; }
            set { this._fa = value; }
        }

        /// <summary>
        /// Lita general
        /// </summary>
        public DataTable ltSanciones()
        {

            DataTable dt = new DataTable();
            // Only fines with activo=1 are listed; paid, cancelled and deleted ones are left out.
            string sql = "select * from sanciones where activo=1 order by id;";            
            dt = dtq(sql, "clsSanciones");
            return dt;
        }
        /// <summary>
        /// Unlike ltSanciones, there is no activo filter here, so paid, cancelled and deleted fines
        /// with this id are returned too.
        /// </summary>
        public DataTable bqSanciones(long id)
        {
            DataTable dt = new DataTable();
            string sql = "select * from sanciones where id=" + id.ToString() + " order by id;";
            dt = dtq(sql, "clsSanciones");
            return dt;
        }
        /// <summary>
        /// Returns every fine of the vehicle whatever its state, with activo shown through the tipo
        /// label.
        /// </summary>
        public DataTable bqSancionesXvehiculo(long idvehiculo)
        {
            DataTable dt = new DataTable();
            // ff is shown only for paid fines (activo=2). tipo turns activo into a label, and any
            // other value gives null.
            string sql = "select id, idvehiculo, idusuario, fi, case when activo=2 then ff else null end ff, recado, case when activo=1 then 'MULTA' when activo=2 then 'PAGADA' when activo=3 then 'CANCELADA' else null end tipo, ingresos,  folio, fa from sanciones where idvehiculo=" + idvehiculo.ToString() + " order by id;";
            dt = dtq(sql, "clsSanciones");
            return dt;
        }
        
        /// <summary>
        /// Graba registro de Sanciones
        /// </summary>
        public void GrabaSanciones()
        {
            string sql = "";
            DataTable dx = new DataTable();
            // A positive id updates the existing row. id 0 inserts a new one.
            if (this._id > 0)
            {

                // fi and ff are formatted to the hour, so minutes and seconds are dropped;
                // 14:37:52 is stored as 14:00:00. fa is not written, so the stored value stays as
                // it is.
                sql = "update sanciones set " +
                    " idvehiculo= " + _idvehiculo .ToString()+ "::integer,"+
                    " idusuario= " + _idusuario.ToString() + "::integer,"+
                    " fi= '" + this._fi .ToString ("yyyy/MM/dd HH:00:00") +"'::timestamp,"+
                    " ff= '" + this._ff.ToString("yyyy/MM/dd HH:00:00") + "'::timestamp," +
                    " recado= '" + sqlTexto(this._recado) + "',"+
                    " activo= " + this._activo.ToString() + "::smallint," +
                    " ingresos= " + this._ingresos.ToString() + "::integer," +
                    " folio= " + this._folio.ToString() + "::integer" +
                " where id =" + this._id.ToString() + ";";
                ejecuta(sql, "clsSanciones");
            }
            else
            {

                // This uses the same hour truncation as the update. fa is left out of the column
                // list, so its stored value comes from the table, not from this object.
                sql = "insert into sanciones ( idvehiculo,  idusuario,  fi,  ff,  recado,  activo,  ingresos,  folio) values (" +
                    this._idvehiculo.ToString() + "::integer," +
                    this._idusuario.ToString() + "::integer," +
                    "'" + this._fi.ToString( "yyyy/MM/dd HH:00:00") + "'::timestamp," +
                    "'" + this._ff.ToString("yyyy/MM/dd HH:00:00") + "'::timestamp," +
                    "'" + sqlTexto(this._recado) + "'," +
                    this._activo.ToString() + "::smallint," +
                    this._ingresos.ToString() + "::integer," +
                    this._folio.ToString() + "::integer) returning id;";
                // The insert returns the new row's own id.
                dx = dtq(sql, "clsSanciones");                
                // Reloading sets _id to the new positive id and replaces the fields with what was
                // stored, including the truncated hours and fa.
                Carga(Convert .ToInt64 (dx.Rows[0][0].ToString()));

            }
        }
      
        /// <summary>
        /// Soft delete: the row is kept with activo=0, which ltSanciones then leaves out.
        /// </summary>
        public void EliminaSanciones()
        {
            string sql = "";
            sql = "update sanciones set activo=0  where id =" + this._id.ToString() + ";";
            ejecuta(sql, "clsSanciones");
            // Keeps the object in step with the row, so saving it again writes activo 0 instead of
            // the earlier state.
            this._activo = 0;
        }

        /// <summary>
        /// True only when another fine already holds the same positive folio. Deleted and cancelled
        /// fines count as well, since activo is not filtered.
        /// </summary>
        public bool FolioDuplicado(string lfolio)
        {
            DataTable dt = new DataTable();
            // The folio is reduced to digits before conversion; with none it is 0.
            lfolio = filtro.entero(lfolio);
            int folio = lfolio.Length > 0 ? Convert.ToInt32(lfolio) : 0;
            // An empty or zero folio returns false without querying, so fines without a folio
            // never clash with each other.
            if (lfolio.Length > 0 && folio>0)
            {
                // The current fine's own id is excluded, so saving it again does not count as a
                // duplicate. A new fine uses id 0, which excludes no row.
                string sql = "select folio from sanciones where folio = " + folio.ToString() + " and id <> " + this.id.ToString();
                dt = dtq(sql, "clsSancion");
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
