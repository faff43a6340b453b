/*
 * Runs the database function sptagpi_actualiza once, in its own transaction, over Basedb's
 * connection. Any error, including one while converting the returned value, skips the commit and
 * is only logged.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Npgsql;

namespace Puerta.clase
{
    public class clsTagpi: Basedb
    {
        public void actualizaTodos()
        {
            try
            {
                OpenConn();
                NpgsqlTransaction tran = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand("select sptagpi_actualiza();", conn);
                cmd.CommandType = System.Data.CommandType.Text;
                long lresult = Convert.ToInt32(cmd.ExecuteScalar());
                tran.Commit();
                CloseConn();
            }
            catch (System.Exception ex)
            {
                string salida = ex.ToString();
                Seguro.Log("clsTagpi", salida.Trim());
                CloseConn();
            }
        }
      
    }
}
