/*
 * Loads one row of the usuarios table into this object's properties, lists users, and saves a user
 * through the spusuario_graba stored procedure. The constructor fills the properties from the
 * first matching row, or sets fixed defaults when there is none. graba first hands a changed photo
 * to the fotos class, then sends every property to the procedure inside a transaction and keeps
 * the id it returns. Queries and the connection come from Basedb through dtq, OpenConn, CloseConn
 * and conn. Failures are logged through Seguro.Log and not rethrown.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using Npgsql;

namespace Puerta.clase
{
    public class Usuario : Basedb
    {
        public long idusuario { get; set; }
        public string nombre { get; set; }
        public string permiso { get; set; }
        public string com { get; set; }
        public string passw { get; set; }
        public long idfoto { get; set; }
        public short muestra { get; set; }
        public System.Drawing.Bitmap fotoPer { get; set; }
        public short cambioPer { get; set; }

        /// <summary>
        /// idusuario is set before the query, so it still holds the requested id if the lookup
        /// throws. A missing row leaves it at -1.
        /// </summary>
        public Usuario(long id)
        {
            DataTable vsql = new DataTable();
            try
            {
                this.idusuario = id;
                string sql = "select * from usuarios where idusuario=" + id.ToString() + ";";
                vsql = dtq(sql, "clsCasas");
                if (vsql.Rows.Count > 0)
                {
                    this.idusuario = id;
                    this.nombre = vsql.Rows[0]["nombre"].ToString();
                    this.permiso = vsql.Rows[0]["permiso"].ToString();
                    this.com = vsql.Rows[0]["com"].ToString();
                    this.passw = vsql.Rows[0]["passw"].ToString();
                    // The activo column is read into muestra, and graba writes muestra back as
                    // wactivo.
                    this.muestra = Convert.ToInt16(vsql.Rows[0]["activo"].ToString());
                    this.idfoto = Convert.ToInt64(vsql.Rows[0]["idfoto"].ToString());
                }
                else
                {
                    // With no matching row, idusuario -1 and the literal defaults below are used.
                    this.idusuario = -1;
                    this.nombre = "";
                    this.permiso = "00000000000000000";
                    this.com = "";
                    this.passw = "";
                    muestra = 1;
                    this.idfoto = 0;
                }
                // Resetting cambioPer means a freshly loaded user never resaves its photo unless a
                // caller sets the flag to 1.
                this.cambioPer = 0;
            }
            catch (Exception er)
            {
                string err = er.ToString();
                // The error text is cut to at most 160 characters, so a 500-character trace logs
                // only its first 160.
                Seguro.Log("clsUsuario", err.Substring(0, Math.Min(160, err.Length)));
            }
        }

        /// <summary>
        /// Returns only users with activo=1, sorted by nombre.
        /// </summary>
        public DataTable listaDT()
        {
            DataTable vsql = new DataTable();
            string sql = "select * from usuarios where activo=1 order by nombre";
            vsql = dtq(sql, "clsUsuario");
            return vsql;
        }

        /// <summary>
        /// Includes inactive users but leaves out idusuario 0 and 1.
        /// </summary>
        public DataTable ltconBajas()
        {
            DataTable vsql = new DataTable();
            string sql = "select * from usuarios where idusuario>1 order by nombre";
            vsql = dtq(sql, "clsUsuario");
            return vsql;
        }



        /// <summary>
        /// Returns the id from the procedure. It returns 0 when nombre has fewer than 4 characters
        /// or the save throws. The photo step runs before the name check and outside the try.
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
            // A new photo id is adopted only when the user had none. If cambioPer is 0, k stays 0,
            // so an idfoto below 1 becomes 0.
            if (idfoto < 1)
            {
                idfoto = k;
            }

            try
            {
                // A short name returns 0 before any connection is opened.
                if (this.nombre.Length < 4)
                    return 0;
                OpenConn();

                NpgsqlTransaction rtransaction = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand("spusuario_graba", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("id", NpgsqlTypes.NpgsqlDbType.Bigint).Value = this.idusuario;
                cmd.Parameters.Add("wnombre", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.texto(this.nombre.ToUpper());
                cmd.Parameters.Add("wpermiso", NpgsqlTypes.NpgsqlDbType.Text).Value = this.permiso;
                cmd.Parameters.Add("wpassw", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.pl(this.passw);
                cmd.Parameters.Add("wcom", NpgsqlTypes.NpgsqlDbType.Text).Value = filtro.texto(this.com.ToUpper());
                cmd.Parameters.Add("widfoto", NpgsqlTypes.NpgsqlDbType.Bigint).Value = this.idfoto;
                cmd.Parameters.Add("wactivo", NpgsqlTypes.NpgsqlDbType.Smallint).Value = this.muestra;
                // The scalar result becomes idusuario, for both new and existing users.
                long n = Convert.ToInt32(cmd.ExecuteScalar());
                rtransaction.Commit();
                idusuario = n;
                CloseConn();
            }
            catch (Exception error)
            {
                string err = error.ToString();
                Seguro.Log("clsUsuariod", err.Trim());
                CloseConn();
                return 0;
            }
            return this.idusuario;

        }

    }
}
