/*
 * Builds reports of who was inside at a given moment and who is inside now, for vehicle visits,
 * pedestrian visits, residents and workers, running each query through BasedbTardado's dtq. The
 * "inside at fi" reports pair each entry row with the next exit row for the same vehicle,
 * pedestrian or person using a correlated subquery. They keep entries at or before fi whose exit
 * is at or after fi or missing. String moments are embedded in the SQL text after sqlTexto doubles
 * their quotes.
 */
using System;
using System.Data;
using System.Linq;

namespace Puerta.clase
{
    class clsReportesTardados : BasedbTardado
    {
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, turning a'b into
        /// a''b. A null value becomes an empty string.
        /// </summary>
        static string sqlTexto(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }
        /// <summary>
        /// Lists vehicle visits that were inside at moment fi. The entry is at or before fi, and
        /// the next exit of the same vehicle is at or after fi, or has not happened yet.
        /// </summary>
        public DataTable ltVisitaVadentro(string fi)
        {
            DataTable dt = new DataTable();

            // A registro appears only if every inner join matches. The conductor must match on
            // both the vehicle and the registro's idConductor.
            string sql = "SELECT r.idregistro, v.idVehiculo, c.idConductor,r.idcasa, co.nombre INGRESO,v.placa PLACA, c.Conductor CONDUCTOR,con.concepto motivo, r.Fecha Entro, ca.direccion Destino,rt.fecha Salio ,u.nombre Vigilante ";
            sql = sql + "FROM (registros r INNER JOIN Vehiculos v ON r.idVehiculo = v.idVehiculo) ";
            sql = sql + "INNER JOIN Conductor c ON (v.idVehiculo = c.idVehiculo AND r.idConductor = c.idConductor) ";
            sql = sql + "INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            sql = sql + "INNER JOIN casas ca on (r.idcasa=ca.idcasa) ";
            sql = sql + "INNER JOIN usuarios u on (u.idusuario=r.idusuario) ";
            sql = sql + " INNER JOIN conceptos con ON (r.idmotivo = con.idconcepto) ";

            // The exit is the first registro after the entry with atributos 2 for the same
            // vehicle.
            sql = sql + " left JOIN  registros rt on (rt.idregistro=(select idregistro from registros where idregistro>r.idregistro and atributos=2 and idvehiculo=r.idvehiculo order by idregistro limit 1)) ";
            // An entry with no exit yet is still inside.
            sql = sql + "where r.fecha<='" + sqlTexto(fi) + "'::timestamp and (rt.fecha>='" + sqlTexto(fi) + "'::timestamp or rt.fecha is null) ";
            sql = sql + " and r.atributos = 1 order by motivo";
            dt = dtq(sql, "clsResidentes");
            return dt;
        }
        /// <summary>
        /// Pedestrian counterpart on registrosp, pairing each entry with the next atributos 2 row
        /// of the same idpeaton. Example: an entry at 10:00 with its exit at 12:00 is listed for fi
        /// at 11:00, and also at 12:00 since both bounds are inclusive, but not at 13:00.
        /// </summary>
        public DataTable ltVisitaPadentro(string fi)
        {
            DataTable dt = new DataTable();

            string sql = "SELECT r.idregistro, p.idpeaton, 0 as id, co.nombre ingreso, p.nombre, r.Fecha, ca.direccion Destino,rt.fecha Salio,cot.concepto motivo,u.nombre Vigilante, p.empresa nota";
            sql += " FROM registrosp r ";
            sql += " INNER JOIN Peaton p ON (r.idPeaton = p.idPeaton) ";
            sql += " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            sql = sql + " INNER JOIN conceptos cot ON (r.idmotivo = cot.idconcepto) ";
            sql += " INNER JOIN casas ca on (r.idcasa=ca.idcasa) ";
            sql += " INNER JOIN usuarios u on (u.idusuario=r.idusuario) ";
            sql = sql + " INNER JOIN conceptos con ON (r.idmotivo = con.idconcepto) ";
            sql = sql + "left JOIN  registrosp rt on (rt.idregistro=(select idregistro from registrosp where idregistro>r.idregistro and atributos=2 and idpeaton=r.idpeaton order by idregistro limit 1)) ";
            sql = sql + "where r.fecha<='" + sqlTexto(fi) + "'::timestamp and (rt.fecha>='" + sqlTexto(fi) + "'::timestamp or rt.fecha is null) ";
            sql = sql + " and r.atributos = 1 order by motivo";
            dt = dtq(sql, "clsResidentes");
           

            return dt;
        }
        /// <summary>
        /// Lists vehicles whose current registro, the one vehiculos.idRegistro points to, has
        /// atributos 1, together with conductor, house and badge. Rows are ordered by house and
        /// then newest first.
        /// </summary>
        public DataTable ltVisitaVAdetro(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();

            string sql = "SELECT registros.idregistro, Conductor.idVehiculo, conductor.idconductor,casas.idcasa, casas.direccion destino,Vehiculos.placa PLACA, Conductor.Conductor, registros.Fecha,vehiculos.gafete";
            sql += " FROM ((Vehiculos INNER JOIN registros ON Vehiculos.idRegistro = registros.idregistro) INNER JOIN Conductor ON registros.idConductor = Conductor.idConductor) INNER JOIN casas ON registros.idcasa = casas.idcasa";
            sql += " where registros.atributos = 1";
            sql += " order by registros.idcasa,registros.fecha desc;";

            dt = dtq(sql, "clsResidentes");

            return dt;
        }
        /// <summary>
        /// Pedestrian version, following peaton.idRegistro to the current registrosp row.
        /// </summary>
        public DataTable ltVisitaPAdetro(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();

            string sql = "SELECT r.idregistro, p.idpeaton, 0 id, casas.direccion destino,p.nombre, r.Fecha,p.gafete";
            sql += " FROM peaton p INNER JOIN registrosp r ON p.idRegistro = r.idregistro INNER JOIN casas ON r.idcasa = casas.idcasa";
            sql += " where r.atributos = 1";
            sql += " order by r.idcasa,r.fecha desc;";
            dt = dtq(sql, "clsResidentes");

            return dt;
        }
       /// <summary>
       /// Holds the shared select and joins for worker rows in asiste, without a where clause. It
       /// ends with a space after the last join so callers can append their where text directly.
       /// </summary>
       string sbaset() {
            string sql = "SELECT r.idasiste, p.idtrabajador, 0 as id, co.nombre ingreso, p.nombre,o.concepto oficio,fnatributo(r.atributos) Accion, r.Fecha, ca.direccion Destino,p.passw tag, p.f_baja vencimiento";
            sql += " FROM asiste r ";
            sql += " INNER JOIN trabajadores p ON (r.idpersona = p.idtrabajador) ";
            sql += " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            sql += " INNER JOIN casas ca on (p.idcasa=ca.idcasa) ";
            sql += " INNER JOIN conceptos o ON (p.oficio = o.idconcepto) ";
            return sql;
        }
        /// <summary>
        /// Lists worker rows (tipop 2) from the start of fi's day onward. The date comes from
        /// ToShortDateString, so its format follows the current culture and must be one PostgreSQL
        /// can read as a timestamp.
        /// </summary>
        public DataTable ltTrabajadorAdetro(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string sql = sbaset();
            sql = sql + "where r.fecha>='"+fi.ToShortDateString()+" 00:00:00'::timestamp and r.tipop=2 ";
            sql += " order by p.idcasa,r.passw,r.fecha desc;";
            dt = dtq(sql, "clsReporte");

            return dt;
        }
        /// <summary>
        /// Lists residents inside at fi, where tipop 1 marks resident rows in asiste. The exit
        /// subquery also filters on tipop because idpersona joins residentes for tipop 1 and
        /// trabajadores for tipop 2, so one number can belong to both kinds of person. Without that
        /// filter, a worker's exit could close a resident's entry.
        /// </summary>
        public DataTable ltResidenteFlujoesAdentro(string fi)
        {
            DataTable dt = new DataTable();

            string sql = "SELECT r.idasiste, p.idresidente, 0 as id, co.nombre ingreso, p.nombre,p.placa,p.auto, r.Fecha Entro,rt.fecha Salio , ca.direccion Destino,p.passw tag";
            sql += " FROM asiste r ";
            sql += " INNER JOIN residentes p ON (r.idpersona = p.idresidente) ";
            sql += " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            sql += " INNER JOIN casas ca on (p.idcasa=ca.idcasa) ";
             sql = sql +"left JOIN  asiste rt on (rt.idasiste=(select idasiste from asiste where idasiste>r.idasiste and atributos=2 and idpersona=r.idpersona and tipop=1 order by idasiste limit 1)) ";
             sql = sql + "where r.fecha<='" + sqlTexto(fi) + "'::timestamp and (rt.fecha>='" + sqlTexto(fi) + "'::timestamp or rt.fecha is null) ";
            sql += "and r.tipop=1 and r.atributos=1 ";
             sql += "order by r.idacceso,r.fecha desc;";
            dt = dtq(sql, "clsResidentes");
            return dt;
        }
        /// <summary>
        /// Worker counterpart with tipop 2, adding the trade from conceptos and f_baja.
        /// </summary>
        public DataTable ltTrabajadorFlujoesAdentro(string fi)
        {
            DataTable dt = new DataTable();
           
            string sql = "SELECT r.idasiste, p.idtrabajador, 0 as id, co.nombre ingreso, p.nombre,o.concepto oficio, r.Fecha Entro,rt.fecha Salio, ca.direccion Destino,p.passw tag, p.f_baja";
            sql += " FROM asiste r ";
            sql += " INNER JOIN trabajadores p ON (r.idpersona = p.idtrabajador) ";
            sql += " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            sql += " INNER JOIN casas ca on (p.idcasa=ca.idcasa) ";
            sql += " INNER JOIN conceptos o ON (p.oficio = o.idconcepto) ";
            sql = sql + "left JOIN  asiste rt on (rt.idasiste=(select idasiste from asiste where idasiste>r.idasiste and atributos=2 and idpersona=r.idpersona and tipop=2 order by idasiste limit 1)) ";
            sql = sql + "where r.fecha<='" + sqlTexto(fi) + "'::timestamp and (rt.fecha>='" + sqlTexto(fi) + "'::timestamp or rt.fecha is null) ";
            sql += "and r.tipop=2 and r.atributos=1 ";
            sql += "order by r.idacceso,r.fecha desc;";
            dt = dtq(sql, "clsResidentes");
            return dt;
        }
    }
}
