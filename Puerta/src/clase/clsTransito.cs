/*
 * Lists and records vehicles passing between booths through the entransito table and the
 * spen_transito_graba stored procedure. What counts as inside or in transit depends on
 * secion.casetaPpal: the main booth sees rows from all booths, while other booths see only their
 * own caseta. The paso table helpers repeat those in clsTardon.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Puerta.clase
{
    class clsTransito:Basedb
    {
        public DataTable listaAdentro()
        {
            DataTable dt = new DataTable();
            string sql = "";

            // The main booth lists rows with paso 'p', while another booth lists its own rows with
            // paso 'i'. tiempo is the interval since fecha.
            if (secion.casetaPpal)
            {
                sql = "select *,age(now(),fecha) as tiempo from entransito where paso = 'p';";
            }
            else
            {
                sql = "select *,age(now(),fecha) as tiempo from entransito where caseta=" + secion.caseta.ToString() + " and paso = 'i';";
            }

            


            dt = dtq(sql,"clsTransito");


            return dt;
        }
        public DataTable listaEntransito()
        {
            DataTable dt = new DataTable();
            string sql = "";

            // Here the main booth lists 's' rows and other booths list their own 'p' rows. A 'p'
            // row therefore shows as in transit at its own booth and as inside at the main booth.
            if (secion.casetaPpal)
            {
                sql = "select *,age(now(),fecha) as tiempo from entransito where paso = 's';";
            }
            else
            {
                sql = "select *,age(now(),fecha) as tiempo from entransito where caseta=" + secion.caseta.ToString() + " and paso = 'p';";
            }




            dt = dtq(sql, "clsTransito");


            return dt;
        }

        /// <summary>
        /// Records a vehicle movement through the stored procedure, passing whether this booth is
        /// the main one. The returned scalar is converted to Int32, so a value that is not numeric
        /// or is outside that range throws. Any exception propagates to the caller before Commit
        /// runs.
        /// </summary>
        public void graba(long idvehiculo,string placa, string gafete, int tipoi,int caseta)
        {
            OpenConn();
            Npgsql.NpgsqlTransaction tran = conn.BeginTransaction();
            Npgsql.NpgsqlCommand cmd = new Npgsql.NpgsqlCommand ("spen_transito_graba", conn);
            cmd.CommandType = CommandType.StoredProcedure;
                
            cmd.Parameters.Add("widvehiculo", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idvehiculo;
            cmd.Parameters.Add("wcaseta", NpgsqlTypes.NpgsqlDbType.Integer).Value = caseta;
            cmd.Parameters.Add("wplaca", NpgsqlTypes.NpgsqlDbType.Text ).Value = placa;
            cmd.Parameters.Add("wgafete", NpgsqlTypes.NpgsqlDbType.Text).Value = gafete;
            cmd.Parameters.Add("wtipoi", NpgsqlTypes.NpgsqlDbType.Integer).Value = tipoi;
            cmd.Parameters.Add("wesprincipal", NpgsqlTypes.NpgsqlDbType.Boolean ).Value = secion.casetaPpal;
            long x= Convert.ToInt32 ( cmd.ExecuteScalar());
            tran.Commit();
            CloseConn();
        }

        /// <summary>
        /// Same as clsTardon.insertaTardon: the idvehiculo column of paso receives a registro id.
        /// </summary>
        public void insertaTardon(long idregistro, string placa)
        {
            try
            {
                OpenConn();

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
                ejecuta("delete from paso where placa='" + placa.Trim().Replace("'", "''") + "';", "clsTardon");
            }
            catch (Exception ex)
            {
                string cs = ex.ToString();
                Seguro.Log("clsTardon", cs.Substring(0, Math.Min(60, cs.Length)));
            }
        }
        /// <summary>
        /// Same query as clsTardon.listaTardon, giving elapsed minutes as a fraction.
        /// </summary>
        public DataTable listaTardon()
        {
            //lista lo que esta en paso
            DataTable dt = new DataTable();
            string sql = "";


            sql = "select p.placa,r.idcasa,r.idvehiculo,r.idconductor,r.gafete,EXTRACT(EPOCH FROM(age(now(),r.fecha)))/60 as minutos from paso p inner join registros r on p.idvehiculo=r.idregistro;";
            dt = dtq(sql, "clsTransito");


            return dt;
        }
    }
}
