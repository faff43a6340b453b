// Replacement for the AForge.NET filters (see Imagen.cs).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace AForge.Imaging.Filters
{
    /// <summary>
    /// Only the Bitmap overload exists here, whereas AForge's IFilter also declares Apply for
    /// BitmapData and UnmanagedImage.
    /// </summary>
    public interface IFilter
    {
        Bitmap Apply(Bitmap imagen);
    }

    /// <summary>Colour to 8bpp gray with the given weights of red, green and blue.</summary>
    public class Grayscale : IFilter
    {
        private readonly double cr, cg, cb;

        public Grayscale(double cr, double cg, double cb) { this.cr = cr; this.cg = cg; this.cb = cb; }

        public Bitmap Apply(Bitmap imagen)
        {
            return Pixeles.DeGris(Pixeles.Gris(imagen, cr, cg, cb), imagen.Width, imagen.Height);
        }

        public static class CommonAlgorithms
        {
            public static readonly Grayscale BT709 = new Grayscale(0.2125, 0.7154, 0.0721);
        }
    }

    /// <summary>8bpp gray to 24bpp colour.</summary>
    public class GrayscaleToRGB : IFilter
    {
        public Bitmap Apply(Bitmap imagen)
        {
            byte[] g = Pixeles.Gris(imagen);
            var c = new int[g.Length];
            for (int i = 0; i < g.Length; i++) c[i] = unchecked((int)0xFF000000) | (g[i] << 16) | (g[i] << 8) | g[i];
            using (Bitmap b = Pixeles.DeArgb(c, imagen.Width, imagen.Height))
                return b.Clone(new Rectangle(0, 0, b.Width, b.Height), PixelFormat.Format24bppRgb);
        }
    }

    /// <summary>
    /// Black where a pixel is darker than the mean of the 41x41 window around it by more than
    /// 15 %, white elsewhere (8bpp).
    /// </summary>
    public class BradleyLocalThresholding : IFilter
    {
        public int WindowSize { get; set; } = 41;
        public float PixelBrightnessDifferenceLimit { get; set; } = 0.15f;

        public Bitmap Apply(Bitmap imagen)
        {
            int w = imagen.Width, h = imagen.Height, r = WindowSize / 2;
            byte[] g = Pixeles.Gris(imagen);
            var suma = new long[(w + 1) * (h + 1)];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    suma[(y + 1) * (w + 1) + x + 1] = g[y * w + x] + suma[y * (w + 1) + x + 1] + suma[(y + 1) * (w + 1) + x] - suma[y * (w + 1) + x];
            var salida = new byte[g.Length];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int x0 = System.Math.Max(0, x - r), x1 = System.Math.Min(w, x + r + 1), y0 = System.Math.Max(0, y - r), y1 = System.Math.Min(h, y + r + 1);
                    long s = suma[y1 * (w + 1) + x1] - suma[y0 * (w + 1) + x1] - suma[y1 * (w + 1) + x0] + suma[y0 * (w + 1) + x0];
                    double media = (double)s / ((x1 - x0) * (y1 - y0));
                    salida[y * w + x] = g[y * w + x] < media * (1 - PixelBrightnessDifferenceLimit) ? (byte)0 : (byte)255;
                }
            return Pixeles.DeGris(salida, w, h);
        }
    }

    /// <summary>Stretches each channel's range to 0..255.</summary>
    public class ContrastStretch : IFilter
    {
        public Bitmap Apply(Bitmap imagen)
        {
            if (Pixeles.EsGris(imagen))
            {
                byte[] g = Pixeles.Gris(imagen);
                int min = 255, max = 0;
                foreach (byte v in g) { min = System.Math.Min(min, v); max = System.Math.Max(max, v); }
                for (int i = 0; i < g.Length && max > min; i++) g[i] = (byte)((g[i] - min) * 255 / (max - min));
                return Pixeles.DeGris(g, imagen.Width, imagen.Height);
            }
            int[] c = Pixeles.Argb(imagen);
            for (int canal = 0; canal < 24; canal += 8)
            {
                int min = 255, max = 0;
                foreach (int p in c) { int v = (p >> canal) & 255; min = System.Math.Min(min, v); max = System.Math.Max(max, v); }
                if (max <= min) continue;
                for (int i = 0; i < c.Length; i++)
                    c[i] = (c[i] & ~(255 << canal)) | ((((c[i] >> canal) & 255) - min) * 255 / (max - min)) << canal;
            }
            return Pixeles.DeArgb(c, imagen.Width, imagen.Height);
        }
    }

    public class Invert
    {
        /// <summary>
        /// Only the in-place form exists here, whereas AForge's Invert also offers Apply, which
        /// returns a new image.
        /// </summary>
        public void ApplyInPlace(Bitmap imagen)
        {
            if (Pixeles.EsGris(imagen))
            {
                byte[] g = Pixeles.Gris(imagen);
                for (int i = 0; i < g.Length; i++) g[i] = (byte)(255 - g[i]);
                Pixeles.Escribe(imagen, g);
                return;
            }
            int[] c = Pixeles.Argb(imagen);
            using (Bitmap b = Pixeles.DeArgb(Array.ConvertAll(c, p => p ^ 0xFFFFFF), imagen.Width, imagen.Height))
            using (Graphics gr = Graphics.FromImage(imagen))
            {
                gr.CompositingMode = CompositingMode.SourceCopy;
                gr.DrawImageUnscaled(b, 0, 0);
            }
        }
    }

    public class Crop : IFilter
    {
        private readonly Rectangle rect;

        public Crop(Rectangle rect) { this.rect = rect; }

        public Bitmap Apply(Bitmap imagen)
        {
            Rectangle r = Rectangle.Intersect(rect, new Rectangle(0, 0, imagen.Width, imagen.Height));
            if (Pixeles.EsGris(imagen))
            {
                byte[] g = Pixeles.Gris(imagen), s = new byte[r.Width * r.Height];
                for (int y = 0; y < r.Height; y++) Array.Copy(g, (r.Y + y) * imagen.Width + r.X, s, y * r.Width, r.Width);
                return Pixeles.DeGris(s, r.Width, r.Height);
            }
            return imagen.Clone(r, imagen.PixelFormat);
        }
    }

    public class ResizeBicubic : IFilter
    {
        private readonly int ancho, alto;

        public ResizeBicubic(int ancho, int alto) { this.ancho = ancho; this.alto = alto; }

        public Bitmap Apply(Bitmap imagen)
        {
            bool gris = Pixeles.EsGris(imagen);
            Bitmap fuente = gris ? new GrayscaleToRGB().Apply(imagen) : imagen;
            var salida = new Bitmap(ancho, alto, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(salida))
            {
                // GDI+'s HighQualityBicubic mode does the resampling here, not AForge's own
                // bicubic kernel, so pixel values can differ slightly from AForge's output.
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.DrawImage(fuente, new Rectangle(0, 0, ancho, alto));
            }
            if (!gris) return salida;
            fuente.Dispose();
            return Grayscale.CommonAlgorithms.BT709.Apply(salida);
        }
    }

    /// <summary>Rotates counter-clockwise by the angle in degrees, with bilinear interpolation.</summary>
    public class RotateBilinear : IFilter
    {
        private readonly double angulo;
        private readonly bool mismoTamano;

        public Color FillColor { get; set; } = Color.Black;

        public RotateBilinear(double angulo, bool keepSize) { this.angulo = angulo; mismoTamano = keepSize; }

        public Bitmap Apply(Bitmap imagen)
        {
            int w = imagen.Width, h = imagen.Height;
            double a = angulo * System.Math.PI / 180, cos = System.Math.Cos(a), sin = System.Math.Sin(a);
            int nw = mismoTamano ? w : (int)System.Math.Ceiling(System.Math.Abs(w * cos) + System.Math.Abs(h * sin));
            int nh = mismoTamano ? h : (int)System.Math.Ceiling(System.Math.Abs(w * sin) + System.Math.Abs(h * cos));
            double cx = (w - 1) / 2.0, cy = (h - 1) / 2.0, ncx = (nw - 1) / 2.0, ncy = (nh - 1) / 2.0;
            bool gris = Pixeles.EsGris(imagen);
            int[] c = gris ? Array.ConvertAll(Pixeles.Gris(imagen), v => v * 0x10101) : Pixeles.Argb(imagen);
            var salida = new int[nw * nh];
            int relleno = FillColor.ToArgb();
            for (int y = 0; y < nh; y++)
                for (int x = 0; x < nw; x++)
                {
                    double dx = x - ncx, dy = y - ncy;
                    double sx = cx + cos * dx - sin * dy, sy = cy + sin * dx + cos * dy;
                    int x0 = (int)System.Math.Floor(sx), y0 = (int)System.Math.Floor(sy);
                    if (x0 < 0 || y0 < 0 || x0 >= w - 1 || y0 >= h - 1) { salida[y * nw + x] = relleno; continue; }
                    double fx = sx - x0, fy = sy - y0;
                    int p = unchecked((int)0xFF000000);
                    for (int canal = 0; canal < 24; canal += 8)
                    {
                        double v = (1 - fy) * ((1 - fx) * ((c[y0 * w + x0] >> canal) & 255) + fx * ((c[y0 * w + x0 + 1] >> canal) & 255))
                                 + fy * ((1 - fx) * ((c[(y0 + 1) * w + x0] >> canal) & 255) + fx * ((c[(y0 + 1) * w + x0 + 1] >> canal) & 255));
                        p |= (int)System.Math.Round(v) << canal;
                    }
                    salida[y * nw + x] = p;
                }
            if (!gris) return Pixeles.DeArgb(salida, nw, nh);
            return Pixeles.DeGris(Array.ConvertAll(salida, p => (byte)(p & 255)), nw, nh);
        }
    }

    public class FiltersSequence : IFilter
    {
        private readonly List<IFilter> filtros = new List<IFilter>();

        public void Add(IFilter filtro) { filtros.Add(filtro); }

        public Bitmap Apply(Bitmap imagen)
        {
            // With no filters added, this stub hands back the caller's own Bitmap, where AForge
            // throws. It also leaves each intermediate bitmap undisposed, where AForge disposes
            // them as it goes.
            foreach (IFilter f in filtros) imagen = f.Apply(imagen);
            return imagen;
        }
    }

    /// <summary>
    /// Fills with white the black holes of an 8bpp image that do not touch its border and are
    /// small enough: both sides within the limits when coupled, either side otherwise.
    /// </summary>
    public class FillHoles
    {
        public int MaxHoleWidth { get; set; } = int.MaxValue;
        public int MaxHoleHeight { get; set; } = int.MaxValue;
        public bool CoupledSizeFiltering { get; set; } = true;

        public void ApplyInPlace(Bitmap imagen)
        {
            int w = imagen.Width, h = imagen.Height;
            byte[] g = Pixeles.Gris(imagen);
            var cajas = new List<Rectangle>();
            var areas = new List<int>();
            int[] e = Pixeles.Componentes(Array.ConvertAll(g, v => v == 0), w, h, cajas, areas);
            var llenar = new bool[cajas.Count + 1];
            for (int i = 0; i < cajas.Count; i++)
            {
                Rectangle r = cajas[i];
                bool borde = r.Left == 0 || r.Top == 0 || r.Right == w || r.Bottom == h;
                bool cabe = CoupledSizeFiltering ? (r.Width <= MaxHoleWidth && r.Height <= MaxHoleHeight) : (r.Width <= MaxHoleWidth || r.Height <= MaxHoleHeight);
                llenar[i + 1] = !borde && cabe;
            }
            for (int i = 0; i < g.Length; i++) if (e[i] != 0 && llenar[e[i]]) g[i] = 255;
            Pixeles.Escribe(imagen, g);
        }
    }

    /// <summary>
    /// Blanks out (to black) the objects of an 8bpp image outside the size limits: either side out
    /// of range when not coupled, both sides when coupled.
    /// </summary>
    public class BlobsFiltering
    {
        public bool CoupledSizeFiltering { get; set; }
        public int MinWidth { get; set; } = 1;
        public int MinHeight { get; set; } = 1;
        public int MaxWidth { get; set; } = int.MaxValue;
        public int MaxHeight { get; set; } = int.MaxValue;

        public BlobsFiltering() { }

        public BlobsFiltering(int minWidth, int minHeight, int maxWidth, int maxHeight, bool coupledSizeFiltering)
        {
            MinWidth = minWidth; MinHeight = minHeight; MaxWidth = maxWidth; MaxHeight = maxHeight; CoupledSizeFiltering = coupledSizeFiltering;
        }

        public void ApplyInPlace(Bitmap imagen)
        {
            int w = imagen.Width, h = imagen.Height;
            byte[] g = Pixeles.Gris(imagen);
            var cajas = new List<Rectangle>();
            var areas = new List<int>();
            int[] e = Pixeles.Componentes(Array.ConvertAll(g, v => v > 0), w, h, cajas, areas);
            var quitar = new bool[cajas.Count + 1];
            for (int i = 0; i < cajas.Count; i++)
            {
                int bw = cajas[i].Width, bh = cajas[i].Height;
                quitar[i + 1] = CoupledSizeFiltering
                    ? (bw < MinWidth && bh < MinHeight) || (bw > MaxWidth && bh > MaxHeight)
                    : bw < MinWidth || bh < MinHeight || bw > MaxWidth || bh > MaxHeight;
            }
            for (int i = 0; i < g.Length; i++) if (e[i] != 0 && quitar[e[i]]) g[i] = 0;
            Pixeles.Escribe(imagen, g);
        }
    }
}

