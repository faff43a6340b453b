/*
 * Keeps the paso table of vehicles tracked by plate. insertaTardon adds a row, borraTardon removes
 * it by plate, and listaTardon lists each row with its registro and elapsed minutes. Errors in the
 * two writers are logged through Seguro.Log and not rethrown.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Puerta.clase
{
    class clsTardon:Basedb
    {

        public void insertaTardon(long idregistro,string placa)
        {
            try
            {
                OpenConn();

                // The idvehiculo column of paso receives a registro id, which listaTardon joins
                // against registros.idregistro.
                string sql = "insert into paso(idvehiculo,placa) values (" + idregistro.ToString() + ",@placa);";
                Npgsql.NpgsqlCommand command = new Npgsql.NpgsqlCommand(sql, conn);
                command.Parameters.AddWithValue("@placa", placa.Trim());
                int nr = command.ExecuteNonQuery();

                CloseConn();
            }
            catch (Exception ex)
            {
                string cs = ex.ToString();
                Seguro.Log("clslog", cs.Substring(0, Math.Min(60, cs.Length)));
            }
        }

        public void borraTardon(string placa)
        {
            try
            {
                // The plate is trimmed here as it is on insert, so rows match whatever spacing the
                // caller passes.
                ejecuta("delete from paso where placa='" + placa.Trim().Replace("'", "''") + "';", "clsTardon");
            }
            catch (Exception ex)
            {
                string cs = ex.ToString();
                Seguro.Log("clsTardon", cs.Substring(0, Math.Min(60, cs.Length)));
            }
        }
        public DataTable listaTardon()
        {
            //lista lo que esta en paso
            DataTable dt = new DataTable();
            string sql = "";


            // Gives minutes since the registro as the interval's seconds divided by 60, so 90
            // seconds gives 1.5.
            sql = "select p.placa,r.idcasa,r.idvehiculo,r.idconductor,r.gafete,EXTRACT(EPOCH FROM(age(now(),r.fecha)))/60 as minutos from paso p inner join registros r on p.idvehiculo=r.idregistro;";
            dt = dtq(sql, "clsTransito");


            return dt;
        }
    }
}
