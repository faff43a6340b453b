// Stand-in for the CondoVive web service, which cannot be reached here: it answers
// GET /{cuenta}/{condominio}/api on this machine with the houses of that condominium and their
// debts, kept in a data file (cuentas.json), after checking the x-api-key header. Answers are one
// line, as APIJSONcondovive reads them: "hello" for an unknown account, {"error":"Wrong API Key"}
// for a wrong key.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CondoViveStub
{
    public class Servidor : IDisposable
    {
        private readonly HttpListener escucha = new HttpListener();
        private readonly JObject datos;

        public Servidor(string prefijo, string archivo)
        {
            datos = JObject.Parse(File.ReadAllText(archivo));
            escucha.Prefixes.Add(prefijo);
            escucha.Start();
            escucha.BeginGetContext(Atiende, null);
        }

        private void Atiende(IAsyncResult ar)
        {
            HttpListenerContext c;
            try { c = escucha.EndGetContext(ar); } catch (Exception) { return; }
            escucha.BeginGetContext(Atiende, null);
            byte[] cuerpo = Encoding.UTF8.GetBytes(Respuesta(c.Request.Url.AbsolutePath, c.Request.Headers["x-api-key"]) + "\n");
            c.Response.ContentType = "application/json";
            c.Response.OutputStream.Write(cuerpo, 0, cuerpo.Length);
            c.Response.Close();
        }

        private string Respuesta(string ruta, string clave)
        {
            string[] partes = ruta.Trim('/').Split('/');
            JObject cuenta = partes.Length == 3 && partes[2] == "api"
                ? datos["cuentas"].Cast<JObject>().FirstOrDefault(x => (string)x["cuenta"] == partes[0] && (string)x["condominio"] == partes[1])
                : null;
            if (cuenta == null)
                return "hello";
            if ((string)cuenta["apikey"] != clave)
                return "{\"error\":\"Wrong API Key\"}";
            return new JObject(new JProperty("condominium", new JObject(new JProperty("houses", cuenta["casas"])))).ToString(Formatting.None);
        }

        public void Dispose()
        {
            escucha.Close();
        }

        /// <summary>CondoVive.Stub.exe [prefix]: serves until the process ends.</summary>
        public static void Main(string[] args)
        {
            string prefijo = args.Length > 0 ? args[0] : "http://127.0.0.1:8085/";
            new Servidor(prefijo, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cuentas.json"));
            Console.WriteLine("CondoVive stand-in on " + prefijo);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
