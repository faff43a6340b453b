/*
 * Reads the people whose records carry status 3 from three tables, fetches the stored reason for
 * each, and searches drivers by name. Listado merges conductor, peaton and trabajadores into one
 * shape, and each motivo method reads the reason from a different place for one of those kinds.
 * Every query goes through Basedb.dtq, so a failure shows up as no rows or an empty string.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using Npgsql;

namespace Puerta.clase
{
    class clsLn : Basedb
    {
        public DataTable Listado()
        {
            //sacar un listado de los trabajadores,conductores y peatones
            //que les hayan negado el acceso
            DataTable dt = new DataTable();
            string slq;

            // Each branch maps its table to id, nombre, idfoto1, idfoto2, tipo and idvehiculo.
            // tipo is 1, 2 or 3 by source table, and idvehiculo is 0 outside conductor. Names are
            // trimmed and those of one character or less are dropped; UNION also removes identical
            // rows, and the final ORDER BY sorts the whole merge.
            slq = "select idconductor id,trim(from conductor) nombre,idfoto1,idfoto2,1 tipo,idvehiculo from conductor where  estatus=3 and length(trim(from conductor))>1 ";
            slq += "union select idpeaton id,trim(from nombre) nombre,idfoto1,idfoto2,2 tipo,0 idvehiculo from peaton where estatus=3 and length(trim(from nombre))>1 ";
            slq += "union select idtrabajador id,trim(from nombre) nombre,idfoto idfoto1,idfoto2,3 tipo,0 idvehiculo from trabajadores where activo=3  and length(trim(from nombre))>1 order by nombre;";
            dt = dtq(slq,"clsLn");
            return dt;
        }
        /// <summary>
        /// Uses the same first-space split as Conductor.ltXnombre, but no vehicle is excluded.
        /// </summary>
        public DataTable ltXnombre(string sdir1)
        {

            DataTable dt = new DataTable();
            sdir1 = sdir1.ToUpper();
            sdir1 = sdir1.Trim();
            string lsql, ldir2;
            int i;
            for (i = 0; i < sdir1.Length; i++)
            {
                if (sdir1.Substring(i, 1) == " ")
                { break; }
            }
            if (i >= sdir1.Length)
            { ldir2 = ""; }
            else
            {
                ldir2 = sdir1.Substring(i, sdir1.Length - i);
                sdir1 = sdir1.Substring(0, i);

            }
            if (sdir1.Length == 0)
            {
                lsql = "select * from conductor ORDER BY conductor;";
            }
            else
            {
                if (sdir1.Length > 0 && ldir2.Length == 0)
                {
                    lsql = "select * from conductor where conductor ilike @nom1 ORDER BY conductor;";
                }
                else
                {
                    lsql = "select * from conductor where conductor ilike @nom1 and conductor ilike @nom2 ORDER BY conductor;";
                }
            }
            dt = dtq(lsql, "clsconductor", new NpgsqlParameter("nom1", "%" + sdir1.Trim() + "%"), new NpgsqlParameter("nom2", "%" + ldir2.Trim() + "%"));
            return dt;
        }
        /// <summary>
        /// Reads the first Mensage row of tipo 2 for that vehicle id. With several such rows the
        /// one returned is not fixed, as there is no ORDER BY.
        /// </summary>
        public string motivoConductor(long idvehiculo)
        {
            DataTable dt = new DataTable();
            string lsql = "select * from Mensage where idRegistro = " + idvehiculo.ToString() + " and tipo = 2;";
            dt = dtq(lsql, "clsCvehiculo");
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["texto"].ToString();
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Same lookup in Mensagep, keyed by idpeaton.
        /// </summary>
        public string motivoPeaton(long idpeaton)
        {
            DataTable dt = new DataTable();
            string lsql = "select * from Mensagep where idRegistro = " + idpeaton.ToString() + " and tipo = 2;";
            dt = dtq(lsql, "clsLn" );
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["texto"].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Here the reason is the obs column of the trabajadores row itself.
        /// </summary>
        public string motivoTrabajador(long idtrabajador)
        {
            DataTable dt = new DataTable();
            string lsql = "select obs from trabajadores where idtrabajador = " + idtrabajador.ToString() + ";";
            dt = dtq(lsql, "clsLn");
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["obs"].ToString();
            }
            else
            {
                return "";
            }
        }
    }
}
