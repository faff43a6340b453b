/*
 * Writes one row to the log table with the current user and booth taken from secion. Failures are
 * caught and reported through Seguro.Log with the start of the exception text.
 */
using System;

namespace Puerta.clase
{
    class ClsLog:Basedb
    {
        public void agrega(int tipo,string que)
        {
            try
            {
                OpenConn();

                string sql = "insert into log(que, idusuario, caseta, tipo) values (@que," + secion.idusuario.ToString() + "," + secion.caseta.ToString() + "," + tipo.ToString() + ");";
                Npgsql.NpgsqlCommand command = new Npgsql.NpgsqlCommand(sql, conn);
                // A null que is stored as an empty string.
                command.Parameters.AddWithValue("@que", que ?? "");
                int nr = command.ExecuteNonQuery();
                            
                CloseConn();
            }
            catch (Exception ex)
            {
                string cs = ex.ToString();
                Seguro.Log("clslog",cs.Substring(0,60));
            }
        }

    }
}
