/*
 * Prepares photos for text and plate reading with AForge filters and Tesseract, and exchanges
 * framed byte commands with a device on a serial port. In clsFotoCredencial, recorta runs first:
 * it finds a large four-cornered blob in a quarter-size black-and-white copy, crops that area from
 * the full image and sets hay. limpeaYocr then binarizes the crop, keeps only letter-sized blobs,
 * corrects skew and passes the result to ocrDEcred, which sends every recognized piece through
 * filtraPalabra and the dictionaries filled by the constructor. clsFotoPlaca thresholds an image,
 * keeps character-shaped blobs and crops the last wide region holding four to nine of them.
 * ClsLicencia opens a 9600-baud port and sends a challenge frame with random bytes; its receive
 * handler counts replies that match the stored sum and, after one has matched, reads permission
 * bytes from longer frames.
 */
namespace Puerta.clase
{
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Text;

    /// <summary>
    /// Holds the dictionaries and the state shared between recorta, limpeaYocr and ocrDEcred, so
    /// one instance carries hay and texto from the crop step to the OCR step.
    /// </summary>
    internal class clsFotoCredencial
    {
        /// <summary>
        /// Two- and three-letter tokens that filtraPalabra keeps. Any other token of length 2, and
        /// any length-3 token other than "RFC", is dropped.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, int> diccionario2;
        /// <summary>
        /// Header words. When filtraPalabra meets one, it sets encab, and ocrDEcred then discards
        /// the whole line that contains it.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, int> diccionarioEncab;
        private System.Collections.Generic.Dictionary<string, int> diccionarioPalabraNo;
        /// <summary>
        /// Per-line flag. ocrDEcred clears it at the start of each line and filtraPalabra sets it
        /// when a header word appears.
        /// </summary>
        private bool encab;
        /// <summary>
        /// Collects each three-letter token dropped by filtraPalabra, each with a leading space.
        /// Only the constructor resets it.
        /// </summary>
        public string elimino;
        /// <summary>
        /// True only after recorta has cropped a card-sized area. While it is false, limpeaYocr
        /// skips all work and returns the previous texto.
        /// </summary>
        public bool hay;
        /// <summary>
        /// Result of the last OCR run. limpeaYocr returns it unchanged when hay is false.
        /// </summary>
        public string texto;

        public clsFotoCredencial()
        {
            this.texto = "";
            this.elimino = "";
            this.hay = false;
            this.diccionario2 = new System.Collections.Generic.Dictionary<string, int>();
            this.diccionarioEncab = new System.Collections.Generic.Dictionary<string, int>();
            this.diccionarioPalabraNo = new System.Collections.Generic.Dictionary<string, int>();
            this.encab = false;
            // The dictionaries must exist before this call fills them. Dictionary.Add throws on a
            // duplicate key, so listing any word twice in cargaDic2 would make the constructor
            // throw.
            this.cargaDic2();
        }

        /// <summary>
        /// Converts to grayscale with BT709 weights, shrinks to a quarter of each side using
        /// integer division (1000x632 becomes 250x158), then applies Bradley local thresholding.
        /// recorta's area limits and the multiply-by-4 in ToPoints rely on this quarter scale.
        /// </summary>
        public System.Drawing.Bitmap chicaByN(System.Drawing.Bitmap origen) {
            AForge.Imaging.Filters.FiltersSequence sequence = new AForge.Imaging.Filters.FiltersSequence();
            sequence.Add(new AForge.Imaging.Filters.Grayscale(0.2125, 0.7154, 0.0721));
            sequence.Add(new AForge.Imaging.Filters.ResizeBicubic(origen.Width / 4, origen.Height / 4));
            sequence.Add(new AForge.Imaging.Filters.BradleyLocalThresholding());
            return sequence.Apply(origen);
        }

