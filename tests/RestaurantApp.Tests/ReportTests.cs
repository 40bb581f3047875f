/*
 * Checks the report queries of ReportRepository, and the ReportForm grids that show them, against
 * rows each test makes for itself through Db and OrderRepository. Most tests put their data on a
 * Db.FreeDay day and query only that day. Tagged names let them pick out their own rows. The
 * helpers below rewrite opened_at and paid_at with direct SQL after the repositories have made the
 * rows, since AddPayment takes no time argument.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RestaurantApp.DAL;
using Xunit;

namespace RestaurantApp.Tests
{
    public class ReportTests : ScreenTest
    {
        private readonly ReportRepository reports = new ReportRepository();
        private readonly OrderRepository orders = new OrderRepository();

        /// <summary>
        /// Equals compares boxed values, so the value's type must match the column's: a count is
        /// matched as 3L, and an int 3 would find nothing.
        /// </summary>
        private static DataRow[] Rows(DataTable table, string column, object value) =>
            table.Rows.Cast<DataRow>().Where(r => Equals(r[column], value)).ToArray();

        private static void NewIngredient(string name, decimal stock, decimal minimum) =>
            Db.Exec("INSERT INTO ingredient(name, unit, stock_qty, min_stock) VALUES(@p0, 'кг', @p1, @p2)", name, stock, minimum);

        /// <summary>An order of the given waiter (or a new one) opened on the day given.</summary>
        private static int OrderOn(DateTime day, Models.Employee waiter = null)
        {
            int orderId = Db.NewOrder(waiter);
            // Noon sets the order well inside the given day, away from both of its edges.
            Db.Exec("UPDATE \"order\" SET opened_at = @p0 WHERE order_id = @p1", day.AddHours(12), orderId);
            return orderId;
        }

        private void Pay(int orderId, decimal amount, string method, DateTime at)
        {
            orders.AddPayment(orderId, amount, method);
            // Rewrites paid_at of every payment on the order, so each Pay call here uses a fresh
            // order with a single payment.
            Db.Exec("UPDATE payment SET paid_at = @p0 WHERE order_id = @p1", at, orderId);
        }

        [Fact]
        public void ReportFormShowsThePaymentDishWaiterAndLowIngredient()
        {
            var waiter = Db.NewEmployee();
            var dish = Db.NewDish(120);
            int orderId = Db.NewOrder(waiter);
            Db.AddLine(orderId, dish, 3);
            orders.AddPayment(orderId, 360, "card");
            orders.UpdateOrderStatus(orderId, "closed");
            string ingredient = Db.Tag();
            NewIngredient(ingredient, 1, 5);

            // The form is shown before its grids are read, and by then each grid's DataSource is
            // expected to be a DataTable.
            var form = Shown(new ReportForm());

            DataTable Grid(string name) => (DataTable)Get<DataGridView>(form, name).DataSource;
            Assert.Empty(Messages);
            // Nothing is backdated, so the data falls on today, and a single row for today shows
            // revenue is grouped by date.
            Assert.Single(Rows(Grid("dgvRevenue"), "Дата", DateTime.Today));
            Assert.Equal(3L, Rows(Grid("dgvDishSales"), "Блюдо", dish.Name).Single()["Кол-во"]);
            // The waiter column joins the last name with the first name "Иван" that Db.NewEmployee
            // sets. 360 is 3 × 120.
            Assert.Equal(360m, Rows(Grid("dgvWaiterStats"), "Официант", waiter.LastName + " Иван").Single()["Сумма (руб.)"]);
            Assert.Single(Rows(Grid("dgvPaymentMethods"), "Способ оплаты", "card"));
            Assert.Single(Rows(Grid("dgvLowStock"), "Ингредиент", ingredient));
            Get<TabControl>(form, "tabControl").SelectedTab = Get<TabPage>(form, "tabLowStock");
            var refresh = Get<Button>(form, "btnLowStockRefresh");
            // A hit test 5 px inside the button's top-left corner must return the button itself,
            // so nothing on the tab covers it.
            Assert.Same(refresh, refresh.Parent.GetChildAtPoint(new System.Drawing.Point(refresh.Left + 5, refresh.Top + 5)));
        }

        [Fact]
        public void RevenueCountsAPaymentLateOnTheLastDay()
        {
            var day = Db.FreeDay();
            // A payment at 23:59 on the range's last day must count, so the end date takes in the
            // whole day.
            Pay(Db.NewOrder(), 500, "cash", day.AddHours(23).AddMinutes(59));

            var row = reports.GetDailyRevenue(day, day).Rows.Cast<DataRow>().Single();

            Assert.Equal(500m, row["Выручка (руб.)"]);
        }

        [Fact]
        public void DishSalesLeaveOutCancelledLines()
        {
            var day = Db.FreeDay();
            var kept = Db.NewDish();
            var cancelled = Db.NewDish();
            int orderId = OrderOn(day);
            Db.AddLine(orderId, kept, 2);
            Db.AddLine(orderId, kept, 1);
            Db.AddLine(orderId, cancelled, 1);
            // The quantity-1 lines are the second kept line and the cancelled dish's line. Once
            // they are deleted, the kept dish must total 2, not 3.
            foreach (var line in orders.GetItems(orderId).Where(i => i.Quantity == 1))
                orders.DeleteItem(line.OrderItemId);

            var sales = reports.GetDishSales(day, day);

            Assert.Equal(2L, Rows(sales, "Блюдо", kept.Name).Single()["Кол-во"]);
            Assert.Empty(Rows(sales, "Блюдо", cancelled.Name));
        }

        [Fact]
        public void WaiterStatsCountClosedOrdersOnly()
        {
            var day = Db.FreeDay();
            var waiter = Db.NewEmployee();
            // Two orders of the same waiter on the same day; only the first is closed.
            int closed = OrderOn(day, waiter), open = OrderOn(day, waiter);
            Db.AddLine(closed, Db.NewDish(300));
            Db.AddLine(open, Db.NewDish(700));
            orders.UpdateOrderStatus(closed, "closed");

            var row = Rows(reports.GetWaiterStats(day, day), "Официант", waiter.LastName + " Иван").Single();

            // The open order's 700 is left out, so the waiter shows one order for 300.
            Assert.Equal(1L, row["Заказов"]);
            Assert.Equal(300m, row["Сумма (руб.)"]);
        }

        [Fact]
        public void PaymentMethodSharesAreCountsOverAllPayments()
        {
            var day = Db.FreeDay();
            // Three card payments of 100 and one cash payment of 1000. By amount, card would be
            // 300/1300, about 23%. By count it is 3/4 = 75%.
            for (int i = 0; i < 3; i++) Pay(Db.NewOrder(), 100, "card", day.AddHours(10));
            Pay(Db.NewOrder(), 1000, "cash", day.AddHours(10));

            var shares = reports.GetPaymentMethods(day, day);

            Assert.Equal(75.0m, Rows(shares, "Способ оплаты", "card").Single()["%"]);
            Assert.Equal(25.0m, Rows(shares, "Способ оплаты", "cash").Single()["%"]);
        }

        [Fact]
        public void LowStockListsOnlyWhatIsStrictlyBelowItsMinimum()
        {
            string below = Db.Tag(), equal = Db.Tag();
            NewIngredient(below, 1.5m, 2);
            // Stock equal to its minimum must not be listed; only 1.5 below 2 is.
            NewIngredient(equal, 2, 2);

            var low = reports.GetLowStock();

            Assert.Single(Rows(low, "Ингредиент", below));
            Assert.Empty(Rows(low, "Ингредиент", equal));
        }
    }
}
