/*
 * Gives the same open, run and close helpers as Basedb, but its connection is built from
 * dbCon.dbfotos instead of dbCon.dbPelmerel. It has ejecuta, dtq and upd with the same catch, log
 * and close behaviour and no parameterised overloads. Each call opens and closes the one shared
 * conn, which subclasses such as fotos also use directly.
 */
using System;
using System.Data;
using Npgsql;

namespace Puerta.clase
{
    internal class Basedbf
    {
        public NpgsqlConnection conn = new NpgsqlConnection(dbCon.dbfotos);
        public void OpenConn()

        {
            try
            {
                conn.Open();
            }
            catch (System.Exception ex)
            {
                string salida = ex.ToString(); Seguro.Log("Open", salida.Trim());

            }
        }
        public void CloseConn()
        {
            try
            {
                conn.Close();
            }
            catch (System.Exception ex)
            {
                string salida = ex.ToString(); Seguro.Log("Close", salida.Trim());

            }
        }
        /// <summary>
        /// The transaction wraps only this one statement, and the scalar result is converted only
        /// to be discarded.
        /// </summary>
        public void ejecuta(string lSql, string modulo)
        {
            try
            {
                OpenConn();
                NpgsqlTransaction tran = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand(lSql, conn);
                cmd.CommandType = System.Data.CommandType.Text;
                long lresult = Convert.ToInt32(cmd.ExecuteScalar());
                tran.Commit();
                CloseConn();
            }
            catch (System.Exception ex)
            {
                string salida = ex.ToString(); Seguro.Log(modulo, salida.Trim());
                CloseConn();
            }


        }
        /// <summary>
        /// Returns an empty table when the query fails, after logging under modulo.
        /// </summary>
        public DataTable dtq(string lsql, string modulo)
        {
            DataTable dt = new DataTable();
            try
            {
                OpenConn();
                NpgsqlCommand cmd = new NpgsqlCommand(lsql, conn);
                NpgsqlDataAdapter adp = new NpgsqlDataAdapter(cmd);
                adp.Fill(dt);
                CloseConn();

            }
            catch (System.Exception ex)
            {
                CloseConn();
                string salida = ex.ToString(); Seguro.Log(modulo, salida.Trim());
            }
            return dt;

        }
        /// <summary>
        /// As in Basedb.upd, the command builder must be attached for Update to create write
        /// statements from the select in lsql.
        /// </summary>
        public DataTable upd(string lsql, string modulo, DataTable dt)
        {
            try
            {
                OpenConn();
                NpgsqlCommand cmd = new NpgsqlCommand(lsql, conn);
                NpgsqlDataAdapter adp = new NpgsqlDataAdapter(cmd);
                NpgsqlCommandBuilder cb = new NpgsqlCommandBuilder(adp);

                adp.Update(dt);
                CloseConn();

            }
            catch (System.Exception ex)
            {
                CloseConn();
                string salida = ex.ToString(); Seguro.Log(modulo, salida.Trim());
            }
            return dt;

        }
    }
}
