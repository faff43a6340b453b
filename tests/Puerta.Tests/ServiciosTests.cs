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
            Assert.Equal(0, l.ok);
        }

        [Fact]
        public void The_camera_class_logs_in_and_captures_a_picture_file()
        {
            var c = new clsCamara();
            c.Login("127.0.0.31", "8000", "admin", "clave");
            Image foto = c.foto(3);
            Assert.True(File.Exists("Camera31.jpg"));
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
            t.graba(v.idvehiculo, "TRN001", "G3", 1, 77);
            Assert.Contains(t.listaAdentro().Rows.Cast<DataRow>(), r => (string)r["placa"] == "TRN001");
            secion.casetaPpal = false;
            secion.caseta = 77;
            Assert.Contains(t.listaEntransito().Rows.Cast<DataRow>(), r => (string)r["placa"] == "TRN001");
            secion.casetaPpal = true;
            t.graba(v.idvehiculo, "TRN001", "G3", 2, 77);
            Assert.DoesNotContain(t.listaAdentro().Rows.Cast<DataRow>(), r => (string)r["placa"] == "TRN001");
        }

        [Fact]
        public void A_late_vehicle_is_listed_until_it_is_cleared()
        {
            var v = Datos.VisitaVehiculo("TAR001", "CHOFER TARDE", Datos.Casa("Calle Tarde 14"));
            long registro = Convert.ToInt64(DbFixture.Scalar("select max(idregistro) from registros where idvehiculo=" + v.idvehiculo));
            var t = new clsTardon();
            t.insertaTardon(registro, "TAR001");
            Assert.Contains(t.listaTardon().Rows.Cast<DataRow>(), r => (string)r["placa"] == "TAR001");
            t.borraTardon("TAR001");
            Assert.DoesNotContain(t.listaTardon().Rows.Cast<DataRow>(), r => (string)r["placa"] == "TAR001");
        }

        [Fact]
        public void Each_backup_call_writes_one_whole_script()
        {
            var b = new clsBackup();
            b.datos();
            b.datos();
            string script = File.ReadAllText("C:\\OneAccess\\BackupCondo.bat");
            Assert.Equal(1, script.Split(new[] { "set DATABASE_NAME=datospk" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("pg_dump.exe\" -U postgres -v -F c -Z 9 %DATABASE_NAME%", script);
            b.fotos();
            Assert.Contains("set DATABASE_NAME=fotospk", File.ReadAllText("C:\\OneAccess\\BackupFotos.bat"));
        }
    }
}