        /// <summary>
        /// Only the keys are used; every value is 1. The words are split across the two word-lists,
        /// so a new entry must go into the dictionary that filtraPalabra checks for its length.
        /// </summary>
        private void cargaDic2() {
            this.diccionario2.Add("DE", 1);
            this.diccionario2.Add("LA", 1);
            this.diccionario2.Add("EL", 1);
            this.diccionario2.Add("AV", 1);
            this.diccionario2.Add("NO", 1);
            this.diccionario2.Add("COL", 1);
            this.diccionario2.Add("JAL", 1);
            this.diccionario2.Add("DEL", 1);
            this.diccionario2.Add("SAN", 1);
            this.diccionario2.Add("ZAP", 1);
            this.diccionario2.Add("SOL", 1);
            this.diccionario2.Add("INT", 1);
            this.diccionario2.Add("LOS", 1);
            this.diccionario2.Add("LAS", 1);
            this.diccionario2.Add("PIE", 1);
            this.diccionario2.Add("ANN", 1);
            this.diccionario2.Add("GIL", 1);
            this.diccionario2.Add("HAB", 1);
            this.diccionario2.Add("AND", 1);
            this.diccionario2.Add("STA", 1);
            this.diccionario2.Add("RIO", 1);
            this.diccionario2.Add("NTE", 1);
            this.diccionario2.Add("PTE", 1);
            this.diccionario2.Add("EST", 1);
            this.diccionario2.Add("SUR", 1);
            this.diccionario2.Add("LTE", 1);
            this.diccionario2.Add("LOT", 1);
            this.diccionario2.Add("LUZ", 1);
            this.diccionarioEncab.Add("INSTITUTO", 1);
            this.diccionarioEncab.Add("NACIONAL", 1);
            this.diccionarioEncab.Add("ELECTORAL", 1);
            this.diccionarioEncab.Add("MEXICO", 1);
            this.diccionarioEncab.Add("MEXICANA", 1);
            this.diccionarioEncab.Add("CREDENCIAL", 1);
            this.diccionarioEncab.Add("VOTAR", 1);
            this.diccionarioEncab.Add("FECHA", 1);
            this.diccionarioEncab.Add("NACIMIENTO", 1);
            this.diccionarioEncab.Add("CURP", 1);
            this.diccionarioEncab.Add("RFC", 1);
            this.diccionarioEncab.Add("AFILIACION", 1);
            this.diccionarioEncab.Add("IMSS", 1);
            this.diccionarioEncab.Add("OPERADOR", 1);
            this.diccionarioEncab.Add("LICENCIA", 1);
            this.diccionarioEncab.Add("CONDUCIR", 1);
            this.diccionarioEncab.Add("MASCULINO", 1);
            this.diccionarioEncab.Add("MOVILIDAD", 1);
            this.diccionarioEncab.Add("REGISTRO", 1);
            this.diccionarioEncab.Add("FEDERAL", 1);
            this.diccionarioPalabraNo.Add("NOMBRE", 1);
            this.diccionario2.Add("ZOE", 1);
            this.diccionario2.Add("JOB", 1);
            this.diccionario2.Add("ADA", 1);
            this.diccionario2.Add("EVA", 1);
            this.diccionario2.Add("ANA", 1);
            this.diccionario2.Add("LEA", 1);
            this.diccionario2.Add("NOE", 1);
            this.diccionario2.Add("TEO", 1);
            this.diccionario2.Add("IAN", 1);
            this.diccionario2.Add("JON", 1);
            this.diccionario2.Add("LUA", 1);
            this.diccionario2.Add("NOA", 1);
            this.diccionario2.Add("LIA", 1);
            this.diccionario2.Add("OTO", 1);
            this.diccionario2.Add("EMY", 1);
            this.diccionario2.Add("LEE", 1);
            this.diccionario2.Add("PEG", 1);
            this.diccionario2.Add("PIO", 1);
            this.diccionario2.Add("POL", 1);
            this.diccionario2.Add("MIA", 1);
            this.diccionario2.Add("PAO", 1);
            this.diccionario2.Add("PAZ", 1);
            this.diccionario2.Add("FER", 1);
            this.diccionario2.Add("JAN", 1);
            this.diccionario2.Add("ALE", 1);
            this.diccionario2.Add("NEO", 1);
            this.diccionario2.Add("PIA", 1);
            this.diccionario2.Add("OLI", 1);
            this.diccionario2.Add("DON", 1);
            this.diccionario2.Add("AJO", 1);
            this.diccionario2.Add("OJO", 1);
            this.diccionario2.Add("CAL", 1);
            this.diccionario2.Add("ORO", 1);
            this.diccionario2.Add("UVA", 1);
            this.diccionario2.Add("OLA", 1);
            this.diccionario2.Add("MAR", 1);
            this.diccionario2.Add("VIA", 1);
            this.diccionario2.Add("AVE", 1);
            this.diccionario2.Add("GAS", 1);
            this.diccionario2.Add("BAR", 1);
            this.diccionario2.Add("MES", 1);
            this.diccionario2.Add("TOS", 1);
            this.diccionario2.Add("AMO", 1);
            this.diccionario2.Add("ECO", 1);
            this.diccionario2.Add("DIA", 1);
            this.diccionario2.Add("FIN", 1);
            this.diccionario2.Add("TIO", 1);
            this.diccionario2.Add("OIR", 1);
            this.diccionario2.Add("PEZ", 1);
            this.diccionario2.Add("OSO", 1);
            this.diccionario2.Add("RIA", 1);
            this.diccionario2.Add("REI", 1);
            this.diccionario2.Add("FEO", 1);
            this.diccionario2.Add("EGO", 1);
            this.diccionario2.Add("ESA", 1);
            this.diccionario2.Add("ESE", 1);
            this.diccionario2.Add("EJE", 1);
            this.diccionario2.Add("UNO", 1);
            this.diccionario2.Add("OLE", 1);
            this.diccionario2.Add("USA", 1);
            this.diccionario2.Add("UTA", 1);
            this.diccionario2.Add("OYE", 1);
            this.diccionario2.Add("OIA", 1);
            this.diccionario2.Add("IRE", 1);
            this.diccionario2.Add("MIS", 1);
            this.diccionario2.Add("NUR", 1);
            this.diccionario2.Add("FUE", 1);
            this.diccionario2.Add("FIA", 1);
            this.diccionario2.Add("VEO", 1);
            this.diccionario2.Add("ATO", 1);
            this.diccionario2.Add("TOP", 1);
            this.diccionario2.Add("MAS", 1);
        }

        /// <summary>
        /// Same grayscale and thresholding as chicaByN, but at full size and with a contrast
        /// stretch before thresholding. This is the input for the OCR path.
        /// </summary>
        public System.Drawing.Bitmap ByN(System.Drawing.Bitmap origen) {
            AForge.Imaging.Filters.FiltersSequence sequence = new AForge.Imaging.Filters.FiltersSequence();
            sequence.Add(new AForge.Imaging.Filters.Grayscale(0.2125, 0.7154, 0.0721));
            sequence.Add(new AForge.Imaging.Filters.ContrastStretch());
            sequence.Add(new AForge.Imaging.Filters.BradleyLocalThresholding());
            return sequence.Apply(origen);
        }

