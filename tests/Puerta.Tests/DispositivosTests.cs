/*
 * Drives the device setup form FrmED through its private handlers and checks the result in the
 * dispositivo table. The form adds casetas and CPUs (with the child devices a CPU brings), saves
 * edits when the tree selection moves, and deletes a branch. Other tests check that Asigna stores
 * a key that lets the next start find this computer's CPU, that the Sentinelle list is limited to
 * one caseta, and that the network scan fills its grid. The helpers read counts and newest ids
 * straight from the database, so each step is judged by what was stored.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Puerta.clase;
using Xunit;

namespace Puerta.Tests
{
    public class DispositivosTests : DbTest
    {
        static long Cuenta(string donde)
        {
            // Counts device rows for a WHERE condition built by the caller, such as tipo=5 and
            // padre= followed by an id.
            return Convert.ToInt64(DbFixture.Scalar("select count(*) from dispositivo where " + donde));
        }

        static TreeNode Nodo(TreeView tv, long id)
        {
            // Tree nodes are keyed by the device id as text, searching all levels. Single throws
            // if the id is missing or found twice.
            return tv.Nodes.Find(id.ToString(), true).Single();
        }

        static long Ultimo(int tipo)
        {
            // Takes the highest id of a type as the row a button just created, which relies on ids
            // growing with each insert.
            return Convert.ToInt64(DbFixture.Scalar("select max(iddispositivo) from dispositivo where tipo=" + tipo));
        }

        [Fact]
        public void The_device_tree_adds_edits_and_deletes_devices()
        {
            // A second server is stored first so the CPU can later be pointed at it through
            // conecta.
            long respaldo = new clsDispositivos().graba(new disp { itipo = 1, nombre = "Servidor respaldo", ip = "", usr = "", pw = "" });
            using (var f = new FrmED())
            {
                f.Show();
                // Calling the timer handler directly loads the tree without waiting for the timer
                // to fire.
                Ui.Clic(f, "timer1_Tick");
                var tv = Ui.Campo<TreeView>(f, "tv");
                // addD holds the device the add buttons work on; the server node, id 1, becomes
                // the parent of the new casetas.
                Ui.Poner(f, "addD", Nodo(tv, 1).Tag);
                Ui.Campo<RadioButton>(f, "rdbinterna").Checked = true;
                Ui.Clic(f, "addCaseta");
                long interna = Ultimo(2);
                // A caseta keeps its Interna or Principal choice in pw: 0 for Interna, 1 for
                // Principal.
                Assert.Equal("0", DbFixture.Scalar("select pw from dispositivo where iddispositivo=" + interna));
                Ui.Campo<RadioButton>(f, "rdbprincipal").Checked = true;
                Ui.Clic(f, "addCaseta");
                long caseta = Ultimo(2);
                Assert.Equal("1", DbFixture.Scalar("select pw from dispositivo where iddispositivo=" + caseta));

                Ui.Poner(f, "addD", Nodo(tv, caseta).Tag);
                Ui.Clic(f, "addCpu");
                long cpu = Ultimo(3);
                // Adding a CPU also creates its children under it: ten devices of tipo 5 and one
                // of tipo 8.
                Assert.Equal(10, Cuenta("tipo=5 and padre=" + cpu));
                Assert.Equal(1, Cuenta("tipo=8 and padre=" + cpu));

                // A camera's address is saved when another node is selected.
                long camara = Ultimo(5);
                // The newest tipo 5 row is one of the cameras just created with the CPU.
                tv.SelectedNode = Nodo(tv, camara);
                Ui.Campo<TextBox>(f, "eip").Text = "127.0.0.9";
                // Moving the selection away is what writes the typed ip of the camera to its row.
                tv.SelectedNode = Nodo(tv, interna);
                Assert.Equal("127.0.0.9", DbFixture.Scalar("select ip from dispositivo where iddispositivo=" + camara));

                // The Principal/Interna choice of a caseta is saved when leaving it.
                Ui.Campo<RadioButton>(f, "rdbprincipal").Checked = true;
                // Principal is checked while interna is shown, and leaving interna writes 1 to its
                // pw.
                tv.SelectedNode = Nodo(tv, caseta);
                Assert.Equal("1", DbFixture.Scalar("select pw from dispositivo where iddispositivo=" + interna));

                // "Se conecta a" shows the CPU's stored server, and leaving the CPU keeps it.
                new clsDispositivos().graba(new disp { idDispositivo = cpu, itipo = 3, padre = caseta, ip = "127.0.0.3", usr = "", pw = "", nombre = "Cpu nueva", conecta = respaldo });
                ((disp)Nodo(tv, cpu).Tag).conecta = respaldo;
                // Both the stored row and the node's Tag carry the backup server, so the selected
                // CPU shows the same conecta either way.
                tv.SelectedNode = Nodo(tv, cpu);
                // The combo named a holds the server's id as its SelectedValue.
                Assert.Equal(respaldo, Convert.ToInt64(Ui.Campo<ComboBox>(f, "a").SelectedValue));
                tv.SelectedNode = Nodo(tv, caseta);
                Assert.Equal(respaldo, Convert.ToInt64(DbFixture.Scalar("select conecta from dispositivo where iddispositivo=" + cpu)));

                // Deleting shows exactly one message, the confirmation prompt, before the branch
                // is removed.
                Assert.Equal(new[] { "Estas seguro de ELIMINAR el dispositivo \r\n y todas sus dependencias" }, Ui.Mensajes(() => Ui.Clic(f, "eliminar_Click")));
                // The selected caseta goes together with its CPU and the CPU's children, while the
                // other caseta, interna, stays.
                Assert.Equal(0, Cuenta("iddispositivo=" + caseta + " or padre=" + caseta + " or padre=" + cpu));
                Assert.Equal(1, Cuenta("iddispositivo=" + interna));
            }
        }

        [Fact]
        public void Asigna_binds_this_computer_for_the_next_start()
        {
            var d = new clsDispositivos();
            // pw 1 makes this caseta a Principal one, as in the tree test.
            long caseta = d.graba(new disp { itipo = 2, padre = 1, nombre = "Caseta asigna", ip = "", usr = "", pw = "1" });
            long cpu = d.graba(new disp { itipo = 3, padre = caseta, nombre = "Cpu asigna", ip = "127.0.0.1", usr = "", pw = "" });
            using (var f = new FrmED())
            {
                Ui.Poner(f, "addD", new disp { idDispositivo = cpu, itipo = 3, padre = caseta, nombre = "Cpu asigna", ip = "127.0.0.1", usr = "", pw = "", tipo = "CPU" });
                // asigna writes a DD value into the program's settings file for this CPU.
                Ui.Clic(f, "asigna");
            }
            // The next start reads the DD that Asigna saved in the settings file.
            string dd = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None).AppSettings.Settings["DD"].Value;
            // The CPU lookup key is this disk's serial number followed by DD, and exactly one row
            // must match: the CPU just assigned.
            var hallado = new clsDispositivos().cpu(FrmED.GetHDDSerialNo() + dd);
            Assert.Equal(cpu, Convert.ToInt64(hallado.Rows.Cast<System.Data.DataRow>().Single()["iddispositivo"]));
        }

        [Fact]
        public void An_end_device_lists_the_Sentinelles_of_its_own_caseta()
        {
            var d = new clsDispositivos();
            long caseta = d.graba(new disp { itipo = 2, padre = 1, nombre = "Caseta lejana", ip = "", usr = "", pw = "0" });
            long sentinelle = d.graba(new disp { itipo = 6, padre = caseta, nombre = "Sentinelle lejana", ip = "127.0.0.6", usr = "", pw = "" });
            d.graba(new disp { itipo = 6, padre = 1, nombre = "Sentinelle de otra", ip = "127.0.0.8", usr = "", pw = "" });
            secion.caseta = 0;
            // FrmED lists them with the ED's padre, its Sentinelle.
            Assert.Equal(new[] { sentinelle }, d.sentinelle(sentinelle).Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt64(r["iddispositivo"])).ToArray());
        }

        [Fact]
        public void The_scan_lists_the_addresses_of_the_network_that_answer()
        {
            using (var f = new FrmED())
            {
                f.Show();
                var ipes = Ui.Campo<DataGridView>(f, "ipes");
                // The scan fills the grid after the form shows, so the test polls for up to a
                // minute until the loopback address appears in the second column.
                Assert.True(Ui.Espera(() => ipes.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells[1].Value) == "127.0.0.1"), 60000));
                // Every filled row must be on the 127.0.0 network; the grid's blank new row is
                // skipped.
                Assert.All(ipes.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow), r => Assert.StartsWith("127.0.0.", Convert.ToString(r.Cells[1].Value)));
            }
        }
    }
}
