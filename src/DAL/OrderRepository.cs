/*
 * Manages restaurant orders, their line items, payments and the list of tables in PostgreSQL. Each
 * method opens and disposes its own connection and runs a single parameterised statement. An order
 * is created with InsertOrder, which returns the new id that AddItem and AddPayment then take as
 * their order reference. Status changes go through UpdateOrderStatus and UpdateItemStatus, and
 * item removal is a status change rather than a delete. GetAll joins tables, halls, employees and
 * optional clients to build display text that MapOrder reads by column position.
 */
using Npgsql;
using System.Collections.Generic;
using System.Data;
using RestaurantApp.Models;

namespace RestaurantApp.DAL
{
    public class OrderRepository
    {
        /// <summary>
        /// Returns at most 500 orders, newest first by opened_at, optionally filtered by exact
        /// status and by a search term.
        /// </summary>
        public List<Order> GetAll(string statusFilter = "", string search = "")
        {
            var list = new List<Order>();
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = @"SELECT o.order_id, o.table_id,
                           h.name||' стол №'||dt.table_number as table_info,
                           o.employee_id,
                           e.last_name||' '||e.first_name as emp_name,
                           o.client_id,
                           COALESCE(c.last_name||' '||c.first_name, '') as client_name,
                           o.opened_at, o.closed_at, o.status,
                           o.discount_pct, o.total_amount
                    FROM ""order"" o
                    JOIN dining_table dt ON dt.table_id = o.table_id
                    JOIN hall h ON h.hall_id = dt.hall_id
                    JOIN employee e ON e.employee_id = o.employee_id
                    LEFT JOIN client c ON c.client_id = o.client_id
                    WHERE 1=1 ";
                // The status "Все" is treated the same as an empty filter: no status condition is
                // added.
                if (!string.IsNullOrWhiteSpace(statusFilter) && statusFilter != "Все")
                    sql += " AND o.status = @st";
                if (!string.IsNullOrWhiteSpace(search))
                    sql += " AND (CAST(o.order_id AS TEXT) LIKE @s OR LOWER(e.last_name) LIKE LOWER(@s) OR LOWER(c.last_name) LIKE LOWER(@s))";
                sql += " ORDER BY o.opened_at DESC LIMIT 500";

                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    if (!string.IsNullOrWhiteSpace(statusFilter) && statusFilter != "Все")
                        cmd.Parameters.AddWithValue("st", statusFilter);
                    if (!string.IsNullOrWhiteSpace(search))
                        cmd.Parameters.AddWithValue("s", "%" + search + "%");
                    using (NpgsqlDataReader r = cmd.ExecuteReader())
                        while (r.Read()) list.Add(MapOrder(r));
                }
            }
            return list;
        }

        /// <summary>
        /// Returns every line of the order in insertion order, including lines whose status is
        /// 'cancelled'.
        /// </summary>
        public List<OrderItem> GetItems(int orderId)
        {
            var list = new List<OrderItem>();
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = @"SELECT oi.order_item_id,oi.order_id,oi.dish_id,d.name,
                         oi.quantity,oi.unit_price,oi.notes,oi.status
                  FROM order_item oi JOIN dish d ON d.dish_id=oi.dish_id
                  WHERE oi.order_id=@id ORDER BY oi.order_item_id";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("id", orderId);
                    using (NpgsqlDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                            list.Add(new OrderItem
                            {
                                OrderItemId = r.GetInt32(0),
                                OrderId = r.GetInt32(1),
                                DishId = r.GetInt32(2),
                                DishName = r.GetString(3),
                                Quantity = r.GetInt32(4),
                                UnitPrice = r.GetDecimal(5),
                                Notes = r.IsDBNull(6) ? "" : r.GetString(6),
                                Status = r.GetString(7)
                            });
                }
            }
            return list;
        }

        /// <summary>
        /// Creates the order with status 'open' and total 0, writing a null ClientId as SQL NULL,
        /// and returns the id the database produced via RETURNING.
        /// </summary>
        public int InsertOrder(Order o)
        {
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = @"INSERT INTO ""order""(table_id,employee_id,client_id,status,discount_pct,total_amount)
                  VALUES(@t,@e,@c,'open',@d,0) RETURNING order_id";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("t", o.TableId);
                    cmd.Parameters.AddWithValue("e", o.EmployeeId);
                    cmd.Parameters.AddWithValue("c", o.ClientId.HasValue ? (object)o.ClientId.Value : System.DBNull.Value);
                    cmd.Parameters.AddWithValue("d", o.DiscountPct);
                    // The unboxing cast requires the returned order_id to come back as a 32-bit
                    // integer.
                    return (int)cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// New lines always start with status 'ordered'. The unit price comes from the caller, not
        /// from the dish row, and an empty or null note is stored as NULL.
        /// </summary>
        public void AddItem(OrderItem item)
        {
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = @"INSERT INTO order_item(order_id,dish_id,quantity,unit_price,notes,status)
                  VALUES(@o,@d,@q,@p,@n,'ordered')";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("o", item.OrderId);
                    cmd.Parameters.AddWithValue("d", item.DishId);
                    cmd.Parameters.AddWithValue("q", item.Quantity);
                    cmd.Parameters.AddWithValue("p", item.UnitPrice);
                    cmd.Parameters.AddWithValue("n", string.IsNullOrEmpty(item.Notes) ? System.DBNull.Value : (object)item.Notes);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Sets the status and stamps closed_at with NOW() only when the new status is 'closed' or
        /// 'cancelled'; any other status leaves closed_at unchanged.
        /// </summary>
        public void UpdateOrderStatus(int orderId, string status)
        {
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                // The single @s parameter is used twice; closing an order that is already closed
                // sets closed_at again to the time of the second call.
                string sql = @"UPDATE ""order"" SET status=@s, closed_at=CASE WHEN @s IN ('closed','cancelled') THEN NOW() ELSE closed_at END
                  WHERE order_id=@id";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("s", status);
                    cmd.Parameters.AddWithValue("id", orderId);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void UpdateItemStatus(int itemId, string status)
        {
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = "UPDATE order_item SET status=@s WHERE order_item_id=@id";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("s", status);
                    cmd.Parameters.AddWithValue("id", itemId);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Keeps the row and only sets its status to 'cancelled', so GetItems still returns it.
        /// </summary>
        public void DeleteItem(int itemId)
        {
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = "UPDATE order_item SET status='cancelled' WHERE order_item_id=@id";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("id", itemId);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Inserts one payment row; it does not change the order's status or total.
        /// </summary>
        public void AddPayment(int orderId, decimal amount, string method)
        {
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = "INSERT INTO payment(order_id,amount,method) VALUES(@o,@a,@m)";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("o", orderId);
                    cmd.Parameters.AddWithValue("a", amount);
                    cmd.Parameters.AddWithValue("m", method);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Lists only active tables, ordered by hall and table number, with an info column that
        /// joins the hall name, table number and seat count into one display string.
        /// </summary>
        public DataTable GetTables()
        {
            var dt = new DataTable();
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = @"SELECT dt.table_id, h.name||' — стол №'||dt.table_number||' ('||dt.seats||' мест)' as info
                  FROM dining_table dt JOIN hall h ON h.hall_id=dt.hall_id
                  WHERE dt.is_active=true ORDER BY h.name, dt.table_number";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                    using (NpgsqlDataAdapter a = new NpgsqlDataAdapter(cmd)) a.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Reads by column position in GetAll's SELECT order; a null client id or closed_at stays
        /// null, and a NULL total_amount becomes 0.
        /// </summary>
        private Order MapOrder(NpgsqlDataReader r) => new Order
        {
            OrderId = r.GetInt32(0),
            TableId = r.GetInt32(1),
            TableInfo = r.GetString(2),
            EmployeeId = r.GetInt32(3),
            EmployeeName = r.GetString(4),
            ClientId = r.IsDBNull(5) ? (int?)null : r.GetInt32(5),
            ClientName = r.GetString(6),
            OpenedAt = r.GetDateTime(7),
            ClosedAt = r.IsDBNull(8) ? (System.DateTime?)null : r.GetDateTime(8),
            Status = r.GetString(9),
            DiscountPct = r.GetDecimal(10),
            TotalAmount = r.IsDBNull(11) ? 0 : r.GetDecimal(11)
        };
    }
}