        /// <summary>
        /// Returns the piece unchanged to keep it, or "" to drop it. izq is above zero only when
        /// ocrDEcred saw exactly one blank before the word and the line already holds text.
        /// </summary>
        private string filtraPalabra(string palabra, int izq) {
            long num;
            // Numbers are tested on the trimmed text, but when kept the original string is
            // returned. So "00042" parses to 42 (two digits) and comes back as "00042".
            bool flag = long.TryParse(palabra.Trim(), out num);
            if (flag) {
                // A number survives only after a single blank and with at most five digits once
                // parsed. For example, 44100 with izq 1 is kept, while 123456, or any number at
                // the start of a line, is dropped.
                if ((izq >= 1) && (num.ToString().Length <= 5)) {
                    if (num == 0L) {
                        palabra = "";
                    } else {
                        izq = 1;
                    }
                } else {
                    palabra = "";
                }
                return palabra;
            }
            // Empty and one-character pieces are dropped, except "C".
            if (palabra.Length < 2 && palabra != "C") {
                palabra = "";
                return palabra;
            }
            // A two-character piece is kept only if it appears in diccionario2.
            if (palabra.Length == 2) {
                if (!this.diccionario2.ContainsKey(palabra)) {
                    palabra = "";
                }
                return palabra;
            }
            // Words of four or more characters, and "RFC", are always kept. They only raise encab
            // if they are header words. Any other three-character piece must be in diccionario2;
            // otherwise it is logged in elimino and dropped.
            if (!((palabra.Length == 3) && (palabra != "RFC"))) {
                if (this.diccionarioEncab.ContainsKey(palabra)) {
                    this.encab = true;
                }
            } else if (!this.diccionario2.ContainsKey(palabra)) {
                this.elimino = this.elimino + " " + palabra;
                palabra = "";
            }
            return palabra;
        }

        /// <summary>
        /// Fills enclosed background areas up to 2000x2000 pixels, then removes every blob whose
        /// width or height falls outside 100–1000 pixels. It changes origen in place and returns
        /// that same instance, which recorta depends on.
        /// </summary>
        public System.Drawing.Bitmap limpeaGrandes(System.Drawing.Bitmap origen) {
            AForge.Imaging.Filters.FillHoles holes = new AForge.Imaging.Filters.FillHoles();
            holes.MaxHoleWidth = 2000;
            holes.MaxHoleHeight = 2000;
            holes.ApplyInPlace(origen);
            AForge.Imaging.Filters.BlobsFiltering filtering = new AForge.Imaging.Filters.BlobsFiltering(100, 100, 1000, 1000, false);
            filtering.ApplyInPlace(origen);
            return origen;
        }

        /// <summary>
        /// Does nothing unless recorta set hay. The letter filter is always called with 20,
        /// whatever t is.
        /// </summary>
        public string limpeaYocr(System.Drawing.Bitmap bm_credencial, int t) {
            if (this.hay) {
                System.Drawing.Bitmap bm_byn = ByN(bm_credencial);
                System.Drawing.Bitmap origImage = solo_Letras(bm_byn, 20);
                AForge.Imaging.DocumentSkewChecker checker = new AForge.Imaging.DocumentSkewChecker();
                // The skew checker needs an 8-bit grayscale image, so the filtered bitmap is
                // converted with BT709 before measuring.
                origImage = AForge.Imaging.Filters.Grayscale.CommonAlgorithms.BT709.Apply(origImage);
                double angle = checker.GetSkewAngle(origImage);
                // Only angles strictly between 0 and 30 degrees are corrected; zero and negative
                // angles leave the image as it is. The rotation keeps the original size and fills
                // the exposed corners with white, so they do not read as ink.
                if ((angle > 0.0) && (angle < 30.0)) {
                    AForge.Imaging.Filters.RotateBilinear bilinear = new AForge.Imaging.Filters.RotateBilinear(-angle, true);
                    bilinear.FillColor = System.Drawing.Color.White;
                    origImage = bilinear.Apply(origImage);
                }
                this.texto = this.ocrDEcred(origImage);
            }
            return this.texto;
        }

