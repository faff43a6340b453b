/*
 * Wraps one Npgsql connection per instance and gives subclasses helpers that open it, run one
 * statement and close it again. dtq fills and returns a DataTable, upd writes a table's pending
 * changes back, and ejecuta runs a statement inside a transaction and drops its result. Each of
 * these three catches its own exceptions and passes the text to Seguro.Log under the caller's
 * module tag, so callers learn of a failure only from the data they get back. They also leave conn
 * closed on return, even when the caller had opened it.
 */
using System;
using System.Data;
using Npgsql;

namespace Puerta.clase
{
    public class Basedb
    {
        public NpgsqlConnection conn = new NpgsqlConnection(dbCon.dbPelmerel);
        public void OpenConn()

        {
            try
            {
                // A failed open is only logged. The command that follows then throws on the closed
                // connection, and the calling helper logs that error too.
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
        /// On any error the connection is closed and the table is returned as it stood, normally
        /// empty. An empty result can therefore mean either no rows or a failed query.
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
                // Needed because the close inside the try is skipped once Fill throws.
                CloseConn();
                string salida = ex.ToString(); Seguro.Log(modulo, salida.Trim());
            }
            return dt;

        }
        public DataTable dtq(string lsql, string modulo, params NpgsqlParameter[] parametros)
        {
            DataTable dt = new DataTable();
            try
            {
                OpenConn();
                NpgsqlCommand cmd = new NpgsqlCommand(lsql, conn);
                cmd.Parameters.AddRange(parametros);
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
        /// Same as the two-argument overload, logged under "Basedb".
        /// </summary>
        public DataTable dtq(string lsql)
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
                string salida = ex.ToString(); Seguro.Log("Basedb", salida.Trim());
            }
            return dt;

        }
        /// <summary>
        /// The command builder is never read but must exist. Once attached to the adapter, it lets
        /// Update generate insert, update and delete statements from the select in lsql, and that
        /// select needs a key column. dt comes back whether or not the update worked.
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
        /// <summary>
        /// Runs the statement in its own transaction and converts the scalar only to drop it. If
        /// the statement or the conversion throws, Commit is skipped and the error is logged.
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
        public void ejecuta(string lSql, string modulo, params NpgsqlParameter[] parametros)
        {
            try
            {
                OpenConn();
                NpgsqlTransaction tran = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand(lSql, conn);
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddRange(parametros);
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


    }
}
