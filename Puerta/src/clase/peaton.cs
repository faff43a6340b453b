/*
 * Loads, searches, validates and saves people rows in the peaton table through the Basedb
 * connection helpers and the local dtqParam. The id constructor fills the properties from one row
 * and then reads the atributos value of the linked registrosp row into ultimoIngreso; when no row
 * matches it sets defaults with idpeaton -1. To save, callers set the properties, put new images
 * in fotoPer or fotoCred with the matching cambio flag at 1, check completo(), then call graba(),
 * which stores the photos through fotos before calling sppeaton_graba. estausPeaton, grabaMencion
 * and hay_comentario use the idpeaton currently held, so it must come from the constructor or
 * graba first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;

namespace Puerta.clase
{
    public class peaton : Basedb
    {
        /// <summary>
        /// Set to -1 when the constructor finds no row, and replaced by the id returned from
        /// sppeaton_graba after a successful graba.
        /// </summary>
        public Int64 idpeaton { get; set; }
        public string nombre { get; set; }
        public string empresa { get; set; }
        public Int32 idtipo { get; set; }
        /// <summary>
        /// Ids of stored photos, read from columns idfoto1 and idfoto2; completo treats a value
        /// below 1 as no photo stored yet.
        /// </summary>
        public Int64 idfotoPer { get; set; }
        public Int64 idfotoCred { get; set; }
        public Int64 idregistro { get; set; }
        public string gafete { get; set; }
        /// <summary>
        /// A value of 1 tells graba that the matching Bitmap holds a new image to save; the
        /// constructor resets both flags to 0.
        /// </summary>
        public Int16 cambioPer { get; set; }
        public Int16 cambioCred { get; set; }
        public Bitmap fotoPer { get; set; }
        public Bitmap fotoCred { get; set; }
        /// <summary>
        /// Holds the atributos value of the registrosp row for idregistro, or 0 when that row does
        /// not exist.
        /// </summary>
        public Int16 ultimoIngreso { get; set; }
        public Int16 estatus { get; set; }

        /// <summary>
        /// Any exception is logged and ends the load, so fields set before the failing conversion
        /// keep their values and the remaining ones keep their type defaults (null for strings).
        /// </summary>
        public peaton(Int64 idp)  // lee por idpeaton
        {
            String lsqry;
            DataTable lt = new DataTable();
            try
            {
                lsqry = "SELECT * FROM peaton where idpeaton=" + idp.ToString() + ";";
                lt = dtq(lsqry, "clsVehiculo");
                if (lt.Rows.Count > 0)
                {
                    idpeaton = Convert.ToInt64(lt.Rows[0]["idpeaton"].ToString());
                    nombre = lt.Rows[0]["nombre"].ToString();
                    empresa = lt.Rows[0]["empresa"].ToString();
                    idtipo = Convert.ToInt32(lt.Rows[0]["tipo"].ToString());
                    idfotoPer = Convert.ToInt64(lt.Rows[0]["idfoto1"].ToString());
                    idfotoCred = Convert.ToInt64(lt.Rows[0]["idfoto2"].ToString());
                    // Converted with ToInt32 before being widened to Int64, so only values inside
                    // the Int32 range load.
                    idregistro = Convert.ToInt32(lt.Rows[0]["idregistro"].ToString());
                    gafete = lt.Rows[0]["gafete"].ToString();
                    estatus = Convert.ToInt16(lt.Rows[0]["estatus"].ToString());
                    // Runs only after a row was found, so ultimoIngreso stays 0 for an id with no
                    // row.
                    fnultimoIngreso(Convert.ToInt64(lt.Rows[0]["idregistro"].ToString()));
                    cambioCred = 0;
                    cambioPer = 0;
                }
                else
                {
                    idpeaton = -1;
                    nombre = "";
                    empresa = "";
                    idtipo = 0;
                    idregistro = 0;
                    gafete = "";
                    idfotoPer = 0;
                    idfotoCred = 0;
                    cambioCred = 0;
                    cambioPer = 0;
                    // A person with no stored row starts with estatus 1.
                    estatus = 1;
                }
            }
            catch (Exception ex)
            {
                var msg = ex.ToString();
                // The log entry is cut to at most 160 characters.
                Seguro.Log("clsPeaton", msg.Substring(0, Math.Min(160, msg.Length)));
            }
        }

        /// <summary>
        /// Sets ultimoIngreso as a side effect instead of returning it; on an exception the field
        /// keeps its previous value.
        /// </summary>
        void fnultimoIngreso(Int64 id)  // Determina el último ingreso de la persona
        {
            String lsqry;
            DataTable lt = new DataTable();
            try
            {
                lsqry = "SELECT atributos FROM registrosp where idregistro=" + id.ToString() + ";";
                lt = dtq(lsqry, "clsVehiculo");
                if (lt.Rows.Count > 0)
                {
                    ultimoIngreso = Convert.ToInt16(lt.Rows[0]["atributos"].ToString());
                }
                else
                {
                    ultimoIngreso = 0;
                }
            }
            catch (Exception ex)
            {
                var msg = ex.ToString();
                Seguro.Log("clsVehiculo", msg.Trim());
            }
        }

        /// <summary>
        /// Returns an empty string when nothing is missing, otherwise one CRLF-ended line per
        /// missing item. A photo counts as present when its stored id is at least 1 or a new
        /// capture is flagged. Example: nombre "ANA" (3 chars), idpeaton 5, both photo ids set
        /// gives "Teclear nombre \r\n".
        /// </summary>
        public String completo()
        {
            var stp = "";
            if (nombre.Length < 4) stp = "Teclear nombre \r\n";
            if (idpeaton < 1) stp += "Seleccionar Persona \r\n";
            if (idfotoCred < 1 && cambioCred == 0) stp += "Tomar Foto credencial \r\n";
            if (idfotoPer < 1 && cambioPer == 0) stp += "Tomar Foto peaton \r\n";
            return stp;
        }

        /// <summary>
        /// Splits the upper-cased, trimmed text at its first space into two terms that must both
        /// appear in nombre. Example: "juan de la" becomes sdir1 "JUAN" and sdir2 " DE LA", trimmed
        /// to "DE LA" when bound, so "DE LA" is matched as one term. Empty input returns every row.
        /// LIKE is case-sensitive in PostgreSQL, so the upper-casing decides what matches.
        /// </summary>
        public DataTable listado(String sdir1)
        // ************************************
        {
            String lsqry;

            DataTable lt = new DataTable();

            sdir1 = sdir1.ToUpper();        // convertir lo alfabético a mayúsculas
            sdir1 = sdir1.Trim();
            var sloc = sdir1.Length;
            String sdir2;
            for (int i = 0; i < sdir1.Length; i++)
            {
                if (sdir1.Substring(i, 1) == " ")
                {
                    sloc = i;
                    break;
                }
            }
            // sloc still equals the length only when no space was found.
            if (sloc >= (sdir1.Length))
            {
                sdir2 = "";
            }
            else
            {
                sdir2 = sdir1.Substring(sloc, (sdir1.Length - sloc));
                sdir1 = sdir1.Substring(0, sloc);
            }

            if (sdir1.Length == 0)
            {
                lsqry = "select idpeaton, nombre from peaton ORDER BY nombre;";
            }
            else
            {
                if (sdir1.Length > 0 && sdir2.Length == 0)
                {
                    lsqry = "select idpeaton, nombre from peaton where nombre like @p1 ORDER BY nombre";
                }
                else
                {
                    lsqry = "select idpeaton, nombre from peaton where nombre like @p1 and nombre like @p2 ORDER BY nombre";
                }
            }
            // Both parameters are always bound; with a single term p2 becomes "%%".
            lt = dtqParam(lsqry, "clsPeaton",
                new NpgsqlParameter("p1", "%" + sdir1.Trim() + "%"),
                new NpgsqlParameter("p2", "%" + sdir2.Trim() + "%"));
            return (lt);
        }

        /// <summary>
        /// Returns every column of the matching row, or an empty table when the id does not exist.
        /// </summary>
        public DataTable bqPeatonXid(Int64 id)
        //***********************************
        {
            DataTable lt = new DataTable();
            String lsqry = "select * from peaton where idpeaton=" + id.ToString() + ";";
            lt = dtq(lsqry, "clsPeaton");
            return (lt);
        }

        /// <summary>
        /// Saves any pending photos first so that their new ids can be stored with the visitor.
        /// Returns the visitor id, or 0 for a name shorter than 4 characters or a failed save.
        /// </summary>
        public Int64 graba()       // graba la información del Peaton
        {
            fotos lfotos = new fotos();
            Int64 lifot1 = 0, lifot2 = 0;
            if (cambioPer == 1)
            {
                // grabaFoto receives the current photo id together with the image, and its return
                // value is used as the photo id to store.
                lifot1 = lfotos.grabaFoto(idfotoPer, fotoPer);
            }
            if (cambioCred == 1)
            {
                lifot2 = lfotos.grabaFoto(idfotoCred, fotoCred);
            }

            // The photo ids are replaced only when at least one of them is still unset, and only
            // for a photo that was taken again.
            if (idfotoPer < 1 || idfotoCred < 1)
            {
                // Example: idfotoPer 12, idfotoCred 0 and both photos taken again gives both new
                // ids; if both ids were already 1 or more, the returned ids are dropped and the
                // stored ids stay.
                if (cambioCred == 1) idfotoCred = lifot2;
                if (cambioPer == 1) idfotoPer = lifot1;
            }


            try
            {
                // This check runs after the photos were already saved, so a short name still
                // stores the photos but not the person.
                if (nombre.Length < 4) return (0);
                OpenConn();
                // The transaction is committed only after the stored procedure returns, so an
                // exception leaves it uncommitted.
                NpgsqlTransaction TR1 = conn.BeginTransaction();
                NpgsqlCommand Com1;

                Com1 = new NpgsqlCommand("sppeaton_graba", conn);
                Com1.CommandType = CommandType.StoredProcedure;
                Com1.Parameters.Add("widpeaton", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idpeaton;
                Com1.Parameters.Add("wnombre", NpgsqlTypes.NpgsqlDbType.Text).Value = nombre;
                Com1.Parameters.Add("wempresa", NpgsqlTypes.NpgsqlDbType.Text).Value = empresa;
                Com1.Parameters.Add("widregistro", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idregistro;
                Com1.Parameters.Add("wgafete", NpgsqlTypes.NpgsqlDbType.Text).Value = gafete;
                Com1.Parameters.Add("widfoto1", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idfotoPer;
                Com1.Parameters.Add("widfoto2", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idfotoCred;

                // The scalar result is taken as the person's id and goes through Int32.
                var id2 = Convert.ToInt32(Com1.ExecuteScalar());

                TR1.Commit();

                // Keeping the new id lets estausPeaton, grabaMencion and hay_comentario act on the
                // saved row.
                idpeaton = id2;
                CloseConn();

            }
            catch (Exception ex)
            {
                var msg = ex.ToString();
                Seguro.Log("clsPeaton", msg.Trim());
                CloseConn();
                // On failure idpeaton keeps its previous value and the caller gets 0.
                return (0);
            }
            return (idpeaton);
        }

        /// <summary>
        /// The parameter hides the nombre property, so this checks the argument by exact,
        /// case-sensitive equality; null is searched as "".
        /// </summary>
        public Boolean duplicado(String nombre)     // Valida que no existan nombres duplicados de Personas
        {
            DataTable lt = new DataTable();
            String lsqry;

            lsqry = "SELECT idpeaton FROM peaton where nombre = @nombre;";
            lt = dtqParam(lsqry, "clsPeaton", new NpgsqlParameter("nombre", nombre ?? ""));
            if (lt.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Exact match on gafete; both branches return the same table, empty when no row matches.
        /// </summary>
        public DataTable buacaPeatonXgafete(String wgafete)
        // *****************************************
        {
            String lsqry;
            DataTable lt = new DataTable();

            lsqry = "select * from peaton where gafete = @gafete;";
            lt = dtqParam(lsqry, "clspeaton", new NpgsqlParameter("gafete", wgafete ?? ""));
            if (lt.Rows.Count > 0)
            {
                return (lt);
            }
            else
                return (lt);

        }


        /// <summary>
        /// Uses the same first-space split as listado, but with case-insensitive ilike and
        /// returning all columns.
        /// </summary>
        public DataTable ltXnombre(String sdir1)    // Datatable de acuerdo a la busqueda por nombre
        // ************************************ 
        {
            String lsqry;

            DataTable lt = new DataTable();

            sdir1 = sdir1.ToUpper();        // convertir lo alfabético a mayúsculas
            sdir1 = sdir1.Trim();
            var sloc = sdir1.Length;
            String sdir2;
            for (int i = 0; i < sdir1.Length; i++)
            {
                if (sdir1.Substring(i, 1) == " ")
                {
                    sloc = i;
                    break;
                }
            }
            if (sloc >= (sdir1.Length))
            {
                sdir2 = "";
            }
            else
            {
                sdir2 = sdir1.Substring(sloc, (sdir1.Length - sloc));
                sdir1 = sdir1.Substring(0, sloc);
            }

            if (sdir1.Length == 0)
            {
                lsqry = "select * from peaton ORDER BY nombre;";
            }
            else
            {
                if (sdir1.Length > 0 && sdir2.Length == 0)
                {
                    lsqry = "select * from peaton where nombre ilike @p1 ORDER BY nombre;";
                }
                else
                {
                    lsqry = "select * from peaton where nombre ilike @p1 and nombre ilike @p2 ORDER BY nombre;";
                }
            }
            lt = dtqParam(lsqry, "clspeaton",
                new NpgsqlParameter("p1", "%" + sdir1.Trim() + "%"),
                new NpgsqlParameter("p2", "%" + sdir2.Trim() + "%"));
            return (lt);
        }

        /// <summary>
        /// Writes st to the estatus column of the row for idpeaton; the estatus property itself is
        /// not changed.
        /// </summary>
        public void estausPeaton(int st)
        {
            string sqlcmd = "";
            try
            {
                OpenConn();
                sqlcmd = "update peaton set estatus=" + st.ToString() + " where idpeaton=" + idpeaton.ToString() + ";";
                NpgsqlCommand Com = new NpgsqlCommand(sqlcmd, conn);
                var result = Com.ExecuteNonQuery();
                CloseConn();
            }
            catch (Exception ex)
            {
                var msg = ex.ToString();
                Seguro.Log("clsveviculo", msg.Trim());
            }

        }

        /// <summary>
        /// Saves a note of type tipo for the current idpeaton through spmensagep_graba. There is no
        /// try block, so database errors reach the caller; the returned scalar is not used.
        /// </summary>
        public void grabaMencion(int tipo, String wmencion)
        {
            OpenConn();
            NpgsqlTransaction TR1 = conn.BeginTransaction();
            NpgsqlCommand Com1;

            Com1 = new NpgsqlCommand("spmensagep_graba", conn);
            Com1.CommandType = CommandType.StoredProcedure;
            Com1.Parameters.Add("widpeaton", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idpeaton;
            Com1.Parameters.Add("wtexto", NpgsqlTypes.NpgsqlDbType.Text).Value = wmencion;
            Com1.Parameters.Add("wtipo", NpgsqlTypes.NpgsqlDbType.Integer).Value = tipo;

            var id2 = Convert.ToInt32(Com1.ExecuteScalar());

            TR1.Commit();

            CloseConn();
        }

        /// <summary>
        /// Returns texto from the first Mensagep row whose idRegistro equals the current idpeaton
        /// and whose tipo matches, or "" when none exists.
        /// </summary>
        public String hay_comentario(Int32 ltipo)
        {
            DataTable lt = new DataTable();
            String lsqry;

            lsqry = "select * from Mensagep where idRegistro = " + idpeaton.ToString() + " and tipo = " + ltipo.ToString() + ";";
            lt = dtq(lsqry, "clsPeaton");
            if (lt.Rows.Count > 0)
            {
                return lt.Rows[0]["texto"].ToString();
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Opens the connection, binds the caller's parameters and fills a table. Errors are logged
        /// under origen and give an empty or partial table, and the connection is closed on both
        /// paths.
        /// </summary>
        DataTable dtqParam(String lsqry, String origen, params NpgsqlParameter[] parametros)
        {
            DataTable lt = new DataTable();
            OpenConn();
            try
            {
                NpgsqlCommand Com1 = new NpgsqlCommand(lsqry, conn);
                Com1.Parameters.AddRange(parametros);
                NpgsqlDataAdapter da = new NpgsqlDataAdapter(Com1);
                da.Fill(lt);
            }
            catch (Exception ex)
            {
                var msg = ex.ToString();
                Seguro.Log(origen, msg.Trim());
            }
            CloseConn();
            return (lt);
        }

    }
}