        /// <summary>
        /// Collects words by Tesseract line index and builds each line from the pieces that
        /// filtraPalabra keeps. Each finished line ends with " \r\n", and the final Trim removes
        /// the last one.
        /// </summary>
        public string ocrDEcred(System.Drawing.Bitmap imagen) {
            int lineaActual = 0;
            tessnet2.Tesseract tesseract = new tessnet2.Tesseract();
            // Restricts recognition to uppercase A–Z and digits, which is why the dictionaries
            // hold only uppercase words.
            tesseract.SetVariable("tessedit_char_whitelist", "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789");
            tesseract.Init(secion.rutaTesseract, "eng", false);
            System.Diagnostics.Stopwatch.StartNew();
            System.Collections.Generic.List<tessnet2.Word> list = tesseract.DoOCR(imagen, System.Drawing.Rectangle.Empty);
            string linea = "";
            string resultado = "";
            string palabra = "";
            this.encab = false;
            // Set when a word was split into pieces. While it is set, izq is 0, so a number right
            // after a split is dropped.
            bool partida = false;
            int result = 0;
            int topeRenglon = 0;
            foreach (tessnet2.Word word in list) {
                // When the line index changes, the previous line is flushed. It is kept only if it
                // is non-empty, had no header word and is not a single int: "1234" is dropped, but
                // "12 34" is kept because it does not parse.
                if (lineaActual != word.LineIndex) {
                    bool esNumero = int.TryParse(linea.Trim(), out result);
                    if ((linea.Trim().Length > 0) && !this.encab && !esNumero) {
                        resultado = resultado + linea.Trim() + " \r\n";
                    }
                    lineaActual = word.LineIndex;
                    linea = "";
                    this.encab = false;
                    partida = false;
                }
                // topeRenglon is the top of the current run of characters. It is taken from the
                // first character seen and carries across words.
                if (topeRenglon == 0) {
                    topeRenglon = word.CharList[0].Top;
                }
                List<string> piezas = new List<string>();
                int digitos = 0;
                int inicio = 0;
                int letras = 0;
                int left = word.CharList[0].Left;
                int index = 0;
                // The digit and letter counts build up from the start of the word and are not
                // reset at a split. Each test therefore covers everything up to the current
                // character.
                while (index < word.CharList.Count) {
                    if (char.IsNumber(word.CharList[index].Value.ToString(), 0)) {
                        digitos++;
                    }
                    if (char.IsLetter(word.CharList[index].Value.ToString(), 0)) {
                        letras++;
                    }
                    // A character starts a new piece when its top is more than 10 px from
                    // topeRenglon, or when its left edge is more than 1.2 times its own height
                    // past the previous character's left. With characters 20 px tall, a step of
                    // more than 24 px splits the word.
                    if (((topeRenglon > (word.CharList[index].Top + 10)) || (topeRenglon < (word.CharList[index].Top - 10))) || (((word.CharList[index].Left - left) > ((word.CharList[index].Bottom - word.CharList[index].Top) * 1.2)))) {
                        // The piece before the split is kept only if there is at most one letter
                        // so far, or no more digits than letters. Pieces mostly made of digits
                        // mixed with letters are dropped.
                        if ((letras <= 1) || (digitos <= letras)) {
                            piezas.Add(word.Text.Substring(inicio, index - inicio));
                        }
                        topeRenglon = word.CharList[index].Top;
                        inicio = index;
                        partida = true;
                    }
                    left = word.CharList[index].Left;
                    index++;
                }
                // The last piece of the word uses the same test, now with the counts for the whole
                // word.
                if ((letras <= 1) || (digitos <= letras)) {
                    piezas.Add(word.Text.Substring(inicio, word.CharList.Count - inicio));
                }
                linea = linea + " ";
                int i = 0;
                while (i < piezas.Count) {
                    // izq equals word.Blanks only when there is at most one blank, the line
                    // already has text and no split is pending; otherwise it is 0. So numbers are
                    // accepted only after a single-blank gap inside a line.
                    int izq = !(((word.Blanks > 1) || (linea.Trim().Length == 0)) | partida) ? word.Blanks : 0;
                    palabra = this.filtraPalabra(piezas[i], izq);
                    if (palabra.Trim().Length > 0) {
                        linea = linea + palabra.Trim() + " ";
                    }
                    // The pending split is cleared after the first piece processed while the line
                    // holds text, so only pieces until then get izq 0.
                    if (linea.Trim().Length > 0 & partida) {
                        partida = false;
                    }
                    i++;
                }
            }
            // The last line never sees a change of line index, so it is flushed here under the
            // same rules.
            bool esNumeroFinal = int.TryParse(linea.Trim(), out result);
            if ((linea.Trim().Length > 0) && !this.encab && !esNumeroFinal) {
                resultado = resultado + linea.Trim() + " \r\n";
            }
            return resultado.Trim();
        }

