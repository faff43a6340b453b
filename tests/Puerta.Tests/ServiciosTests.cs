/*
 * Exercises the service classes directly, without forms: the licence check, camera capture, gate
 * transit, the late-vehicle list, photo and visitor cleanup, and backup scripts. The transit lists
 * depend on the static secion fields, so that test sets casetaPpal and caseta itself before each
 * call; these fields are shared with every other test. Vehicles and visits come from Datos, and
 * visit ages are produced by backdating registros rows with SQL.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Linq;
using Puerta.clase;
using Xunit;

namespace Puerta.Tests
{
    public class ServiciosTests : DbTest
    {
        [Fact]
        public void Without_the_dongle_the_licence_is_neither_open_nor_valid()
        {
            var l = new ClsLicencia("COM3");
            Assert.Equal(0, l.abierto);
            // No dongle answers on COM3, so both flags stay at 0.
            Assert.Equal(0, l.ok);
        }

        [Fact]
        public void The_camera_class_logs_in_and_captures_a_picture_file()
        {
            var c = new clsCamara();
            c.Login("127.0.0.31", "8000", "admin", "clave");
            Image foto = c.foto(3);
            // The camera address ends in 31 and the capture is expected as Camera31.jpg in the
            // working directory.
            Assert.True(File.Exists("Camera31.jpg"));
            // The error resource is the image compared against; a distinct image 704 pixels wide
            // counts as a real capture.
            Assert.NotSame(Puerta.Properties.Resources.error, foto);
            Assert.Equal(704, foto.Width);
            c.Exit();
        }

        [Fact]
        public void A_vehicle_entering_at_the_main_gate_is_in_transit_until_it_leaves()
        {
            var v = Datos.VisitaVehiculo("TRN001", "CHOFER TRANSITO", Datos.Casa("Calle Transito 13"));
            var t = new clsTransito();
            secion.casetaPpal = true;
            // With casetaPpal true, the tipo 1 record at caseta 77 counts as a main-gate entry and
            // puts the vehicle on the inside list.
            t.graba(v.idvehiculo, "TRN001", "G3", 1, 77);
            Assert.Contains(t.listaAdentro().Rows.Cast<DataRow>(), r => (string)r["placa"] == "TRN001");
            secion.casetaPpal = false;
            secion.caseta = 77;
            // Seen from caseta 77 as a secondary booth, the same vehicle shows as in transit.
            Assert.Contains(t.listaEntransito().Rows.Cast<DataRow>(), r => (string)r["placa"] == "TRN001");
            secion.casetaPpal = true;
            // A tipo 2 record at the main gate takes it off the inside list.
            t.graba(v.idvehiculo, "TRN001", "G3", 2, 77);
            Assert.DoesNotContain(t.listaAdentro().Rows.Cast<DataRow>(), r => (string)r["placa"] == "TRN001");
        }

        [Fact]
        public void A_late_vehicle_is_listed_until_it_is_cleared()
        {
            var v = Datos.VisitaVehiculo("TAR001", "CHOFER TARDE", Datos.Casa("Calle Tarde 14"));
            // The registro made by VisitaVehiculo is the newest for this vehicle, so max gives its
            // id.
            long registro = Convert.ToInt64(DbFixture.Scalar("select max(idregistro) from registros where idvehiculo=" + v.idvehiculo));
            var t = new clsTardon();
            t.insertaTardon(registro, "TAR001");
            Assert.Contains(t.listaTardon().Rows.Cast<DataRow>(), r => (string)r["placa"] == "TAR001");
            t.borraTardon("TAR001");
            Assert.DoesNotContain(t.listaTardon().Rows.Cast<DataRow>(), r => (string)r["placa"] == "TAR001");
        }

        [Fact]
        public void Unreferenced_photos_are_removed_but_not_when_the_check_fails()
        {
            var f = new fotos();
            // Marking every existing photo ok=1 leaves the new orphan as the only row at 0.
            f.ejecuta("update fotohaz set ok=1", "test");
            long huerfana = f.grabaFoto(0, new Bitmap(20, 20));
            var u = new Usuario(0) { nombre = "USUARIO CON FOTO", passw = "1111", com = "", permiso = "00000000000000000", fotoPer = new Bitmap(20, 20), cambioPer = 1 };
            u.graba();
            // Reads a photo's ok value as text, or "borrada" when its row no longer exists.
            Func<long, string> estado = id => Convert.ToString(new fotos().dtq("select ok from fotohaz where idfoto=" + id, "test").Rows.Cast<DataRow>().Select(r => r[0]).FirstOrDefault() ?? "borrada");

            var sinBase = new clsLimpear();
            // Nothing listens on port 1, so this instance cannot reach the database and the orphan
            // must survive with ok still 0.
            sinBase.conn = new Npgsql.NpgsqlConnection("Host=127.0.0.1;Port=1;Username=postgres;Database=datospk;Timeout=2");
            sinBase.fotosFalsas();
            Assert.Equal("0", estado(huerfana));

            // With a working connection the orphan is deleted, while the user's photo keeps ok 1.
            new clsLimpear().fotosFalsas();
            Assert.Equal("borrada", estado(huerfana));
            Assert.Equal("1", estado(u.idfoto));
        }

        /// <summary>A visitor's vehicle with a photo, whose visit is the given number of days old.</summary>
        static vehiculo Visitante(string placa, int dias)
        {
            var v = Datos.VisitaVehiculo(placa, "CHOFER " + placa, Datos.Casa("Calle " + placa));
            v.fotoAuto = new Bitmap(20, 20);
            v.cambioAuto = 1;
            v.graba(1);
            // Backdates every registros row of the vehicle by dias days; the vehicle is then
            // reloaded by plate so its saved photo id is present.
            new Basedb().ejecuta("update registros set fecha = now() - interval '" + dias + " days' where idvehiculo=" + v.idvehiculo, "test");
            return new vehiculo(placa);
        }

        /// <summary>
        /// Returns the first column of the first row as a number, so it serves both counts and
        /// single idfoto lookups.
        /// </summary>
        static long Cuenta(string sql) { return Convert.ToInt64(DbFixture.Scalar(sql)); }

        [Fact]
        public void Each_cleanup_rule_removes_only_the_visitors_of_its_age()
        {
            // The newest visit past a limit marks it: older visitors go, it and newer ones stay.
            vehiculo viejo = Visitante("LIM001", 2000), limite = Visitante("LIM002", 1900);
            vehiculo anio = Visitante("LIM003", 700), limiteAnio = Visitante("LIM004", 600), reciente = Visitante("LIM005", 1);
            var l = new clsLimpear();
            l.eliminaVisitantes3anos();
            Assert.Equal(0, Cuenta("select count(*) from vehiculos where placa='LIM001'"));
            Assert.Equal(1, Cuenta("select count(*) from vehiculos where placa='LIM002'"));

            l.eliminaFotoVisitantes1ano();
            // Not a count: LIM003 at 700 days must have its idfoto cleared to 0 and its photo row
            // gone, while the 1-day visitor keeps its photo.
            Assert.Equal(0, Cuenta("select idfoto from vehiculos where placa='LIM003'"));
            Assert.Null(new fotos().fotoXid(anio.idfotoAuto));
            Assert.True(Cuenta("select idfoto from vehiculos where placa='LIM005'") > 0);

            // A vehicle whose last visit is an entry more than a year old never left.
            l.eliminaSinSalir();
            // LIM004's last visit is 600 days old; LIM005 at 1 day stays.
            Assert.Equal(0, Cuenta("select count(*) from vehiculos where placa='LIM004'"));
            Assert.Equal(1, Cuenta("select count(*) from vehiculos where placa='LIM005'"));

            // A vehicle that never entered.
            var nunca = new vehiculo("LIM006") { placa = "LIM006", gafete = "", mencion = "" };
            // Saved with no registros row at all.
            nunca.graba(1);
            l.eliminaSinIngreso();
            Assert.Equal(0, Cuenta("select count(*) from vehiculos where placa='LIM006'"));
            Assert.Equal(1, Cuenta("select count(*) from vehiculos where placa='LIM005'"));
        }

        [Fact]
        public void Each_backup_call_writes_one_whole_script()
        {
            var b = new clsBackup();
            b.datos();
            b.datos();
            string script = File.ReadAllText("C:\\OneAccess\\BackupCondo.bat");
            // Splitting on the marker and subtracting one counts its occurrences; after two calls
            // it is still 1, so each call rewrites the file rather than appending.
            Assert.Equal(1, script.Split(new[] { "set DATABASE_NAME=datospk" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("pg_dump.exe\" -U postgres -v -F c -Z 9 %DATABASE_NAME%", script);
            b.fotos();
            Assert.Contains("set DATABASE_NAME=fotospk", File.ReadAllText("C:\\OneAccess\\BackupFotos.bat"));
        }
    }
}
