/*
 * Reads and writes rows of the dispositivo table, where devices form a tree through padre and each
 * kind of device has its own tipo value. The query methods build SQL text, run it through dtq and
 * return a DataTable with an extra stipo column from fn_dispositivo. graba, desAsigna and
 * reAsignaLicencia open their own connection and transaction. elimina removes a device with its
 * whole subtree through clsDispElimina. Several queries read session values from secion, such as
 * the current caseta and cpu, which must be set before the call.
 */
using System;
using Npgsql;
using System.Data;

namespace Puerta.clase
{
    class clsDispositivos : Basedb
    {
        /// <summary>
        /// Returns every device ordered by tipo, then padre, then id; the other queries keep this
        /// order and only add a filter.
        /// </summary>
        public DataTable arbol()
        {
            DataTable dt = new DataTable();
            string sql = "select *,fn_dispositivo(tipo) as stipo from dispositivo order by tipo,padre,iddispositivo";
            dt = dtq(sql, "clsConceptos");
            return dt;
        }
        public DataTable servidor()
        {
            DataTable dt = new DataTable();
            string sql = "select *,fn_dispositivo(tipo) as stipo from dispositivo where tipo=1 order by tipo,padre,iddispositivo";
            dt = dtq(sql, "clsConceptos");
            return dt;
        }
        public DataTable caseta()
        {
            DataTable dt = new DataTable();
            string sql = "select *,fn_dispositivo(tipo) as stipo from dispositivo where tipo=2 order by tipo,padre,iddispositivo";
            dt = dtq(sql, "clsConceptos");
            return dt;
        }
        /// <summary>
        /// Same as caseta(long), for the caseta held in secion.caseta.
        /// </summary>
        public DataTable estaCaseta()
        {
            DataTable dt = new DataTable();
            string sql = "select *,fn_dispositivo(tipo) as stipo from dispositivo where tipo=2 and iddispositivo="+ secion.caseta.ToString()+  " order by tipo,padre,iddispositivo";
            dt = dtq(sql, "clsConceptos");
            return dt;
        }
        public DataTable caseta(long p)
        {
            DataTable dt = new DataTable();
            string sql = "select *,fn_dispositivo(tipo) as stipo from dispositivo where tipo=2 and iddispositivo=" + p.ToString() +" order by tipo,padre,iddispositivo";
            dt = dtq(sql, "clsConceptos");
            return dt;
        }
        /// <summary>
        /// Returns the tipo 5 children of device p; licencia, cpu(long) and eds follow the same
        /// pattern with tipo 8, 3 and 7.
        /// </summary>
        public DataTable camaras(long p)
        {
            DataTable dt = new DataTable();
            string sql = "select *,fn_dispositivo(tipo) as stipo from dispositivo where tipo=5 and padre=" + p.ToString()+ " order by tipo,padre,iddispositivo";
            dt = dtq(sql, "clsConceptos");
            return dt;
        }
        public DataTable licencia(long p)
        {
            DataTable dt = new DataTable();
            string sql = "select *,fn_dispositivo(tipo) as stipo from dispositivo where tipo=8 and padre=" + p.ToString() + " order by tipo,padre,iddispositivo";
            dt = dtq(sql, "clsConceptos");
            return dt;
        }
        public DataTable licenciaXns(short ns)
        {
            DataTable dt = new DataTable();
            // Licence rows are matched on usr, the column reAsignaLicencia fills with the serial
            // number, so ns is compared as text.
            string sql = "select *,fn_dispositivo(tipo) as stipo from dispositivo where tipo=8 and usr='" + ns.ToString() + "' order by tipo,padre,iddispositivo";
            dt = dtq(sql, "clsConceptos");
            return dt;
        }
        public DataTable cpu(long p)
        {
            DataTable dt = new DataTable();
            string sql = "select *,fn_dispositivo(tipo) as stipo from dispositivo where tipo=3 and padre=" + p.ToString() + " order by tipo,padre,iddispositivo";
            dt = dtq(sql, "clsConceptos");
            return dt;
        }
        public DataTable cpu(string p)
        {
            DataTable dt = new DataTable();
            // Single quotes are doubled so the value can sit inside the SQL string literal.
            string sql = "select *,fn_dispositivo(tipo) as stipo from dispositivo where tipo=3 and usr='" + p.ToString().Replace("'", "''") + "' order by tipo,padre,iddispositivo";
            dt = dtq(sql, "clsConceptos");
            return dt;
        }
        /// <summary>
        /// Returns the other CPUs of the current caseta: tipo 3 children of secion.caseta,
        /// excluding secion.cpu.
        /// </summary>
        public DataTable cpuDeCaseta()
        {
            DataTable dt = new DataTable();
            string sql = "select *,fn_dispositivo(tipo) as stipo from dispositivo where tipo=3 and iddispositivo<>'" + secion.cpu.ToString() + "' and padre=" +  secion.caseta.ToString() + " order by tipo,padre,iddispositivo";
            dt = dtq(sql, "clsConceptos");
            return dt;
        }
        /// <summary>
        /// Returns the siblings of device p: tipo 4 rows that share p's padre. Example: if device
        /// 12 has padre 3, the result is the tipo 4 rows with padre 3. An unknown p gives an empty
        /// table.
        /// </summary>
        public DataTable wifi(long p)
        {
            DataTable dt = new DataTable();
            string sql = "select *,fn_dispositivo(tipo) as stipo from dispositivo where tipo=4 and padre in (select padre from dispositivo where iddispositivo=" + p.ToString() + ") order by tipo,padre,iddispositivo";
            dt = dtq(sql, "clsConceptos");
            return dt;
        }
        /// <summary>
        /// Same sibling lookup as wifi, for tipo 6.
        /// </summary>
        public DataTable sentinelle(long p)
        {
            DataTable dt = new DataTable();
            string sql = "select *,fn_dispositivo(tipo) as stipo from dispositivo where tipo=6 and padre in (select padre from dispositivo where iddispositivo=" + p.ToString() + ") order by tipo,padre,iddispositivo";
            dt = dtq(sql, "clsConceptos");
            return dt;
        }
        public DataTable eds(long p)
        {
            DataTable dt = new DataTable();
            string sql = "select *,fn_dispositivo(tipo) as stipo from dispositivo where tipo=7 and padre=" + p.ToString() + " order by tipo,padre,iddispositivo";
            dt = dtq(sql, "clsConceptos");
            return dt;
        }