namespace AForge.Math.Geometry
{
    /// <summary>
    /// The body is empty, whereas AForge's SimpleShapeChecker tests whether point sets form
    /// circles, triangles or quadrilaterals. None of those checks exist here.
    /// </summary>
    public class SimpleShapeChecker { }

    public static class PointsCloud
    {
        /// <summary>
        /// The corners of the quadrilateral that the points outline: the point furthest from their
        /// centre, the one furthest from it, and the furthest on each side of the line between
        /// them (a side with none is left out).
        /// </summary>
        public static List<IntPoint> FindQuadrilateralCorners(List<IntPoint> puntos)
        {
            var esquinas = new List<IntPoint>();
            if (puntos.Count == 0) return esquinas;
            double cx = 0, cy = 0;
            foreach (IntPoint p in puntos) { cx += p.X; cy += p.Y; }
            cx /= puntos.Count; cy /= puntos.Count;
            IntPoint a = Lejano(puntos, p => (p.X - cx) * (p.X - cx) + (p.Y - cy) * (p.Y - cy));
            IntPoint b = Lejano(puntos, p => (double)(p.X - a.X) * (p.X - a.X) + (double)(p.Y - a.Y) * (p.Y - a.Y));
            Func<IntPoint, double> lado = p => (double)(b.X - a.X) * (p.Y - a.Y) - (double)(b.Y - a.Y) * (p.X - a.X);
            IntPoint c = Lejano(puntos, lado), d = Lejano(puntos, p => -lado(p));
            esquinas.Add(a);
            // No distortion limit applies here, so any point off the line between a and b becomes
            // a corner. AForge instead weighs the distances against
            // QuadrilateralRelativeDistortionLimit (0.1 by default).
            if (lado(c) > 0) esquinas.Add(c);
            esquinas.Add(b);
            if (lado(d) < 0) esquinas.Add(d);
            return esquinas;
        }

        private static IntPoint Lejano(List<IntPoint> puntos, Func<IntPoint, double> medida)
        {
            IntPoint mejor = puntos[0];
            foreach (IntPoint p in puntos) if (medida(p) > medida(mejor)) mejor = p;
            return mejor;
        }
    }
}
