using System;

namespace Puerta
{
    static class Program
    {
        public static bool bytes4activo;
        public static bool condoviveactivo;

        [STAThread]
        static void Main()
        {
        }
    }
}
