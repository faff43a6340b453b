/*
 * Exercises the data classes behind the gate's registration screens directly against the test
 * database. It covers vehicle and pedestrian visits, driver photos, residents and their tags,
 * workers, houses, messages, catalogue items, the tag table and vehicle sanctions. Many checks
 * read stored rows through DbFixture.Scalar or change them with Basedb.ejecuta, so they show the
 * status codes the classes write, such as picol, pitra, activo and the pi of tagpi.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using Puerta.clase;
using Xunit;

namespace Puerta.Tests
{
    /// <summary>The data classes of the gate's registration screens, called as those screens call them.</summary>
    public class PersonasTests : DbTest
    {

        [Fact]
        public void A_vehicle_visit_is_registered_and_its_badge_finds_the_plate_on_the_way_out()
        {
            secion.idusuario = 1;
            long casa = Datos.Casa("Calle Visita 1");
            // cambioAuto is 1 so that graba stores fotoAuto as the vehicle's photo.
            var v = new vehiculo("VIS001") { placa = "VIS001", gafete = "G17", mencion = "trae paquete", cambioAuto = 1, fotoAuto = Datos.Foto(Color.Red) };
            v.graba(1);
            Assert.True(v.idvehiculo > 0);
            // The driver is added to the saved vehicle by name only.
            new Conductor().agrega(v.idvehiculo, "JUAN CHOFER");
            var leido = new vehiculo("VIS001");
            Assert.Equal(v.idvehiculo, leido.idvehiculo);
            Assert.Equal("TRAE PAQUETE", leido.mencion.ToUpper());
            // The stored photo goes through saving and decoding again, so its colour is compared
            // with the tolerant Datos.Parecido.
            Assert.Equal(Color.Red.ToArgb(), new fotos().fotoXid(leido.idfotoAuto).GetPixel(5, 5).ToArgb(), new Datos.Parecido());
            // The first driver's idconductor ties the visit to that person.
            long idconductor = Convert.ToInt64(leido.ltConductores().Rows[0]["idconductor"]);

            var r = new visitav(0) { idcasa = casa, idconductor = idconductor, ocupantes = 2, idmotivo = 1, gafete = "G17", mensage = "" };
            // guarda takes the vehicle id and fills idregistro, which reads back the same house
            // and occupants.
            r.guarda(leido.idvehiculo);
            var registro = new visitav(r.idregistro);
            Assert.Equal(r.idregistro, registro.idregistro);
            Assert.Equal(casa, registro.idcasa);
            Assert.Equal(2, registro.ocupantes);
            // The badge G17 lent at entry finds the vehicle's plate on the way out.
            Assert.Equal("VIS001", leido.buacaPlacaXgafete("G17"));
            // Visited addresses come back upper-cased.
            Assert.Equal("CALLE VISITA 1", leido.ltCasasVisitadas().Rows[0]["direccion"]);

            // The same driver in another vehicle keeps his photos.
            var otro = new vehiculo("VIS002") { placa = "VIS002", gafete = "", mencion = "" };
            otro.graba(1);
            // agregaExistente links the known driver to the second vehicle, so his name shows
            // there without a new driver row.
            new Conductor().agregaExistente(otro.idvehiculo, idconductor);
            Assert.Equal("JUAN CHOFER", otro.ltConductores().Rows[0]["conductor"]);
        }

        [Fact]
        public void A_driver_photo_taken_again_keeps_the_other_stored_photo()
        {
            var v = new vehiculo("FOT001") { placa = "FOT001", gafete = "", mencion = "" };
            v.graba(1);
            new Conductor().agrega(v.idvehiculo, "ANA FOTOS");
            v = new vehiculo("FOT001");
            // conductorXid loads the driver whose photos the vehicle's photo fields then hold.
            v.conductorXid(Convert.ToInt64(v.ltConductores().Rows[0]["idconductor"]));
            // cambioPer flags the person photo as new, so graba stores it and sets idfotoPer.
            v.fotoPer = Datos.Foto(Color.Blue); v.cambioPer = 1;
            v.graba(1);
            long persona = v.idfotoPer;
            Assert.True(persona > 0);
            // Only the credential photo is flagged this time, and cambioPer is cleared so the
            // stored person photo is kept.
            v.fotoCred = Datos.Foto(Color.Green); v.cambioCred = 1; v.cambioPer = 0;
            v.graba(1);
            // Reloading the driver shows the old person photo id and a new credential photo id.
            v.conductorXid(v.idConductor);
            Assert.Equal(persona, v.idfotoPer);
            Assert.True(v.idfotoCred > 0);
        }

        [Fact]
        public void A_pedestrian_visit_is_registered_with_status_and_remarks()
        {
            secion.idusuario = 1;
            long casa = Datos.Casa("Calle Peaton 2");
            var p = new peaton(0) { nombre = "MARIA CAMINANTE", empresa = "", gafete = "", idtipo = 1 };
            long id = p.graba();
            Assert.True(id > 0);
            // duplicado matches the full name, and ltXnombre finds it from part of the name.
            Assert.True(new peaton(0).duplicado("MARIA CAMINANTE"));
            Assert.Equal(id, Convert.ToInt64(new peaton(0).ltXnombre("CAMINANTE").Rows[0]["idpeaton"]));
            var v = new visitap(0) { idcasa = casa, idpeaton = id, idmotivo = 1, gafete = "P5" };
            v.guarda();
            Assert.True(v.idregistro > 0);
            Assert.Equal(casa, new visitap(v.idregistro).idcasa);
            Assert.Equal(v.idregistro, new visitap(v.idregistro).idregistro);
            var leido = new peaton(id);
            // Status 3 and a remark of kind 2 are stored, and a fresh read shows both.
            leido.estausPeaton(3);
            leido.grabaMencion(2, "no dejar pasar");
            leido = new peaton(id);
            Assert.Equal(3, leido.estatus);
            Assert.Equal("NO DEJAR PASAR", leido.hay_comentario(2).ToUpper());
            // A second remark of kind 2 is what hay_comentario(2) returns afterwards.
            leido.grabaMencion(2, "ya puede pasar");
            Assert.Equal("YA PUEDE PASAR", new peaton(id).hay_comentario(2).ToUpper());
        }

        [Fact]
        public void Residents_tags_are_saved_found_blocked_and_removed()
        {
            long casa = Datos.Casa("Calle Residente 3");
            var r = new residentes { nombre = "PEDRO VECINO", idcasa = casa, auto = "SEDAN", placa = "res-301", obs = "", picol = 1, muestra = 1, passw = 3001 };
            // graba returns the house id, not the resident id, and fills idresidente.
            Assert.Equal(casa, r.graba());
            Assert.True(r.idresidente > 0);
            // passw is the tag number, and ltXtag finds the resident from it as text.
            Assert.Equal(r.idresidente, Convert.ToInt64(r.ltXtag("3001").Rows[0]["idresidente"]));
            // The plate is stored upper-cased without the dash, so res-301 becomes RES301 and a
            // search for RES finds it.
            Assert.Equal("RES301", r.ltXplaca("RES").Rows[0]["placa"]);
            // A tag is not a duplicate for the resident that owns it, but it is for another
            // person.
            Assert.False(r.TagDuplicado("3001"));
            Assert.True(new residentes { nombre = "OTRO", idcasa = casa }.TagDuplicado("3001"));
            // Saving the resident also leaves exactly one tagpi row for its tag.
            Assert.Equal(1L, Convert.ToInt64(DbFixture.Scalar("select count(*) from tagpi where tag=3001")));

            // A tag that has not entered for more days than asked is blocked.
            new Basedb().ejecuta("insert into asiste (passw, fecha) values (3001, now() - interval '40 days')", "test");
            Assert.Contains(r.ltXsinEntrar(30).Rows.Cast<DataRow>(), x => Convert.ToInt64(x["passw"]) == 3001);
            // bloquea sets the resident's picol to 2 and the tag's pi to 3.
            r.bloquea(3001);
            Assert.Equal(2, Convert.ToInt32(DbFixture.Scalar("select picol from residentes where passw=3001")));
            Assert.Equal(3, Convert.ToInt32(DbFixture.Scalar("select pi from tagpi where tag=3001")));

            // A house whose fee is overdue has its residents' tags set aside.
            var r2 = new residentes { nombre = "LUIS MOROSO", idcasa = Datos.Casa("Calle Morosa 4"), auto = "", placa = "", obs = "", picol = 1, muestra = 1, passw = 3002 };
            r2.graba();
            // The house's fee date is moved to yesterday, which residente_baja_fecha treats as
            // overdue and answers by setting the tag's pi to 5.
            new Basedb().ejecuta("update casas set fechacuota = now() - interval '1 day' where idcasa=" + r2.idcasa, "test");
            r2.residente_baja_fecha();
            Assert.Equal(5, Convert.ToInt32(DbFixture.Scalar("select pi from tagpi where tag=3002")));

            // After elimina the tag finds no resident and pi reads 0; Convert.ToInt32 would also
            // turn a missing row's null into 0.
            r.elimina();
            Assert.Empty(r.ltXtag("3001").Rows.Cast<DataRow>());
            Assert.Equal(0, Convert.ToInt32(DbFixture.Scalar("select pi from tagpi where tag=3001")));
        }

        [Fact]
        public void Workers_are_saved_blacklisted_reactivated_and_removed()
        {
            secion.idusuario = 1;
            long casa = Datos.Casa("Calle Trabajo 5");
            var t = new trabajadores { nombre = "ROSA JARDINERA", idcasa = casa, obs = "", pitra = 1, passw = 5001, calle = "", colonia = "", tel = "", cp = "", encargado = "", dias = "LMV", f_baja = DateTime.Today.AddYears(1) };
            t.graba();
            Assert.True(t.idtrabajador > 0);
            Assert.Equal(casa, t.idcasa);
            t.obs = "cambio";
            // Saving again with the id set updates, so only one worker row has tag 5001.
            t.graba();
            Assert.Equal(1L, Convert.ToInt64(DbFixture.Scalar("select count(*) from trabajadores where passw=5001")));
            var leido = new trabajadores(t.idtrabajador);
            Assert.Equal("ROSA JARDINERA", leido.nombre);
            // f_alta comes back as today's date in dd/MM/yyyy.
            Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy"), leido.f_alta);
            // A worker's tag also counts as taken when a resident checks it.
            Assert.True(new residentes().TagDuplicado("5001"));

            leido.obs = "robo";
            // boletina sets activo to 3, and activa sets it back to 1.
            leido.boletina();
            Assert.Equal(3, Convert.ToInt32(DbFixture.Scalar("select activo from trabajadores where idtrabajador=" + t.idtrabajador)));
            leido.activa();
            Assert.Equal(1, Convert.ToInt32(DbFixture.Scalar("select activo from trabajadores where idtrabajador=" + t.idtrabajador)));

            // A worker whose end date has passed loses the tag.
            var vencido = new trabajadores { nombre = "JOSE TEMPORAL", idcasa = casa, obs = "", pitra = 1, passw = 5002, calle = "", colonia = "", tel = "", cp = "", encargado = "", dias = "", f_baja = DateTime.Today.AddDays(-2) };
            vencido.graba();
            // With f_baja two days back, the run sets pitra to 4 and the tag's pi to 5.
            vencido.sptrabajador_baja_fecha();
            Assert.Equal(4, Convert.ToInt32(DbFixture.Scalar("select pitra from trabajadores where passw=5002")));
            Assert.Equal(5, Convert.ToInt32(DbFixture.Scalar("select pi from tagpi where tag=5002")));
            // The next day's run moves the daily marker to that day.
            new Basedb().ejecuta("update log set fecha = fecha - interval '1 day' where tipo=45", "test");
            vencido.sptrabajador_baja_fecha();
            Assert.Equal(1L, Convert.ToInt64(DbFixture.Scalar("select count(*) from log where tipo=45 and fecha::date = now()::date")));

            // After elimina, activo reads 0.
            leido.elimina();
            Assert.Equal(0, Convert.ToInt32(DbFixture.Scalar("select activo from trabajadores where idtrabajador=" + t.idtrabajador)));
        }

        [Fact]
        public void A_house_is_saved_listed_and_deleted()
        {
            // fcuota is a fixed date, and the caseta comes from the session.
            var c = new casas { direccion = "Calle Casa 6", tel = "555", lote = "6", restriccion = "", email = "casa6@correo.mx", fcuota = new DateTime(2027, 1, 31), caseta = (short)secion.caseta };
            long id = c.graba();
            var leida = new casas(id);
            // The address is upper-cased, while the email keeps the case it was typed in.
            Assert.Equal("CALLE CASA 6", leida.direccion);
            Assert.Equal("casa6@correo.mx", leida.email);
            Assert.Equal(new DateTime(2027, 1, 31), leida.fcuota);
            // listado matches part of the address, and after elimina the house is no longer
            // listed.
            Assert.Single(c.listado("CASA 6").Rows.Cast<DataRow>());
            leida.elimina();
            Assert.Empty(c.listado("CASA 6").Rows.Cast<DataRow>());
        }

        [Fact]
        public void A_message_for_a_house_is_shown_within_its_dates()
        {
            long casa = Datos.Casa("Calle Recado 7");
            // fi and ff run from yesterday to tomorrow, so today falls inside.
            var r = new recados { idcasa = casa, idusuario = 1, recado = "Dejar pasar al plomero", activo = 1, fi = DateTime.Today.AddDays(-1), ff = DateTime.Today.AddDays(1), fa = DateTime.Now };
            Assert.True(r.graba() > 0);
            var pasado = new recados { idcasa = casa, idusuario = 1, recado = "Fiesta del sabado", activo = 1, fi = DateTime.Today.AddDays(-9), ff = DateTime.Today.AddDays(-8), fa = DateTime.Now };
            pasado.graba();
            Assert.Equal("DEJAR PASAR AL PLOMERO", r.ltCasa(casa).Rows[0]["recado"]);
            // For today alone, the message dated nine to eight days back is excluded, and the
            // stored text is upper-cased.
            Assert.Equal(new[] { "DEJAR PASAR AL PLOMERO" }, r.ltFechas(casa, DateTime.Today, DateTime.Today).Rows.Cast<DataRow>().Select(x => x["recado"]).ToArray());
        }

        [Fact]
        public void A_catalogue_item_is_added_and_listed()
        {
            var c = new conceptos();
            // alta(4) adds an item and returns its id; the concepto text is written afterwards
            // with SQL.
            int id = c.alta(4);
            new Basedb().ejecuta("update conceptos set concepto='ENTREGA' where idconcepto=" + id, "test");
            Assert.Contains(c.motivosV().Rows.Cast<DataRow>(), r => Convert.ToInt32(r["idconcepto"]) == id);
            Assert.Equal("ENTREGA", c.conceptoXid(id).Rows[0]["concepto"]);
        }

        [Fact]
        public void The_tag_table_is_rebuilt_from_residents_and_workers()
        {
            long casa = Datos.Casa("Calle Tags 8");
            new residentes { nombre = "TAG RESIDENTE", idcasa = casa, auto = "", placa = "", obs = "", picol = 1, muestra = 1, passw = 8001 }.graba();
            // The tag row is deleted by hand, so actualizaTodos has to rebuild it from the
            // resident.
            new Basedb().ejecuta("delete from tagpi where tag=8001", "test");
            new clsTagpi().actualizaTodos();
            Assert.Equal(1L, Convert.ToInt64(DbFixture.Scalar("select count(*) from tagpi where tag=8001")));
        }

        [Fact]
        public void A_sanctioned_vehicles_entries_count_only_in_office_hours_of_the_server_clock()
        {
            var v = Datos.VisitaVehiculo("SAN201", "SARA SANCION", Datos.Casa("Calle Sancion 20"));
            // The sanction runs from now for 30 days, so every entry below falls inside it.
            var s = new clsSanciones { idvehiculo = (int)v.idvehiculo, idusuario = 1, fi = DateTime.Now, ff = DateTime.Now.AddDays(30), recado = "ruido", activo = 1, folio = 9201 };
            s.GrabaSanciones();
            // The server clock is set by the session time zone: one zone where it is office hours now (if any) and one where not.
            Func<int, bool> oficina = h =>
            {
                DateTime t = DateTime.UtcNow.AddHours(h);
                int d = (int)t.DayOfWeek;
                return d != 0 && t.Hour >= 9 && t.Hour <= (d < 6 ? 17 : 12);
            };
            // Offsets from UTC-12 to UTC+14 are split by whether it is office hours there now, and
            // one offset from each side is kept, so the loop runs once or twice.
            var zonas = Enumerable.Range(-12, 27).GroupBy(oficina).Select(g => g.First());
            int esperado = 0;
            try
            {
                foreach (int h in zonas)
                {
                    // Etc/GMT-5 is five hours east of UTC.
                    new Basedb().ejecuta("alter database datospk set timezone to 'Etc/GMT" + (h > 0 ? "-" : "+") + Math.Abs(h) + "'", "test");
                    // Pooled connections keep the session time zone they opened with, so the pools
                    // are cleared for the next connection to pick up the new setting.
                    Npgsql.NpgsqlConnection.ClearAllPools();
                    // Only a zone in office hours raises the expected count.
                    if (oficina(h)) esperado++;
                    var leido = new vehiculo("SAN201");
                    leido.buacaSancion();
                    // buacaSancion loads the vehicle's sanction and sancionIncrementa records an
                    // entry, which adds to ingresos only during office hours on the server clock.
                    leido.sancionIncrementa();
                    Assert.Equal(esperado, new clsSanciones(s.id).ingresos);
                }
            }
            finally
            {
                // The time zone is reset and the pools cleared even when an assertion fails, so
                // later tests see the normal clock.
                new Basedb().ejecuta("alter database datospk reset timezone", "test");
                Npgsql.NpgsqlConnection.ClearAllPools();
            }
        }
    }
}
