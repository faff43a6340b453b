using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Puerta.clase;

namespace Puerta.Tests
{
    /// <summary>Rows written through the program's own classes, as its screens write them.</summary>
    public static class Datos
    {
        public static long Casa(string direccion, short caseta = 0)
        {
            var c = new casas { direccion = direccion, tel = "5550000", lote = "1", restriccion = "", email = "", caseta = caseta };
            return c.graba();
        }

        /// <summary>A photo of one colour, as a camera would hand it in.</summary>
        public static Bitmap Foto(Color c)
        {
            var b = new Bitmap(40, 30);
            using (var g = Graphics.FromImage(b)) g.Clear(c);
            return b;
        }

        /// <summary>Colours equal within what a photo stored as JPEG keeps.</summary>
        public class Parecido : IEqualityComparer<int>
        {
            public bool Equals(int a, int b)
            {
                Color x = Color.FromArgb(a), y = Color.FromArgb(b);
                return Math.Abs(x.R - y.R) < 16 && Math.Abs(x.G - y.G) < 16 && Math.Abs(x.B - y.B) < 16;
            }
            public int GetHashCode(int a) { return 0; }
        }

        static int tipo, marca, motivo;

        /// <summary>The catalogue item of the visits: a vehicle type, a make and a visit motive.</summary>
        public static int Motivo
        {
            get
            {
                if (motivo == 0)
                {
                    var c = new conceptos();
                    tipo = c.alta(6);
                    marca = c.alta(5);
                    motivo = c.alta(4);
                }
                return motivo;
            }
        }

        /// <summary>The gate the visits come through, as the signed-in computer's caseta.</summary>
        public static void Caseta()
        {
            if (secion.caseta == 0 || DbFixture.Scalar("select iddispositivo from dispositivo where iddispositivo=" + secion.caseta) == null)
                secion.caseta = (int)new clsDispositivos().graba(new disp { itipo = 2, padre = 1, nombre = "Caseta visitas", ip = "", usr = "", pw = "1" });
            if (secion.idusuario == 0) secion.idusuario = 1;
        }

        /// <summary>A visiting vehicle with its driver, entering once to the house.</summary>
        public static vehiculo VisitaVehiculo(string placa, string conductor, long idcasa, string gafete = "")
        {
            Caseta();
            int m = Motivo;
            var v = new vehiculo(placa) { placa = placa, gafete = "", mencion = "", idtipo = tipo, idmarca = marca };
            v.graba(1);
            new Conductor().agrega(v.idvehiculo, conductor);
            DataTable c = v.ltConductores();
            var r = new visitav(0) { idcasa = idcasa, ocupantes = 1, idmotivo = m, atributo = 1, gafete = gafete, mensage = "" };
            r.idconductor = System.Convert.ToInt64(c.Rows[c.Rows.Count - 1]["idconductor"]);
            r.guarda(v.idvehiculo);
            // The vehicle keeps its last visit.
            v.idregistro = r.idregistro;
            v.graba(1);
            return new vehiculo(placa);
        }
    }
}
