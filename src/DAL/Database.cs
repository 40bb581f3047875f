using Npgsql;
using System.Configuration;

namespace RestaurantApp.DAL
{
    /// <summary>
    /// Hands out connections to the database named by the "RestaurantDb" connection string in
    /// App.config. The connection comes back already open; the caller disposes it.
    /// </summary>
    public static class Database
    {
        public static NpgsqlConnection GetConnection()
        {
            var conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["RestaurantDb"].ConnectionString);
            conn.Open();
            return conn;
        }
    }
}
