/*
 * Deletes old or orphaned gate records and photos in batches. Each public method selects candidate
 * ids with a capped query. It then hands each vehicle to eliminaVehiculo, which deletes the
 * vehicle with its registros, conductors and photos, or to eliminaVehiculoFoto, which deletes only
 * the photos and zeroes their ids. Rows in fotohaz are read and changed through a separate fotos
 * object, while other tables go through this class's own dtq and ejecuta. A handled row no longer
 * matches the selection, so repeated calls work through the backlog one batch at a time.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace Puerta.clase
{
    class clsLimpear : Basedb
    {
        /// <summary>
        /// Removes the photos, but not the rows, of vehicles whose idregistro is below the newest
        /// registro older than 547 days. eliminaVehiculoFoto sets idfoto to 0, so those vehicles
        /// drop out of the idfoto&gt;0 filter and the next call takes the next 300.
        /// </summary>
        public void eliminaFotoVisitantes1ano()
        {
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            DataTable dt2 = new DataTable();
            DataTable dt3 = new DataTable();
            fotos c = new fotos();

            string sql = "select max(idregistro) fl from registros where fecha<(now() - INTERVAL '547 DAY');";
            dt = dtq(sql,"");

            long fl = 0;
            // A maximum that can't be read as a number ends the run without touching anything.
            // This happens when no registro is that old, because max over no rows comes back
            // empty.
            try
            {
                fl = Convert.ToInt64 (dt.Rows[0]["fl"].ToString());
            }catch{
                return;
            }
            // fl is 0 only when the maximum idregistro is itself 0, and the cutoff then falls back
            // to the smallest idregistro. This conversion sits outside the try, so a failure here
            // reaches the caller.
            if (fl == 0) {
                dt = null;
                sql = "select min(idregistro) fl from registros;";
                dt = dtq(sql, "");
                fl = Convert.ToInt64(dt.Rows[0]["fl"].ToString());
                
            }
            
            // Example: with fl 5000, the first 300 vehicles with a photo and an idregistro below
            // 5000 are taken. The comparison is strict, so the vehicle of the cutoff registro
            // itself is kept.
            string sql1 = "select idvehiculo from vehiculos where idfoto>0 and idregistro<" + fl.ToString() + " limit 300;";
             
            dt = null;
            dt = dtq(sql1,"");
            int x = Convert.ToInt32(dt.Rows.Count.ToString());
            if (dt.Rows.Count > 0)
            {
                for(int i = 0;i<dt.Rows.Count;i++)
                {
                     
                     eliminaVehiculoFoto(Convert .ToInt64 (dt.Rows[i]["idvehiculo"].ToString()));
                }
            }
        }
        /// <summary>
        /// Uses the same cutoff logic with 1825 days, but each selected vehicle is deleted with all
        /// its rows. Deleted vehicles can't be selected again, so no idfoto filter is needed.
        /// </summary>
        public void eliminaVisitantes3anos()
        {
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            DataTable dt2 = new DataTable();
            DataTable dt3 = new DataTable();
            fotos c = new fotos();
            
            string sql = "select max(idregistro) fl from registros where fecha<(now() - INTERVAL '1825 DAY');";
            dt = dtq(sql,"");
            long fl = 0;
            try
            {
                fl = Convert.ToInt64(dt.Rows[0]["fl"].ToString());
            }catch{
                return;
            }
            if (fl == 0) {
                dt = null;
                sql = "select min(idregistro) fl from registros;";
                dt = dtq(sql, "");
                fl = Convert.ToInt64(dt.Rows[0]["fl"].ToString());
            }
            
            string sql1 = "select idvehiculo from vehiculos where idregistro<" + fl.ToString() + " limit 300;";
             
            dt = null;
            dt = dtq(sql1,"");
            int x = Convert.ToInt32(dt.Rows.Count.ToString());
            if (dt.Rows.Count > 0)
            {
                for(int i = 0;i<dt.Rows.Count;i++)
                {
                     
                     eliminaVehiculo(Convert .ToInt64 (dt.Rows[i]["idvehiculo"].ToString()));
                }
            }

            
        }
        /// <summary>
        /// Deletes one vehicle and everything hanging from it; an id with no vehiculos row does
        /// nothing. The vehicle row is read first because its idfoto is still needed after the
        /// registros are gone. Conductor rows are read before they are deleted so that their
        /// idfoto1 and idfoto2 can still be found. The vehiculos row is removed last.
        /// </summary>
        void eliminaVehiculo(long idvehiculo) {
            DataTable dt2 = new DataTable();
            fotos c = new fotos();
            DataTable dt3 = new DataTable();
            string sql="select * from vehiculos where idvehiculo="+idvehiculo.ToString()+";";
            dt3=dtq(sql,"" );
            if (dt3.Rows.Count > 0) {
                ejecuta ("delete from registros where idvehiculo= " + idvehiculo.ToString()+";","limpeareg");
                c.ejecuta("delete from fotohaz  where idfoto=" + dt3.Rows[0]["idfoto"].ToString() + ";", "limpeaf");
                string sql1 = "select * from conductor where idvehiculo=" + idvehiculo.ToString() + ";";
                dt2 = null;
                dt2 = dtq(sql1, "");
                // Each conductor of the vehicle can hold two photos, and both are removed from
                // fotohaz.
                for (int i = 0; i < dt2.Rows.Count; i++)
                {

                    c.ejecuta("delete from fotohaz  where idfoto=" + dt2.Rows[i]["idfoto1"].ToString() + ";", "limpeaf");
                    c.ejecuta("delete from fotohaz  where idfoto=" + dt2.Rows[i]["idfoto2"].ToString() + ";", "limpeaf");
                }
                ejecuta("delete from conductor where idVehiculo= " + idvehiculo.ToString() + ";", "limpeav");
                ejecuta("delete from vehiculos where idVehiculo= " + idvehiculo.ToString() + ";", "limpeacon");
            }
        }
       
        /// <summary>
        /// Deletes the photos of the vehicle and its conductors from fotohaz but keeps the vehicle
        /// and conductor rows. The ids are zeroed afterwards so the rows no longer point at deleted
        /// photos, and the vehicle leaves the idfoto&gt;0 selection of eliminaFotoVisitantes1ano.
        /// </summary>
        void eliminaVehiculoFoto(long idvehiculo)
        {
            DataTable dt2 = new DataTable();
            fotos c = new fotos();
            DataTable dt3 = new DataTable();
            string sql = "select * from vehiculos where idvehiculo=" + idvehiculo.ToString() + ";";
            dt3 = dtq(sql, "");
            if (dt3.Rows.Count > 0)
            {
              
                c.ejecuta("delete from fotohaz  where idfoto=" + dt3.Rows[0]["idfoto"].ToString() + ";", "limpeaf");
                string sql1 = "select * from conductor where idvehiculo=" + idvehiculo.ToString() + ";";
                dt2 = null;
                dt2 = dtq(sql1, "");
                for (int i = 0; i < dt2.Rows.Count; i++)
                {

                    c.ejecuta("delete from fotohaz  where idfoto=" + dt2.Rows[i]["idfoto1"].ToString() + ";", "limpeaf");
                    c.ejecuta("delete from fotohaz  where idfoto=" + dt2.Rows[i]["idfoto2"].ToString() + ";", "limpeaf");
                }
                ejecuta("update conductor set idfoto1=0,idfoto2=0 where idVehiculo= " + idvehiculo.ToString() + ";", "limpeav");
                ejecuta("update vehiculos set idfoto=0 where idVehiculo= " + idvehiculo.ToString() + ";", "limpeacon");
            }
        }

        /// <summary>
        /// Deletes up to 300 vehicles whose idregistro is 0, each through eliminaVehiculo.
        /// </summary>
        public void  eliminaSinIngreso() {
            DataTable dt = new DataTable();

            string sql = "select idvehiculo from vehiculos where idregistro=0 limit 300;";            
            dt = null;
            dt = dtq(sql, "");
            
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    eliminaVehiculo(Convert.ToInt64(dt.Rows[i]["idvehiculo"].ToString()));
                }
            }
        }
        /// <summary>
        /// Deletes up to 2000 vehicles whose current registro, matched through
        /// vehiculos.idRegistro, has atributos 1 and is older than 365 days. A vehicle whose
        /// idRegistro matches no registro is dropped by the inner join and so is not selected.
        /// </summary>
        public void eliminaSinSalir()
        {
            DataTable dt = new DataTable();

            string sql = "SELECT registros.idregistro, vehiculos.idVehiculo FROM (Vehiculos INNER JOIN registros ON Vehiculos.idRegistro = registros.idregistro) " ;
            sql = sql +"where registros.atributos = 1 and registros.fecha<(now() - INTERVAL '365 DAY') limit 2000;";
            dt = null;
            dt = dtq(sql, "");

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    eliminaVehiculo(Convert.ToInt64(dt.Rows[i]["idvehiculo"].ToString()));
                }
            }
        }
        /// <summary>
        /// Checks the 20 lowest-id photos still marked ok=0. An unreferenced photo is deleted and a
        /// referenced one is set to ok=1, so either way it leaves the ok=0 set and the next call
        /// takes the next 20. The try wraps each photo separately, so an exception from any step
        /// affects only that photo, which keeps ok=0 and is picked again.
        /// </summary>
        public void fotosFalsas()
        {
            fotos c = new fotos();
            DataTable dt = new DataTable();
            dt = c.dtq("select idfoto id from fotohaz where ok=0 order by idfoto limit 20;", "");
            int i = 0;
            int tt = dt.Rows.Count;
            if (dt.Rows.Count > 0)
            {
                 
                    i = 0;
                    while (i < dt.Rows.Count)
                    {
                        try
                        {
                            DataTable tb = new DataTable();
                            // This checks every table that holds a photo id: conductor, peaton,
                            // residentes, trabajadores, vehiculos and usuarios. An empty result
                            // means the photo is orphaned; a failed query (a table with no
                            // columns) leaves the photo unchecked.
                            string  sql = "select idfoto1 from conductor where idfoto1=" + dt.Rows[i]["id"].ToString() + " union select idfoto2 from conductor where idfoto2=" + dt.Rows[i]["id"].ToString() + " union select idfoto1 from peaton where idfoto1="+dt.Rows[i]["id"].ToString()+" union select idfoto2 from peaton where idfoto2=" + dt.Rows[i]["id"].ToString() + " union select idfoto from residentes where idfoto =" + dt.Rows[i]["id"].ToString() + " union select idfoto from trabajadores where idfoto =" + dt.Rows[i]["id"].ToString() + " union select idfoto2 from trabajadores where idfoto2=" + dt.Rows[i]["id"].ToString() + " union select idfoto from vehiculos where idfoto =" + dt.Rows[i]["id"].ToString() + " union select idfoto from usuarios where idfoto = "+dt.Rows[i]["id"].ToString() + "" ;
                            tb = dtq(sql,"");
                            if (tb.Columns.Count > 0 && tb.Rows.Count < 1)
                            {
                                c.ejecuta("delete from fotohaz  where idfoto=" + dt.Rows[i]["id"].ToString() + ";", "");
                            }
                            else if (tb.Rows.Count > 0) {
                                c.ejecuta("update fotohaz set ok=1 where idfoto=" + dt.Rows[i]["id"].ToString() + ";", "");
                            }
                        }
                        catch  { }
                        i++;
                    }
                    
                }
            
        }
    }
}
