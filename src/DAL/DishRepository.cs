/*
 * Reads and writes dishes and dish categories in PostgreSQL for the rest of the program. Each
 * public method opens its own connection from Database.GetConnection, runs parameterised SQL and
 * disposes everything before returning, so no state is kept between calls. Rows read by GetAll and
 * GetById both pass through MapDish, which relies on the two SELECT lists having the same column
 * order. Delete picks between hiding a dish and removing it, depending on whether any order line
 * points to it.
 */
using Npgsql;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using RestaurantApp.Models;

namespace RestaurantApp.DAL
{
    public class DishRepository
    {
        /// <summary>
        /// Builds the query from the filters that are set: an empty or whitespace search, a
        /// categoryId of 0 or less, or a null available each drops its filter, so GetAll() with no
        /// arguments returns every dish, sorted by category name and then by dish name.
        /// </summary>
        public List<Dish> GetAll(string search = "", int categoryId = 0, bool? available = null)
        {
            var list = new List<Dish>();
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                // The WHERE 1=1 lets each optional condition below be appended as " AND ..."
                // without tracking whether it is the first one.
                string sql = @"SELECT d.dish_id, d.category_id, dc.name as cat_name,
                                   d.name, d.description, d.price, d.weight_g,
                                   d.cook_time_min, d.is_available
                            FROM dish d
                            JOIN dish_category dc ON dc.category_id = d.category_id
                            WHERE 1=1 ";
                if (!string.IsNullOrWhiteSpace(search))
                    sql += " AND (LOWER(d.name) LIKE LOWER(@search) OR LOWER(d.description) LIKE LOWER(@search))";
                if (categoryId > 0)
                    sql += " AND d.category_id = @cat";
                if (available.HasValue)
                    sql += " AND d.is_available = @avail";
                sql += " ORDER BY dc.name, d.name";

                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    // Each parameter is added under exactly the same test as its SQL fragment
                    // above; if one test is changed without the other, the command ends up with a
                    // placeholder that has no value, or with a value that has no placeholder.
                    if (!string.IsNullOrWhiteSpace(search))
                        cmd.Parameters.AddWithValue("search", "%" + search + "%");
                    if (categoryId > 0)
                        cmd.Parameters.AddWithValue("cat", categoryId);
                    if (available.HasValue)
                        cmd.Parameters.AddWithValue("avail", available.Value);

                    using (NpgsqlDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                            list.Add(MapDish(r));
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the mapped dish for the first row, or null when no dish has this id.
        /// </summary>
        public Dish GetById(int id)
        {
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = @"SELECT d.dish_id, d.category_id, dc.name, d.name, d.description,
                         d.price, d.weight_g, d.cook_time_min, d.is_available
                  FROM dish d JOIN dish_category dc ON dc.category_id=d.category_id
                  WHERE d.dish_id=@id";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("id", id);
                    using (NpgsqlDataReader r = cmd.ExecuteReader())
                        if (r.Read()) return MapDish(r);
                }
            }
            return null;
        }