        /// <summary>
        /// Saves a device through the spdispositivo_graba stored procedure and returns its scalar
        /// result. It returns 0 when the name is shorter than 4 characters or when any step throws;
        /// exceptions are logged and the connection is closed.
        /// </summary>
        public  long graba(disp d)
        {
            long nr = 0;
            try
            {
                if (d.nombre.Length < 4) { return 0; }
                OpenConn();
                NpgsqlTransaction tran = conn.BeginTransaction();
                NpgsqlCommand sc = new NpgsqlCommand("spdispositivo_graba", conn);
                sc.CommandType = CommandType.StoredProcedure;
                sc.Parameters.Add("widdispositivo", NpgsqlTypes.NpgsqlDbType.Bigint).Value = d.idDispositivo;
                sc.Parameters.Add("wpadre", NpgsqlTypes.NpgsqlDbType.Bigint).Value = d.padre;
                sc.Parameters.Add("wtipo", NpgsqlTypes.NpgsqlDbType.Smallint).Value = d.itipo;
                sc.Parameters.Add("wip", NpgsqlTypes.NpgsqlDbType.Text).Value = d.ip;
                sc.Parameters.Add("wusr", NpgsqlTypes.NpgsqlDbType.Text).Value = d.usr;
                sc.Parameters.Add("wpw", NpgsqlTypes.NpgsqlDbType.Text).Value = d.pw;
                sc.Parameters.Add("wnombre", NpgsqlTypes.NpgsqlDbType.Text).Value = d.nombre;
                sc.Parameters.Add("wconecta", NpgsqlTypes.NpgsqlDbType.Bigint).Value = d.conecta;
                sc.Parameters.Add("wenvia", NpgsqlTypes.NpgsqlDbType.Bigint).Value = d.envia;
                // The result passes through Convert.ToInt32, so a value outside the Int32 range
                // throws and also ends in 0.
                nr = Convert.ToInt32(sc.ExecuteScalar());
                tran.Commit();
                CloseConn();
            }
            catch (Exception ex)
            {
                string exe = ex.ToString(); Seguro.Log("clsDispositivos", exe.Trim());
                CloseConn();
            }

            return nr;
        }
        /// <summary>
        /// Clears usr on every row whose usr equals d, whatever its tipo. Failures are swallowed
        /// without logging.
        /// </summary>
        public void desAsigna(string d)
        {
            try
            {
                OpenConn();
                NpgsqlTransaction tran = conn.BeginTransaction();
                NpgsqlCommand sc = new NpgsqlCommand("update dispositivo set usr='' where usr=@usr", conn);
                sc.Parameters.AddWithValue("usr", d.ToString());
                sc.CommandType = CommandType.Text;
                Int32 a = Convert.ToInt32(sc.ExecuteScalar());
                tran.Commit();
                CloseConn();
            }
            catch (Exception ex)
            {
                string exe = ex.ToString();
                CloseConn();
            }
        }
        /// <summary>
        /// Moves this machine's licence. It first clears secion.nserie from any tipo 8 row holding
        /// it, then writes it into the tipo 8 rows under secion.cpu. The steps commit separately,
        /// so a failure in the second leaves the serial cleared everywhere.
        /// </summary>
        public void reAsignaLicencia()
        {
            try
            {
                OpenConn();
                NpgsqlTransaction tran = conn.BeginTransaction();
                NpgsqlCommand sc = new NpgsqlCommand("update dispositivo set usr='' where tipo=8 and usr=@nserie", conn);
                sc.Parameters.AddWithValue("nserie", secion.nserie.ToString());
                sc.CommandType = CommandType.Text;
                Int32 a = Convert.ToInt32(sc.ExecuteScalar());
                tran.Commit();

                NpgsqlTransaction tran2 = conn.BeginTransaction();
                NpgsqlCommand sc2 = new NpgsqlCommand("update dispositivo set  usr=@nserie where tipo=8 and padre=" + secion.cpu.ToString()+ ";", conn);
                sc2.Parameters.AddWithValue("nserie", secion.nserie.ToString());
                sc2.CommandType = CommandType.Text;
                Int32 b = Convert.ToInt32(sc2.ExecuteScalar());
                tran2.Commit();

                CloseConn();
            }
            catch (Exception ex)
            {
                string exe = ex.ToString();
                CloseConn();
            }
        }
        public void addCaseta()
        {
        }
        public void addSentinelle()
        {
        }
        public void elimina(disp d)
        {
            // The constructor of clsDispElimina performs the whole deletion; the object is not
            // used afterwards.
            clsDispElimina c = new clsDispElimina(d.idDispositivo);

        }
    }
    /// <summary>
    /// Carries one device row into graba, which sends itipo and does not use the text tipo.
    /// </summary>
    public class disp
    {
        public long idDispositivo { get; set; }
        public long padre { get; set; }
        public Int16 itipo { get; set; }
        public string tipo { get; set; }
        public string nombre { get; set; }
        public string ip { get; set; }
        public string usr { get; set; }
        public string pw { get; set; }
        public long conecta { get; set; }
        public long envia { get; set; }
    }

    /// <summary>
    /// Deletes a device and its descendants depth first, inside the constructor. Children are found
    /// by padre and removed through recursive instances before the row itself. Example: device 5
    /// with child 9, whose child is 14, is removed as 14, 9, 5. An id of 0 or less does nothing.
    /// </summary>
    class clsDispElimina : Basedb
    {
        public clsDispElimina(long d)
        {
            if (d > 0) { 
                DataTable dt = new DataTable();
                // The device's own id is excluded, so a row whose padre is itself does not recurse
                // forever.
                string sql = "select iddispositivo id from dispositivo where iddispositivo<>" + d.ToString() + " and padre = " + d.ToString() + ";";
                dt = dtq(sql, "clsConceptos");
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        clsDispElimina a = new clsDispElimina(Convert.ToInt64(dt.Rows[i]["id"].ToString()));
                    }
                }
                ejecuta("delete from dispositivo where iddispositivo=" + d.ToString() + ";", "DispElimina");
            }
        }
    }
}