        /// <summary>
        /// Returns a full-resolution crop of the largest card-like area and sets hay. If nothing
        /// qualifies, it returns the cleaned quarter-size image and hay stays false.
        /// </summary>
        public System.Drawing.Bitmap recorta(System.Drawing.Bitmap grande) {
            this.hay = false;
            System.Drawing.Bitmap bm_original = chicaByN(grande);
            // recorte starts as the instance that limpeaGrandes cleans in place, which is why the
            // fallback is the cleaned image.
            System.Drawing.Bitmap recorte = bm_original;
            bm_original = limpeaGrandes(bm_original);
            AForge.Imaging.Filters.GrayscaleToRGB brgb = new AForge.Imaging.Filters.GrayscaleToRGB();
            // BlobCounter runs on the locked bits of this RGB copy of the cleaned image.
            System.Drawing.Bitmap input = brgb.Apply(bm_original);
            System.Drawing.Imaging.BitmapData imageData = input.LockBits(new System.Drawing.Rectangle(0, 0, input.Width, input.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, input.PixelFormat);
            System.Drawing.Point[] sourcePoints = new System.Drawing.Point[4];
            AForge.Imaging.BlobCounter counter = new AForge.Imaging.BlobCounter();
            counter.FilterBlobs = true;
            // Limits are in quarter-scale pixels: at least 150 wide and 100 high, which is 600x400
            // at full size.
            counter.MinHeight = 100;
            counter.MinWidth = 150;
            counter.ProcessImage(imageData);
            counter.ObjectsOrder = AForge.Imaging.ObjectsOrder.Size;
            AForge.Imaging.Blob[] objectInformation = counter.GetObjectsInformation();
            AForge.Math.Geometry.SimpleShapeChecker checker = new AForge.Math.Geometry.SimpleShapeChecker();
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(input);
            int index = 0;
            while (true) {
                if (index >= objectInformation.Length) {
                    graphics.Dispose();
                    input.UnlockBits(imageData);
                    break;
                }
                AForge.Imaging.Blob blob = objectInformation[index];
                // Corner search uses only the blob's edge points. ToPoints turns the corners into
                // a full-scale box.
                List<AForge.IntPoint> points = counter.GetBlobsEdgePoints(blob);
                List<AForge.IntPoint> corners = AForge.Math.Geometry.PointsCloud.FindQuadrilateralCorners(points);
                // 28000 px in the quarter-size image is about 448000 px at full size, because area
                // scales by 16.
                // A blob with fewer than four corners reuses the previous rectangle, so it crops
                // only once an earlier blob has given one.
                if (blob.Area > 28000 && (corners.Count > 3 || this.hay)) {
                    if (corners.Count > 3) {
                        sourcePoints = ToPoints(corners);
                    }
                    // sourcePoints[1] holds width and height, not a second corner. Every
                    // qualifying blob overwrites the crop, so the last one in the array wins.
                    AForge.Imaging.Filters.Crop crop = new AForge.Imaging.Filters.Crop(new System.Drawing.Rectangle(sourcePoints[0].X, sourcePoints[0].Y, sourcePoints[1].X, sourcePoints[1].Y));
                    // Crops from the full-size input using ToPoints' origin and size. Corners x
                    // 10–260 and y 20–180 give the rectangle (40, 80, 1000, 640).
                    recorte = crop.Apply(grande);
                    this.hay = true;
                }
                index++;
            }
            return recorte;
        }

        /// <summary>
        /// Keeps only blobs sized like printed characters and copies them onto a white canvas. t is
        /// both the left margin and the base of the height limit: with t = 20, heights 18–29 and x
        /// greater than 20.
        /// </summary>
        public System.Drawing.Bitmap solo_Letras(System.Drawing.Bitmap bm_byn, int t) {
            int maximum = 17;
            int margen = t;
            int altoMaximo = t + 10;
            // Two FillHoles passes with different limits and coupling close small gaps in the
            // black-and-white image before blobs are counted. Both passes change bm_byn in place.
            AForge.Imaging.Filters.FillHoles holes = new AForge.Imaging.Filters.FillHoles();
            holes.MaxHoleWidth = 1;
            holes.MaxHoleHeight = maximum;
            holes.CoupledSizeFiltering = false;
            holes.ApplyInPlace(bm_byn);
            holes.MaxHoleWidth = maximum;
            holes.MaxHoleHeight = maximum;
            holes.CoupledSizeFiltering = true;
            holes.ApplyInPlace(bm_byn);
            // The copy keeps the non-inverted image, so the characters copied onto the white
            // canvas keep dark ink on light paper.
            System.Drawing.Bitmap bmp = (System.Drawing.Bitmap)bm_byn.Clone();
            AForge.Imaging.Filters.Invert invert = new AForge.Imaging.Filters.Invert();
            // BlobCounter treats non-black pixels as objects, so inverting makes the dark text the
            // foreground.
            invert.ApplyInPlace(bm_byn);
            AForge.Imaging.BlobCounter counter = new AForge.Imaging.BlobCounter();
            counter.FilterBlobs = true;
            counter.ProcessImage(bm_byn);
            AForge.Imaging.Blob[] objectInformation = counter.GetObjectsInformation();
            System.Drawing.Bitmap image = new System.Drawing.Bitmap(bm_byn.Width, bm_byn.Height);
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(image)) {
                graphics.Clear(System.Drawing.Color.White);
                foreach (AForge.Imaging.Blob blob in objectInformation) {
                    List<AForge.IntPoint> list = counter.GetBlobsEdgePoints(blob);
                    if (list.Count > 1) {
                        // Keeps blobs with area 51–499 and height above 17 and below t+10. It also
                        // requires x greater than t and x below width−140, y above 90 and y below
                        // height−180, which leaves out the edge bands of the card.
                        if (((((blob.Area < 500) && (blob.Area > 50)) && (blob.Rectangle.Height > maximum)) && ((blob.Rectangle.Height < altoMaximo) && (blob.Rectangle.X > margen))) && (((blob.Rectangle.Y > 90) && (blob.Rectangle.X < (bm_byn.Width - 140))) && (blob.Rectangle.Y < (bm_byn.Height - 180)))) {
                            graphics.DrawImage(bmp, blob.Rectangle.X, blob.Rectangle.Y, new System.Drawing.Rectangle(blob.Rectangle.X, blob.Rectangle.Y, blob.Rectangle.Width, blob.Rectangle.Height), System.Drawing.GraphicsUnit.Pixel);
                        }
                    }
                }
            }
            return image;
        }

        /// <summary>
        /// Returns two points: [0] is the top-left of the bounding box and [1] is its width and
        /// height, both multiplied by 4 to undo chicaByN's quarter scale. recorta calls it only
        /// with at least four corners, so the min and max values are always set.
        /// </summary>
        private System.Drawing.Point[] ToPoints(List<AForge.IntPoint> points) {
            System.Drawing.Point[] pointArray = new System.Drawing.Point[2];
            int minX = int.MaxValue;
            int minY = int.MaxValue;
            int maxX = 0;
            int maxY = 0;
            int i = 0;
            int count = points.Count;
            while (i < count) {
                if (minX > points[i].X) {
                    minX = points[i].X;
                }
                if (minY > points[i].Y) {
                    minY = points[i].Y;
                }
                if (maxX < points[i].X) {
                    maxX = points[i].X;
                }
                if (maxY < points[i].Y) {
                    maxY = points[i].Y;
                }
                i++;
            }
            pointArray[0] = new System.Drawing.Point(minX * 4, minY * 4);
            pointArray[1] = new System.Drawing.Point((maxX - minX) * 4, (maxY - minY) * 4);
            return pointArray;
        }
    }

