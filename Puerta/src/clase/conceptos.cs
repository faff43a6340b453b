/*
 * Reads the conceptos catalogue with one method per tipo value, each returning only rows with
 * activo 1 sorted by concepto. It also keeps two on/off flags stored as tipo 15 rows: the flag
 * readers create their row on first use, and the subir and bajar methods set its activo to 1 or 0.
 * Beyond that it looks up a device's usr by ip and creates empty catalogue entries.
 */
using System;
using System.Data;
using System.Linq;
using Npgsql;

namespace Puerta.clase
{
    class conceptos: Basedb
    {
     
        public DataTable oficios()
        {
            DataTable dt = new DataTable();
            string lsql = "select idconcepto,concepto from conceptos where tipo=1 and activo=1 order by concepto";
            dt = dtq(lsql, "clsConceptos");
            return dt;
        }
        public DataTable predios()
        {
            DataTable dt = new DataTable();
            string lsql = "select idconcepto,concepto,tipo from conceptos where tipo=2 and activo=1 order by concepto";
            dt = dtq(lsql, "clsConceptos");
            return dt;
        }
        public DataTable motivosV()
        {
            DataTable dt = new DataTable();
            string lsql = "select idconcepto,concepto from conceptos where tipo=4 and activo=1 order by concepto";
            dt = dtq(lsql, "clsConceptos");
            return dt;
        }
        public DataTable marcas()
        {
            DataTable dt = new DataTable();
            string lsql = "select idconcepto,concepto from conceptos where tipo=5 and activo=1 order by concepto";
            dt = dtq(lsql, "clsConceptos");
            return dt;
        }
        public DataTable tipoAuto()
        {
            DataTable dt = new DataTable();
            string lsql = "select idconcepto,concepto from conceptos where tipo=6 and activo=1 order by concepto";
            dt = dtq(lsql, "clsConceptos");
            return dt;
        }
      
        public DataTable motivosP()
        {
            DataTable dt = new DataTable();
            string lsql = "select idconcepto,concepto from conceptos where tipo=7 and activo=1 order by concepto";
            dt = dtq(lsql, "clsConceptos");
            return dt;
        }
        public DataTable ipCamara()
        {
            DataTable dt = new DataTable();
            string lsql = "select idconcepto,concepto from conceptos where tipo=9 and activo=1 order by concepto";
            dt = dtq(lsql, "clsConceptos");
            return dt;
        }
        public DataTable conceptoXid(int id)
        {
            DataTable dt = new DataTable();
            // Unlike the lists, this does not filter on activo, so inactive entries are found too.
            string lsql = "select concepto from conceptos where idconcepto = " + id.ToString() + ";";
            dt = dtq(lsql, "clsConceptos");
            return dt;
        }
        /// <summary>
        /// If the flag row is missing it is inserted and read again, so later calls find it. The
        /// activo returned after creation is whatever the insert leaves in that column.
        /// </summary>
        public DataTable banderadatos()
        {
            DataTable dt = new DataTable();
            string lsql = "select activo from conceptos where tipo=15 and concepto='BACKUPDATOS'";
            dt = dtq(lsql, "clsConceptos");
            if (dt.Rows.Count == 0)
            {
                ejecuta("insert into conceptos (tipo,concepto) values (15,'BACKUPDATOS')", "banderadatos");
                lsql = "select activo from conceptos where tipo=15 and concepto='BACKUPDATOS'";
                dt = dtq(lsql, "clsConceptos");
 
            }
            return dt;
        }
        /// <summary>
        /// Same create-on-first-read pattern, for the BACKUPFOTOS flag.
        /// </summary>
        public DataTable banderafotos()
        {
            DataTable dt = new DataTable();
            string lsql = "select activo from conceptos where tipo=15 and concepto='BACKUPFOTOS'";
            dt = dtq(lsql, "clsConceptos");
            if (dt.Rows.Count == 0)
            {
                ejecuta("insert into conceptos (tipo,concepto) values (15,'BACKUPFOTOS')", "banderafotos");
                lsql = "select activo from conceptos where tipo=15 and concepto='BACKUPFOTOS'";
                dt = dtq(lsql, "clsConceptos");
            }
            return dt;
        }
        /// <summary>
        /// The flag setters change nothing until banderadatos or banderafotos has created the row.
        /// </summary>
        public void bajarbanderadatos()
        {
            ejecuta("update conceptos set activo=0 where tipo=15 and concepto='BACKUPDATOS'", "clsconceptos");
        }
        public void subirbanderadatos()
        {
            ejecuta("update conceptos set activo=1 where tipo=15 and concepto='BACKUPDATOS'", "clsconceptos");
        }
        public void bajarbanderafotos()
        {
            ejecuta("update conceptos set activo=0 where tipo=15 and concepto='BACKUPFOTOS'", "clsconceptos");
        }
        public void subirbanderafotos()
        {
            ejecuta("update conceptos set activo=1 where tipo=15 and concepto='BACKUPFOTOS'", "clsconceptos");
        }

        /// <summary>
        /// The ip is bound as a parameter; a null ip throws at ToString before the query runs.
        /// </summary>
        public DataTable asignacion(string ip)
        {
            DataTable dt = new DataTable();
            string lsql = "select usr from dispositivo where tipo = 3 and ip = @ip;";
            dt = dtq(lsql, "clsConceptos", new NpgsqlParameter("ip", ip.ToString()));
            return dt;
        }
        /// <summary>
        /// Inserts an empty concepto of the given tipo and returns the largest idconcepto in the
        /// table, read right after. If the table is empty after a failed insert, max is NULL, its
        /// empty text fails Convert.ToInt32, and the exception reaches the caller.
        /// </summary>
        public int alta(int tipo)
        {
            DataTable dt = new DataTable();
            ejecuta("insert into conceptos (tipo,concepto) values (" + tipo.ToString() + ",'')", "clsconceptos");
            string lsql = "select max(idconcepto) from conceptos;";
            dt = dtq(lsql, "clsConceptos");
            return Convert.ToInt32(dt.Rows[0][0].ToString());
        }
        
    }
}
