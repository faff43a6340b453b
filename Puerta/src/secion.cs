using System.Collections.Generic;

namespace Puerta
{
    /// <summary>
    /// The session: who is signed in and which computer, CPU and caseta this is. Program.Main
    /// fills it at start-up and every screen and data class reads it.
    /// </summary>
    public static class secion
    {
        public static long idusuario;
        public static string permisos = "00000000000000000";
        public static int caseta;
        public static bool casetaPpal;
        public static long cpu;
        public static List<string> cpusCaseta = new List<string>();
        public static string estaip = "";
        public static short nserie;
        public static bool cableado;
        public static string emu = "";
        public static string empw = "";
        public static bool ocr;
        public static string rutaTesseract = "";
    }
}
