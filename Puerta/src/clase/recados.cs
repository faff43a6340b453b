/*
 * Keeps messages tied to a house, each with a display window from fi to ff and an activo flag.
 * Both constructors start from limpea's defaults, and the id constructor then replaces them with
 * the stored row. ltFechas lists active messages whose window contains the database's current
 * time, joined with the house address; ltCasa lists every message of one house. graba stores
 * through sprecado_graba, while updaterecado and subirbanderafotos end windows by setting ff to
 * now.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Npgsql;
namespace Puerta.clase
{
    public class recados : Basedb
    {
        public Int64 idrecado { get; set; }
        public Int64 idcasa { get; set; }
        public Int64 idusuario { get; set; }
        public string recado { get; set; }
        /// <summary>
        /// Only rows with activo 1 are listed by ltFechas.
        /// </summary>
        public short activo { get; set; }
        public DateTime fi { get; set; }    // fecha de visualización inicial
        public DateTime ff { get; set; }    // fecha de visualización final
        public DateTime fa { get; set; }    // fecha de agregado

        public recados()
        {
            limpea();
        }

        /// <summary>
        /// When no row matches, or loading fails, the object keeps the limpea defaults, including
        /// idrecado 0.
        /// </summary>
        public recados(Int64 idr)
        {
            String lsqry;
            DataTable lt = new DataTable();
            limpea();
            try
            {
                lsqry = "SELECT * FROM recados where idrecado=" + idr.ToString() + ";";
                lt = dtq(lsqry, "clsCasas");
                if (lt.Rows.Count > 0)
                {
                    idrecado = Convert.ToInt64(lt.Rows[0]["idrecado"].ToString());
                    idcasa = Convert.ToInt64(lt.Rows[0]["idcasa"].ToString());
                    idusuario = Convert.ToInt64(lt.Rows[0]["idusuario"].ToString());
                    recado = lt.Rows[0]["recado"].ToString();
                    activo = Convert.ToInt16(lt.Rows[0]["activo"].ToString());
                    fi = Convert.ToDateTime(lt.Rows[0]["fi"].ToString());
                    ff = Convert.ToDateTime(lt.Rows[0]["ff"].ToString());
                    fa = Convert.ToDateTime(lt.Rows[0]["fa"].ToString());
                }
            }
            catch (Exception ex)
            {
                var msg = ex.ToString();
                Seguro.Log("clscasas", msg.Trim());
            }
        }

        /// <summary>
        /// All three dates get the same current time, so a new message keeps a zero-length window
        /// until fi and ff are set.
        /// </summary>
        void limpea()
        {
            idrecado = 0;
            idcasa = 0;
            idusuario = 0;
            activo = 1;
            recado = "";
            fi = DateTime.Now;
            ff = DateTime.Now;
            fa = DateTime.Now;
        }

        

        /// <summary>
        /// A row is listed when fi &lt;= now &lt;= ff and activo = 1, with now taken from the
        /// database clock. Example: fi yesterday and ff tomorrow is listed; ff an hour ago is not.
        /// Rows are ordered by fi, then idrecado.
        /// </summary>
        public DataTable ltFechas(Int64 idcasa, DateTime fi, DateTime ff)
        // ***********************************************
        {
            DataTable lt = new DataTable();
            OpenConn();
            try
            {
                String lsqry = "select recados.*, casas.direccion FROM casas INNER JOIN recados ON casas.idcasa = recados.idcasa";
                lsqry = lsqry + " where  recados.fi <=  ('now'::text)::timestamp without time zone";
                lsqry = lsqry + " AND recados.ff >=  ('now'::text)::timestamp without time zone and recados.activo = 1 ";
                // An idcasa of 0 or less leaves out the house filter and lists every house.
                if (idcasa > 0)
                    lsqry = lsqry + " AND recados.idcasa =" + idcasa.ToString();
                lsqry = lsqry + " ORDER BY recados.fi, recados.idrecado;";
                var Com1 = new NpgsqlCommand(lsqry, conn);
                Com1.Parameters.Add("fi", NpgsqlTypes.NpgsqlDbType.Timestamp).Value = fi;
                Com1.Parameters.Add("ff", NpgsqlTypes.NpgsqlDbType.Timestamp).Value = ff;
                NpgsqlDataAdapter da = new NpgsqlDataAdapter(Com1);
                da.Fill(lt);
            }
            catch (Exception ex)
            {
                var msg = ex.ToString();
                Seguro.Log("clsRecados", msg.Trim());
            }
            CloseConn();
            return (lt);
        }

        /// <summary>
        /// Lists all messages of the house, including inactive and expired ones, newest fi first.
        /// </summary>
        public DataTable ltCasa(Int64 idcasa)
        // ***********************************
        {
            DataTable lt = new DataTable();
            OpenConn();
            try
            {
                String lsqry = "select * from recados ";
                lsqry = lsqry + " where idcasa =" + idcasa.ToString();
                lsqry = lsqry + " ORDER BY recados.fi desc, recados.idrecado;";
                NpgsqlDataAdapter da = new NpgsqlDataAdapter(lsqry, conn);
                da.Fill(lt);
            }
            catch (Exception ex)
            {
                var msg = ex.ToString();
                Seguro.Log("clsRecados", msg.Trim());
            }
            CloseConn();
            return (lt);
        }

        

        /// <summary>
        /// Saves the message upper-cased and passed through filtro.texto. Returns the stored id, or
        /// 0 for text shorter than 4 characters or a failed save.
        /// </summary>
        public Int64 graba()
        {
            try
            {
                // The length check uses the raw text, before upper-casing and filtro.texto.
                if (recado.Length < 4) return (0);
                OpenConn();
                NpgsqlTransaction TR1 = conn.BeginTransaction();
                NpgsqlCommand Com1;

                Com1 = new NpgsqlCommand("sprecado_graba", conn);
                Com1.CommandType = CommandType.StoredProcedure;
                Com1.Parameters.Add("widrecado", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idrecado;
                Com1.Parameters.Add("widcasa", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idcasa;
                Com1.Parameters.Add("widusuario", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idusuario;
                Com1.Parameters.Add("wrecado", NpgsqlTypes.NpgsqlDbType.Text).Value =filtro.texto( recado.ToUpper());
                Com1.Parameters.Add("wactivo", NpgsqlTypes.NpgsqlDbType.Smallint).Value = activo;
                Com1.Parameters.Add("wfi", NpgsqlTypes.NpgsqlDbType.Timestamp).Value = fi;
                Com1.Parameters.Add("wff", NpgsqlTypes.NpgsqlDbType.Timestamp).Value = ff;
                Com1.Parameters.Add("wfa", NpgsqlTypes.NpgsqlDbType.Timestamp).Value = fa;

                // The scalar result becomes idrecado, so the object then refers to the stored row.
                var id2 = Convert.ToInt64(Com1.ExecuteScalar());
                TR1.Commit();
                idrecado = id2;
                CloseConn();
            }
            catch (Exception ex)
            {
                var msg = ex.ToString();
                Seguro.Log("clsRecados", msg.Trim());
                CloseConn();
                return (0);
            }
            return (idrecado);
        }
        /// <summary>
        /// The parameter hides the idrecado property, so the row updated is the one passed in.
        /// Setting ff to now drops the message from ltFechas once the current time passes it.
        /// Errors close the connection and are otherwise ignored.
        /// </summary>
        public void updaterecado(Int64 idrecado)
        {
            try
            {
                OpenConn();
                NpgsqlTransaction TR1 = conn.BeginTransaction();
                NpgsqlCommand Com1;
                Com1 = new NpgsqlCommand("update recados set ff = ('now'::text)::timestamp without time zone where idrecado = " + idrecado + ";", conn);
                Com1.CommandType = CommandType.Text;
                var id2 = Convert.ToInt32(Com1.ExecuteScalar());
                TR1.Commit();
                CloseConn();
            }
            catch { CloseConn(); }

        }
        /// <summary>
        /// Updates every row with tipo 15 and concepto BACKUPFOTOS, not this instance's message.
        /// There is no try block, so errors reach the caller.
        /// </summary>
        public void subirbanderafotos()
        {
            OpenConn();
            NpgsqlTransaction TR1 = conn.BeginTransaction();
            NpgsqlCommand Com1;

            Com1 = new NpgsqlCommand("update recados set ff=('now'::text)::timestamp without time zone where tipo=15 and concepto='BACKUPFOTOS'", conn);
            Com1.CommandType = CommandType.Text;
            Com1.ExecuteScalar();
            TR1.Commit();
            CloseConn();
        }
    }
}
