using Npgsql;
using System.Data;

namespace RestaurantApp.DAL
{
    /// <summary>
    /// Repository for guests; each call opens and disposes its own connection.
    /// </summary>
    public class ClientRepository
    {
        /// <summary>
        /// Client list ordered by name, as a DataTable for binding.
        /// </summary>
        public DataTable GetClients()
        {
            var dt = new DataTable();
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = "SELECT client_id, last_name||' '||first_name as name FROM client ORDER BY last_name, first_name";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                    using (NpgsqlDataAdapter a = new NpgsqlDataAdapter(cmd)) a.Fill(dt);
            }
            return dt;
        }
    }
}
