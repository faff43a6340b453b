using System.Data;
using Puerta.clase;

namespace Puerta.Tests
{
    /// <summary>Rows written through the program's own classes, as its screens write them.</summary>
    public static class Datos
    {
        public static long Casa(string direccion)
        {
            var c = new casas { direccion = direccion, tel = "5550000", lote = "1", restriccion = "", email = "" };
            return c.graba();
        }

        /// <summary>A visiting vehicle with its driver, entering once to the house.</summary>
        public static vehiculo VisitaVehiculo(string placa, string conductor, long idcasa)
        {
            var v = new vehiculo(placa) { placa = placa, gafete = "", mencion = "" };
            v.graba(1);
            new Conductor().agrega(v.idvehiculo, conductor);
            DataTable c = v.ltConductores();
            var r = new visitav(0) { idcasa = idcasa, ocupantes = 1, idmotivo = 1, gafete = "", mensage = "" };
            r.idconductor = System.Convert.ToInt64(c.Rows[c.Rows.Count - 1]["idconductor"]);
            r.guarda(v.idvehiculo);
            return new vehiculo(placa);
        }
    }
}
