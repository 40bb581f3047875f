/*
 * Runs read-only report queries against PostgreSQL and returns each result as a DataTable whose
 * column names come from the SQL aliases, so a caller can bind it directly. Four reports take an
 * inclusive date range and reduce both ends to the calendar day. The low-stock report takes no
 * range. Each method opens its own connection, command and adapter and disposes them when it
 * returns.
 */
using Npgsql; using System; using System.Data;

namespace RestaurantApp.DAL {
    public class ReportRepository {
        /// <summary>
        /// Groups payments by calendar day, newest first, with count, sum and average amount. Days
        /// without payments produce no row.
        /// </summary>
        public DataTable GetDailyRevenue(DateTime dateFrom, DateTime dateTo) {
            var dt = new DataTable();
            using var conn = Database.GetConnection();
            using var cmd  = new NpgsqlCommand(@"SELECT date(paid_at) as ""Дата"",
                         COUNT(*) as ""Платежей"",
                         SUM(amount) as ""Выручка (руб.)"",
                         AVG(amount) as ""Средний чек (руб.)""
                  FROM payment
                  WHERE paid_at::date BETWEEN @df AND @dt
                  GROUP BY date(paid_at) ORDER BY date(paid_at) DESC", conn);
            // Passing .Date drops the time part, and BETWEEN includes both ends, so a range
            // starting and ending on the same day returns that whole day.
            cmd.Parameters.AddWithValue("df", dateFrom.Date);
            cmd.Parameters.AddWithValue("dt", dateTo.Date);
            // The adapter runs the query and fills the table. Any rows and columns come only from
            // the SELECT list.
            using var da = new NpgsqlDataAdapter(cmd); da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Totals quantity and revenue per dish and category, most units sold first, e.g. 3 items
        /// at unit_price 250 add 750 to revenue.
        /// </summary>
        public DataTable GetDishSales(DateTime dateFrom, DateTime dateTo) {
            var dt = new DataTable();
            using var conn = Database.GetConnection();
            // Items with status cancelled are left out. The date filter uses the order's
            // opened_at, not a payment time. "order" is quoted because it is an SQL keyword.
            using var cmd  = new NpgsqlCommand(@"SELECT d.name as ""Блюдо"",
                         dc.name as ""Категория"",
                         SUM(oi.quantity) as ""Кол-во"",
                         SUM(oi.quantity*oi.unit_price) as ""Выручка (руб.)""
                  FROM order_item oi
                  JOIN dish d ON d.dish_id=oi.dish_id
                  JOIN dish_category dc ON dc.category_id=d.category_id
                  JOIN ""order"" o ON o.order_id=oi.order_id
                  WHERE oi.status NOT IN ('cancelled')
                    AND o.opened_at::date BETWEEN @df AND @dt
                  GROUP BY d.name, dc.name
                  ORDER BY SUM(oi.quantity) DESC", conn);
            cmd.Parameters.AddWithValue("df", dateFrom.Date);
            cmd.Parameters.AddWithValue("dt", dateTo.Date);
            using var da = new NpgsqlDataAdapter(cmd); da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Only closed orders count. COUNT(DISTINCT) keeps each order once per waiter even if the
        /// join repeated it, and rows are ranked by total amount.
        /// </summary>
        public DataTable GetWaiterStats(DateTime dateFrom, DateTime dateTo) {
            var dt = new DataTable();
            using var conn = Database.GetConnection();
            using var cmd  = new NpgsqlCommand(@"SELECT e.last_name||' '||e.first_name as ""Официант"",
                         COUNT(DISTINCT o.order_id) as ""Заказов"",
                         SUM(o.total_amount) as ""Сумма (руб.)"",
                         AVG(o.total_amount) as ""Средний заказ (руб.)""
                  FROM ""order"" o
                  JOIN employee e ON e.employee_id=o.employee_id
                  WHERE o.status='closed'
                    AND o.opened_at::date BETWEEN @df AND @dt
                  GROUP BY e.last_name, e.first_name
                  ORDER BY SUM(o.total_amount) DESC", conn);
            cmd.Parameters.AddWithValue("df", dateFrom.Date);
            cmd.Parameters.AddWithValue("dt", dateTo.Date);
            using var da = new NpgsqlDataAdapter(cmd); da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Splits payments by method and adds each method's share of the payment count.
        /// </summary>
        public DataTable GetPaymentMethods(DateTime dateFrom, DateTime dateTo) {
            var dt = new DataTable();
            using var conn = Database.GetConnection();
            // SUM(COUNT(*)) OVER() adds the per-method counts across all groups, so 3 cash
            // payments out of 4 give 100.0*3/4 = 75.0. The 100.0 keeps the division from being
            // integer.
            using var cmd  = new NpgsqlCommand(@"SELECT method as ""Способ оплаты"",
                         COUNT(*) as ""Кол-во"",
                         SUM(amount) as ""Сумма (руб.)"",
                         ROUND(100.0*COUNT(*)/SUM(COUNT(*)) OVER(),1) as ""%""
                  FROM payment
                  WHERE paid_at::date BETWEEN @df AND @dt
                  GROUP BY method ORDER BY SUM(amount) DESC", conn);
            cmd.Parameters.AddWithValue("df", dateFrom.Date);
            cmd.Parameters.AddWithValue("dt", dateTo.Date);
            using var da = new NpgsqlDataAdapter(cmd); da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Lists ingredients whose stock is strictly below their minimum.
        /// </summary>
        public DataTable GetLowStock() {
            var dt = new DataTable();
            using var conn = Database.GetConnection();
            // Sorting by stock_qty - min_stock ascending puts the largest shortfall first: stock 2
            // with minimum 10 (-8) comes before stock 9 with minimum 10 (-1). The left join plus
            // COALESCE gives '' for ingredients without a supplier.
            using var cmd  = new NpgsqlCommand(@"SELECT i.name as ""Ингредиент"",
                         i.unit as ""Ед. изм."",
                         i.stock_qty as ""Остаток"",
                         i.min_stock as ""Минимум"",
                         COALESCE(s.name,'') as ""Поставщик""
                  FROM ingredient i
                  LEFT JOIN supplier s ON s.supplier_id=i.supplier_id
                  WHERE i.stock_qty < i.min_stock
                  ORDER BY (i.stock_qty - i.min_stock)", conn);
            using var da = new NpgsqlDataAdapter(cmd); da.Fill(dt);
            return dt;
        }
    }
}
