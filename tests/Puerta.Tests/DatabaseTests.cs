/*
 * Checks the database layer against the test PostgreSQL database that DbTest and DbFixture
 * provide. It covers the schema version recorded at start-up, a user saved and read through its
 * stored function, and that every flow report query runs.
 */
using System;
using System.Data;
using Puerta.clase;
using Xunit;

namespace Puerta.Tests
{
    public class DatabaseTests : DbTest
    {
        [Fact]
        public void Start_upgrades_the_base_schema_to_version_15()
        {
            // The server device, tipo 1, must read 15 in conecta both before and after a second
            // actualizaBase call, so running the upgrade again leaves it unchanged.
            Assert.Equal(15L, Convert.ToInt64(DbFixture.Scalar("select conecta from dispositivo where tipo=1")));
            Assert.Equal("Servidor", DbFixture.Scalar("select fn_dispositivo(1::smallint)").ToString().Trim());
            Assert.Equal(0L, Convert.ToInt64(DbFixture.Scalar("select count(*) from condovive")));
            Program.actualizaBase();
            Assert.Equal(15L, Convert.ToInt64(DbFixture.Scalar("select conecta from dispositivo where tipo=1")));
        }

        [Fact]
        public void A_user_is_saved_and_read_back_through_its_stored_function()
        {
            // Built with 0, the user has no id yet, so graba stores a new row and returns its id,
            // which must be above 1.
            var u = new Usuario(0) { nombre = "guardia prueba", passw = "clave1", com = "turno noche", permiso = "10101010101010101" };
            long id = u.graba();
            Assert.True(id > 1);
            var leido = new Usuario(id);
            // The name comes back upper-cased, while the password and permission string keep their
            // case.
            Assert.Equal("GUARDIA PRUEBA", leido.nombre);
            Assert.Equal("clave1", leido.passw);
            Assert.Equal("10101010101010101", leido.permiso);
            leido.com = "turno dia";
            // Saving a user that already has an id returns that same id, and the changed remark is
            // read back upper-cased.
            Assert.Equal(id, leido.graba());
            Assert.Equal("TURNO DIA", new Usuario(id).com);
        }

        [Fact]
        public void Reports_whose_number_meets_the_next_word_run_on_PostgreSQL_15()
        {
            var r = new Reportes();
            DateTime fi = DateTime.Today.AddDays(-1), ff = DateTime.Today;
            // Each report gets yesterday and today as its range, with 5 as the last argument (1
            // for color). The check is only that each query runs and yields columns, not that rows
            // exist.
            DataTable[] tablas = {
                r.ltVisitaVFlujoCasa(fi, ff, 5), r.ltVisitaVFlujoCaseta(fi, ff, 5), r.ltVisitaPFlujoCasa(fi, ff, 5),
                r.ltVisitaPFlujoCaseta(fi, ff, 5), r.ltResidenteFlujoCasa(fi, ff, 5), r.ltTrabajadorFlujoCasa(fi, ff, 5),
                r.ltVisitaVFlujoTipoVeh(fi, ff, 5), r.ltVisitaVFlujoMarcaVeh(fi, ff, 5), r.ltVisitaVFlujoMotivo(fi, ff, 5),
                r.ltVisitaPFlujoMotivo(fi, ff, 5), r.ltVisitaVFlujoColor(fi, ff, 1), r.ltVisitaVFlujoAutorizado(fi, ff),
                r.ltVisitaVFlujoConductor(fi, ff, 5), r.ltVisitaPFlujoNombre(fi, ff, 5), r.ltResidenteFlujoNombre(fi, ff, 5) };
            foreach (DataTable t in tablas)
                Assert.True(t.Columns.Count > 0);
        }
    }
}
