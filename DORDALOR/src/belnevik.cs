using System.Drawing;
using AForge;
using AForge.Imaging.Filters;
using tessnet2;

namespace DORDALOR
{
    /// <summary>
    /// Holds state in fields between steps, and EskayseOcr resets only NombreOCR and caso2 at the
    /// start of each call.
    /// </summary>
    public class Belnevik
    {
        private Bitmap image;
        private Bitmap image2;
        private Bitmap image3;
        private Bitmap image4;
        private int caso;
        private int caso2;
        private string NombreOCR;
        private IFilter rgb2gray = new Grayscale(0.2125, 0.7154, 0.0721);
        private IFilter BLThresholding = new BradleyLocalThresholding();
        private IFilter rotar = new RotateBilinear(180, true);
        private IFilter crop = new Crop(new Rectangle(80, 0, 1100, 300));
        private IFilter crop2 = new Crop(new Rectangle(320, 100, 1380, 270));
        private IFilter cropIFE = new Crop(new Rectangle(155, 251, 300, 91));
        private IFilter cropINE = new Crop(new Rectangle(380, 235, 400, 95));
        private IFilter cropMINE = new Crop(new Rectangle(380, 240, 340, 70));
        private IFilter cropROJA = new Crop(new Rectangle(420, 280, 440, 82));
        private IFilter cropIFE2 = new Crop(new Rectangle(275, 263, 300, 91));
        private IFilter cropINE2 = new Crop(new Rectangle(510, 251, 320, 95));
        private IFilter cropMINE2 = new Crop(new Rectangle(480, 256, 390, 72));
        private IFilter cropROJA2 = new Crop(new Rectangle(535, 299, 485, 75));
        private string rutaTesseract = @"C:\Users\Usuario\Documents\Belnevik\ESKOCR\tessdata";
        /// <summary>
        /// Always replaces the default tessdata path, so the field initialiser value is never used.
        /// </summary>
        public Belnevik(string rutaTesseract)
        {
            this.rutaTesseract = rutaTesseract;
        }
        /// <summary>
        /// Returns the name words joined with a trailing space, or null when no card type is
        /// recognised in either orientation.
        /// </summary>
        public string EskayseOcr(Bitmap Foto)
        {
            image = Foto;
            // Starts as null, and C# string concatenation treats null as empty, so the first word
            // needs no special case. It stays null if no word is appended.
            NombreOCR = null;
            caso2 = 0;
            // The previous call's pictures are released before new ones replace them.
            if (image2 != null) { image2.Dispose(); image3.Dispose(); }
            if (image4 != null) image4.Dispose();

            // BradleyLocalThresholding in AForge works on 8bpp grayscale images, so the grayscale
            // step has to run first.
            using (Bitmap gris = rgb2gray.Apply(image))
                image2 = BLThresholding.Apply(gris);
            // The header band is cropped from fixed pixel coordinates, so the photo is expected at
            // a consistent scale and position.
            image3 = crop.Apply(image2);

            //nombre

            Tesseract ocr = new Tesseract();
            //Se le muestran unicamente estos caracteres al OCR (Letras Mayusculas)
            ocr.SetVariable("tessedit_char_whitelist", "ABCDEFGHIJKLMNOPQRSTUVWXYZ");
            ocr.Init(rutaTesseract, "eng",false);
            var result = ocr.DoOCR(image3, Rectangle.Empty);
            // 6 is the "no keyword found" value and leads to the upside-down retry. No keyword
            // sets caso to 3, so that value never occurs.
            caso = 6;
            // Each loop can overwrite caso, so when several keywords appear the one tested last
            // wins. For example, "MEXICO" and "ESTADO" together give 5, not 2. Reordering these
            // lines changes which card type is picked.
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
            foreach (Word word in result) if (word.Text == "SECRETARIADE") { caso = 5; };
            foreach (Word word in result) if (word.Text == "ESTADO") { caso = 5; };
            switch (caso)
            {
                // FEDERAL selects the cropIFE name area. Each case reuses the same Tesseract
                // engine on a card-specific rectangle.
                case 1:
                    image4 = cropIFE.Apply(image2);
                    var result2 = ocr.DoOCR(image4, Rectangle.Empty);
                    foreach (Word word in result2) NombreOCR = NombreOCR + (word.Text + " ");
                    break;
                case 2:
                    image4 = cropINE.Apply(image2);
                    var result3 = ocr.DoOCR(image4, Rectangle.Empty);
                    foreach (Word word in result3) NombreOCR = NombreOCR + (word.Text + " ");
                    break;
                case 4:
                    image4 = cropMINE.Apply(image2);
                    var result4 = ocr.DoOCR(image4, Rectangle.Empty);
                    foreach (Word word in result4) NombreOCR = NombreOCR + (word.Text + " ");
                    break;
                case 5:
                    image4 = cropROJA.Apply(image2);
                    var result5 = ocr.DoOCR(image4, Rectangle.Empty);
                    foreach (Word word in result5) NombreOCR = NombreOCR + (word.Text + " ");
                    break;
                // Rotation replaces image2, so the *2 crop rectangles below are measured on the
                // rotated image and differ from the upright ones.
                case 6:
                    using (Bitmap recto = image2)
                        image2 = rotar.Apply(recto);
                    image3.Dispose();
                    image3 = crop2.Apply(image2);
                    var result6 = ocr.DoOCR(image3, Rectangle.Empty);
                    foreach (Word word in result6) if (word.Text == "FEDERAL") caso2 = 1;
                    foreach (Word word in result6) if (word.Text == "NACIONAL") caso2 = 2;
                    foreach (Word word in result6) if (word.Text == "MEXICO") caso2 = 2;
                    foreach (Word word in result6) if (word.Text == "CONDUCIR") caso2 = 4;
                    foreach (Word word in result6) if (word.Text == "LICENCIA") caso2 = 4;
                    foreach (Word word in result6) if (word.Text == "PODER") caso2 = 5;
                    foreach (Word word in result6) if (word.Text == "GOBIERNO") caso2 = 4;
                    foreach (Word word in result6) if (word.Text == "JALISCO") caso2 = 4;
                    foreach (Word word in result6) if (word.Text == "MOVILIDAD") caso2 = 5;
                    foreach (Word word in result6) if (word.Text == "SECRETARIA") caso2 = 5;
                    foreach (Word word in result6) if (word.Text == "EJECUTIVO") caso2 = 5;
                    foreach (Word word in result6) if (word.Text == "SECRETARIADE") caso2 = 5;
                    foreach (Word word in result6) if (word.Text == "ESTADO") caso2 = 5;
                    // If caso2 stays 0 there is no matching case, and the method returns null.
                    switch (caso2)
                    {
                        case 1:
                            image4 = cropIFE2.Apply(image2);
                            var result7 = ocr.DoOCR(image4, Rectangle.Empty);
                            foreach (Word word in result7) NombreOCR = NombreOCR + (word.Text + " ");
                            break;
                        case 2:
                            image4 = cropINE2.Apply(image2);
                            var result8 = ocr.DoOCR(image4, Rectangle.Empty);
                            foreach (Word word in result8) NombreOCR = NombreOCR + (word.Text + " ");
                            break;
                        case 4:
                            image4 = cropMINE2.Apply(image2);
                            var result9 = ocr.DoOCR(image4, Rectangle.Empty);
                            foreach (Word word in result9) NombreOCR = NombreOCR + (word.Text + " ");
                            break;
                        case 5:
                            image4 = cropROJA2.Apply(image2);
                            var result10 = ocr.DoOCR(image4, Rectangle.Empty);
                            foreach (Word word in result10) NombreOCR = NombreOCR + (word.Text + " ");
                            break;
                    }
                    break;
            }
            return NombreOCR;
        }
    }
}
