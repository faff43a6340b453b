using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CondoViveStub;
using Xunit;

namespace Puerta.Tests
{
    public class CondoviveTests : DbTest
    {

        [Fact]
        public void An_account_is_registered_and_its_houses_are_linked_and_unlinked()
        {
            string datos = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cuentas.json");
            using (new Servidor("http://127.0.0.1:8086/", datos))
            {
                // Emptying the condovive table makes the form start unregistered, and showing it
                // must raise no message.
                new Puerta.clase.Basedb().ejecuta("delete from condovive", "test");
                Program.condoviveactivo = Program.condoviveActivo();
                using (var f = new FrmCondovive())
                {
                    Assert.Empty(Ui.Mensajes(() => f.Show()));
                    Ui.Campo<TextBox>(f, "txtBoxCuenta").Text = "residencial";
                    Ui.Campo<TextBox>(f, "txtBoxCondominio").Text = "las-palmas";
                    Ui.Campo<TextBox>(f, "txtBoxApiKey").Text = "clave-equivocada";
                    Assert.Equal(new[] { "Favor de revisar los datos de inscripcion o tu conexion a internet" }, Ui.Mensajes(() => Ui.Clic(f, "btnRegistro_Click")));
                    Assert.Equal(0L, Convert.ToInt64(DbFixture.Scalar("select count(*) from condovive")));
                    Ui.Campo<TextBox>(f, "txtBoxApiKey").Text = "clave-palmas-2026";
                    Assert.Equal(new[] { "Registro Exitoso, Favor de volver a abrir la aplicacion" }, Ui.Mensajes(() => Ui.Clic(f, "btnRegistro_Click")));
                }
                Ui.TomaSalida();

                // The next start: the link tools list the service's houses and the program's.
                long casa = Datos.Casa("Calle Condovive 11");
                Program.condoviveactivo = Program.condoviveActivo();
                Assert.True(Program.condoviveactivo);
                using (var f = new FrmCondovive())
                {
                    Assert.Empty(Ui.Mensajes(() => f.Show()));
                    var belnevik = Ui.Campo<ComboBox>(f, "cmbBoxBelnevik");
                    var servicio = Ui.Campo<ComboBox>(f, "cmbBoxCondovive");
                    // The service offers three houses for this account; their codes, such as
                    // C-102, are the combo's values, and their names are what it displays.
                    Assert.Equal(new[] { "Casa 101", "Casa 102", "Casa 103" }, servicio.Items.Cast<Puerta.clase.CasaCondovive>().Select(c => c.name).ToArray());
                    belnevik.SelectedValue = casa;
                    servicio.SelectedValue = "C-102";
                    Ui.Mensajes(() => Ui.Clic(f, "btnVincularDomicilios_Click"));
                    // Linking stores the service's code in casas.contratocondovive. The grid then
                    // shows the address upper-cased beside the service's name, and the linked
                    // house leaves the service list.
                    Assert.Equal("C-102", DbFixture.Scalar("select contratocondovive from casas where idcasa=" + casa));
                    var grid = Ui.Campo<DataGridView>(f, "dgvDesvincular");
                    Assert.Equal("CALLE CONDOVIVE 11", grid.Rows[0].Cells["Belnevik"].Value);
                    Assert.Equal("Casa 102", grid.Rows[0].Cells["Condovive"].Value);
                    Assert.DoesNotContain("Casa 102", servicio.Items.Cast<Puerta.clase.CasaCondovive>().Select(c => c.name));

                    // The grid's blank new row unlinks nothing.
                    Assert.Empty(Ui.Mensajes(() => Ui.Clic(f, "dgvDesvincular_CellClick", new DataGridViewCellEventArgs(0, grid.Rows.Count - 1))));
                    Assert.Equal("C-102", DbFixture.Scalar("select contratocondovive from casas where idcasa=" + casa));

                    Ui.Mensajes(() => Ui.Clic(f, "dgvDesvincular_CellClick", new DataGridViewCellEventArgs(0, 0)));
                    // Clicking the first row unlinks the house, emptying its contract.
                    Assert.Equal("", DbFixture.Scalar("select contratocondovive from casas where idcasa=" + casa));

                    Ui.Mensajes(() => Ui.Clic(f, "btnDesactivar_Click"));
                    // Deactivating sets activo to 0; the flag is reloaded before the form opens
                    // again to activate the account.
                    Assert.Equal(0, Convert.ToInt32(DbFixture.Scalar("select activo from condovive")));
                }
                Ui.TomaSalida();
                Program.condoviveactivo = Program.condoviveActivo();
                using (var f = new FrmCondovive())
                {
                    Assert.Empty(Ui.Mensajes(() => f.Show()));
                    Ui.Mensajes(() => Ui.Clic(f, "btnActivar_Click"));
                    Assert.Equal(1, Convert.ToInt32(DbFixture.Scalar("select activo from condovive")));
                }
            }
        }

        [Fact]
        public void With_no_houses_from_the_service_every_house_can_be_linked()
        {
            string datos = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cuentas.json");
            using (new Servidor("http://127.0.0.1:8086/", datos))
            {
                var b = new Puerta.clase.Basedb();
                b.ejecuta("delete from condovive", "test");
                // The account is written straight to the table, bypassing registration; for this
                // condominium the service is expected to return no houses.
                b.ejecuta("insert into condovive (apikey, slugcuenta, slugcondominio, activo) values ('clave-nuevo-2026', 'residencial', 'nuevo', 1)", "test");
                long casa = Datos.Casa("Calle Sin Contrato 12");
                var casas = new Puerta.clase.APIJSONcondovive().getCasasPuertaKnoCondovive();
                // The new house must appear among the program's houses open for linking.
                Assert.Contains(casas.Rows.Cast<System.Data.DataRow>(), r => Convert.ToInt64(r["idcasa"]) == casa);
                b.ejecuta("delete from condovive", "test");
            }
        }
    }
}