        /// <summary>
        /// A null Description, WeightG or CookTimeMin is written as SQL NULL; dish_id is not in the
        /// column list, so the database assigns it.
        /// </summary>
        public void Insert(Dish d)
        {
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = @"INSERT INTO dish(category_id, name, description, price, weight_g, cook_time_min, is_available)
          VALUES(@cat, @name, @desc, @price, @w, @ct, @avail)";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("cat", d.CategoryId);
                    cmd.Parameters.AddWithValue("name", d.Name);
                    cmd.Parameters.AddWithValue("desc", (object)d.Description ?? System.DBNull.Value);
                    cmd.Parameters.AddWithValue("price", d.Price);
                    cmd.Parameters.AddWithValue("w", d.WeightG.HasValue ? (object)d.WeightG.Value : System.DBNull.Value);
                    cmd.Parameters.AddWithValue("ct", d.CookTimeMin.HasValue ? (object)d.CookTimeMin.Value : System.DBNull.Value);
                    cmd.Parameters.AddWithValue("avail", d.IsAvailable);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Writes every column from the object, keyed by DishId; if no dish has that id the UPDATE
        /// changes zero rows and no error is raised.
        /// </summary>
        public void Update(Dish d)
        {
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = @"UPDATE dish SET category_id=@cat,name=@name,description=@desc,price=@price,
                  weight_g=@w,cook_time_min=@ct,is_available=@avail WHERE dish_id=@id";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("id", d.DishId);
                    cmd.Parameters.AddWithValue("cat", d.CategoryId);
                    cmd.Parameters.AddWithValue("name", d.Name);
                    cmd.Parameters.AddWithValue("desc", (object)d.Description ?? System.DBNull.Value);
                    cmd.Parameters.AddWithValue("price", d.Price);
                    cmd.Parameters.AddWithValue("w", d.WeightG.HasValue ? (object)d.WeightG.Value : System.DBNull.Value);
                    cmd.Parameters.AddWithValue("ct", d.CookTimeMin.HasValue ? (object)d.CookTimeMin.Value : System.DBNull.Value);
                    cmd.Parameters.AddWithValue("avail", d.IsAvailable);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Dishes that appear in any order_item row are only marked unavailable, so existing order
        /// lines keep their reference; dishes never ordered are deleted outright. The count and the
        /// following statement run as separate commands on one connection.
        /// </summary>
        public void Delete(int id)
        {
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string checkSql = "SELECT COUNT(*) FROM order_item WHERE dish_id = @id";
                using (NpgsqlCommand checkCmd = new NpgsqlCommand(checkSql, conn))
                {
                    checkCmd.Parameters.AddWithValue("id", id);
                    long usageCount = (long)checkCmd.ExecuteScalar();

                    if (usageCount > 0)
                    {
                        string softDelSql = "UPDATE dish SET is_available = false WHERE dish_id = @id";
                        using (NpgsqlCommand softCmd = new NpgsqlCommand(softDelSql, conn))
                        {
                            softCmd.Parameters.AddWithValue("id", id);
                            softCmd.ExecuteNonQuery();
                        }
                        // The notice is shown from inside the data layer and blocks until the user
                        // closes it; the method returns nothing, so callers cannot tell from the
                        // result which branch ran.
                        MessageBox.Show("Блюдо используется в заказах. Оно помечено как недоступное.",
                                    "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        string hardDelSql = "DELETE FROM dish WHERE dish_id = @id";
                        using (NpgsqlCommand hardCmd = new NpgsqlCommand(hardDelSql, conn))
                        {
                            hardCmd.Parameters.AddWithValue("id", id);
                            hardCmd.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a DataTable with category_id and name columns, ordered by name.
        /// </summary>
        public DataTable GetCategories()
        {
            var dt = new DataTable();
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = "SELECT category_id, name FROM dish_category ORDER BY name";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                    using (NpgsqlDataAdapter a = new NpgsqlDataAdapter(cmd)) a.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Reads columns by position, so it depends on the column order of the SELECTs in GetAll
        /// and GetById. A NULL description becomes "", so a dish read and then passed to Update
        /// stores "" instead of NULL; missing weight or cook time stay null.
        /// </summary>
        private Dish MapDish(NpgsqlDataReader r) => new Dish
        {
            DishId = r.GetInt32(0),
            CategoryId = r.GetInt32(1),
            CategoryName = r.GetString(2),
            Name = r.GetString(3),
            Description = r.IsDBNull(4) ? "" : r.GetString(4),
            Price = r.GetDecimal(5),
            WeightG = r.IsDBNull(6) ? (int?)null : r.GetInt32(6),
            CookTimeMin = r.IsDBNull(7) ? (int?)null : r.GetInt32(7),
            IsAvailable = r.GetBoolean(8)
        };
    }
}
