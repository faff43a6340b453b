/*
 * Reads the holder's name from a photo of an ID card. The photo is turned to grayscale and then
 * black and white, and OCR is run on a header strip. Keywords found there pick a card layout,
 * whose name region is cropped and read by OCR. If no keyword is found, the image is taken to be
 * upside down: it is rotated 180 degrees, and the header test and name crop are repeated with a
 * second set of rectangles. The bitmaps from each call stay in fields until the next call disposes
 * them.
 */
using System.Drawing;
using AForge;
using AForge.Imaging.Filters;
using tessnet2;

namespace DORDALOR
{
    public class Belnevik
    {
        private Bitmap image;
        private Bitmap imagenByN;
        private Bitmap encabezado;
        private Bitmap recorteNombre;
        private int caso;
        private int caso2;
        private string NombreOCR;
        /// <summary>
        /// Luma weights for red, green and blue, which reduce the photo to one 8-bit channel before
        /// thresholding.
        /// </summary>
        private IFilter rgb2gray = new Grayscale(0.2125, 0.7154, 0.0721);
        /// <summary>
        /// Sets each pixel to black or white by comparing it with the average of its neighbourhood,
        /// so uneven lighting across the card matters less than with one global threshold.
        /// </summary>
        private IFilter BLThresholding = new BradleyLocalThresholding();
        /// <summary>
        /// The second argument keeps the output the same size as the input, so the rotated image
        /// has the same dimensions as the upright one.
        /// </summary>
        private IFilter rotar = new RotateBilinear(180, true);
        /// <summary>
        /// Header strip (x, y, width, height) read to decide which layout the card has.
        /// </summary>
        private IFilter crop = new Crop(new Rectangle(80, 0, 1100, 300));
        private IFilter crop2 = new Crop(new Rectangle(320, 100, 1380, 270));
        /// <summary>
        /// Name regions for the upright image, one per layout code: 1, 2, 4 and 5 use cropIFE,
        /// cropINE, cropMINE and cropROJA in that order.
        /// </summary>
        private IFilter cropIFE = new Crop(new Rectangle(155, 251, 300, 91));
        private IFilter cropINE = new Crop(new Rectangle(380, 235, 400, 95));
        private IFilter cropMINE = new Crop(new Rectangle(380, 240, 340, 70));
        private IFilter cropROJA = new Crop(new Rectangle(420, 280, 440, 82));
        /// <summary>
        /// The same four name regions, in the coordinates of the image after the 180-degree turn.
        /// </summary>
        private IFilter cropIFE2 = new Crop(new Rectangle(275, 263, 300, 91));
        private IFilter cropINE2 = new Crop(new Rectangle(510, 251, 320, 95));
        private IFilter cropMINE2 = new Crop(new Rectangle(480, 256, 390, 72));
        private IFilter cropROJA2 = new Crop(new Rectangle(535, 299, 485, 75));
        private string rutaTesseract = @"C:\Users\Usuario\Documents\Belnevik\ESKOCR\tessdata";
        /// <summary>
        /// The given tessdata folder replaces the field's default and is passed to ocr.Init on
        /// every call.
        /// </summary>
        public Belnevik(string rutaTesseract)
        {
            this.rutaTesseract = rutaTesseract;
        }
        public string EskayseOcr(Bitmap Foto)
        {
            image = Foto;
            // Reset so that a call finding no layout returns null, not the previous name.
            NombreOCR = null;
            caso2 = 0;
            // The previous call's pictures are released before new ones replace them.
            if (imagenByN != null) { imagenByN.Dispose(); encabezado.Dispose(); }
            if (recorteNombre != null) recorteNombre.Dispose();

            // The grayscale copy is only needed as threshold input and is disposed as soon as
            // imagenByN exists.
            using (Bitmap gris = rgb2gray.Apply(image))
                imagenByN = BLThresholding.Apply(gris);
            encabezado = crop.Apply(imagenByN);

            //nombre

            Tesseract ocr = new Tesseract();
            //Se le muestran unicamente estos caracteres al OCR (Letras Mayusculas)
            ocr.SetVariable("tessedit_char_whitelist", "ABCDEFGHIJKLMNOPQRSTUVWXYZ");
            ocr.Init(rutaTesseract, "eng",false);
            var result = ocr.DoOCR(encabezado, Rectangle.Empty);
            // 6 means no keyword was matched and sends control to the rotated retry.
            caso = 6;
            // Each keyword gets its own pass, so the last matching keyword in this list decides
            // the layout, whatever order the words appear in. For example, a header reading
            // "FEDERAL" and "ESTADO" ends with caso 5, because the ESTADO pass runs last.
            foreach (Word word in result) if (word.Text == "FEDERAL") caso = 1;
            foreach (Word word in result) if (word.Text == "NACIONAL") caso = 2;
            foreach (Word word in result) if (word.Text == "MEXICO") caso = 2;
            foreach (Word word in result) if (word.Text == "CONDUCIR") caso = 4;
            foreach (Word word in result) if (word.Text == "LICENCIA") caso = 4;
            foreach (Word word in result) if (word.Text == "PODER") caso = 5;
            foreach (Word word in result) if (word.Text == "GOBIERNO") caso = 4;
            foreach (Word word in result) if (word.Text == "JALISCO") caso = 4;
            foreach (Word word in result) if (word.Text == "MOVILIDAD") caso = 5;
            foreach (Word word in result) if (word.Text == "SECRETARIA") caso = 5;
            foreach (Word word in result) if (word.Text == "EJECUTIVO") caso = 5;
            foreach (Word word in result) if (word.Text == "SECRETARIADE") caso = 5;
            foreach (Word word in result) if (word.Text == "ESTADO") caso = 5;
            switch (caso)
            {
                case 1:
                    recorteNombre = cropIFE.Apply(imagenByN);
                    // Concatenating onto a null string treats it as empty, so the first word
                    // starts the name. The result keeps a trailing space, e.g. "JUAN PEREZ ".
                    foreach (Word word in ocr.DoOCR(recorteNombre, Rectangle.Empty)) NombreOCR = NombreOCR + (word.Text + " ");
                    break;
                case 2:
                    recorteNombre = cropINE.Apply(imagenByN);
                    foreach (Word word in ocr.DoOCR(recorteNombre, Rectangle.Empty)) NombreOCR = NombreOCR + (word.Text + " ");
                    break;
                case 4:
                    recorteNombre = cropMINE.Apply(imagenByN);
                    foreach (Word word in ocr.DoOCR(recorteNombre, Rectangle.Empty)) NombreOCR = NombreOCR + (word.Text + " ");
                    break;
                case 5:
                    recorteNombre = cropROJA.Apply(imagenByN);
                    foreach (Word word in ocr.DoOCR(recorteNombre, Rectangle.Empty)) NombreOCR = NombreOCR + (word.Text + " ");
                    break;
                // Rotation replaces imagenByN, so the *2 crop rectangles below are measured on the
                // rotated image and differ from the upright ones.
                case 6:
                    // The using disposes the upright bitmap once the rotated copy has replaced it
                    // in imagenByN.
                    using (Bitmap recto = imagenByN)
                        imagenByN = rotar.Apply(recto);
                    // The upright header is released before the header from the rotated image
                    // overwrites the field.
                    encabezado.Dispose();
                    encabezado = crop2.Apply(imagenByN);
                    var resultGirado = ocr.DoOCR(encabezado, Rectangle.Empty);
                    foreach (Word word in resultGirado) if (word.Text == "FEDERAL") caso2 = 1;
                    foreach (Word word in resultGirado) if (word.Text == "NACIONAL") caso2 = 2;
                    foreach (Word word in resultGirado) if (word.Text == "MEXICO") caso2 = 2;
                    foreach (Word word in resultGirado) if (word.Text == "CONDUCIR") caso2 = 4;
                    foreach (Word word in resultGirado) if (word.Text == "LICENCIA") caso2 = 4;
                    foreach (Word word in resultGirado) if (word.Text == "PODER") caso2 = 5;
                    foreach (Word word in resultGirado) if (word.Text == "GOBIERNO") caso2 = 4;
                    foreach (Word word in resultGirado) if (word.Text == "JALISCO") caso2 = 4;
                    foreach (Word word in resultGirado) if (word.Text == "MOVILIDAD") caso2 = 5;
                    foreach (Word word in resultGirado) if (word.Text == "SECRETARIA") caso2 = 5;
                    foreach (Word word in resultGirado) if (word.Text == "EJECUTIVO") caso2 = 5;
                    foreach (Word word in resultGirado) if (word.Text == "SECRETARIADE") caso2 = 5;
                    foreach (Word word in resultGirado) if (word.Text == "ESTADO") caso2 = 5;
                    // If no keyword is found after rotation either, caso2 stays 0, no case runs,
                    // and the method returns null.
                    switch (caso2)
                    {
                        case 1:
                            recorteNombre = cropIFE2.Apply(imagenByN);
                            foreach (Word word in ocr.DoOCR(recorteNombre, Rectangle.Empty)) NombreOCR = NombreOCR + (word.Text + " ");
                            break;
                        case 2:
                            recorteNombre = cropINE2.Apply(imagenByN);
                            foreach (Word word in ocr.DoOCR(recorteNombre, Rectangle.Empty)) NombreOCR = NombreOCR + (word.Text + " ");
                            break;
                        case 4:
                            recorteNombre = cropMINE2.Apply(imagenByN);
                            foreach (Word word in ocr.DoOCR(recorteNombre, Rectangle.Empty)) NombreOCR = NombreOCR + (word.Text + " ");
                            break;
                        case 5:
                            recorteNombre = cropROJA2.Apply(imagenByN);
                            foreach (Word word in ocr.DoOCR(recorteNombre, Rectangle.Empty)) NombreOCR = NombreOCR + (word.Text + " ");
                            break;
                    }
                    break;
            }
            // Null when no layout was matched or OCR found no words in the name region; otherwise
            // words joined by spaces.
            return NombreOCR;
        }
    }
}
