using System.Configuration;

namespace Puerta
{
    /// <summary>
    /// The connection strings of the settings file: the main database, the one for long reports
    /// and the photo database.
    /// </summary>
    public static class dbCon
    {
        public static string dbPelmerel = ConfigurationManager.ConnectionStrings["dbPelmerel"].ConnectionString;
        public static string dbPelmerel2 = ConfigurationManager.ConnectionStrings["dbPelmerel2"].ConnectionString;
        public static string dbfotos = ConfigurationManager.ConnectionStrings["dbfotos"].ConnectionString;
    }
}
