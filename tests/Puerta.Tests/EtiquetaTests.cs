/*
 * Tests the label editor frmEtiqueta. It checks that the editor loads and saves the name label's
 * position and font size from the application settings. It also checks that a printed test label
 * becomes a PDF page of label size with a readable Code 128 barcode, and that loading a new logo
 * replaces the stored one. Printing goes through a virtual PDF printer that writes into the PDF
 * folder under HOME. Imprime spots the new file by comparing the folder before and after, while
 * Pdf and Codigo run command-line PDF tools and a barcode decoder on it.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Puerta.Tests
{
    public class EtiquetaTests : DbTest
    {
        /// <summary>Prints through the virtual PDF printer and returns the new PDF.</summary>
        internal static string Imprime(Action imprimir, bool sinMensajes = true)
        {
            // The printer output is looked for in HOME/PDF, and the folder is created so the first
            // listing works on a clean machine.
            string carpeta = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            Directory.CreateDirectory(carpeta);
            var antes = Directory.GetFiles(carpeta).ToList();
            // With sinMensajes the printing must show no message box; callers whose flow shows
            // dialogs pass false and answer them themselves.
            if (sinMensajes) Assert.Empty(Ui.Mensajes(imprimir)); else imprimir();
            string nuevo = null;
            // Waits up to 30 seconds for a file absent from the earlier listing that already has
            // bytes; if none appears, null is returned.
            Ui.Espera(() => (nuevo = Directory.GetFiles(carpeta).Except(antes).FirstOrDefault()) != null && new FileInfo(nuevo).Length > 0, 30000);
            // A file can be non-empty while still being written, so a short pause gives the
            // printer time to finish.
            System.Threading.Thread.Sleep(500);
            return nuevo;
        }

        internal static string Pdf(string programa, string args)
        {
            // Standard output is read to the end before WaitForExit, so a full output pipe cannot
            // hold the child back.
            var p = Process.Start(new ProcessStartInfo(programa, args) { UseShellExecute = false, RedirectStandardOutput = true });
            string salida = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return salida;
        }

        /// <summary>The page of the PDF as a picture, and the Code 128 number it shows.</summary>
        internal static string Codigo(string pdf)
        {
            string png = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // Renders one page at 600 dpi into the random name plus .png, which is the file the
            // Bitmap then opens.
            Pdf("pdftoppm", "-r 600 -png -singlefile \"" + pdf + "\" " + png);
            using (var b = new Bitmap(png + ".png"))
            {
                // Only Code 128 is tried, with the slower, harder search; a page with no readable
                // code gives null.
                var r = new ZXing.BarcodeReader { Options = new ZXing.Common.DecodingOptions { TryHarder = true, PossibleFormats = new[] { ZXing.BarcodeFormat.CODE_128 } } };
                ZXing.Result x = r.Decode(b);
                return x == null ? null : x.Text;
            }
        }

        [Fact]
        public void The_editor_saves_the_layout_it_shows()
        {
            // The clock's seconds vary x between 10 and 69 across runs, so a position left by an
            // earlier run rarely matches by chance.
            Point nuevo = new Point(10 + DateTime.Now.Second, 30);
            float letra;
            using (var f = new frmEtiqueta())
            {
                f.Show();
                var nombre = Ui.Campo<Label>(f, "labelNombre");
                Assert.Equal(new Point(int.Parse(ConfigurationManager.AppSettings["lnx"]), int.Parse(ConfigurationManager.AppSettings["lny"])), nombre.Location);
                Assert.Equal(float.Parse(ConfigurationManager.AppSettings["tl"]), nombre.Font.Size);
                // Dragged from where it was saved, it follows the pointer from there.
                Point guardada = nombre.Location;
                // Pressing at (5,5) and moving to (8,9) must shift the label by the same 3 and 4
                // pixels.
                Ui.Clic(f, "labelNombre_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Ui.Clic(f, "labelNombre_MouseMove", new MouseEventArgs(MouseButtons.Left, 0, 8, 9, 0));
                Assert.Equal(new Point(guardada.X + 3, guardada.Y + 4), nombre.Location);
                nombre.Location = nuevo;
                // The size after picBoxMenos is what picBoxGrabar is expected to save.
                Ui.Clic(f, "picBoxMenos_Click");
                letra = nombre.Font.Size;
                Ui.Clic(f, "picBoxGrabar_Click");
            }
            // The settings are reopened from the file because ConfigurationManager.AppSettings
            // keeps the values it loaded at start.
            var guardado = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
            Assert.Equal(nuevo.X.ToString(), guardado["lnx"].Value);
            Assert.Equal(nuevo.Y.ToString(), guardado["lny"].Value);
            Assert.Equal(letra.ToString(), guardado["tl"].Value);
        }

        [Fact]
        public void A_test_label_prints_on_label_paper_with_its_barcode()
        {
            string pdf;
            using (var f = new frmEtiqueta())
            {
                f.Show();
                Ui.Campo<Panel>(f, "panelResultado").Location = new Point(0, 0);
                pdf = Imprime(() => Ui.Clic(f, "picBoxImprimir_Click"));
            }
            Assert.NotNull(pdf);
            // pdfinfo reports the page size in points, and 100 by 50 is the label paper.
            Assert.Contains("Page size:       100 x 50 pts", Pdf("pdfinfo", "\"" + pdf + "\""));
            // The printed test label carries the number 123457890 in its barcode.
            Assert.Equal("123457890", Codigo(pdf));
        }

        static void Logo(Color c, string ruta)
        {
            // Writes a solid-colour picture from Datos.Foto as a PNG to the given path.
            using (var b = Datos.Foto(c)) b.Save(ruta, System.Drawing.Imaging.ImageFormat.Png);
        }

        [Fact]
        public void A_new_logo_replaces_the_old_one()
        {
            // The stored logo file named by the logo setting is overwritten in blue, so the later
            // check can tell old from new.
            Logo(Color.Blue, ConfigurationManager.AppSettings["logo"]);
            string nuevo = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            Logo(Color.Red, nuevo);
            using (var f = new frmEtiqueta())
            {
                f.Show();
                // The logo picker's file dialog is answered with the red picture, and the form
                // closes afterwards.
                Ui.Dialogo(() => Ui.Clic(f, "picBoxCargaLogo_Click"), d => Ui.Archivo(d, nuevo));
                Assert.False(f.Visible);
            }
            using (var f = new frmEtiqueta())
            {
                f.Show();
                // A second form loads whatever logo is now stored, and its pixel at (5,5) must be
                // red.
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)Ui.Campo<PictureBox>(f, "pictureBoxLogo").Image).GetPixel(5, 5).ToArgb());
            }
        }
    }
}