    /// <summary>
    /// Finds a licence-plate-like area by searching for rows of character-shaped blobs.
    /// </summary>
    internal class clsFotoPlaca
    {
        /// <summary>
        /// Returns a crop of bm_original around the last matching region. If no region matches, it
        /// returns the black canvas holding the kept character blobs.
        /// </summary>
        public System.Drawing.Bitmap encuentraPlaca(System.Drawing.Bitmap bm_original) {
            System.Drawing.Bitmap origen = binaria(bm_original);
            AForge.Imaging.Filters.Invert invert = new AForge.Imaging.Filters.Invert();
            invert.ApplyInPlace(origen);
            // Keeps only blobs 5–20 px wide and 15–50 px high, the size range of plate characters
            // in the inverted image.
            AForge.Imaging.Filters.BlobsFiltering filtering = new AForge.Imaging.Filters.BlobsFiltering();
            filtering.CoupledSizeFiltering = false;
            filtering.MinWidth = 5;
            filtering.MinHeight = 15;
            filtering.MaxHeight = 50;
            filtering.MaxWidth = 20;
            filtering.ApplyInPlace(origen);
            AForge.Imaging.BlobCounter counter = new AForge.Imaging.BlobCounter();
            counter.FilterBlobs = true;
            counter.ProcessImage(origen);
            AForge.Imaging.Blob[] objectInformation = counter.GetObjectsInformation();
            System.Drawing.Bitmap image = new System.Drawing.Bitmap(origen.Width, origen.Height);
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(image)) {
                graphics.Clear(System.Drawing.Color.Black);
                foreach (AForge.Imaging.Blob blob in objectInformation) {
                    List<AForge.IntPoint> list = counter.GetBlobsEdgePoints(blob);
                    // Thin outlines are skipped: area below 1.5 times the width plus height. For a
                    // 10x30 box, that means area under 60.
                    if (blob.Area < ((blob.Rectangle.Height + blob.Rectangle.Width) * 1.5)) {
                        graphics.DrawPolygon(new System.Drawing.Pen(System.Drawing.Color.Black, 1f), ToPointsArray(list));
                        continue;
                    }
                    // Solid shapes are also skipped: blobs filling more than 1/1.8 (about 56 %) of
                    // their box. A 10x30 blob is copied only with an area from 60 to 166.
                    if ((blob.Area * 1.8) > (blob.Rectangle.Width * blob.Rectangle.Height)) {
                        graphics.DrawPolygon(new System.Drawing.Pen(System.Drawing.Color.Black, 1f), ToPointsArray(list));
                        continue;
                    }
                    graphics.DrawImage(origen, blob.Rectangle.X, blob.Rectangle.Y, new System.Drawing.Rectangle(blob.Rectangle.X, blob.Rectangle.Y, blob.Rectangle.Width, blob.Rectangle.Height), System.Drawing.GraphicsUnit.Pixel);
                }
            }
            // A second blob pass on the inverted, binarized character canvas yields the candidate
            // zones. objectInformation still holds the character blobs and is used for counting.
            System.Drawing.Bitmap mascara = binaria(image);
            System.Drawing.Bitmap bmp = image;
            invert.ApplyInPlace(mascara);
            counter.ProcessImage(mascara);
            AForge.Imaging.Blob[] zonas = counter.GetObjectsInformation();
            image = new System.Drawing.Bitmap(origen.Width, origen.Height);
            using (System.Drawing.Graphics graphics2 = System.Drawing.Graphics.FromImage(image)) {
                graphics2.DrawImage(bm_original, 0, 0);
                foreach (AForge.Imaging.Blob zona in zonas) {
                    List<AForge.IntPoint> points = counter.GetBlobsEdgePoints(zona);
                    if (points.Count > 1) {
                        // A zone must be more than 1.1 times as wide as it is high.
                        if (zona.Rectangle.Width > (zona.Rectangle.Height * 1.1)) {
                            int caracteres = 0;
                            foreach (AForge.Imaging.Blob caracter in objectInformation) {
                                // A character counts when its top-left corner lies strictly inside
                                // the zone.
                                if (caracter.Rectangle.X > zona.Rectangle.X) {
                                    if (caracter.Rectangle.X < (zona.Rectangle.X + zona.Rectangle.Width) && (caracter.Rectangle.Y > zona.Rectangle.Y) && (caracter.Rectangle.Y < (zona.Rectangle.Y + zona.Rectangle.Height))) {
                                        caracteres++;
                                    }
                                }
                            }
                            // A zone holding 4–9 characters is cropped. A later matching zone
                            // replaces an earlier crop.
                            if (caracteres > 3 && caracteres < 10) {
                                graphics2.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.ForestGreen, 5f), zona.Rectangle);
                                AForge.Imaging.Filters.IFilter filter = new AForge.Imaging.Filters.Crop(zona.Rectangle);
                                bmp = filter.Apply(bm_original);
                            }
                        }
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// Grayscale with BT709 weights, then Bradley local thresholding. The result is the 8-bit
        /// black-and-white image that the blob steps expect.
        /// </summary>
        public System.Drawing.Bitmap binaria(System.Drawing.Bitmap origen) {
            AForge.Imaging.Filters.IFilter escalaGris = new AForge.Imaging.Filters.Grayscale(0.2125, 0.7154, 0.0721);
            AForge.Imaging.Filters.IFilter umbral = new AForge.Imaging.Filters.BradleyLocalThresholding();
            System.Drawing.Bitmap gris = escalaGris.Apply(origen);
            return umbral.Apply(gris);
        }

        /// <summary>
        /// Converts AForge points to System.Drawing points one for one, keeping their order.
        /// </summary>
        private System.Drawing.Point[] ToPointsArray(List<AForge.IntPoint> points) {
            System.Drawing.Point[] pointArray = new System.Drawing.Point[points.Count];
            int i = 0;
            int count = points.Count;
            while (i < count) {
                pointArray[i] = new System.Drawing.Point(points[i].X, points[i].Y);
                i++;
            }
            return pointArray;
        }
    }

