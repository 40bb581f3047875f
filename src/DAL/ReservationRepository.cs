/*
 * Reads and writes table reservations, moving data between reservation rows and the Reservation
 * model. GetAll builds its SQL and its parameter list from the same optional filters and turns
 * each row into a model through MapRes. Insert and Update write the editable columns, changing
 * null ids and empty notes to database NULL. Delete does not remove rows. It sets their status to
 * cancelled.
 */
using Npgsql;
using RestaurantApp.Models;
using System;
using System.Collections.Generic;

namespace RestaurantApp.DAL {
    public class ReservationRepository {
        /// <summary>
        /// Returns at most 500 reservations, newest reserved_at first. An empty status or "Все"
        /// skips the status filter, and a null date skips that bound.
        /// </summary>
        public List<Reservation> GetAll(string statusFilter = "", DateTime? dateFrom = null, DateTime? dateTo = null) {
            var list = new List<Reservation>();
            using var conn = Database.GetConnection();
            // WHERE 1=1 lets each filter below be added as an " AND ..." clause, whether or not
            // another filter came before it. Left joins with COALESCE give '' when the client or
            // employee is missing, so MapRes can read those columns as strings.
            var sql = @"SELECT r.reservation_id, r.table_id,
                           h.name||' стол №'||dt.table_number as table_info,
                           r.client_id, COALESCE(c.last_name||' '||c.first_name,'') as client_name,
                           r.employee_id, COALESCE(e.last_name||' '||e.first_name,'') as emp_name,
                           r.reserved_at, r.duration_min, r.guests_count,
                           r.status, r.notes, r.created_at
                    FROM reservation r
                    JOIN dining_table dt ON dt.table_id = r.table_id
                    JOIN hall h ON h.hall_id = dt.hall_id
                    LEFT JOIN client c ON c.client_id = r.client_id
                    LEFT JOIN employee e ON e.employee_id = r.employee_id
                    WHERE 1=1 ";
            // Each condition here is checked again when the parameters are added. Both must stay
            // the same, or the SQL will name a parameter that was never supplied.
            if (!string.IsNullOrWhiteSpace(statusFilter) && statusFilter != "Все") sql += " AND r.status = @st";
            if (dateFrom.HasValue) sql += " AND r.reserved_at >= @df";
            // The bounds are compared against the full timestamp, so a dateTo at midnight leaves
            // out any reservation later that same day.
            if (dateTo.HasValue)   sql += " AND r.reserved_at <= @dt";
            sql += " ORDER BY r.reserved_at DESC LIMIT 500";
            using var cmd = new NpgsqlCommand(sql, conn);
            if (!string.IsNullOrWhiteSpace(statusFilter) && statusFilter != "Все") cmd.Parameters.AddWithValue("st", statusFilter);
            if (dateFrom.HasValue) cmd.Parameters.AddWithValue("df", dateFrom.Value);
            if (dateTo.HasValue)   cmd.Parameters.AddWithValue("dt", dateTo.Value);
            using var r = cmd.ExecuteReader();
            while (r.Read()) list.Add(MapRes(r));
            return list;
        }

