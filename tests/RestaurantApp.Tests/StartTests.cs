/*
 * Opens the main window, clicks its dishes, orders and reports buttons, and checks that DishForm,
 * OrderForm and ReportForm are then open and that no message box came up.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RestaurantApp.Tests
{
    public class StartTests : ScreenTest
    {
        [Fact]
        public void MainWindowButtonsOpenMenuOrdersAndReports()
        {
            var main = Shown(new MainForm());

            Click(main, "btnDishes");
            Click(main, "btnOrders");
            Click(main, "btnReports");

            var open = Application.OpenForms.Cast<Form>().Select(f => f.GetType()).ToList();
            Assert.Contains(typeof(DishForm), open);
            Assert.Contains(typeof(OrderForm), open);
            Assert.Contains(typeof(ReportForm), open);
            Assert.Empty(Messages);
        }
    }
}