    /// <summary>
    /// Sends fixed-layout frames over a serial port. Each starts with 11, 0 and what appears to be
    /// a count of the remaining bytes (6, 10 or 2). Replies arrive through port_DataReceived_1.
    /// </summary>
    internal class ClsLicencia
    {
        /// <summary>
        /// 1 after a successful open and 0 after a failed one; errorPto then holds the exception
        /// text.
        /// </summary>
        public byte abierto { get; set; }
        public string errorPto { get; set; }
        public byte ns1 { get; set; }
        public byte ns2 { get; set; }
        /// <summary>
        /// Number of single-byte replies that matched the challenge. permiso and ns bytes are
        /// stored only after this is above zero.
        /// </summary>
        public byte ok { get; set; }

        public byte permiso1 { get; set; }

        public byte permiso2 { get; set; }

        public byte permiso3 { get; set; }

        /// <summary>
        /// Low byte of the checksum sent by esValido. A correct single-byte reply equals bb − 1.
        /// </summary>
        private int bb;
        private SerialPort ComPort;
        private string InputData;
        private int nmal;
        private int nok;
        private string wPuerto;

        internal delegate void SerialDataReceivedEventHandlerDelegate(object sender, SerialDataReceivedEventArgs e);
        internal delegate void SerialPinChangedEventHandlerDelegate(object sender, SerialPinChangedEventArgs e);
        private delegate void SetTextCallback(string text);

        /// <summary>
        /// Creates the port on COM3 but does not open it or send anything.
        /// </summary>
        public ClsLicencia() {
            this.ComPort = new SerialPort();
            this.InputData = string.Empty;
            this.wPuerto = "COM3";
            this.ComPort.DataReceived += new SerialDataReceivedEventHandler(this.port_DataReceived_1);
        }

        /// <summary>
        /// Opens the given port, waits 25 ms, and sends the challenge only if the open worked. A
        /// failed open is recorded but does not throw.
        /// </summary>
        public ClsLicencia(string puerto) {
            this.ComPort = new SerialPort();
            this.InputData = string.Empty;
            this.wPuerto = "COM3";
            this.ok = 0;
            this.ComPort.DataReceived += new SerialDataReceivedEventHandler(this.port_DataReceived_1);
            this.wPuerto = puerto;
            this.AbrirPuerto();
            System.Threading.Thread.Sleep(0x19);
            if (this.abierto == 1) {
                this.esValido();
            }
        }

        /// <summary>
        /// Configures the port as 9600 baud, 8 data bits, one stop bit, no parity and no handshake,
        /// but only when it is not already open. Exceptions are caught and stored in abierto and
        /// errorPto.
        /// </summary>
        private void AbrirPuerto() {
            if (!this.ComPort.IsOpen) {
                this.ComPort.PortName = Convert.ToString(this.wPuerto);
                this.ComPort.BaudRate = Convert.ToInt32("9600");
                this.ComPort.DataBits = (int)Convert.ToInt16("8");
                this.ComPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");
                this.ComPort.Handshake = (Handshake)Enum.Parse(typeof(Handshake), "None");
                this.ComPort.Parity = (Parity)Enum.Parse(typeof(Parity), "None");
                try {
                    this.ComPort.Open();
                    this.abierto = (byte)1;
                } catch (Exception exception) {
                    this.abierto = (byte)0;
                    this.errorPto = exception.ToString();
                }
            }
        }

        public void cerrarPuerto() {
            if (this.ComPort.IsOpen) {
                this.ComPort.Close();
            }
        }

        /// <summary>
        /// Sums all bytes in an int and returns the low byte, which is buffer[0] on a little-endian
        /// machine. For example, a sum of 300 gives 44.
        /// </summary>
        private byte chk(byte[] ptr) {
            byte[] buffer;
            int num = 0;
            for (int i = 0; i < ptr.Length; i++) {
                num += ptr[i];
            }
            buffer = System.BitConverter.GetBytes(num);
            return buffer[0];
        }

        /// <summary>
        /// The first byte seeds the register. The remaining bytes are fed in bit by bit, least
        /// significant bit first: when the low bit is 1, the register is XORed with 0x18, shifted
        /// right and given a top bit of 1. An empty array throws at ptr[0].
        /// </summary>
        private byte crc8(byte[] ptr) {
            int length = ptr.Length;
            uint num2 = 0;
            uint num3 = 0;
            uint num4 = ptr[0];
            for (int i = 1; i < ptr.Length; i++) {
                num3 = ptr[i];
                for (int j = 0; j <= 7; j++) {
                    num2 = num3 & 1;
                    num4 ^= num2;
                    if ((num4 & 1) != 0) {
                        num4 ^= 0x18;
                        num4 = num4 >> 1;
                        num4 = num4 | 0x80;
                        num3 = num3 >> 1;
                    } else {
                        num4 = num4 >> 1;
                        num3 = num3 >> 1;
                    }
                }
            }
            return (byte)num4;
        }

        /// <summary>
        /// Builds a 9-byte challenge. Bytes 4–6 are random, and byte 8 is the low byte of the sum
        /// of bytes 0–7 plus 1. With random bytes 10, 20, 30 the sum is 168, so byte 8 is 169 and a
        /// reply of 168 counts as valid.
        /// </summary>
        private void esValido() {
            byte[] array = new byte[9];
            array[0] = 11;
            array[1] = 0;
            array[2] = 6;
            array[3] = 88;
            array[7] = 3;
            array[8] = 0;
            byte[] buffer = new byte[3];
            using (System.Security.Cryptography.RNGCryptoServiceProvider random = new System.Security.Cryptography.RNGCryptoServiceProvider()) {
                random.GetBytes(buffer);
            }
            System.Array.Copy(buffer, 0, array, 4, 3);
            int num = ((((((array[0] + array[1]) + array[2]) + array[3]) + array[4]) + array[5]) + array[6]) + array[7] + 1;
            byte[] buffer2 = System.BitConverter.GetBytes(num);
            array[8] = buffer2[0];
            this.bb = buffer2[0];
            this.ComPort.Write(array, 0, array.Length);
        }

