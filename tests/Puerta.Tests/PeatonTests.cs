/*
 * Tests the walk-in form FrmPeaton and the house-change form frmAtraer. The first test runs the
 * whole walk-in flow from the main form with two cameras, answering dialogs from a timer, then
 * checks the stored photos and the printed pass. The others check the blacklist grid and the
 * details shown for a typed name, the duplicate-name question, and moving a resident and a worker
 * to another house.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Puerta.clase;
using Xunit;

namespace Puerta.Tests
{
    public class PeatonTests : DbTest
    {
        [Fact]
        public void A_walk_in_is_saved_with_both_photos_and_its_pass_printed()
        {
            // Prepares a CPU with the two cameras named here, so the main form can take the face
            // and credential pictures.
            CamarasTests.CpuConCamaras("Peaton Rostro", "Peaton Credencial");
            string pdf = null;
            using (var m = new FrmPrincipal())
            {
                m.Show();
                // The guard: takes the photos once the cameras show, then types the name and saves.
                var t = new Timer { Interval = 100 };
                // After 20 seconds the photo question is answered even without pictures, so the
                // flow cannot wait forever.
                var limite = DateTime.Now.AddSeconds(20);
                t.Tick += (s, e) =>
                {
                    // A copy of the open-form list is walked because closing a form changes
                    // Application.OpenForms.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        var nvr = m.OwnedForms.OfType<Nvr>().FirstOrDefault();
                        // A message box is answered Yes once the main form's Nvr has both pictures
                        // and the second one's blue channel at (5,5) exceeds 100, or once the time
                        // limit passes.
                        if (f.GetType().Name == "MessageBoxForm" && nvr != null && (DateTime.Now > limite || nvr.PIC1() != null && nvr.PIC2() != null && ((Bitmap)nvr.PIC2()).GetPixel(5, 5).B > 100))
                        {
                            f.DialogResult = DialogResult.Yes;
                            f.Close();
                        }
                        // The walk-in form is filled only while its name is empty, so it is typed
                        // into and saved once.
                        if (f is FrmPeaton && f.Visible && Ui.Campo<TextBox>(f, "nombre").Text == "")
                        {
                            Ui.Campo<TextBox>(f, "nombre").Text = "ANA PEATONAL";
                            Ui.Clic(f, "button1_Click");
                        }
                    }
                };
                t.Start();
                // Messages are allowed here because the timer answers them; Imprime returns the
                // pass PDF printed at the end.
                pdf = EtiquetaTests.Imprime(() => Ui.Clic(m, "peaton_Click"), false);
                t.Stop();
            }
            // Single makes the test fail if the name was saved more than once.
            DataRow p = new peaton(0).ltXnombre("ANA PEATONAL").Rows.Cast<DataRow>().Single();
            var leido = new peaton(Convert.ToInt64(p["idpeaton"]));
            Assert.NotNull(new fotos().fotoXid(leido.idfotoPer));
            Assert.NotNull(new fotos().fotoXid(leido.idfotoCred));
            Assert.NotNull(pdf);
            // The pass barcode carries the walk-in's id.
            Assert.Equal(leido.idpeaton.ToString(), EtiquetaTests.Codigo(pdf));
        }

        [Fact]
        public void The_blacklist_shows_drivers_pedestrians_and_workers_and_the_typed_ones_details()
        {
            var v = Datos.VisitaVehiculo("NEG001", "CARLOS NEGRO", Datos.Casa("Calle Negra 20"));
            v.conductorXid(Convert.ToInt64(v.ltConductores().Rows[0]["idconductor"]));
            // Status 3 is set on the driver and on the pedestrian, which are two of the three
            // people expected in the blacklist grid.
            v.estausConductor(3);
            var p = new peaton(0) { nombre = "PABLO VETADO", empresa = "", gafete = "", cambioPer = 1, fotoPer = new Bitmap(30, 20) };
            // The photo is painted red so the picture the form shows can be matched against it.
            using (Graphics g = Graphics.FromImage(p.fotoPer)) g.Clear(Color.Red);
            long id = p.graba();
            var leido = new peaton(id);
            leido.estausPeaton(3);
            leido.grabaMencion(2, "agredio al guardia");
            var w = new trabajadores { nombre = "TOMAS BOLETINADO", idcasa = v.idvehiculo, obs = "", pitra = 1, passw = 2001, calle = "", colonia = "", tel = "", cp = "", encargado = "", dias = "", f_baja = DateTime.Today.AddYears(1) };
            w.graba();
            w.obs = "robo de herramienta";
            // boletina blacklists the worker with obs as its reason.
            w.boletina();
            using (var f = new FrmPeaton("", null, 2))
            {
                f.Show();
                // Column 1 of ln1 holds the names.
                var nombres = Ui.Campo<DataGridView>(f, "ln1").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[1].Value)).ToList();
                Assert.Contains("CARLOS NEGRO", nombres);
                Assert.Contains("PABLO VETADO", nombres);
                Assert.Contains("TOMAS BOLETINADO", nombres);
                Ui.Campo<TextBox>(f, "nombre").Text = "PABLO VETADO";
                // Typing a listed name fills posible with it and motivo with the remark of kind 2.
                Assert.Equal("PABLO VETADO", Ui.Campo<Control>(f, "posible").Text);
                Assert.Equal("AGREDIO AL GUARDIA", Ui.Campo<Control>(f, "motivo").Text.ToUpper().Trim());
                // Only the high four bits of each colour channel are compared, so small shifts
                // from scaling or encoding still match red.
                Assert.Equal(Color.Red.ToArgb() & 0xF0F0F0, ((Bitmap)Ui.Campo<PictureBox>(f, "fconductor").Image).GetPixel(5, 5).ToArgb() & 0xF0F0F0);
            }
        }

        [Fact]
        public void A_repeated_walk_in_name_asks_before_saving()
        {
            new peaton(0) { nombre = "LUIS REPETIDO", empresa = "", gafete = "" }.graba();
            using (var f = new FrmPeaton("", null, 2))
            {
                f.Show();
                Ui.Campo<TextBox>(f, "nombre").Text = "LUIS REPETIDO";
                // Saving a name that already exists shows this single question, and afterwards
                // idpeaton is above zero.
                Assert.Equal(new[] { "Ya existe peaton con ese nombre lo duplico?\n\r O favor de seleccionarlo" }, Ui.Mensajes(() => Ui.Clic(f, "button1_Click")));
                Assert.True(f.idpeaton > 0);
            }
        }

        [Fact]
        public void A_resident_and_a_worker_found_by_name_move_to_the_chosen_house()
        {
            // Both people start at vieja and are moved to nueva.
            long vieja = Datos.Casa("Calle Vieja 15"), nueva = Datos.Casa("Calle Nueva 16");
            var r = new residentes { nombre = "RAUL MUDANZA", idcasa = vieja, auto = "", placa = "", obs = "", picol = 1, muestra = 1, passw = 1501 };
            r.graba();
            var w = new trabajadores { nombre = "ELENA MUDANZA", idcasa = vieja, obs = "", pitra = 1, passw = 1502, calle = "", colonia = "", tel = "", cp = "", encargado = "", dias = "", f_baja = DateTime.Today.AddYears(1) };
            w.graba();
            // The form runs once with tipo 1 and once with 2, and each pass finds one of the two
            // people whose name contains MUDANZA.
            foreach (int tipo in new[] { 1, 2 })
                using (var f = new frmAtraer(tipo, nueva))
                {
                    f.Show();
                    Ui.Campo<TextBox>(f, "nombre").Text = "MUDANZA";
                    Ui.Clic(f, "nombre_KeyPress", new KeyPressEventArgs('\r'));
                    // Clicking the first row shows that person's current address in motivo;
                    // clicking the last row picks the person that button1 moves.
                    Ui.Clic(f, "ln1_CellClick", new DataGridViewCellEventArgs(1, 0));
                    Assert.Equal("CALLE VIEJA 15", Ui.Campo<Control>(f, "motivo").Text);
                    Ui.Clic(f, "ln1_CellClick", new DataGridViewCellEventArgs(1, Ui.Campo<DataGridView>(f, "ln1").Rows.Count - 1));
                    Ui.Clic(f, "button1_Click");
                }
            Assert.Equal(nueva, Convert.ToInt64(DbFixture.Scalar("select idcasa from residentes where idresidente=" + r.idresidente)));
            Assert.Equal(nueva, Convert.ToInt64(DbFixture.Scalar("select idcasa from trabajadores where idtrabajador=" + w.idtrabajador)));
            // Each move writes a tipo 3 log entry starting with "cambio de casa" and containing
            // the name.
            Assert.Equal(2L, Convert.ToInt64(DbFixture.Scalar("select count(*) from log where tipo=3 and que like 'cambio de casa%MUDANZA%'")));

            // A person whose house is no longer active shows no address.
            new casas(nueva).elimina();
            using (var f = new frmAtraer(1, vieja))
            {
                f.Show();
                Ui.Campo<TextBox>(f, "nombre").Text = "MUDANZA";
                Ui.Clic(f, "nombre_KeyPress", new KeyPressEventArgs('\r'));
                Ui.Clic(f, "ln1_CellClick", new DataGridViewCellEventArgs(1, 0));
                Assert.Equal("", Ui.Campo<Control>(f, "motivo").Text);
            }
        }
    }
}
