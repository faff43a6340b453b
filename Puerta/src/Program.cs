using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Puerta.clase;

namespace Puerta
{
    static class Program
    {
        public static bool bytes4activo;
        public static bool condoviveactivo;

        /// <summary>
        /// Brings the database up to date, finds this computer's CPU (FrmED binds it on the first
        /// run), signs a user in and runs the main window with the gate listeners.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The reports write dates in this culture's short form (the databases use DateStyle DMY).
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");
            Application.EnableVisualStyles();
            secion.ocr = ConfigurationManager.AppSettings["ocr"] == "1";
            secion.rutaTesseract = ConfigurationManager.AppSettings["rutaTesseract"] ?? "";
            actualizaBase();
            if (!estaComputadora())
            {
                Application.Run(new FrmED());
                return;
            }
            using (FrmEntrada entrada = new FrmEntrada())
            {
                if (entrada.ShowDialog() != DialogResult.OK)
                    return;
            }
            condoviveactivo = condoviveActivo();
            clsEscucha escucha = new clsEscucha();
            clsED ed = new clsED();
            Application.Run(new FrmPrincipal());
            GC.KeepAlive(escucha);
            GC.KeepAlive(ed);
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

        /// <summary>The CondoVive link is active when its condovive row is.</summary>
        internal static bool condoviveActivo()
        {
            return new Basedb().dtq("select idcondovive from condovive where activo=1", "Program").Rows.Count > 0;
        }

        /// <summary>
        /// Finds the CPU that FrmED's "Asigna" bound to this computer (its usr holds the volume
        /// serial plus the DD setting) and fills the session with it and its caseta. False when no
        /// CPU holds this computer's key.
        /// </summary>
        internal static bool estaComputadora()
        {
            clsDispositivos d = new clsDispositivos();
            DataTable cpu = d.cpu(FrmED.GetHDDSerialNo() + ConfigurationManager.AppSettings["DD"]);
            if (cpu.Rows.Count == 0)
                return false;
            secion.cpu = Convert.ToInt64(cpu.Rows[0]["iddispositivo"]);
            secion.caseta = Convert.ToInt32(cpu.Rows[0]["padre"]);
            secion.estaip = cpu.Rows[0]["ip"].ToString();
            DataTable caseta = d.caseta(secion.caseta);
            secion.casetaPpal = caseta.Rows.Count > 0 && caseta.Rows[0]["pw"].ToString() == "1";
            secion.cpusCaseta = d.cpuDeCaseta().Rows.Cast<DataRow>().Select(r => r["ip"].ToString()).ToList();
            return true;
        }
    }
}
