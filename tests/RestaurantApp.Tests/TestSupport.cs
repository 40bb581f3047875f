using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using RestaurantApp.DAL;
using RestaurantApp.Models;
using Xunit;

// The screens share one message loop and Application.OpenForms: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RestaurantApp.Tests
{
    /// <summary>
    /// Base for tests that drive the screens as a user does. While a test runs, every message box
    /// is answered Yes (its caption is kept in Messages), and a dialog awaited with
    /// WhenShown is handed to its action once it is on screen. Windows left open are disposed.
    /// </summary>
    public abstract class ScreenTest : IDisposable
    {
        protected readonly List<string> Messages = new List<string>();
        // Two timers: a timer does not fire again while its own Tick runs, and a dialog's action
        // may raise a message box that the other one must answer.
        private readonly Timer messageTimer = new Timer { Interval = 50 };
        private readonly Timer dialogTimer = new Timer { Interval = 50 };
        private Type awaitedType;
        private Action<Form> awaitedAction;

        protected ScreenTest()
        {
            messageTimer.Tick += (s, e) =>
            {
                foreach (Form f in ShownForms().Where(f => f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None))
                {
                    Messages.Add(f.Text);
                    f.DialogResult = DialogResult.Yes;
                }
            };
            dialogTimer.Tick += (s, e) =>
            {
                var dialog = ShownForms().FirstOrDefault(f => awaitedType != null && awaitedType.IsInstanceOfType(f));
                if (dialog == null) return;
                awaitedType = null;
                awaitedAction(dialog);
            };
            messageTimer.Start();
            dialogTimer.Start();
        }

        private static List<Form> ShownForms() => Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();

        protected void WhenShown<T>(Action<T> act) where T : Form
        {
            awaitedAction = f => act((T)f);
            awaitedType = typeof(T);
        }

        protected static T Get<T>(Form form, string field) =>
            (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        protected static void Click(Form form, string button) => Get<Button>(form, button).PerformClick();

        protected static T Shown<T>(T form) where T : Form
        {
            form.Show();
            return form;
        }

        /// <summary>Selects the grid row bound to the given item, as a click on it does.</summary>
        protected static void SelectRow<T>(DataGridView grid, Func<T, bool> match)
        {
            var row = grid.Rows.Cast<DataGridViewRow>().First(r => match((T)r.DataBoundItem));
            grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }

        public void Dispose()
        {
            messageTimer.Dispose();
            dialogTimer.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        }
    }

    /// <summary>
    /// Rows that a test makes for itself through the program's repositories; names carry a fresh
    /// tag so that a test finds its own rows among the others.
    /// </summary>
    public static class Db
    {
        public static string Tag() => "Тест" + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>A day of its own for a test that reads whole days.</summary>
        public static DateTime FreeDay() => new DateTime(1990, 1, 1).AddDays(new Random().Next(0, 10000));

        public static object Exec(string sql, params object[] values)
        {
            using (NpgsqlConnection conn = Database.GetConnection())
            using (var cmd = new NpgsqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        public static int Category(int index) => (int)new DishRepository().GetCategories().Rows[index]["category_id"];

        public static int Table(int index) => (int)new OrderRepository().GetTables().Rows[index]["table_id"];

        public static Dish NewDish(decimal price = 100, bool available = true, string name = null, string description = null, int category = 0)
        {
            var repo = new DishRepository();
            name = name ?? Tag();
            repo.Insert(new Dish { CategoryId = Category(category), Name = name, Description = description, Price = price, IsAvailable = available });
            return repo.GetAll(name).Single();
        }

        public static Employee NewEmployee(bool active = true)
        {
            var repo = new EmployeeRepository();
            string lastName = Tag();
            repo.Insert(new Employee
            {
                PositionId = (int)repo.GetPositions().Rows[0]["position_id"],
                FirstName = "Иван", LastName = lastName, Phone = "+7 " + lastName,
                HireDate = new DateTime(2024, 5, 1), Salary = 40000, IsActive = active
            });
            return repo.GetAll(lastName).Single();
        }

        public static int NewOrder(Employee waiter = null, decimal discount = 0) =>
            new OrderRepository().InsertOrder(new Order { TableId = Table(0), EmployeeId = (waiter ?? NewEmployee()).EmployeeId, DiscountPct = discount });

        public static void AddLine(int orderId, Dish dish, int quantity = 1) =>
            new OrderRepository().AddItem(new OrderItem { OrderId = orderId, DishId = dish.DishId, Quantity = quantity, UnitPrice = dish.Price });

        public static Order Order(int orderId) => new OrderRepository().GetAll("", orderId.ToString()).Single(o => o.OrderId == orderId);
    }
}