        /// <summary>
        /// Opens the port if needed, sends a 13-byte frame with the permission byte and returns the
        /// current milliseconds (0–999) placed in bytes 8–9. If the open failed, SerialPort.Write
        /// throws InvalidOperationException.
        /// </summary>
        public short grabaPermiso(byte permiso) {
            this.AbrirPuerto();
            short num = 0;
            num = Convert.ToInt16(DateTime.Now.ToString("fff"));
            byte[] buffer = System.BitConverter.GetBytes(num);
            byte[] buffer2 = new byte[13];
            byte[] ptr = new byte[4];
            buffer2[0] = 11;
            buffer2[1] = 0;
            buffer2[2] = 10;
            buffer2[3] = 23;
            buffer2[4] = 25;
            buffer2[5] = 0;
            buffer2[6] = 1;
            buffer2[7] = permiso;
            buffer2[8] = buffer[0];
            buffer2[9] = buffer[1];
            System.Array.Copy(buffer2, 6, ptr, 0, 4);
            buffer2[10] = this.crc8(ptr);
            // The second check byte covers bytes 7–10, so it includes the first check byte just
            // written and must be computed after it.
            System.Array.Copy(buffer2, 7, ptr, 0, 4);
            buffer2[11] = this.crc8(ptr);
            // Byte 12 is still zero here, so chk effectively sums bytes 0–11.
            buffer2[12] = this.chk(buffer2);
            this.ComPort.Write(buffer2, 0, buffer2.Length);
            this.cerrarPuerto();
            return num;
        }

        /// <summary>
        /// Same layout as grabaPermiso with fixed bytes 1, 1, 2, 3 in positions 6–9. It neither
        /// opens nor closes the port, so the caller must keep it open.
        /// </summary>
        public void grabaPermisoEntrada() {
            byte[] buffer = new byte[13];
            byte[] ptr = new byte[4];
            buffer[0] = 11;
            buffer[1] = 0;
            buffer[2] = 10;
            buffer[3] = 23;
            buffer[4] = 25;
            buffer[5] = 0;
            buffer[6] = 1;
            buffer[7] = 1;
            buffer[8] = 2;
            buffer[9] = 3;
            System.Array.Copy(buffer, 6, ptr, 0, 4);
            buffer[10] = this.crc8(ptr);
            System.Array.Copy(buffer, 7, ptr, 0, 4);
            buffer[11] = this.crc8(ptr);
            buffer[12] = this.chk(buffer);
            this.ComPort.Write(buffer, 0, buffer.Length);
        }

        public string[] listaPuertos() {
            string[] ports = null;
            ports = SerialPort.GetPortNames();
            // Uses the default culture string comparison, so "COM10" sorts before "COM3".
            Array.Sort<string>(ports);
            return ports;
        }

        /// <summary>
        /// Sends a 5-byte request with no computed check byte. The reply is parsed by the
        /// multi-byte branch of port_DataReceived_1.
        /// </summary>
        public void PidePermisos() {
            byte[] buffer = new byte[5];
            buffer[0] = 11;
            buffer[1] = 0;
            buffer[2] = 2;
            buffer[3] = 22;
            buffer[4] = 35;
            this.ComPort.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Runs on the port's event thread. The 25 ms pause lets the rest of a frame arrive before
        /// all buffered bytes are read at once.
        /// </summary>
        private void port_DataReceived_1(object sender, SerialDataReceivedEventArgs e) {
            System.Threading.Thread.Sleep(0x19);
            byte[] buffer = new byte[this.ComPort.BytesToRead];
            this.ComPort.Encoding = Encoding.GetEncoding("Windows-1252");
            this.ComPort.Read(buffer, 0, buffer.Length);
            string input = "";
            // A single byte is the reply to esValido's challenge. Each match increases nok, and ok
            // mirrors it; Convert.ToByte throws once nok goes past 255.
            if (buffer.Length == 1) {
                foreach (byte num in buffer) {
                    char ch = (char)num;
                    int num2 = Convert.ToInt32(ch);
                    input = input + string.Format("{00:X}", num2);
                    if (num2 == (this.bb - 1)) {
                        this.nok++;
                    } else {
                        this.nmal++;
                    }
                    this.ok = Convert.ToByte(this.nok);
                }
            } else {
                // For longer frames, positions count from 1. Byte 4 is the frame type, and when it
                // is 150 and a challenge has matched, bytes 5–9 go to ns1, ns2 and permiso1–3.
                // Bytes past position 9 are ignored.
                int num4 = 0;
                byte num5 = 0;
                foreach (byte num6 in buffer) {
                    char ch2 = (char)num6;
                    num4++;
                    byte num7 = Convert.ToByte(ch2);
                    if (num4 == 4) {
                        num5 = num7;
                    }
                    if ((num5 == 150) && (this.nok > 0)) {
                        if (num4 == 5) {
                            this.ns1 = num7;
                        }
                        if (num4 == 6) {
                            this.ns2 = num7;
                        }
                        if (num4 == 7) {
                            this.permiso1 = num7;
                        }
                        if (num4 == 8) {
                            this.permiso2 = num7;
                        }
                        if (num4 == 9) {
                            this.permiso3 = num7;
                        }
                    }
                }
            }
        }
    }
}
