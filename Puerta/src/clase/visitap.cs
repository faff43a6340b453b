/*
 * Loads one registrosp row by id into properties, reports which required fields are still missing,
 * and saves a new row through the spregistrop_graba stored procedure. The expected order is to
 * construct with an id, fill in the fields, call completo, and then call guarda. guarda does not
 * use the loaded idregistro; it replaces it with the id the procedure returns and then writes
 * gafete to that row. The user and booth come from secion, not from this object.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Npgsql;

namespace Puerta.clase
{
    /// <summary>
    /// Pedestrian visit record (registrosp); idregistro -1 means no saved row.
    /// </summary>
    public class visitap : Basedb
    {
        #region ++++ Atributos ++++

            public long     idregistro      { get; set; }
            public long     idcasa          { get; set; }
            public long     idpeaton        { get; set; }
            public int      idmotivo        { get; set; }
            /// <summary>
            /// Filled from the atributos column.
            /// </summary>
            public int      atributo        { get; set; }
            public string   gafete          { get; set; }
            /// <summary>
            /// The constructor never reads destino, so it stays 0 unless a caller sets it before
            /// guarda sends it.
            /// </summary>
            public long     destino         { get; set; }
        #endregion

        #region ++++ Constructores ++++
            /// <summary>
            /// A found row keeps its idregistro; a missing one sets it to -1.
            /// </summary>
            public visitap(long idregistro)
            {
                DataTable dt = new DataTable();
                // If the query or a conversion throws, the error is only logged and the properties
                // keep their type defaults. That leaves idregistro 0 and gafete null instead of
                // the not-found values.
                try {
                    string sql = "SELECT * FROM registrosp where idregistro=" + idregistro.ToString() + ";";
                    dt = dtq(sql, "clsVisitav");
                    if (dt.Rows.Count > 0)
                    {
                        // The parameter has the same name as the property, so this. is needed to
                        // assign the property.
                        this.idregistro = idregistro;
                        idcasa = Convert.ToInt64(dt.Rows[0]["idcasa"].ToString());
                        idmotivo = Convert.ToInt32(dt.Rows[0]["idmotivo"].ToString());
                        idpeaton = Convert.ToInt64(dt.Rows[0]["idpeaton"].ToString());
                        gafete = dt.Rows[0]["gafete"].ToString();
                        atributo = Convert.ToInt32(dt.Rows[0]["atributos"].ToString());
                    }
                    else
                    {
                        this.idregistro = -1;
                        // The -1 value makes completo report the missing domicilio.
                        idcasa = -1;
                        idmotivo = 0;
                        idpeaton = -1;
                        gafete = "";
                        atributo = 0;
                    }
                }
                catch (Exception ex)
                {
                    string err = ex.ToString();
                    Seguro.Log("clsVisitaP", err.Trim());
                }
            }
        #endregion
            
        #region ++++ Metodos mios ++++

            /// <summary>
            /// An empty string means the visit can be saved.
            /// </summary>
            public string completo()
            {
                string s = "";
                // idpeaton is not checked, so the -1 default from the constructor still passes.
                if (idcasa < 1) s = s + "Seleccionar domicilio \r\n";
                if (idmotivo < 1) s = s + "Seleccionar motivo de visita \r\n";
                return s;
            }

            /// <summary>
            /// The badge is written in a second statement after the commit, so a failure there
            /// leaves the visit saved without its badge.
            /// </summary>
            public void guarda()
            {
                OpenConn();
                NpgsqlTransaction transaccion = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand("spregistrop_graba", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("widusuario", NpgsqlTypes.NpgsqlDbType.Bigint).Value = secion.idusuario;
                cmd.Parameters.Add("widcasa", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idcasa;
                cmd.Parameters.Add("widpeaton", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idpeaton;
                cmd.Parameters.Add("widacceso", NpgsqlTypes.NpgsqlDbType.Bigint).Value = secion.caseta;
                cmd.Parameters.Add("widmotivo", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idmotivo;
                cmd.Parameters.Add("watributos", NpgsqlTypes.NpgsqlDbType.Integer).Value = atributo;
                cmd.Parameters.Add("wdestino", NpgsqlTypes.NpgsqlDbType.Integer).Value = destino;
                // Convert.ToInt32 turns a null scalar into 0 and throws if the returned id is
                // beyond the int range, even though the result is kept as a long.
                long result = Convert.ToInt32(cmd.ExecuteScalar());
                transaccion.Commit();
                CloseConn();
                // For example, a null scalar from the procedure gives result 0, which takes this
                // branch.
                if (result < 1)
                {
                    Seguro.Log("Alta", "ERROR DE RED ALTA REGISTRO VP");
                    idregistro = -1;
                }
                else
                {
                    idregistro = result;
                }
                // With a failed insert idregistro is -1, so the update matches no row.
                if (gafete != "")
                {
                    // A null gafete passes the != "" test, and the ?? "" then writes it as an
                    // empty string.
                    ejecuta("update registrosp set gafete = '" + (gafete ?? "").Replace("'", "''") + "' where idregistro=" + idregistro.ToString() + ";", "regv");
                }
            }

        #endregion
    }
}
