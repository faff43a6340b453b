using System;
using System.IO;

namespace Puerta
{
    /// <summary>
    /// The error log: one line per failure in Puerta.log beside the program. It uses no database,
    /// since it records the database's own failures, and it never throws.
    /// </summary>
    public static class Seguro
    {
        public static string archivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Puerta.log");

        public static void Log(string modulo, string texto)
        {
            try
            {
                lock (archivo)
                    File.AppendAllText(archivo, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + modulo + "\t" + (texto ?? "").Replace(Environment.NewLine, " | ") + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }
    }
}
