using System;
using System.Data;
using Puerta.clase;

namespace Puerta
{
    static class Program
    {
        public static bool bytes4activo;
        public static bool condoviveactivo;

        [STAThread]
        static void Main()
        {
            actualizaBase();
        }

        /// <summary>
        /// Brings the main database up to date. The Servidor row's conecta holds the version that
        /// verciondb has applied.
        /// </summary>
        internal static void actualizaBase()
        {
            DataTable dt = new Basedb().dtq("select iddispositivo, conecta from dispositivo where tipo=1 order by iddispositivo limit 1", "Program");
            if (dt.Rows.Count > 0)
                new verciondb().actualiza(Convert.ToInt64(dt.Rows[0]["conecta"]), Convert.ToInt64(dt.Rows[0]["iddispositivo"]));
        }
    }
}
