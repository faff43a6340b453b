/*
 * Draws ID cards as bitmaps and reads them back through the program's OCR code, using the
 * Tesseract language data under Tessdata. Belnevik.EskayseOcr is checked on two card types, one
 * turned upside down, and on a card type it must reject. clsFotoCredencial.limpeaYocr and the
 * walk-in form FrmPeaton are checked with a card whose name is drawn letter by letter.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DORDALOR;
using Puerta.clase;
using Xunit;

namespace Puerta.Tests
{
    /// <summary>ID cards drawn for the purpose, read through the program's OCR classes.</summary>
    public class OcrTests : DbTest
    {
        /// <summary>
        /// Folder of the Tesseract language files; both the reader class and secion.rutaTesseract
        /// are given it.
        /// </summary>
        const string Tessdata = "/usr/share/tesseract-ocr/5/tessdata";

        /// <summary>
        /// Texts come in groups of four: the string, x, y and the font height in pixels. For
        /// example, the group "LICENCIA DE CONDUCIR", 400, 140, 48 draws that heading 48 pixels
        /// high at (400, 140).
        /// </summary>
        static Bitmap Tarjeta(int ancho, int alto, params object[] textos)
        {
            var b = new Bitmap(ancho, alto);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                for (int i = 0; i < textos.Length; i += 4)
                    using (var f = new Font(FontFamily.GenericSansSerif, (float)(int)textos[i + 3], FontStyle.Bold, GraphicsUnit.Pixel))
                        g.DrawString((string)textos[i], f, Brushes.Black, (int)textos[i + 1], (int)textos[i + 2]);
            }
            return b;
        }

        [Fact]
        public void The_holders_name_is_read_by_card_type_upright_and_upside_down()
        {
            var ocr = new Belnevik(Tessdata);
            // INE: the name where the code crops that card type.
            Bitmap ine = Tarjeta(1400, 800, "INSTITUTO NACIONAL ELECTORAL", 150, 60, 48, "MARIA LOPEZ", 390, 255, 40);
            // The name comes back with one trailing space.
            Assert.Equal("MARIA LOPEZ ", ocr.EskayseOcr(ine));

            // A driving licence photographed upside down.
            Bitmap licencia = Tarjeta(1800, 600, "LICENCIA DE CONDUCIR", 400, 140, 48, "JOSE RUIZ", 490, 250, 40);
            // The card is turned half a turn after drawing, so the reader has to detect and undo
            // the rotation.
            licencia.RotateFlip(RotateFlipType.Rotate180FlipNone);
            Assert.Equal("JOSE RUIZ ", ocr.EskayseOcr(licencia));

            // A card whose heading matches no known type gives null.
            Assert.Null(ocr.EskayseOcr(Tarjeta(1800, 600, "CREDENCIAL DE ESTUDIANTE", 150, 60, 48)));
        }

        /// <summary>A card whose name letters are the size the credential reader looks for.</summary>
        static Bitmap Credencial()
        {
            // The heading is 30 pixels high. The name letters are drawn one at a time at 34
            // pixels, 25 pixels apart from x 120, on rows 200 and 260.
            Bitmap b = Tarjeta(900, 600, "CREDENCIAL", 60, 20, 30);
            using (Graphics g = Graphics.FromImage(b))
            using (var f = new Font(FontFamily.GenericSansSerif, 34f, FontStyle.Regular, GraphicsUnit.Pixel))
                foreach (var linea in new[] { new { t = "PEDRO SANCHEZ", y = 200 }, new { t = "ROBLES", y = 260 } })
                    for (int i = 0; i < linea.t.Length; i++)
                        g.DrawString(linea.t[i].ToString(), f, Brushes.Black, 120 + 25 * i, linea.y);
            return b;
        }

        [Fact]
        public void The_credential_reader_yields_the_name_lines()
        {
            var c = new clsFotoCredencial { hay = true };
            string lineas = c.limpeaYocr(Credencial(), 20);
            // Each word the engine finds starts with a space of its own.
            Assert.Equal("PEDRO  SANCHEZ \r\nROBLES", lineas);
        }

        [Fact]
        public void The_walk_in_screen_shows_the_name_read_from_the_credential()
        {
            // With OCR on, the form reads the credential itself and fills the name later, so the
            // test waits for the text to appear.
            secion.ocr = true;
            secion.rutaTesseract = Tessdata;
            using (var f = new FrmPeaton("", Credencial(), 2))
            {
                f.Show();
                Assert.True(Ui.Espera(() => Ui.Campo<TextBox>(f, "nombre").Text.StartsWith("PEDRO  SANCHEZ")));
            }
            secion.ocr = false;
            // With OCR off, the text passed to the constructor is shown as the name unchanged.
            using (var f = new FrmPeaton("TEXTO DE OCR", Credencial(), 2))
            {
                f.Show();
                Assert.Equal("TEXTO DE OCR", Ui.Campo<TextBox>(f, "nombre").Text);
            }
        }
    }
}
