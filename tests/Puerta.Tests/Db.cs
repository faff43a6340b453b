using System;
using System.Globalization;
using System.Threading;
using Puerta.clase;
using Xunit;

namespace Puerta.Tests
{
    /// <summary>
    /// The test database (scripts/test.sh loads the base schema into a throwaway cluster), brought
    /// up to date once by the program's own start step. Tests that use it run one at a time.
    /// </summary>
    public class DbFixture
    {
        public DbFixture()
        {
            DbTest.Cultura();
            Program.actualizaBase();
        }

        public static object Scalar(string sql)
        {
            var b = new Basedb();
            var dt = b.dtq(sql, "test");
            return dt.Rows.Count > 0 ? dt.Rows[0][0] : null;
        }
    }

    /// <summary>Base of the tests on the database: the program's culture, as Program.Main sets it.</summary>
    [Collection("db")]
    public abstract class DbTest
    {
        protected DbTest()
        {
            Cultura();
            Ui.TomaSalida();
        }

        public static void Cultura()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");
        }
    }

    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<DbFixture> { }
}
