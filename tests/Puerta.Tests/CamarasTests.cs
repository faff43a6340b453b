/*
 * Builds a camera CPU in the test database, then drives the Nvr form and frmUsuario against the
 * frames HostedPlayer draws. Each camera must show a live picture, a snapshot must land in
 * Camera1.jpg, and a user's camera photo must survive saving and reopening. Every picture check
 * goes through EsCuadro, which recognises those frames by colour.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Puerta.clase;
using Xunit;

namespace Puerta.Tests
{
    public class CamarasTests : DbTest
    {
        /// <summary>This computer's CPU with the cameras, named as FrmED names them, on this machine.</summary>
        internal static void CpuConCamaras(params string[] nombres)
        {
            // The caseta hangs under device 1, the CPU under the caseta, and the cameras under the
            // CPU; secion.cpu takes the new CPU's id. Camera i gets address 127.0.0.(21+i), so
            // four names give .21 to .24, the values the lane test expects.
            var d = new clsDispositivos();
            long caseta = d.graba(new disp { itipo = 2, padre = 1, nombre = "Caseta camaras", ip = "", usr = "", pw = "1" });
            secion.cpu = d.graba(new disp { itipo = 3, padre = caseta, nombre = "Cpu camaras", ip = "127.0.0.1", usr = "", pw = "" });
            for (int i = 0; i < nombres.Length; i++)
                d.graba(new disp { itipo = 5, padre = secion.cpu, nombre = nombres[i], ip = "127.0.0." + (21 + i), usr = "admin", pw = "admin" });
        }

        /// <summary>A frame of the stand-in camera: its top stripe is drawn in steel blue.</summary>
        static bool EsCuadro(Image i)
        {
            // Pixel (5,5) falls in the first stripe of the frame's top band, which HostedPlayer
            // paints SteelBlue, and the tolerance of 24 on red and blue lets JPEG snapshots pass.
            // Non-bitmap or narrow images count as no frame.
            var b = i as Bitmap;
            if (b == null || b.Width < 20) return false;
            Color c = b.GetPixel(5, 5);
            return Math.Abs(c.R - Color.SteelBlue.R) < 24 && Math.Abs(c.B - Color.SteelBlue.B) < 24;
        }

        [Fact]
        public void The_vehicle_lane_shows_each_camera_and_a_snapshot_is_written()
        {
            CpuConCamaras("Placa delantera", "Conductor Rostro", "Conductor Credencial", "Placa trasera");
            using (var n = new Nvr())
            {
                n.Show();
                Assert.Equal(new[] { "127.0.0.21", "127.0.0.22", "127.0.0.23", "127.0.0.24" },
                    new[] { "valueipaddr", "valueipaddr2", "valueipaddr3", "valueipaddr4" }.Select(c => Ui.Campo<TextBox>(n, c).Text).ToArray());
                // Frames arrive from a background thread, so the test waits until all four
                // pictures hold one.
                Assert.True(Ui.Espera(() => EsCuadro(n.PIC1()) && EsCuadro(n.PIC2()) && EsCuadro(n.PIC3()) && EsCuadro(n.PIC4())));
                File.Delete("Camera1.jpg");
                Ui.Clic(n, "button2_Click");
                using (var foto = new Bitmap("Camera1.jpg"))
                    Assert.True(EsCuadro(foto));
                // A snapshot that cannot be written leaves the live picture playing.
                File.Delete("Camera1.jpg");
                // A directory with the snapshot's file name makes the save fail.
                Directory.CreateDirectory("Camera1.jpg");
                try
                {
                    Ui.Clic(n, "button2_Click");
                    Assert.True(EsCuadro(n.PIC1()));
                    // A condition that never holds is used only to let time pass before the
                    // picture is checked again.
                    Ui.Espera(() => false, 500);
                    Assert.True(EsCuadro(n.PIC1()));
                }
                finally { Directory.Delete("Camera1.jpg"); }
                Ui.Clic(n, "button9_Click");
            }
        }

        [Fact]
        public void A_user_is_saved_with_the_camera_photo_and_opened_again()
        {
            CpuConCamaras("Usuario");
            long id;
            using (var f = new frmUsuario())
            {
                f.Show();
                var nvr = Ui.Campo<Nvr>(f, "Camara2");
                Assert.True(Ui.Espera(() => EsCuadro(nvr.PIC1())));
                Ui.Campo<TextBox>(f, "nombre").Text = "abc";
                Ui.Campo<TextBox>(f, "passw").Text = "clave9";
                // A name of abc is rejected with this message and no row is written; names are
                // stored upper-cased, as the later lookup of GUARDIA CAMARA shows.
                Assert.Equal(new[] { "Escribir nombre o clave" }, Ui.Mensajes(() => Ui.Clic(f, "grabar_Click")));
                Assert.Equal(0L, Convert.ToInt64(DbFixture.Scalar("select count(*) from usuarios where nombre='ABC'")));

                // After this click the photo box must hold a camera frame, which the reopened user
                // is checked for.
                Ui.Clic(f, "fconductor_Click");
                Ui.Campo<TextBox>(f, "nombre").Text = "Guardia Camara";
                var autoriza = Ui.Campo<CheckBox[]>(f, "autoriza");
                autoriza[0].Checked = true;
                autoriza[7].Checked = true;
                Ui.Clic(f, "grabar_Click");
                id = Convert.ToInt64(DbFixture.Scalar("select idusuario from usuarios where nombre='GUARDIA CAMARA'"));
            }
            using (var f = new frmUsuario(id))
            {
                f.Show();
                Assert.Equal("GUARDIA CAMARA", Ui.Campo<TextBox>(f, "nombre").Text);
                Assert.Equal("clave9", Ui.Campo<TextBox>(f, "passw").Text);
                var autoriza = Ui.Campo<CheckBox[]>(f, "autoriza");
                Assert.Equal(new[] { 0, 7 }, Enumerable.Range(0, 10).Where(i => autoriza[i].Checked).ToArray());
                Assert.True(EsCuadro(Ui.Campo<PictureBox>(f, "fconductor").Image));
                f.Close();
            }
        }
    }
}
