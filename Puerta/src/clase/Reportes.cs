/*
 * Builds PostgreSQL report queries as text and returns the DataTable that the inherited dtq method
 * produces for each one. The queries read entry and exit records from registros (vehicles),
 * registrosp (pedestrians), asiste (residents and workers), log, recados and sanciones. Date-range
 * reports turn the two DateTime arguments into a window of whole days, from 00:00:00 of the first
 * day to 23:59:59 of the last. The flow reports get their shared SELECT and FROM text from the
 * private builders sbase, sbaseG, sbasep, sbaser and sbaset, then append their own WHERE and ORDER
 * BY. String filters are quoted after passing through esc.
 */
using System;
using System.Data;

namespace Puerta.clase
{
    /// <summary>
    /// Each report reassigns dt to the result of dtq, so the empty DataTable created at the top of
    /// every method is never the one returned. Each method builds its SQL text in one call with no
    /// shared mutable state, so the reports can be called in any order.
    /// </summary>
    class Reportes : Basedb
    {
        public Reportes()
        {
        }
        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal. For example,
        /// O'Neil becomes O''Neil, which reads back as O'Neil. A null value becomes an empty string
        /// instead of raising an exception.
        /// </summary>
        String esc(String v)
        {
            return v == null ? "" : v.Replace("'", "''");
        }
        /// <summary>
        /// Lists vehicle entry records (atributos = 1) dated within the whole days from fi to ff.
        /// Each row carries the vehicle, driver, device name, destination address and user, plus
        /// the time of the matching exit when one exists.
        /// </summary>
        public DataTable ltVisitaV(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            // The aliases INGRESO, PLACA, CONDUCTOR, Entro, Destino, Salio and Usuario are
            // unquoted, so PostgreSQL folds them to lower case in the column names it returns.
            string s = "SELECT r.idregistro, v.idVehiculo, c.idConductor,r.idcasa, co.nombre INGRESO,v.placa PLACA, c.Conductor CONDUCTOR, r.Fecha Entro, ca.direccion Destino,rt.fecha Salio ,u.nombre Usuario ";
            s=s + "FROM (registros r INNER JOIN Vehiculos v ON r.idVehiculo = v.idVehiculo) ";
            // The driver row must match both the vehicle and the driver id stored on the record. A
            // record whose driver is not registered under that vehicle is therefore dropped.
            s=s + "INNER JOIN Conductor c ON (v.idVehiculo = c.idVehiculo AND r.idConductor = c.idConductor) ";
            s=s + "INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + "INNER JOIN casas ca on (r.idcasa=ca.idcasa) ";
            s=s + "INNER JOIN usuarios u on (u.idusuario=r.idusuario) ";
            // For each entry r, the subquery picks the smallest later idregistro of the same
            // vehicle that has atributos = 2. Example: records 10 (entry), 12 (exit), 15 (entry)
            // and 18 (exit) for one vehicle pair 10 with 12 and 15 with 18. When no later exit
            // exists, the left join still keeps r and Salio is null.
            s=s + "left JOIN  registros rt on (rt.idregistro=(select idregistro from registros where idregistro>r.idregistro and atributos=2 and idvehiculo=r.idvehiculo order by idregistro limit 1)) ";
            // The day text comes from ToShortDateString, which follows the current culture's short
            // date pattern. The server's ::timestamp cast must read day and month in that same
            // order. Adding 00:00:00 and 23:59:59 makes both end days count in full, so fi equal
            // to ff covers exactly that one day.
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp ";
            // Only entry records become rows; exits show up only through the Salio column filled
            // by the left join.
            s=s + " and r.atributos = 1";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists vehicles inside at the moment fi: entries at or before fi whose paired exit is at
        /// or after fi, or that have no exit yet. The fi argument is timestamp text that is quoted
        /// after esc, so it must be in a form the ::timestamp cast accepts.
        /// </summary>
        public DataTable ltVisitaVadentro(String fi)
        {
            DataTable dt = new DataTable();
            string s = "SELECT r.idregistro, v.idVehiculo, c.idConductor,r.idcasa, co.nombre INGRESO,v.placa PLACA, c.Conductor CONDUCTOR,con.concepto motivo, r.Fecha Entro, ca.direccion Destino,rt.fecha Salio ,u.nombre Usuario ";
            s=s + "FROM (registros r INNER JOIN Vehiculos v ON r.idVehiculo = v.idVehiculo) ";
            s=s + "INNER JOIN Conductor c ON (v.idVehiculo = c.idVehiculo AND r.idConductor = c.idConductor) ";
            s=s + "INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + "INNER JOIN casas ca on (r.idcasa=ca.idcasa) ";
            s=s + "INNER JOIN usuarios u on (u.idusuario=r.idusuario) ";
            // Joining the motive concept means an entry whose idmotivo has no conceptos row is
            // left out of this report.
            s=s + " INNER JOIN conceptos con ON (r.idmotivo = con.idconcepto) ";
            s=s + " left JOIN  registros rt on (rt.idregistro=(select idregistro from registros where idregistro>r.idregistro and atributos=2 and idvehiculo=r.idvehiculo order by idregistro limit 1)) ";
             // Example: an entry at 08:00 with its exit at 12:00 is listed for fi = 10:00 but not
             // for fi = 13:00. An entry at 08:00 with no exit is listed for any fi from 08:00 on.
             // The rt.fecha test sits in the WHERE clause, so it runs after the left join has
             // paired the rows.
             s += "where r.fecha<='" + esc(fi) + "'::timestamp and (rt.fecha>='" + esc(fi) + "'::timestamp or rt.fecha is null) ";
            // The result is sorted by the motivo alias, which is the concept text.
            s=s + " and r.atributos = 1 order by motivo";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Pedestrian counterpart of ltVisitaV, reading registrosp and Peaton. It returns entry
        /// records in the day window with device, motive, destination, user, the empresa column as
        /// nota, and the paired exit time.
        /// </summary>
        public DataTable ltVisitaP(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            // Accion is the database function fnatributo applied to r.atributos, which the later
            // filter fixes at 1 for every row. A constant 0 named id fills the third column.
            string s = "SELECT r.idregistro, p.idpeaton, 0 as id, co.nombre ingreso, p.nombre,fnatributo(r.atributos) Accion, r.Fecha, ca.direccion Destino,rt.fecha Salio,cot.concepto motivo,u.nombre Usuario, p.empresa nota";
            s=s + " FROM registrosp r ";
            s=s + " INNER JOIN Peaton p ON (r.idPeaton = p.idPeaton) ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + " INNER JOIN conceptos cot ON (r.idmotivo = cot.idconcepto) ";
            s=s + " INNER JOIN casas ca on (r.idcasa=ca.idcasa) ";
            s=s + " INNER JOIN usuarios u on (u.idusuario=r.idusuario) ";
            // Pairs each entry with the next later registrosp record of the same idpeaton that has
            // atributos = 2. When there is none, Salio is null.
            s=s + "left JOIN  registrosp rt on (rt.idregistro=(select idregistro from registrosp where idregistro>r.idregistro and atributos=2 and idpeaton=r.idpeaton order by idregistro limit 1)) ";
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp ";
             
            s=s + " and r.atributos = 1";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists pedestrians inside at the moment fi, using the same entry/exit test as
        /// ltVisitaVadentro applied to registrosp and idpeaton.
        /// </summary>
        public DataTable ltVisitaPadentro(String fi)
        {
            DataTable dt = new DataTable();
            string s = "SELECT r.idregistro, p.idpeaton, 0 as id, co.nombre ingreso, p.nombre, r.Fecha, ca.direccion Destino,rt.fecha Salio,cot.concepto motivo,u.nombre Usuario, p.empresa nota";
            s=s + " FROM registrosp r ";
            s=s + " INNER JOIN Peaton p ON (r.idPeaton = p.idPeaton) ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + " INNER JOIN conceptos cot ON (r.idmotivo = cot.idconcepto) ";
            s=s + " INNER JOIN casas ca on (r.idcasa=ca.idcasa) ";
            s=s + " INNER JOIN usuarios u on (u.idusuario=r.idusuario) ";
            s=s + " INNER JOIN conceptos con ON (r.idmotivo = con.idconcepto) ";
            s=s + "left JOIN  registrosp rt on (rt.idregistro=(select idregistro from registrosp where idregistro>r.idregistro and atributos=2 and idpeaton=r.idpeaton order by idregistro limit 1)) ";
             s += "where r.fecha<='" + esc(fi) + "'::timestamp and (rt.fecha>='" + esc(fi) + "'::timestamp or rt.fecha is null) ";
             
            // The motivo alias used for ordering is the cot.concepto column from the select list.
            s=s + " and r.atributos = 1 order by motivo";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Reaches registros through Vehiculos.idRegistro, so only the one record each vehicle row
        /// points to is examined. The vehicle is listed when that record is an entry (atributos =
        /// 1), together with the vehicle's gafete.
        /// </summary>
        public DataTable ltVisitaVAdetro(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT registros.idregistro, Conductor.idVehiculo, conductor.idconductor,casas.idcasa, casas.direccion,Vehiculos.placa PLACA, Conductor.Conductor, registros.Fecha,vehiculos.gafete";
            // All three joins are inner, so the referenced record must also have a known driver
            // and house for the vehicle to appear.
            s=s + " FROM ((Vehiculos INNER JOIN registros ON Vehiculos.idRegistro = registros.idregistro) INNER JOIN Conductor ON registros.idConductor = Conductor.idConductor) INNER JOIN casas ON registros.idcasa = casas.idcasa";
            s=s + " where registros.atributos = 1";
            // Sorted by house id, then newest record first within each house.
            s = s + " order by registros.idcasa,registros.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Same approach for pedestrians: each Peaton row's idRegistro selects one registrosp
        /// record. The pedestrian is listed when that record is an entry, together with the
        /// pedestrian's gafete.
        /// </summary>
        public DataTable ltVisitaPAdetro(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT r.idregistro, p.idpeaton, 0 id, casas.direccion,p.nombre, r.Fecha,p.gafete";
            s=s + " FROM peaton p INNER JOIN registrosp r ON p.idRegistro = r.idregistro INNER JOIN casas ON r.idcasa = casas.idcasa";
            s=s + " where r.atributos = 1";
            s = s + " order by r.idcasa,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Uses the worker prefix from sbaset and keeps tipop = 2 rows dated from 00:00:00 of fi's
        /// day onward.
        /// </summary>
        public DataTable ltTrabajadorAdetro(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = sbaset();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.tipop=2 ";

            // Orders by the worker's house, then by the passw value stored on the asiste row, then
            // newest first.
            s = s + " order by p.idcasa,r.passw,r.fecha desc;";
            dt = dtq(s,"clsReporte");
            return dt;
        }
        /// <summary>
        /// Lists every vehicle record of any atributos value in the day window, with the sbase
        /// columns. Rows are grouped by access device, newest first within each device.
        /// </summary>
        public DataTable ltVisitaVFlujo(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = sbase();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp ";

            s = s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Same as ltVisitaVFlujo but built on sbaseG, and it keeps only records with a non-empty
        /// gafete. A null gafete also fails the &lt;&gt; '' comparison, so those records are
        /// dropped as well.
        /// </summary>
        public DataTable ltVisitaVFlujoGafete(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = sbaseG();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and r.gafete <> '' ";

            s = s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists every pedestrian record in the day window using the sbasep prefix, ordered by
        /// device and then newest first.
        /// </summary>
        public DataTable ltVisitaVFlujop(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = sbasep();
            s = s + "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp ";

            s = s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }

        /// <summary>
        /// Lists resident movements: asiste rows with tipop = 1 in the window, built on the sbaser
        /// prefix. Sorted by device, then newest first.
        /// </summary>
        public DataTable ltResidenteFlujo(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = sbaser();
            s = s + "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp ";
            s=s + "and r.tipop=1 ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt=dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists resident entries (atributos = 1, tipop = 1) in the window. Each one is paired with
        /// the same person's next later exit as Salio, or null when there is none.
        /// </summary>
        public DataTable ltResidenteFlujoes(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT r.idasiste, p.idresidente, 0 as id, co.nombre ingreso, p.nombre,p.placa,p.auto, r.Fecha Entro,rt.fecha Salio , ca.direccion Destino,p.passw tag";
            s=s + " FROM asiste r ";
            s=s + " INNER JOIN residentes p ON (r.idpersona = p.idresidente) ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + " INNER JOIN casas ca on (p.idcasa=ca.idcasa) ";
            // The subquery also requires tipop = 1 because asiste holds rows for both residents
            // and workers under idpersona. Without it, a tipop = 2 exit carrying the same
            // idpersona number could be paired with a resident's entry.
            s=s + "left JOIN  asiste rt on (rt.idasiste=(select idasiste from asiste where idasiste>r.idasiste and atributos=2 and idpersona=r.idpersona and tipop=1 order by idasiste limit 1)) ";
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp ";
          
            s=s + "and r.tipop=1 and r.atributos=1 ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists residents inside at the moment fi: resident entries at or before fi whose paired
        /// exit is at or after fi, or that have no exit yet.
        /// </summary>
        public DataTable ltResidenteFlujoesAdentro(String fi)
        {
            DataTable dt = new DataTable();
            string s = "SELECT r.idasiste, p.idresidente, 0 as id, co.nombre ingreso, p.nombre,p.placa,p.auto, r.Fecha Entro,rt.fecha Salio , ca.direccion Destino,p.passw tag";
            s=s + " FROM asiste r ";
            s=s + " INNER JOIN residentes p ON (r.idpersona = p.idresidente) ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + " INNER JOIN casas ca on (p.idcasa=ca.idcasa) ";
            s=s + "left JOIN  asiste rt on (rt.idasiste=(select idasiste from asiste where idasiste>r.idasiste and atributos=2 and idpersona=r.idpersona and tipop=1 order by idasiste limit 1)) ";
            s += "where r.fecha<='" + esc(fi) + "'::timestamp and (rt.fecha>='" + esc(fi) + "'::timestamp or rt.fecha is null) ";
            s=s + "and r.tipop=1 and r.atributos=1 ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Worker counterpart of ltResidenteFlujoes: tipop = 2 entries in the window with the
        /// oficio concept, the tag, f_baja as vencimiento, and the next worker exit as Salio.
        /// </summary>
        public DataTable ltTrabajadorFlujoes(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT r.idasiste, p.idtrabajador, 0 as id, co.nombre ingreso, p.nombre,o.concepto oficio, r.Fecha Entro,rt.fecha Salio, ca.direccion Destino,p.passw tag, p.f_baja vencimiento";
            s=s + " FROM asiste r ";
            s=s + " INNER JOIN trabajadores p ON (r.idpersona = p.idtrabajador) ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + " INNER JOIN casas ca on (p.idcasa=ca.idcasa) ";
            // A worker whose oficio has no conceptos row is omitted by this inner join.
            s=s + " INNER JOIN conceptos o ON (p.oficio = o.idconcepto) ";
            s=s + "left JOIN  asiste rt on (rt.idasiste=(select idasiste from asiste where idasiste>r.idasiste and atributos=2 and idpersona=r.idpersona and tipop=2 order by idasiste limit 1)) ";
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp ";
            s=s + "and r.tipop=2 and r.atributos=1 ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists workers inside at the moment fi, using the same entry/exit test as
        /// ltResidenteFlujoesAdentro with tipop = 2 throughout.
        /// </summary>
        public DataTable ltTrabajadorFlujoesAdentro(String fi)
        {
            DataTable dt = new DataTable();
            string s = "SELECT r.idasiste, p.idtrabajador, 0 as id, co.nombre ingreso, p.nombre,o.concepto oficio, r.Fecha Entro,rt.fecha Salio, ca.direccion Destino,p.passw tag, p.f_baja";
            s=s + " FROM asiste r ";
            s=s + " INNER JOIN trabajadores p ON (r.idpersona = p.idtrabajador) ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + " INNER JOIN casas ca on (p.idcasa=ca.idcasa) ";
            s=s + " INNER JOIN conceptos o ON (p.oficio = o.idconcepto) ";
            s=s + "left JOIN  asiste rt on (rt.idasiste=(select idasiste from asiste where idasiste>r.idasiste and atributos=2 and idpersona=r.idpersona and tipop=2 order by idasiste limit 1)) ";
            s += "where r.fecha<='" + esc(fi) + "'::timestamp and (rt.fecha>='" + esc(fi) + "'::timestamp or rt.fecha is null) ";

            s=s + "and r.tipop=2 and r.atributos=1 ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists worker movements: tipop = 2 asiste rows in the day window on the sbaset prefix,
        /// ordered by device and then newest first.
        /// </summary>
        public DataTable ltTrabajadorFlujo(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = sbaset();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp ";
            s=s + "and r.tipop=2 ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt=dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Shared SELECT and FROM text for the vehicle flow reports. It covers each record with its
        /// vehicle, driver, device, type, brand and motive concepts, house, user and gafete.
        /// Callers append a clause starting with where and filter on the aliases r, v, c, co, cot,
        /// com, con, ca and u, so renaming an alias here breaks those callers. Every join is inner,
        /// so a record lacking any related row is never reported.
        /// </summary>
        String sbase()
        {
            // The color column comes from the database function fn_color applied to v.idcolor.
            // tipo and marca are both read from conceptos, through two separate aliases.
            String s="SELECT r.idregistro, v.idVehiculo, c.idConductor,r.idcasa, co.nombre ingreso,v.placa, c.Conductor,fnatributo(r.atributos) Accion, r.Fecha, ca.direccion Destino,con.concepto motivo,cot.concepto tipo,com.concepto marca,fn_color(v.idcolor) color,u.nombre Usuario, r.gafete";
            s=s + " FROM registros r ";
            s=s + " INNER JOIN Vehiculos v ON (r.idVehiculo = v.idVehiculo) ";
            s=s + " INNER JOIN Conductor c ON (v.idVehiculo = c.idVehiculo AND r.idConductor = c.idConductor) ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + " INNER JOIN conceptos cot ON (v.idtipo = cot.idconcepto) ";
            s=s + " INNER JOIN conceptos com ON (v.idmarca = com.idconcepto) ";
            s=s + " INNER JOIN conceptos con ON (r.idmotivo = con.idconcepto) ";
            s=s + " INNER JOIN casas ca on (r.idcasa=ca.idcasa) ";
            // The text ends with a space so that a caller's where clause can be appended directly.
            s=s + " INNER JOIN usuarios u on (u.idusuario=r.idusuario) ";
            return s;
        }
        /// <summary>
        /// Uses the same joins as sbase; only the column order differs. Here gafete is the sixth
        /// column instead of the last.
        /// </summary>
        String sbaseG()
        {
            String s="SELECT r.idregistro, v.idVehiculo, c.idConductor,r.idcasa, co.nombre ingreso, r.gafete,v.placa, c.Conductor,fnatributo(r.atributos) Accion, r.Fecha, ca.direccion Destino,con.concepto motivo,cot.concepto tipo,com.concepto marca,fn_color(v.idcolor) color,u.nombre Usuario";
            s=s + " FROM registros r ";
            s=s + " INNER JOIN Vehiculos v ON (r.idVehiculo = v.idVehiculo) ";
            s=s + " INNER JOIN Conductor c ON (v.idVehiculo = c.idVehiculo AND r.idConductor = c.idConductor) ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + " INNER JOIN conceptos cot ON (v.idtipo = cot.idconcepto) ";
            s=s + " INNER JOIN conceptos com ON (v.idmarca = com.idconcepto) ";
            s=s + " INNER JOIN conceptos con ON (r.idmotivo = con.idconcepto) ";
            s=s + " INNER JOIN casas ca on (r.idcasa=ca.idcasa) ";
            s=s + " INNER JOIN usuarios u on (u.idusuario=r.idusuario) ";
            return s;
        }
        /// <summary>
        /// Pedestrian prefix: registrosp joined to Peaton, device, motive concept, house and user.
        /// Callers filter on the aliases r, p, co, cot, ca and u.
        /// </summary>
        String sbasep()
        {
            String s="SELECT r.idregistro, p.idpeaton, 0 as id, co.nombre ingreso, p.nombre,fnatributo(r.atributos) Accion, r.Fecha, ca.direccion Destino,cot.concepto motivo,u.nombre Usuario, p.empresa nota";
            s=s + " FROM registrosp r ";
            s=s + " INNER JOIN Peaton p ON (r.idPeaton = p.idPeaton) ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + " INNER JOIN conceptos cot ON (r.idmotivo = cot.idconcepto) ";
            s=s + " INNER JOIN casas ca on (r.idcasa=ca.idcasa) ";
            s=s + " INNER JOIN usuarios u on (u.idusuario=r.idusuario) ";
            return s;
        }
        /// <summary>
        /// Resident prefix over asiste. The house comes from the resident's idcasa, not from the
        /// record, so house filters use p.idcasa or ca.caseta. It sets no tipop condition, so every
        /// caller here appends r.tipop = 1 itself.
        /// </summary>
        String sbaser()
        {
            String s="SELECT r.idasiste, p.idresidente, 0 as id, co.nombre ingreso, p.nombre,p.placa,p.auto,fnatributo(r.atributos) Accion, r.Fecha, ca.direccion Destino,p.passw tag";
            s=s + " FROM asiste r ";
            s=s + " INNER JOIN residentes p ON (r.idpersona = p.idresidente) ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + " INNER JOIN casas ca on (p.idcasa=ca.idcasa) ";
            return s;
        }
        /// <summary>
        /// Worker prefix over asiste, joined to trabajadores, device, house through the worker's
        /// idcasa, and the oficio concept. Callers append r.tipop = 2.
        /// </summary>
        String sbaset()
        {
            String s="SELECT r.idasiste, p.idtrabajador, 0 as id, co.nombre ingreso, p.nombre,o.concepto oficio,fnatributo(r.atributos) Accion, r.Fecha, ca.direccion Destino,p.passw tag, p.f_baja vencimiento";
            s=s + " FROM asiste r ";
            s=s + " INNER JOIN trabajadores p ON (r.idpersona = p.idtrabajador) ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + " INNER JOIN casas ca on (p.idcasa=ca.idcasa) ";
            s=s + " INNER JOIN conceptos o ON (p.oficio = o.idconcepto) ";
            return s;
        }
        /// <summary>
        /// Counts vehicle records per device and atributos value in the day window. sum(1) adds one
        /// per row in each group: three records at one device, two entries and one exit, give two
        /// rows with totals 2 and 1. The four leading zero columns put ingreso, accion and total in
        /// positions five to seven.
        /// </summary>
        public DataTable ltVisitaVTotal(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 a,0 b,0 c,0 d, co.nombre ingreso, fnatributo(r.atributos) accion, sum(1) AS total";
            s=s + " FROM registros r ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp ";
          
            // fnatributo(r.atributos) is allowed in the select list because r.atributos is one of
            // the grouping columns.
            s=s + " GROUP BY co.nombre, r.atributos;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Same count over registrosp. Here three leading zero columns put ingreso, accion and
        /// total in positions four to six.
        /// </summary>
        public DataTable ltVisitaVTotalP(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 a,0 b,0 c, co.nombre ingreso, fnatributo(r.atributos) accion, sum(1) AS total";
            s=s + " FROM registrosp r ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp ";
          
            s=s + " GROUP BY co.nombre, r.atributos;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }

        /// <summary>
        /// Counts resident rows (tipop = 1) in asiste per device and atributos value within the day
        /// window.
        /// </summary>
        public DataTable ltResidenteTotal(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 a,0 b,0 c, co.nombre ingreso, fnatributo(r.atributos) accion, sum(1) AS total";
            s=s + " FROM asiste r ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and r.tipop=1 ";
            s=s + "and r.tipop=1 ";
            s=s + " GROUP BY co.nombre, r.atributos;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Counts worker rows (tipop = 2) in asiste per device and atributos value within the day
        /// window.
        /// </summary>
        public DataTable ltTrabajadorTotal(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 a,0 b,0 c, co.nombre ingreso, fnatributo(r.atributos) accion, sum(1) AS total";
            s=s + " FROM asiste r ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp  and r.tipop=2 ";
            s=s + "and r.tipop=2 ";
            s=s + " GROUP BY co.nombre, r.atributos;";
            dt = dtq(s, "clsReportes");
            return dt;
        }
        /// <summary>
        /// Counts vehicle entries per house address in the window, giving one row per address since
        /// atributos is fixed at 1. Grouping uses the address text, so houses that share an address
        /// are counted together.
        /// </summary>
        public DataTable ltVisitaVTotalCasa(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 a,0 b,0 c,0 d, co.direccion destino, fnatributo(r.atributos) accion, sum(1) AS total";
            s=s + " FROM registros r ";
            s=s + " INNER JOIN casas co ON (r.idcasa = co.idcasa) ";
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and r.atributos=1";
            s=s + " GROUP BY co.direccion, r.atributos order by co.direccion, r.atributos;";
            dt = dtq(s, "clsResidentes");
            return dt;
        }
        /// <summary>
        /// Counts pedestrian entries per house address in the window, grouped and ordered by the
        /// address text.
        /// </summary>
        public DataTable ltVisitaPTotalCasa(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 a,0 b,0 c, co.direccion destino, fnatributo(r.atributos) accion, sum(1) AS total";
            s=s + " FROM registrosp r ";
            s=s + " INNER JOIN casas co ON (r.idcasa = co.idcasa) ";
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and r.atributos=1";
            s=s + " GROUP BY co.direccion, r.atributos order by co.direccion, r.atributos;";
            dt = dtq(s, "clsResidentes");
            return dt;
        }
        /// <summary>
        /// Counts resident entries per address. The house is reached through the resident's idcasa,
        /// not through the asiste row.
        /// </summary>
        public DataTable ltResidenteTotalCasa(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 a,0 b,0 c, co.direccion destino, fnatributo(r.atributos) accion, sum(1) AS total";
            s=s + " FROM asiste r ";
            s=s + " INNER JOIN residentes p ON (r.idpersona = p.idresidente) ";
            s=s + " INNER JOIN casas co ON (p.idcasa = co.idcasa) ";
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and r.atributos=1 and r.tipop=1 ";
            s=s + "and r.tipop=1 ";
            s=s + " GROUP BY co.direccion, r.atributos order by co.direccion, r.atributos;";
            dt = dtq(s, "clsResidentes");
            return dt;
        }
        /// <summary>
        /// Counts worker entries per address, reaching the house through the worker's idcasa.
        /// </summary>
        public DataTable ltTrabajadorTotalCasa(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 a,0 b,0 c, co.direccion destino, fnatributo(r.atributos) accion, sum(1) AS total";
            s=s + " FROM asiste r ";
            s=s + " INNER JOIN trabajadores p ON (r.idpersona = p.idtrabajador) ";
            s=s + " INNER JOIN casas co ON (p.idcasa = co.idcasa) ";
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and r.atributos=1 and r.tipop=2 ";
            s=s + "and r.tipop=2 ";
            s=s + " GROUP BY co.direccion, r.atributos order by co.direccion, r.atributos;";
            dt = dtq(s, "clsResidentes");
            return dt;
        }
        /// <summary>
        /// Counts vehicle entries per plate in the window. Vehicles with the same plate text fall
        /// into one group.
        /// </summary>
        public DataTable ltVisitaVTotalAuto(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 a,0 b,0 c,0 d, co.placa, fnatributo(r.atributos) accion, sum(1) AS total";
            s=s + " FROM registros r ";
            s=s + " INNER JOIN vehiculos co ON (r.idvehiculo = co.idvehiculo) ";
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and r.atributos=1";
            s=s + " GROUP BY co.placa, r.atributos order by co.placa, r.atributos;";
            dt = dtq(s, "clsResidentes");
            return dt;
        }
        /// <summary>
        /// Counts pedestrian entries per name in the window. Pedestrians with the same name fall
        /// into one group.
        /// </summary>
        public DataTable ltVisitaPTotalNombre(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 a,0 b,0 c, p.nombre, fnatributo(r.atributos) accion, sum(1) AS total";
            s=s + " FROM registrosp r ";
            s=s + " INNER JOIN peaton p ON (p.idpeaton = r.idpeaton) ";
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and r.atributos=1";
            s=s + " GROUP BY p.nombre, r.atributos order by p.nombre, r.atributos;";
            dt = dtq(s, "clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists vehicle records in the window for house id. The Int64 is formatted by ToString, so
        /// only digits and an optional minus sign reach the SQL.
        /// </summary>
        public DataTable ltVisitaVFlujoCasa(DateTime fi, DateTime ff, Int64 id)
        {
            DataTable dt = new DataTable();
            string s = sbase();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and r.idcasa=" + id.ToString() + " ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists vehicle records in the window whose destination house has caseta equal to id.
        /// </summary>
        public DataTable ltVisitaVFlujoCaseta(DateTime fi, DateTime ff, Int64 id)
        {
            DataTable dt = new DataTable();
            string s = sbase();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and ca.caseta=" + id.ToString() + " ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists pedestrian records in the window for the record's house id.
        /// </summary>
        public DataTable ltVisitaPFlujoCasa(DateTime fi, DateTime ff, Int64 id)
        {
            DataTable dt = new DataTable();
            string s = sbasep();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and r.idcasa=" + id.ToString() + " ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists pedestrian records in the window whose destination house has caseta equal to id.
        /// </summary>
        public DataTable ltVisitaPFlujoCaseta(DateTime fi, DateTime ff, Int64 id)
        {
            DataTable dt = new DataTable();
            string s = sbasep();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and ca.caseta=" + id.ToString() + " ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists resident movements in the window for residents living in house id.
        /// </summary>
        public DataTable ltResidenteFlujoCasa(DateTime fi, DateTime ff, Int64 id)
        {
            DataTable dt = new DataTable();
            string s = sbaser();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and p.idcasa=" + id.ToString() + " ";
            s=s + "and r.tipop=1 ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists worker movements in the window for workers assigned to house id.
        /// </summary>
        public DataTable ltTrabajadorFlujoCasa(DateTime fi, DateTime ff, Int64 id)
        {
            DataTable dt = new DataTable();
            string s = sbaset();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and p.idcasa=" + id.ToString() + " ";
            s=s + "and r.tipop=2 ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s, "clsResidentes");
            return dt;
        }
        /// <summary>
        /// Matches the exact plate text after placa passes through filtro.pl. Results are ordered
        /// only by date, newest first, with no grouping by device.
        /// </summary>
        public DataTable ltVisitaVFlujoAuto(DateTime fi, DateTime ff, String placa)
        {
            DataTable dt = new DataTable();
            string s = sbase();
            s += " where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and v.placa='" + filtro.pl(placa) + "' order by r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Matches the resident's own plate column, after filtro.pl, for tipop = 1 rows in the
        /// window, newest first.
        /// </summary>
        public DataTable ltResidenteFlujoAuto(DateTime fi, DateTime ff, String placa)
        {
            DataTable dt = new DataTable();
            string s = sbaser();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and p.placa='" + filtro.pl(placa) + "' and r.tipop=1 ";
            s=s + " order by r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists vehicle records in the window whose vehicle type id equals id.
        /// </summary>
        public DataTable ltVisitaVFlujoTipoVeh(DateTime fi, DateTime ff, Int64 id)
        {
            DataTable dt = new DataTable();
            string s = sbase();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and v.idtipo=" + id.ToString() + " ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists vehicle records in the window whose vehicle brand id equals id.
        /// </summary>
        public DataTable ltVisitaVFlujoMarcaVeh(DateTime fi, DateTime ff, Int64 id)
        {
            DataTable dt = new DataTable();
            string s = sbase();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and v.idmarca=" + id.ToString() + " ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists vehicle records in the window whose record motive id equals id.
        /// </summary>
        public DataTable ltVisitaVFlujoMotivo(DateTime fi, DateTime ff, Int64 id)
        {
            DataTable dt = new DataTable();
            string s = sbase();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and r.idmotivo=" + id.ToString() + " ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists pedestrian records in the window whose record motive id equals id.
        /// </summary>
        public DataTable ltVisitaPFlujoMotivo(DateTime fi, DateTime ff, Int64 id)
        {
            DataTable dt = new DataTable();
            string s = sbasep();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and r.idmotivo=" + id.ToString() + " ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        public DataTable ltVisitaVFlujoColor(DateTime fi, DateTime ff, Int64 id)
        {
            DataTable dt = new DataTable();
            string s = sbase();
            // Compares v.idcolor with id minus one, so id = 3 selects idcolor 2 and id = 0 selects
            // -1.
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and v.idcolor=" + Convert.ToString(id - 1) + " ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists vehicles with estatus 3, each with the record its idregistro points to and its
        /// tipo 2 message from mensage, joined by vehicle id. There is no date range. A vehicle
        /// with no such message is left out, and one with several such messages appears once per
        /// message.
        /// </summary>
        public DataTable ltVisitaVBoletinados()
        {
            DataTable dt = new DataTable();
            string s = "SELECT r.idregistro, v.idVehiculo, c.idConductor,r.idcasa, co.nombre ingreso,v.placa, c.Conductor,fnatributo(r.atributos) Accion, r.Fecha, ca.direccion Destino,u.nombre Usuario,cot.concepto tipo,com.concepto marca,fn_color(v.idcolor) color,m.texto";
            s=s + " FROM registros r ";
            s=s + " INNER JOIN Vehiculos v ON (r.idVehiculo = v.idVehiculo) ";
            s=s + " INNER JOIN Conductor c ON (v.idVehiculo = c.idVehiculo AND r.idConductor = c.idConductor) ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + " INNER JOIN conceptos cot ON (v.idtipo = cot.idconcepto) ";
            s=s + " INNER JOIN conceptos com ON (v.idmarca = com.idconcepto) ";
            s=s + " INNER JOIN casas ca on (r.idcasa=ca.idcasa) ";
            s=s + " INNER JOIN usuarios u on (u.idusuario=r.idusuario) ";
            s=s + " INNER JOIN mensage m on (v.idvehiculo=m.idregistro and m.tipo=2) ";
            s += "where r.idregistro=v.idregistro and v.estatus=3 ";
          
            // Sorted by device, then by plate in descending order.
            s=s + "order by r.idacceso,v.placa desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Same as ltVisitaVBoletinados but for vehicles with estatus 2, again requiring a tipo 2
        /// message in mensage.
        /// </summary>
        public DataTable ltVisitaVAutorizados()
        {
            DataTable dt = new DataTable();
            string s = "SELECT r.idregistro, v.idVehiculo, c.idConductor,r.idcasa, co.nombre ingreso,v.placa, c.Conductor,fnatributo(r.atributos) Accion, r.Fecha, ca.direccion Destino,u.nombre Usuario,cot.concepto tipo,com.concepto marca,fn_color(v.idcolor) color,m.texto";
            s=s + " FROM registros r ";
            s=s + " INNER JOIN Vehiculos v ON (r.idVehiculo = v.idVehiculo) ";
            s=s + " INNER JOIN Conductor c ON (v.idVehiculo = c.idVehiculo AND r.idConductor = c.idConductor) ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + " INNER JOIN conceptos cot ON (v.idtipo = cot.idconcepto) ";
            s=s + " INNER JOIN conceptos com ON (v.idmarca = com.idconcepto) ";
            s=s + " INNER JOIN casas ca on (r.idcasa=ca.idcasa) ";
            s=s + " INNER JOIN usuarios u on (u.idusuario=r.idusuario) ";
            s=s + " INNER JOIN mensage m on (v.idvehiculo=m.idregistro and m.tipo=2) ";
            s += "where r.idregistro=v.idregistro and v.estatus=2 ";
        
            s=s + "order by r.idacceso,v.placa desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Pedestrian counterpart: Peaton rows with estatus 2, each with the record its idregistro
        /// points to and its tipo 2 message from mensagep. The result is ordered by device and then
        /// by name in descending order.
        /// </summary>
        public DataTable ltVisitaPAutorizados()
        {
            DataTable dt = new DataTable();
            string s = "SELECT r.idregistro, p.idpeaton, co.nombre ingreso, p.nombre,fnatributo(r.atributos) Accion, r.Fecha, ca.direccion Destino, cot.concepto motivo, u.nombre Usuario, m.texto";
            s=s + " FROM registrosp r ";
            s = s + "INNER JOIN Peaton p ON(r.idPeaton = p.idPeaton) ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + " INNER JOIN conceptos cot ON (r.idmotivo = cot.idconcepto) ";
            s=s + " INNER JOIN casas ca on (r.idcasa=ca.idcasa) ";
            s=s + " INNER JOIN usuarios u on (u.idusuario=r.idusuario) ";
            s = s + " INNER JOIN mensagep m on(p.idpeaton = m.idregistro and m.tipo = 2) ";
            s += "where r.idregistro=p.idregistro and p.estatus=2 ";
            s=s + "order by r.idacceso,p.nombre desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// estatus is read from the vehicle row, so every record in the window belonging to a
        /// vehicle whose current estatus is 2 is listed.
        /// </summary>
        public DataTable ltVisitaVFlujoAutorizado(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = sbase();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and v.estatus=2 ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists vehicle records in the window whose driver id equals id.
        /// </summary>
        public DataTable ltVisitaVFlujoConductor(DateTime fi, DateTime ff, Int64 id)
        {
            DataTable dt = new DataTable();
            string s = sbase();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and c.idconductor=" + id.ToString() + " ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Filters on p.idpeaton = id within the window, ordered by device and then newest first.
        /// </summary>
        public DataTable ltVisitaPFlujoNombre(DateTime fi, DateTime ff, Int64 id)
        {
            DataTable dt = new DataTable();
            string s = sbasep();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and p.idpeaton=" + id.ToString() + " ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s, "clsPeaton");
            return dt;
        }
        /// <summary>
        /// Lists log rows in the window of every tipo except 10, with the user name and the device
        /// reached through r.caseta. Sorted by caseta, then newest first.
        /// </summary>
        public DataTable ltLog(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 idregistro, 0 idVehiculo, 0 idConductor,0 idcasa, co.nombre ingreso,r.que accion, v.nombre,r.fecha";
            s=s + " FROM log r ";
            s=s + " INNER JOIN usuarios v ON (r.idusuario = v.idusuario) ";
            s = s + " INNER JOIN dispositivo co ON (r.caseta = co.iddispositivo) ";
            
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and r.tipo<>10 ";
            s=s + "order by r.caseta,r.fecha desc;";
            dt = dtq(s,"clsResidentes");
            return dt;
        }
        /// <summary>
        /// Same columns and window as ltLog, but keeps only rows with tipo 10.
        /// </summary>
        public DataTable ltLogis(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 idregistro, 0 idVehiculo, 0 idConductor,0 idcasa, co.nombre ingreso,r.que accion, v.nombre,r.fecha";
            s = s + " FROM log r ";
            s = s + " INNER JOIN usuarios v ON (r.idusuario = v.idusuario) ";
            s = s + " INNER JOIN dispositivo co ON (r.caseta = co.iddispositivo) ";

            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and r.tipo=10 ";
            s = s + "order by r.caseta,r.fecha desc;";
            dt = dtq(s, "clsResidentes");
            return dt;
        }
        /// <summary>
        /// Overload that keeps only the given tipo. Here the user name is aliased usuario; in the
        /// other two log reports it keeps the name nombre.
        /// </summary>
        public DataTable ltLog(DateTime fi, DateTime ff,int tipo)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 idregistro, 0 idVehiculo, 0 idConductor,0 idcasa, co.nombre ingreso,r.que accion, v.nombre usuario,r.fecha";
            s = s + " FROM log r ";
            s = s + " INNER JOIN usuarios v ON (r.idusuario = v.idusuario) ";
            s = s + " INNER JOIN dispositivo co ON (r.caseta = co.iddispositivo) ";

            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and r.tipo=" + tipo.ToString()+" ";
            s = s + "order by r.caseta,r.fecha desc;";
            dt = dtq(s, "clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists resident movements (tipop = 1) in the window for resident id.
        /// </summary>
        public DataTable ltResidenteFlujoNombre(DateTime fi, DateTime ff, Int64 id)
        {
            DataTable dt = new DataTable();
            string s = sbaser();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and p.idresidente=" + id.ToString() + " ";
            s=s + "and r.tipop=1 ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s, "clsReportes");
            return dt;
        }
        /// <summary>
        /// Filters on the resident's plate after esc, for tipop = 1 rows in the window.
        /// </summary>
        public DataTable ltResidenteFlujoPlaca(DateTime fi, DateTime ff, String placa)
        {
            DataTable dt = new DataTable();
            string s = sbaser();
            s += " where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and p.placa='" + esc(placa) + "' and r.tipop=1 ";
            s=s + " order by r.idacceso,r.fecha desc;";
            dt = dtq(s, "clsReportes");
            return dt;
        }
        /// <summary>
        /// Compares p.passw with the esc-quoted Tag text, for tipop = 1 rows in the window.
        /// </summary>
        public DataTable ltResidenteFlujoTag(DateTime fi, DateTime ff, String Tag)
        {
            DataTable dt = new DataTable();
            string s = sbaser();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and p.passw='" + esc(Tag) + "'";
            s=s + "and r.tipop=1 ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s, "clsReportes");
            return dt;
        }

        /// <summary>
        /// Compares the worker's p.passw with the esc-quoted placa argument, for tipop = 2 rows in
        /// the window.
        /// </summary>
        public DataTable ltTrabajadorFlujoTag(DateTime fi, DateTime ff, String placa)
        {
            DataTable dt = new DataTable();
            string s = sbaset();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and p.passw='" + esc(placa) + "'";
            s=s + "and r.tipop=2 ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s, "clsReportes");
            return dt;
        }
        /// <summary>
        /// Lists worker movements (tipop = 2) in the window for worker id.
        /// </summary>
        public DataTable ltTrabajadorFlujoNombre(DateTime fi, DateTime ff, Int64 id)
        {
            DataTable dt = new DataTable();
            string s = sbaset();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and p.idtrabajador=" + id.ToString() + " ";
            s=s + "and r.tipop=2 ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s, "clsReportes");
            return dt;
        }
        /// <summary>
        /// Lists active residents in active houses. fn_ingresa is applied to the resident's picol,
        /// the house's picol and the resident's muestra. Sorted by address, then by name in
        /// descending order.
        /// </summary>
        public DataTable ltResidentes()
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 as f, p.idresidente, 0 as id, ca.direccion destino, p.nombre,p.placa,p.auto,p.passw tag,p.f_alta alta,fn_ingresa(p.picol) ingresa,fn_ingresa(ca.picol) ingresacasa,fn_ingresa(p.muestra) muestra";
            s=s + " FROM residentes p ";
            s=s + " INNER JOIN casas ca on (p.idcasa=ca.idcasa) ";
            s += "where p.activo=1 and ca.activo=1 ";
           
            s=s + "order by ca.direccion,p.nombre desc;";
            dt = dtq(s, "clsReportes");
            return dt;
        }
        /// <summary>
        /// Lists active workers in active houses with their oficio concept. fn_ingresa is applied
        /// to the worker's and the house's pitra.
        /// </summary>
        public DataTable ltTrabajadores()
        {
            DataTable dt = new DataTable();
            string s="SELECT 0 as f, p.idtrabajador, 0 as id, ca.direccion destino, p.nombre,o.concepto oficio,p.passw tag,p.f_alta alta,fn_ingresa(p.pitra) ingresa,fn_ingresa(ca.pitra) ingresacasa";
            s=s + " FROM trabajadores p ";
            s=s + " INNER JOIN casas ca on (p.idcasa=ca.idcasa) ";
            s=s + " INNER JOIN conceptos o ON (p.oficio = o.idconcepto) ";
            s += "where p.activo=1 and ca.activo=1 ";
            s=s + "order by ca.direccion,p.nombre desc;";
            dt = dtq(s, "clsReportes");
            return dt;
        }
        /// <summary>
        /// Same listing as ltResidentes, plus ca.lote, restricted to residents with passw &gt; 0.
        /// The house column is named ingresa_a_destino here instead of ingresacasa.
        /// </summary>
        public DataTable ltResidentesTag()
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 as f, p.idresidente, 0 as id, ca.direccion destino,ca.lote, p.nombre,p.placa,p.auto,p.passw tag,p.f_alta alta,fn_ingresa(p.picol) ingresa,fn_ingresa(ca.picol) ingresa_a_destino,fn_ingresa(p.muestra) muestra";
            s += " FROM residentes p ";
            s += " INNER JOIN casas ca on (p.idcasa=ca.idcasa) ";
            s += "where p.activo=1 and ca.activo=1 and p.passw>0 ";

            s += "order by ca.direccion,p.nombre desc;";
            dt = dtq(s, "clsReportes");
            return dt;
        }
        /// <summary>
        /// Lists active residents with passw &gt; 0 that have no tipop = 1 row in asiste. The tipop
        /// test sits in the left join's ON clause, so residents without matches survive with null a
        /// columns. Count(a.idpersona) skips those nulls and gives 0, which HAVING keeps.
        /// </summary>
        public DataTable ltResidentesTag0i()
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 as f, p.idresidente, 0 as id,  p.nombre,p.placa,p.auto,p.passw tag ";
            s += "FROM residentes p  LEFT OUTER JOIN asiste a on (p.idresidente=a.idpersona and a.tipop=1) ";
            s += "where p.activo=1 and p.passw>0 ";
            s += "GROUP BY p.nombre,p.idresidente,p.placa,p.auto,p.passw  ";
            s += " Having (Count(a.idpersona) = 0) order by p.nombre desc;";
            dt = dtq(s, "clsReportes");
            return dt;
        }
        /// <summary>
        /// Lists workers with passw &gt; 0 that have no tipop = 2 row in asiste, using the same
        /// left join and HAVING count technique. The later inner join to conceptos also drops
        /// workers whose oficio has no concept row.
        /// </summary>
        public DataTable ltTrabajadoresTag0i()
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 as f, p.idTrabajador, 0 as id,  p.nombre,o.concepto oficio,p.passw tag ";
            s += "FROM Trabajadores p  LEFT OUTER JOIN asiste a on (p.idTrabajador=a.idpersona and a.tipop=2) ";
            s += " INNER JOIN conceptos o ON (p.oficio = o.idconcepto) ";
            s += "where p.activo=1 and p.passw>0 ";
            s += "GROUP BY p.nombre,p.idTrabajador,o.concepto,p.passw  ";
            s += " Having (Count(a.idpersona) = 0) order by p.nombre desc;";
            dt = dtq(s, "clsReportes");
            return dt;
        }
        /// <summary>
        /// Lists active residents of active houses whose f_alta falls in the day window, ordered by
        /// f_alta and then by name in descending order.
        /// </summary>
        public DataTable ltResidentesAlta(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 as f, p.idresidente, 0 as id, ca.direccion, p.nombre,p.placa,p.auto,p.passw tag,p.f_alta alta,fn_ingresa(p.picol) ingresa,fn_ingresa(ca.picol) ingresacasa,fn_ingresa(p.muestra) muestra";
            s=s + " FROM residentes p ";
            s=s + " INNER JOIN casas ca on (p.idcasa=ca.idcasa) ";
            s += "where p.activo=1 and ca.activo=1 ";
            s += "and p.f_alta>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and p.f_alta<='" + ff.ToShortDateString() + " 23:59:59'::timestamp ";
            s=s + "order by p.f_alta,p.nombre desc;";
            dt = dtq(s, "clsReportes");
            return dt;
        }
        /// <summary>
        /// Lists workers whose f_alta falls in the window. No activo condition applies to either
        /// the worker or the house here.
        /// </summary>
        public DataTable ltTrabajadorAlta(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 as f, p.idTrabajador, 0 as id, ca.direccion destino, p.nombre,o.concepto oficio,p.passw tag,p.f_alta alta,fn_ingresa(p.pitra) ingresa,fn_ingresa(ca.pitra) ingresacasa ";
            s += " FROM Trabajadores p ";
            s += " INNER JOIN casas ca on (p.idcasa=ca.idcasa) ";
            s += " INNER JOIN conceptos o ON (p.oficio = o.idconcepto) ";
            s += "where p.f_alta>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and p.f_alta<='" + ff.ToShortDateString() + " 23:59:59'::timestamp ";
            s += "order by p.f_alta,p.nombre desc;";
            dt = dtq(s, "clsReportes");
            return dt;
        }
        /// <summary>
        /// Lists active recados of active houses whose start is at or after 01:00:00 of fi's day
        /// and whose end is at or before 23:59:59 of ff's day. A recado must therefore lie wholly
        /// within the range. Sorted by start, then by idrecado descending.
        /// </summary>
        public DataTable ltRecados(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT 0 as f, 0 e, 0 as id,0 d, ca.direccion, u.nombre,r.recado,r.fi inicia,r.ff termina";
            s += " FROM recados r ";
            s += " INNER JOIN casas ca on (r.idcasa=ca.idcasa) ";
            s += " INNER JOIN usuarios u on (r.idusuario=u.idusuario) ";
            s += "where r.activo=1 and ca.activo=1 ";
            s += "and r.fi>='" + fi.ToShortDateString() + " 01:00:00'::timestamp and r.ff<='" + ff.ToShortDateString() + " 23:59:59'::timestamp ";
            s += "order by r.fi,r.idrecado desc;";
            dt = dtq(s, "clsReportes");
            return dt;
        }
        /// <summary>
        /// estatus is read from the Peaton row, so every record in the window belonging to a
        /// pedestrian whose current estatus is 2 is listed.
        /// </summary>
        public DataTable ltVisitaPFlujoAutorizado(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = sbasep();
            s += "where p.estatus=2 and r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s, "clsreportes");
            return dt;
        }
        /// <summary>
        /// Lists resident movements (tipop = 1) in the window for residents whose passw is 16777214
        /// or 16777215, the same pair that ltVisitaBotoneraTotal counts.
        /// </summary>
        public DataTable ltVisitaBotonera(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = sbaser();
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and (p.passw = 16777214 or p.passw = 16777215) ";
            s=s + "and r.tipop=1 ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s, "clsReportes");
            return dt;
        }
        /// <summary>
        /// Counts those same resident rows per device across every atributos value, returning only
        /// ingreso and total, with no leading zero columns.
        /// </summary>
        public DataTable ltVisitaBotoneraTotal(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT co.nombre ingreso, sum(1) AS total";
            s=s + " FROM asiste r ";
            s=s + " INNER JOIN residentes p ON (r.idpersona = p.idresidente) ";
            s=s + " INNER JOIN dispositivo co ON (r.idAcceso = co.iddispositivo) ";
            s=s + " INNER JOIN casas ca on (p.idcasa=ca.idcasa) ";
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and (p.passw = 16777214 or p.passw = 16777215) ";
            s=s + "and r.tipop=1 ";
            s=s + "GROUP BY co.nombre";
            dt = dtq(s, "clsReportes");
            return dt;
        }
        /// <summary>
        /// Lists asiste rows in the window with idpersona = 0, which match no person. The tag shown
        /// is the passw stored on the asiste row itself. Rows of every tipop are included, newest
        /// first.
        /// </summary>
        public DataTable ltTaginexistente(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "SELECT r.idasiste, 0 as idresidente, 0 as id,fnatributo(r.atributos) Accion, r.Fecha, r.passw tag";
            s=s + " FROM asiste r ";
            s += "where r.fecha>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and r.fecha<='" + ff.ToShortDateString() + " 23:59:59'::timestamp ";
            s=s + "and r.idpersona=0 ";
            s=s + "order by r.fecha desc;";
            dt = dtq(s, "clsResidentes");
            return dt;
        }
        /// <summary>
        /// Lists resident movements (tipop = 1) in the window whose house has caseta equal to id.
        /// The time bounds come from the local strings hi and hs.
        /// </summary>
        public DataTable ltResidenteFlujoCaseta(DateTime fi, DateTime ff, Int64 id)
        {
            string hi=" 00:00:00";
            string hs=" 23:59:59";
            DataTable dt = new DataTable();
            string s = sbaser();
            s += "where r.fecha>='" + fi.ToShortDateString() + " "+hi+"'::timestamp and r.fecha<='" + ff.ToShortDateString() + " "+hs+"'::timestamp and ca.caseta=" + id.ToString() + " ";
            s=s + "and r.tipop=1 ";
            s=s + "order by r.idacceso,r.fecha desc;";
            dt = dtq(s, "clsResidentes");
            return dt;
        }

        /// <summary>
        /// Lists active sanctions (activo = 1) whose fi and ff both fall in the day window, with
        /// the vehicle plate. Because activo is fixed at 1, the pago_cancel CASE always yields ''.
        /// </summary>
        public System.Data.DataTable ltSancionesActivas(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            // substring of the ::text form keeps the first ten characters, the date part under ISO
            // output. The status CASE has no alias, so PostgreSQL names that column case.
            string s = "select s.idvehiculo,v.placa,substring(s.fi::text from 1  for 10) fecha,case when s.activo=1 then '' else substring(s.ff::text from 1  for 10) end pago_cancel,s.recado sancion,case when s.activo=1 then 'Activa' when s.activo=2 then 'Pagada'  when s.activo=3 then 'Cancelada' end,s.ingresos ";
            s = s + " from sanciones s INNER JOIN Vehiculos v ON (s.idVehiculo = v.idVehiculo) ";
            s += "where s.fi>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and s.ff<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and activo=1;";
            dt = dtq(s, "clsResidentes");
            return dt;
        }

        /// <summary>
        /// Same columns and window for paid sanctions (activo = 2); pago_cancel shows the date part
        /// of ff.
        /// </summary>
        public System.Data.DataTable ltSancionesPagadas(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "select s.idvehiculo,v.placa,substring(s.fi::text from 1  for 10) fecha,case when s.activo=1 then '' else substring(s.ff::text from 1  for 10) end pago_cancel,s.recado sancion,case when s.activo=1 then 'Activa' when s.activo=2 then 'Pagada'  when s.activo=3 then 'Cancelada' end,s.ingresos ";
            s = s + " from sanciones s INNER JOIN Vehiculos v ON (s.idVehiculo = v.idVehiculo) ";
            s += "where s.fi>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and s.ff<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and activo=2;";
            dt = dtq(s, "clsResidentes");
            return dt;
        }

        /// <summary>
        /// Same columns and window for cancelled sanctions (activo = 3).
        /// </summary>
        public System.Data.DataTable ltSancionesCanceladas(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "select s.idvehiculo,v.placa,substring(s.fi::text from 1  for 10) fecha,case when s.activo=1 then '' else substring(s.ff::text from 1  for 10) end pago_cancel,s.recado sancion,case when s.activo=1 then 'Activa' when s.activo=2 then 'Pagada'  when s.activo=3 then 'Cancelada' end,s.ingresos ";
            s = s + " from sanciones s INNER JOIN Vehiculos v ON (s.idVehiculo = v.idVehiculo) ";
            s += "where s.fi>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and s.ff<='" + ff.ToShortDateString() + " 23:59:59'::timestamp and activo=3;";
            dt = dtq(s, "clsResidentes");
            return dt;
        }

        /// <summary>
        /// Same columns and window with no activo filter. The status column maps 1, 2 and 3 to
        /// text, and any other value gives null.
        /// </summary>
        public System.Data.DataTable ltSancionesTotal(DateTime fi, DateTime ff)
        {
            DataTable dt = new DataTable();
            string s = "select s.idvehiculo,v.placa,substring(s.fi::text from 1  for 10) fecha,case when s.activo=1 then '' else substring(s.ff::text from 1  for 10) end pago_cancel,s.recado sancion,case when s.activo=1 then 'Activa' when s.activo=2 then 'Pagada'  when s.activo=3 then 'Cancelada' end,s.ingresos ";
            s = s + " from sanciones s INNER JOIN Vehiculos v ON (s.idVehiculo = v.idVehiculo) ";
            s += "where s.fi>='" + fi.ToShortDateString() + " 00:00:00'::timestamp and s.ff<='" + ff.ToShortDateString() + " 23:59:59'::timestamp; ";
            dt = dtq(s, "clsResidentes");
            return dt;
        }

        /// <summary>
        /// Lists pedestrians with estatus 3, each with the record their idregistro points to and
        /// their tipo 2 message from mensagep. There is no date range. The result is ordered by
        /// device and then by name in descending order.
        /// </summary>
        public System.Data.DataTable ltPeatonBoletinado()
        {
            DataTable dt = new DataTable();
            string s = "select r.idregistro,p.idpeaton, r.idcasa, co.nombre ingreso, p.nombre,fnatributo(r.atributos) Accion, r.Fecha, ca.direccion Destino, u.nombre Usuario, m.texto";
            s += " from registrosp r ";
            s += " INNER JOIN peaton p ON(p.idpeaton = r.idpeaton) ";
            s += " INNER JOIN dispositivo co ON(r.idAcceso = co.iddispositivo) ";
            s += " INNER JOIN casas ca on(r.idcasa = ca.idcasa) ";
            s += " INNER JOIN usuarios u on(u.idusuario = r.idusuario) ";
            s += " INNER JOIN mensagep m on(p.idpeaton = m.idregistro and m.tipo = 2) ";
            s += "where r.idregistro = p.idregistro and p.estatus = 3 ";
            s += "order by r.idacceso, p.nombre desc;";
            dt = dtq(s, "clsResidentes");
            return dt;
        }
    }
}
