// Replacement for tessnet2 (a Tesseract wrapper that NuGet does not serve): the members that
// clsFotoCredencial and Belnevik call, handing the recognition on to the tesseract program
// (Debian's tesseract-ocr). Words, their lines and their characters' boxes come from its hOCR
// output.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace tessnet2
{
    public class Character
    {
        public char Value;
        public int Left, Top, Right, Bottom;
    }

    public class Word
    {
        public string Text;
        public int LineIndex;
        /// <summary>Spaces before the word on its line (0 for the first word).</summary>
        public int Blanks;
        public int Left, Top, Right, Bottom;
        public List<Character> CharList = new List<Character>();
    }

    public class Tesseract
    {
        private const int Margen = 10;
        private readonly Dictionary<string, string> variables = new Dictionary<string, string>();
        private string tessdata, idioma;

        public bool SetVariable(string nombre, string valor)
        {
            variables[nombre] = valor;
            return true;
        }

        /// <summary>0 when the language's data is in the folder, -1 otherwise.</summary>
        public int Init(string tessdataPath, string lang, bool numericMode)
        {
            tessdata = tessdataPath;
            idioma = lang;
            if (numericMode) variables["tessedit_char_whitelist"] = "0123456789";
            return File.Exists(Path.Combine(tessdataPath ?? "", lang + ".traineddata")) ? 0 : -1;
        }

        /// <summary>The words found in the rectangle of the image (all of it when empty).</summary>
        public List<Word> DoOCR(Bitmap imagen, Rectangle rect)
        {
            if (rect.IsEmpty) rect = new Rectangle(0, 0, imagen.Width, imagen.Height);
            string baseNombre = Path.Combine(Path.GetTempPath(), "tessnet2-" + Guid.NewGuid().ToString("N"));
            try
            {
                // A white margin around the part: tesseract finds no text that touches the edge.
                using (var parte = new Bitmap(rect.Width + 2 * Margen, rect.Height + 2 * Margen, PixelFormat.Format24bppRgb))
                {
                    using (Graphics g = Graphics.FromImage(parte))
                    {
                        g.Clear(Color.White);
                        g.DrawImage(imagen, new Rectangle(Margen, Margen, rect.Width, rect.Height), rect, GraphicsUnit.Pixel);
                    }
                    parte.Save(baseNombre + ".png", ImageFormat.Png);
                }
                string args = "\"" + baseNombre + ".png\" \"" + baseNombre + "\" -l " + idioma + " --psm 3 -c hocr_char_boxes=1";
                if (!string.IsNullOrEmpty(tessdata)) args += " --tessdata-dir \"" + tessdata + "\"";
                // Tesseract's LSTM engine treats the space as a character: a whitelist without it
                // would run the words of a line together, which the old engine did not.
                foreach (var v in variables) args += " -c \"" + v.Key + "=" + v.Value + (v.Key == "tessedit_char_whitelist" ? " " : "") + "\"";
                var p = Process.Start(new ProcessStartInfo("tesseract", args + " hocr") { UseShellExecute = false, RedirectStandardError = true, CreateNoWindow = true });
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                return Palabras(baseNombre + ".hocr", new Point(rect.X - Margen, rect.Y - Margen));
            }
            finally
            {
                foreach (string f in new[] { ".png", ".hocr" }) File.Delete(baseNombre + f);
            }
        }

        private static int[] Caja(XElement e, string clave)
        {
            Match m = Regex.Match((string)e.Attribute("title") ?? "", clave + @" (-?\d+) (-?\d+) (-?\d+) (-?\d+)");
            return m.Success ? Enumerable.Range(1, 4).Select(i => int.Parse(m.Groups[i].Value)).ToArray() : null;
        }

        private static List<Word> Palabras(string hocr, Point origen)
        {
            var palabras = new List<Word>();
            if (!File.Exists(hocr)) return palabras;
            XDocument doc;
            using (var lector = XmlReader.Create(hocr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                doc = XDocument.Load(lector);
            int linea = 0;
            var clasesLinea = new[] { "ocr_line", "ocr_header", "ocr_caption", "ocr_textfloat" };
            foreach (XElement l in doc.Descendants().Where(e => clasesLinea.Contains((string)e.Attribute("class"))))
            {
                Word anterior = null;
                foreach (XElement x in l.Descendants().Where(e => (string)e.Attribute("class") == "ocrx_word"))
                {
                    var w = new Word { Text = "", LineIndex = linea };
                    int[] b = Caja(x, "bbox");
                    w.Left = b[0] + origen.X; w.Top = b[1] + origen.Y; w.Right = b[2] + origen.X; w.Bottom = b[3] + origen.Y;
                    foreach (XElement c in x.Descendants().Where(e => (string)e.Attribute("class") == "ocrx_cinfo"))
                    {
                        int[] cb = Caja(c, "x_bboxes");
                        foreach (char ch in c.Value)
                        {
                            w.CharList.Add(new Character { Value = ch, Left = cb[0] + origen.X, Top = cb[1] + origen.Y, Right = cb[2] + origen.X, Bottom = cb[3] + origen.Y });
                            w.Text += ch;
                        }
                    }
                    if (w.CharList.Count == 0) continue;
                    if (anterior != null)
                    {
                        double ancho = (double)(anterior.Right - anterior.Left) / anterior.Text.Length;
                        w.Blanks = Math.Max(1, (int)Math.Round((w.Left - anterior.Right) / Math.Max(1, ancho)));
                    }
                    palabras.Add(w);
                    anterior = w;
                }
                linea++;
            }
            return palabras;
        }
    }
}
