/*
 * Reads and writes employees and positions in PostgreSQL. Each method opens and disposes its own
 * connection, and the reading methods pass rows through MapEmployee while Insert and Update share
 * SetParams for the common parameters. Employees are never removed: Delete only clears the active
 * flag, so later reads filter on is_active instead.
 */
using Npgsql;
using System.Collections.Generic;
using System.Data;
using RestaurantApp.Models;

namespace RestaurantApp.DAL
{
    public class EmployeeRepository
    {
        /// <summary>
        /// An empty search and a null active each drop their filter; results are ordered by last
        /// name, then first name.
        /// </summary>
        public List<Employee> GetAll(string search = "", bool? active = null)
        {
            var list = new List<Employee>();
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = @"SELECT e.employee_id,e.position_id,p.title,
                                   e.first_name,e.last_name,e.middle_name,
                                   e.phone,e.email,e.hire_date,e.salary,e.is_active
                            FROM employee e JOIN position p ON p.position_id=e.position_id
                            WHERE 1=1 ";
                if (!string.IsNullOrWhiteSpace(search))
                    sql += " AND (LOWER(e.last_name) LIKE LOWER(@s) OR LOWER(e.first_name) LIKE LOWER(@s) OR e.phone LIKE @s)";
                if (active.HasValue) sql += " AND e.is_active=@a";
                sql += " ORDER BY e.last_name, e.first_name";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    if (!string.IsNullOrWhiteSpace(search))
                        cmd.Parameters.AddWithValue("s", "%" + search + "%");
                    if (active.HasValue) cmd.Parameters.AddWithValue("a", active.Value);
                    using (NpgsqlDataReader r = cmd.ExecuteReader())
                        while (r.Read()) list.Add(MapEmployee(r));
                }
            }
            return list;
        }
        /// <summary>
        /// All column values come from SetParams; employee_id is not listed, so the database
        /// assigns it.
        /// </summary>
        public void Insert(Employee e)
        {
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql =
                  @"INSERT INTO employee(position_id,first_name,last_name,middle_name,phone,email,hire_date,salary,is_active)
                  VALUES(@p,@fn,@ln,@mn,@ph,@em,@hd,@sal,@act)";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    SetParams(cmd, e);
                    cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// The id is added before SetParams, but because parameters are matched by name, the order
        /// in which they are added does not matter.
        /// </summary>
        public void Update(Employee e)
        {
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql =
                  @"UPDATE employee SET position_id=@p,first_name=@fn,last_name=@ln,middle_name=@mn,
                  phone=@ph,email=@em,hire_date=@hd,salary=@sal,is_active=@act
                  WHERE employee_id=@id";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("id", e.EmployeeId);
                    SetParams(cmd, e);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Only sets is_active to false, so the row and its references stay in place; GetAll with
        /// active set to true and GetWaiters no longer return it.
        /// </summary>
        public void Delete(int id)
        {
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = "UPDATE employee SET is_active=false WHERE employee_id=@id";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("id", id);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public DataTable GetPositions()
        {
            var dt = new DataTable();
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = "SELECT position_id, title FROM position ORDER BY title";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                    using (NpgsqlDataAdapter a = new NpgsqlDataAdapter(cmd)) a.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Returns every active employee whatever the position, ordered by last name only, using
        /// the same column layout so MapEmployee can read it.
        /// </summary>
        public List<Employee> GetWaiters()
        {
            var list = new List<Employee>();
            using (NpgsqlConnection conn = Database.GetConnection())
            {
                string sql = @"SELECT e.employee_id,e.position_id,p.title,e.first_name,e.last_name,e.middle_name,
                         e.phone,e.email,e.hire_date,e.salary,e.is_active
                  FROM employee e JOIN position p ON p.position_id=e.position_id
                  WHERE e.is_active=true ORDER BY e.last_name";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                using (NpgsqlDataReader r = cmd.ExecuteReader())
                    while (r.Read()) list.Add(MapEmployee(r));
            }
            return list;
        }

        /// <summary>
        /// Null or empty middle name, phone and email are stored as SQL NULL, and MapEmployee turns
        /// NULL back into "", so an employee round-trips through the database with the same empty
        /// strings.
        /// </summary>
        private void SetParams(NpgsqlCommand cmd, Employee e)
        {
            cmd.Parameters.AddWithValue("p", e.PositionId);
            cmd.Parameters.AddWithValue("fn", e.FirstName);
            cmd.Parameters.AddWithValue("ln", e.LastName);
            cmd.Parameters.AddWithValue("mn", string.IsNullOrEmpty(e.MiddleName) ? System.DBNull.Value : (object)e.MiddleName);
            cmd.Parameters.AddWithValue("ph", string.IsNullOrEmpty(e.Phone) ? System.DBNull.Value : (object)e.Phone);
            cmd.Parameters.AddWithValue("em", string.IsNullOrEmpty(e.Email) ? System.DBNull.Value : (object)e.Email);
            cmd.Parameters.AddWithValue("hd", e.HireDate);
            cmd.Parameters.AddWithValue("sal", e.Salary);
            cmd.Parameters.AddWithValue("act", e.IsActive);
        }

        /// <summary>
        /// Reads columns by position and depends on the SELECT order in GetAll and GetWaiters; the
        /// nullable text columns become "" rather than null.
        /// </summary>
        private Employee MapEmployee(NpgsqlDataReader r) => new Employee
        {
            EmployeeId = r.GetInt32(0),
            PositionId = r.GetInt32(1),
            PositionTitle = r.GetString(2),
            FirstName = r.GetString(3),
            LastName = r.GetString(4),
            MiddleName = r.IsDBNull(5) ? "" : r.GetString(5),
            Phone = r.IsDBNull(6) ? "" : r.GetString(6),
            Email = r.IsDBNull(7) ? "" : r.GetString(7),
            HireDate = r.GetDateTime(8),
            Salary = r.GetDecimal(9),
            IsActive = r.GetBoolean(10)
        };
    }
}
