using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Puerta.clase;
using Xunit;

namespace Puerta.Tests
{
    public class ReportesTests : DbTest
    {
        static string[] Columna(DataGridView lt, string nombre)
        {
            return lt.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[nombre].Value)).ToArray();
        }

        static void Rango(FrmReportes f, DateTime desde, DateTime hasta)
        {
            Ui.Campo<DateTimePicker>(f, "fi").Value = desde;
            Ui.Campo<DateTimePicker>(f, "ff").Value = hasta;
        }

        [Fact]
        public void The_vehicle_movement_report_shows_the_range_and_its_row_detail()
        {
            secion.idusuario = 1;
            var v = Datos.VisitaVehiculo("REP001", "RENE REPORTE", Datos.Casa("Calle Reporte 17"));
            using (var f = new FrmReportes())
            {
                f.Show();
                var lt = Ui.Campo<DataGridView>(f, "lt");
                Ui.Clic(f, "visitanteVehicularToolStripMenuItem_Click");
                Rango(f, DateTime.Today, DateTime.Today);
                Ui.Clic(f, "flujoToolStripMenuItem_Click");
                int fila = Array.IndexOf(Columna(lt, "placa"), "REP001");
                Assert.True(fila >= 0);
                Ui.Clic(f, "lt_CellClick", new DataGridViewCellEventArgs(4, fila));
                Assert.Equal("RENE REPORTE", Ui.Campo<Control>(f, "nombre").Text);
                Assert.Equal("CALLE REPORTE 17", Ui.Campo<Control>(f, "domicilio").Text);

                string csv = Path.GetTempFileName();
                Ui.Mensajes(() => f.ExcelDgv(lt, csv));
                string[] lineas = File.ReadAllLines(csv);
                Assert.Equal(lt.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText), lineas[0].Split(','));
                Assert.Contains(lineas, l => l.Contains("REP001"));

                Rango(f, DateTime.Today.AddDays(-30), DateTime.Today.AddDays(-20));
                Ui.Clic(f, "flujoToolStripMenuItem_Click");
                Assert.Empty(Columna(lt, "placa"));
            }
        }

        [Fact]
        public void The_vehicle_report_by_motive_lists_vehicle_visits()
        {
            Datos.VisitaVehiculo("MOT001", "MOTIVO CHOFER", Datos.Casa("Calle Motivo 18"));
            var dt = new Reportes().ltVisitaVFlujoMotivo(DateTime.Today, DateTime.Today, Datos.Motivo);
            Assert.Contains(dt.Rows.Cast<DataRow>(), r => Convert.ToString(r["placa"]) == "MOT001");
        }

        [Fact]
        public void Drivers_with_tag_show_who_may_enter_and_the_pre_authorized_show_their_gate()
        {
            long casa = Datos.Casa("Calle Bloqueada 19");
            new residentes { nombre = "TAG BLOQUEADO", idcasa = casa, auto = "", placa = "", obs = "", picol = 1, muestra = 1, passw = 1901 }.graba();
            new Basedb().ejecuta("update casas set picol=0 where idcasa=" + casa, "test");
            using (var f = new FrmReportes())
            {
                f.Show();
                var lt = Ui.Campo<DataGridView>(f, "lt");
                Ui.Clic(f, "residentesConTagToolStripMenuItem_Click");
                int fila = Array.IndexOf(Columna(lt, "nombre"), "TAG BLOQUEADO");
                Assert.Equal("NO", Convert.ToString(lt.Rows[fila].Cells["ingresa"].Value));
                Assert.False(lt.Columns["ingresa_a_destino"].Visible);

                var p = new peaton(0) { nombre = "PEATON AUTORIZADO", empresa = "", gafete = "" };
                long id = p.graba();
                Datos.Caseta();
                new visitap(0) { idcasa = casa, idpeaton = id, idmotivo = Datos.Motivo, gafete = "", atributo = 0 }.guarda();
                new peaton(id).estausPeaton(2);
                Ui.Clic(f, "peatonAutorizadoToolStripMenuItem_Click");
                Assert.True(lt.Columns["ingreso"].Visible);
            }
        }
    }
}