        /// <summary>
        /// Adds a new row. reservation_id and created_at are not in the column list, and TableInfo,
        /// ClientName and EmployeeName are not written.
        /// </summary>
        public void Insert(Reservation res) {
            using var conn = Database.GetConnection();
            using var cmd = new NpgsqlCommand(
                @"INSERT INTO reservation(table_id, client_id, employee_id, reserved_at, duration_min, guests_count, status, notes)
          VALUES(@t, @c, @e, @ra, @dur, @g, @st, @n)", conn);
            cmd.Parameters.AddWithValue("t",   res.TableId);
            // A null ClientId or EmployeeId is sent as DBNull.Value, which stores SQL NULL.
            cmd.Parameters.AddWithValue("c",   res.ClientId.HasValue ? (object)res.ClientId.Value : DBNull.Value);
            cmd.Parameters.AddWithValue("e",   res.EmployeeId.HasValue ? (object)res.EmployeeId.Value : DBNull.Value);
            cmd.Parameters.AddWithValue("ra",  res.ReservedAt);
            cmd.Parameters.AddWithValue("dur", res.DurationMin);
            cmd.Parameters.AddWithValue("g",   res.GuestsCount);
            cmd.Parameters.AddWithValue("st",  res.Status);
            // Empty or null notes become NULL. MapRes turns NULL back into "".
            cmd.Parameters.AddWithValue("n",   string.IsNullOrEmpty(res.Notes) ? (object)DBNull.Value : res.Notes);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Overwrites every editable column of the row with this ReservationId, so a null ClientId
        /// clears an existing client. If no row has that id, nothing changes and no error is
        /// raised.
        /// </summary>
        public void Update(Reservation res) {
            using var conn = Database.GetConnection();
            using var cmd = new NpgsqlCommand(
                @"UPDATE reservation SET table_id=@t, client_id=@c, employee_id=@e, 
          reserved_at=@ra, duration_min=@dur, guests_count=@g, 
          status=@st, notes=@n
          WHERE reservation_id=@id", conn);
            cmd.Parameters.AddWithValue("id",  res.ReservationId);
            cmd.Parameters.AddWithValue("t",   res.TableId);
            cmd.Parameters.AddWithValue("c",   res.ClientId.HasValue ? (object)res.ClientId.Value : DBNull.Value);
            cmd.Parameters.AddWithValue("e",   res.EmployeeId.HasValue ? (object)res.EmployeeId.Value : DBNull.Value);
            cmd.Parameters.AddWithValue("ra",  res.ReservedAt);
            cmd.Parameters.AddWithValue("dur", res.DurationMin);
            cmd.Parameters.AddWithValue("g",   res.GuestsCount);
            cmd.Parameters.AddWithValue("st",  res.Status);
            cmd.Parameters.AddWithValue("n",   string.IsNullOrEmpty(res.Notes) ? (object)DBNull.Value : res.Notes);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Marks the row cancelled and keeps it, so GetAll still returns it unless it filters on a
        /// different status.
        /// </summary>
        public void Delete(int id) {
            using var conn = Database.GetConnection();
            using var cmd = new NpgsqlCommand("UPDATE reservation SET status = 'cancelled' WHERE reservation_id = @id", conn);
            cmd.Parameters.AddWithValue("id", id);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Adds the same parameter names and the same NULL rules as Insert and Update.
        /// </summary>
        private void SetParams(NpgsqlCommand cmd, Reservation res) {
            cmd.Parameters.AddWithValue("t", res.TableId);
            cmd.Parameters.AddWithValue("c", res.ClientId.HasValue ? (object)res.ClientId.Value : DBNull.Value);
            cmd.Parameters.AddWithValue("e", res.EmployeeId.HasValue ? (object)res.EmployeeId.Value : DBNull.Value);
            cmd.Parameters.AddWithValue("ra", res.ReservedAt);
            cmd.Parameters.AddWithValue("dur", res.DurationMin);
            cmd.Parameters.AddWithValue("g", res.GuestsCount);
            cmd.Parameters.AddWithValue("st", res.Status);
            cmd.Parameters.AddWithValue("n", string.IsNullOrEmpty(res.Notes) ? (object)DBNull.Value : res.Notes);
        }

        /// <summary>
        /// Builds a Reservation from a reader row in GetAll's column order. Nullable ids become
        /// null, and NULL notes become "".
        /// </summary>
        private Reservation MapRes(NpgsqlDataReader r) => new Reservation {
            ReservationId = r.GetInt32(0), TableId = r.GetInt32(1), TableInfo = r.GetString(2),
            ClientId = r.IsDBNull(3) ? null : r.GetInt32(3), ClientName = r.GetString(4),
            EmployeeId = r.IsDBNull(5) ? null : r.GetInt32(5), EmployeeName = r.GetString(6),
            ReservedAt = r.GetDateTime(7), DurationMin = r.GetInt32(8), GuestsCount = r.GetInt32(9),
            Status = r.GetString(10), Notes = r.IsDBNull(11) ? "" : r.GetString(11), CreatedAt = r.GetDateTime(12)
        };
    }
}
