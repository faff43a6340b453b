/*
 * Reads one registros row into fields and saves a new row through a stored procedure. completo
 * lists the fields still missing before a save. guarda inserts the row with the session's user and
 * gate, keeps the returned id, and then writes any gafete onto that row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Npgsql;

namespace Puerta.clase
{
    public class visitav : Basedb
    {
        #region ++++ Atributos ++++

            public long     idregistro      { get; set; }
            public long     idcasa          { get; set; }
            public long     idconductor     { get; set; }
            public int      ocupantes       { get; set; }
            public int      idmotivo        { get; set; }
            /// <summary>
            /// Read from the atributos column and sent back as watributos by guarda.
            /// </summary>
            public int      atributo        { get; set; }
            public string   mensage         { get; set; }
            /// <summary>
            /// Loaded from idacceso, but guarda sends secion.caseta instead of this value.
            /// </summary>
            public int      caseta          { get; set; }
            public string   gafete          { get; set; }
            /// <summary>
            /// Elapsed time since the row's fecha as PostgreSQL age text, cut at the first dot to
            /// drop fractional seconds. For example, 2 days 03:15:42.5 becomes 2 days 03:15:42.
            /// </summary>
            public string   tiempo          { get; set; }
        #endregion

        #region ++++ Constructores ++++
            /// <summary>
            /// As in visitap, a found row keeps its idregistro and a missing one sets it to -1.
            /// </summary>
            public visitav(long idregistro)
            {
                DataTable dt = new DataTable();
                try {
                    string sql = "SELECT *,age(now(),fecha)::text as tiempo FROM registros where idregistro=" + idregistro.ToString() + ";";
                    dt = dtq(sql, "clsVisitav");
                    if (dt.Rows.Count > 0)
                    {
                        this.idregistro = idregistro;
                        idcasa = Convert.ToInt64(dt.Rows[0]["idcasa"].ToString());
                        idmotivo = Convert.ToInt32(dt.Rows[0]["idmotivo"].ToString());
                        idconductor = Convert.ToInt64(dt.Rows[0]["idconductor"].ToString());
                        ocupantes = Convert.ToInt32(dt.Rows[0]["ocupantes"].ToString());
                        atributo = Convert.ToInt32(dt.Rows[0]["atributos"].ToString());
                        caseta = Convert.ToInt32(dt.Rows[0]["idacceso"].ToString());
                        gafete = dt.Rows[0]["gafete"].ToString();
                        tiempo = dt.Rows[0]["tiempo"].ToString().Split('.')[0];
                    }
                    else
                    {
                        this.idregistro = -1;
                        idcasa = -1;
                        idmotivo = 0;
                        idconductor = -1;
                        // Defaults for a missing row. ocupantes starts at 1 so completo does not
                        // ask for it, while idcasa -1 and idmotivo 0 are reported.
                        ocupantes = 1;
                        atributo = 0;
                        gafete = "";
                        tiempo = "";
                    }
                }
                catch (Exception ex)
                {
                    string err = ex.ToString();
                    Seguro.Log("clsVisitav", err.Trim());
                }
            }
        #endregion
            
        #region ++++ Metodos mios ++++

            /// <summary>
            /// Uses the same CRLF line format as vehiculo.completo; an empty string means every
            /// required field is set.
            /// </summary>
            public string completo()
            {
                string s = "";
                if (ocupantes < 1) s = s + "Seleccionar ocupantes vehiculo \r\n";
                if (idmotivo < 1) s = s + "Seleccionar motivo de visita \r\n";
                if (idcasa < 1) s = s + "Seleccionar destino \r\n";
                return s;
            }

            /// <summary>
            /// Inserts a registros row through spregistro_graba with wdestino fixed at 0, commits,
            /// and sets idregistro to the returned id, or to -1 when the result is below 1. The
            /// gafete update then targets that idregistro. An empty gafete skips the update, and a
            /// null one is written as empty text.
            /// </summary>
            public void guarda(long idvehiculo)
            {
                OpenConn();
                NpgsqlTransaction transaccion = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand("spregistro_graba", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("widusuario", NpgsqlTypes.NpgsqlDbType.Bigint).Value = secion.idusuario;
                cmd.Parameters.Add("widcasa", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idcasa;
                cmd.Parameters.Add("widvehiculo", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idvehiculo;
                cmd.Parameters.Add("widconductor", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idconductor;
                cmd.Parameters.Add("wocupantes", NpgsqlTypes.NpgsqlDbType.Integer).Value = ocupantes;
                cmd.Parameters.Add("widacceso", NpgsqlTypes.NpgsqlDbType.Bigint).Value = secion.caseta;
                cmd.Parameters.Add("widmotivo", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idmotivo;
                cmd.Parameters.Add("watributos", NpgsqlTypes.NpgsqlDbType.Integer).Value = atributo;
                cmd.Parameters.Add("wdestino", NpgsqlTypes.NpgsqlDbType.Integer).Value = 0;
                long result = Convert.ToInt32(cmd.ExecuteScalar());
                transaccion.Commit();
                CloseConn();
                if (result < 1)
                {
                    Seguro.Log("Alta", "ERROR DE RED ALTA REGISTRO VV");
                    idregistro = -1;
                }
                else
                {
                    idregistro = result;
                }
                if (gafete != "")
                {
                    ejecuta("update registros set gafete = '" + (gafete ?? "").Replace("'", "''") + "' where idregistro=" + idregistro.ToString() + ";", "regv");
                }
            }

        #endregion
    }
}
