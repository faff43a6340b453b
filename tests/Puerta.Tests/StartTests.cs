using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Puerta.clase;
using Xunit;

namespace Puerta.Tests
{
    public class StartTests : DbTest
    {
        static long Graba(int tipo, long padre, string ip, string usr, string pw, string nombre)
        {
            // Saves one dispositivo and returns its new id; here itipo 2 rows are casetas under
            // parent 1 and itipo 3 rows are CPUs under a caseta.
            return new clsDispositivos().graba(new disp { itipo = (short)tipo, padre = padre, ip = ip, usr = usr, pw = pw, nombre = nombre });
        }

        /// <summary>A caseta with this computer's CPU (bound as FrmED's Asigna binds it) and another CPU.</summary>
        internal static void EstaComputadoraEnCaseta(string otraIp)
        {
            // The key is the disk serial with the DD setting appended; unbinding it first clears
            // any CPU left bound by an earlier test.
            string clave = FrmED.GetHDDSerialNo() + ConfigurationManager.AppSettings["DD"];
            new clsDispositivos().desAsigna(clave);
            long caseta = Graba(2, 1, "", "", "1", "Caseta prueba");
            // Only this CPU carries the key in usr, which is how start-up finds it; the other
            // CPU's address is the one expected in cpusCaseta.
            Graba(3, caseta, "127.0.0.1", clave, "", "Cpu esta");
            Graba(3, caseta, otraIp, "", "", "Cpu otra");
        }

        [Fact]
        public void The_start_finds_this_computer_only_once_it_is_bound()
        {
            new clsDispositivos().desAsigna(FrmED.GetHDDSerialNo() + ConfigurationManager.AppSettings["DD"]);
            // With the key unbound nothing matches and start-up reports false.
            Assert.False(Program.estaComputadora());
            EstaComputadoraEnCaseta("127.0.0.2");
            Assert.True(Program.estaComputadora());
            Assert.Equal("Cpu esta", DbFixture.Scalar("select nombre from dispositivo where iddispositivo=" + secion.cpu));
            Assert.Equal("Caseta prueba", DbFixture.Scalar("select nombre from dispositivo where iddispositivo=" + secion.caseta));
            Assert.True(secion.casetaPpal);
            Assert.Equal("127.0.0.1", secion.estaip);
            // cpusCaseta holds only the other CPU, not this machine's own 127.0.0.1.
            Assert.Equal(new List<string> { "127.0.0.2" }, secion.cpusCaseta);
        }

        [Fact]
        public void Sign_in_needs_the_users_password()
        {
            secion.idusuario = 0;
            using (var f = new FrmEntrada())
            {
                Ui.Campo<TextBox>(f, "clave").Text = "9999";
                // A wrong password shows one message, leaves the user unset and keeps the dialog
                // open.
                Assert.Equal(new List<string> { "Clave incorrecta" }, Ui.Mensajes(() => Ui.Clic(f, "entrar_Click")));
                Assert.Equal(0, secion.idusuario);
                Assert.Equal(DialogResult.None, f.DialogResult);
                Ui.Campo<TextBox>(f, "clave").Text = "1234";
                Ui.Clic(f, "entrar_Click");
                Assert.Equal(DialogResult.OK, f.DialogResult);
                Assert.Equal(1, secion.idusuario);
                // User 1 with password 1234 has all 17 permission characters set to 1.
                Assert.Equal("11111111111111111", secion.permisos);
            }
        }

        [Fact]
        public void Each_main_menu_item_opens_its_screen()
        {
            var esperado = new Dictionary<string, Type> {
                { "reportes_Click", typeof(FrmReportes) }, { "dispositivos_Click", typeof(FrmED) },
                { "condovive_Click", typeof(FrmCondovive) }, { "sanciones_Click", typeof(frmSanciones) } };
            using (var m = new FrmPrincipal())
            {
                m.Show();
                foreach (var par in esperado)
                {
                    Ui.Clic(m, par.Key);
                    // Each screen must open owned by the main window and visible; they are all
                    // closed afterwards so none outlives the test.
                    Assert.Contains(m.OwnedForms, f => f.GetType() == par.Value && f.Visible);
                }
                foreach (Form f in m.OwnedForms) f.Close();
            }
        }

        [Fact]
        public void A_tag_frame_reaches_the_other_CPU_of_the_caseta()
        {
            EstaComputadoraEnCaseta("127.0.0.2");
            Assert.True(Program.estaComputadora());
            using (var otra = new UdpClient())
            {
                otra.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                otra.Client.Bind(new IPEndPoint(IPAddress.Parse("127.0.0.2"), 9002));
                otra.Client.ReceiveTimeout = 5000;
                var escucha = new clsEscucha();
                int tramas = 0;
                escucha.DataReceived += (s, e) => System.Threading.Interlocked.Increment(ref tramas);
                byte[] trama = { 0, 0, 0, 7, 0, 0, 0, 1 };
                using (var controlador = new UdpClient())
                    controlador.Send(trama, trama.Length, "127.0.0.1", 9002);
                IPEndPoint de = null;
                // clsEscucha clears the frame's last byte before relaying it.
                Assert.Equal(new byte[] { 0, 0, 0, 7, 0, 0, 0, 0 }, otra.Receive(ref de));

                // The other CPU's relay is read here but not sent back to it.
                using (var relevo = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.2"), 0)))
                    relevo.Send(trama, trama.Length, "127.0.0.1", 9002);
                Assert.True(Ui.Espera(() => tramas == 2, 5000));
                otra.Client.ReceiveTimeout = 1000;
                // No second datagram arrives within one second, so Receive throws.
                Assert.Throws<SocketException>(() => otra.Receive(ref de));
                // Keeps the listener reachable until here so it cannot be collected mid-test.
                GC.KeepAlive(escucha);
            }
        }

        [Fact]
        public void The_door_unit_listener_answers_each_open_request_once_after_a_short_frame()
        {
            using (var puerta = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.3"), 9001)))
            {
                puerta.Client.ReceiveTimeout = 3000;
                var ed = new clsED();
                var valores = new List<uint>();
                ed.DataReceived += (s, e) => { lock (valores) valores.Add(e.trama.valor); };
                IPEndPoint de = null;
                // This one-byte frame must produce neither a reply nor an event, as the single
                // reply and single value below show.
                puerta.Send(new byte[] { 87 }, 1, "127.0.0.1", 9005);
                // An open request whose last byte is the facial request's code.
                puerta.Send(new byte[] { 87, 0, 0, 5, 90 }, 5, "127.0.0.1", 9005);
                // The reply is 89 followed by the request's fourth byte.
                Assert.Equal(new byte[] { 89, 5 }, puerta.Receive(ref de));
                puerta.Client.ReceiveTimeout = 1000;
                Assert.Throws<SocketException>(() => puerta.Receive(ref de));
                // The value joins the last two bytes high then low: 5*256+90 = 1370.
                lock (valores) Assert.Equal(new List<uint> { 5 * 256 + 90 }, valores);
                GC.KeepAlive(ed);
            }
        }
    }
}
