// Replacement for BarcodeLib, which NuGet does not serve here: the members that frmEtiqueta calls,
// handing the encoding and drawing on to ZXing.Net.
using System.Drawing;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace BarcodeLib
{
    public enum TYPE
    {
        CODE128
    }

    public class Barcode
    {
        /// <summary>Draw the encoded text under the bars.</summary>
        public bool IncludeLabel { get; set; }

        public Image Encode(TYPE tipo, string texto, Color frente, Color fondo, int ancho, int alto)
        {
            var escritor = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = ancho, Height = alto, PureBarcode = !IncludeLabel },
                Renderer = new BitmapRenderer { Foreground = frente, Background = fondo }
            };
            return escritor.Write(texto);
        }
    }
}
