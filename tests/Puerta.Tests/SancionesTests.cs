/*
 * Drives the sanction screens through their private handlers on the test database: a plate is
 * typed and Enter sent, a sanction form is filled and saved, and the list is refreshed and read
 * back. The first test runs the add, the duplicate check, two status changes and the export on one
 * open form, so each step relies on the row the step before it left.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Puerta.Tests
{
    public class SancionesTests : DbTest
    {
        static void Busca(frmSanciones f, string placa)
        {
            Ui.Campo<TextBox>(f, "placa").Text = placa;
            Ui.Clic(f, "placa_KeyPress", new KeyPressEventArgs('\r'));
        }

        /// <summary>
        /// An id of 0 saves a new sanction and an existing id rewrites that one; tipo is the combo
        /// index, read back as MULTA, PAGADA and CANCELADA for 0, 1 and 2.
        /// </summary>
        static frmSancion Nueva(string placa, long id, string folio, int tipo)
        {
            var s = new frmSancion(placa, id);
            Ui.Campo<TextBox>(s, "recado").Text = "Exceso de velocidad, zona escolar";
            Ui.Campo<TextBox>(s, "folio").Text = folio;
            Ui.Campo<ComboBox>(s, "activo").SelectedIndex = tipo;
            return s;
        }

        static string[] Tipos(DataGridView lr)
        {
            // Skips the grid's blank new row, so an empty list gives an empty array.
            return lr.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells["tipo"].Value)).ToArray();
        }

        [Fact]
        public void A_sanction_is_added_found_by_plate_paid_and_exported()
        {
            long casa = Datos.Casa("Calle Sancion 10");
            Datos.VisitaVehiculo("SAN101", "Conductor Multa", casa);
            using (var f = new frmSanciones())
            {
                f.Show();
                Busca(f, "SAN101");
                var ld = Ui.Campo<DataGridView>(f, "ld");
                var lr = Ui.Campo<DataGridView>(f, "lr");
                // The address was stored in mixed case and is expected back in upper case.
                Assert.Equal("CALLE SANCION 10", ld.Rows[0].Cells["direccion"].Value);
                Assert.Empty(Tipos(lr));

                Ui.Clic(Nueva("SAN101", 0, "7001", 0), "grabar_Click");
                Ui.Clic(f, "refresca");
                Assert.Equal(new[] { "MULTA" }, Tipos(lr));

                var repetida = Nueva("SAN101", 0, "7001", 0);
                // The same folio with id 0 is refused with one message and adds no second row.
                Assert.Equal(new[] { "Folio duplicado" }, Ui.Mensajes(() => Ui.Clic(repetida, "grabar_Click")));

                long id = Convert.ToInt64(lr.Rows[0].Cells["id"].Value);
                // Saving under the row's id changes its status in place, so the list keeps one
                // row.
                Ui.Clic(Nueva("SAN101", id, "7001", 1), "grabar_Click");
                Ui.Clic(f, "refresca");
                Assert.Equal(new[] { "PAGADA" }, Tipos(lr));
                Ui.Clic(Nueva("SAN101", id, "7001", 2), "grabar_Click");
                Ui.Clic(f, "refresca");
                Assert.Equal(new[] { "CANCELADA" }, Tipos(lr));

                string csv = Path.GetTempFileName();
                Ui.Mensajes(() => f.ExcelDgv(lr, csv));
                string[] lineas = File.ReadAllLines(csv);
                Assert.Equal("Recado,Folio,Inicia,Pago,Ingresos,tipo", lineas[0]);
                // The note holds a comma, so it is quoted, and it comes out in upper case.
                Assert.StartsWith("\"EXCESO DE VELOCIDAD, ZONA ESCOLAR\",7001,", lineas[1]);
                Assert.EndsWith(",CANCELADA", lineas[1]);
            }
        }

        [Fact]
        public void A_plate_with_no_vehicle_shows_nothing_and_the_blank_row_opens_nothing()
        {
            using (var f = new frmSanciones())
            {
                f.Show();
                Busca(f, "NOHAY9");
                // An unknown plate hides the add icon and leaves the address grid empty.
                Assert.False(Ui.Campo<PictureBox>(f, "agregarr").Visible);
                Assert.Equal(0, Ui.Campo<DataGridView>(f, "ld").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                long casa = Datos.Casa("Calle Sancion 20");
                Datos.VisitaVehiculo("SAN202", "Otro Conductor", casa);
                Busca(f, "SAN202");
                var lr = Ui.Campo<DataGridView>(f, "lr");
                // The last row is the grid's blank new row; the test only requires that clicking
                // it raises nothing.
                Ui.Clic(f, "lr_CellClick", new DataGridViewCellEventArgs(1, lr.Rows.Count - 1));
            }
        }
    }
}
