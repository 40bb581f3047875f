/*
 * Drives the order screens and dialogs through their named controls and checks the results both on
 * screen and in OrderRepository: opening orders, adding, editing and cancelling lines, paying,
 * closing, and filtering the list. Each dialog test first gives WhenShown the steps to take inside
 * the dialog, then clicks the button that opens it. The database is expected to keep each order's
 * total as the sum of its lines that are not cancelled, less the discount, and to set ClosedAt for
 * closed or cancelled orders.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RestaurantApp.DAL;
using RestaurantApp.Models;
using Xunit;

namespace RestaurantApp.Tests
{
    public class OrderTests : ScreenTest
    {
        private readonly OrderRepository repo = new OrderRepository();

        /// <summary>
        /// The order screen with the given order chosen in its list, as a click does, below a newer
        /// order that is the first row.
        /// </summary>
        private OrderForm OrderScreen(int orderId)
        {
            // The extra newer order keeps the target out of the first row, so selecting it is a
            // real change of selection that the screen must react to.
            Db.NewOrder();
            var form = Shown(new OrderForm());
            SelectRow<Order>(Get<DataGridView>(form, "dgvOrders"), o => o.OrderId == orderId);
            return form;
        }

        [Fact]
        public void OrderEditFormOpensAnOrderWithOrWithoutAClient()
        {
            var waiter = Db.NewEmployee();
            var withClient = Shown(new OrderEditForm());
            // Index 1 of the tables picks the second table. Index 1 of the clients picks the first
            // real client, because index 0 is the no-client entry.
            Get<ComboBox>(withClient, "cmbTable").SelectedIndex = 1;
            Get<ComboBox>(withClient, "cmbWaiter").SelectedValue = waiter.EmployeeId;
            Get<ComboBox>(withClient, "cmbClient").SelectedIndex = 1;
            Get<NumericUpDown>(withClient, "numDiscount").Value = 10;
            // This dialog changes only the waiter, so it keeps the defaults: first table, no
            // client and a discount of 0.
            var noClient = Shown(new OrderEditForm());
            Get<ComboBox>(noClient, "cmbWaiter").SelectedValue = waiter.EmployeeId;

            Click(withClient, "btnSave");
            Click(noClient, "btnSave");

            Assert.Equal(DialogResult.OK, withClient.DialogResult);
            Assert.Equal(DialogResult.OK, noClient.DialogResult);
            // Searching by the fresh waiter's last name narrows the list to the two orders opened
            // here.
            var orders = repo.GetAll("", waiter.LastName);
            Assert.Equal(2, orders.Count);
            Assert.All(orders, o => Assert.Equal("open", o.Status));
            Assert.All(orders, o => Assert.Equal(0, o.TotalAmount));
            var first = orders.Single(o => o.ClientId.HasValue);
            Assert.Equal(Db.Table(1), first.TableId);
            // Rows[0] is the first client in name order, which is what index 1 of the combo box
            // held.
            Assert.Equal((int)new ClientRepository().GetClients().Rows[0]["client_id"], first.ClientId);
            Assert.Equal(10, first.DiscountPct);
            var second = orders.Single(o => o.ClientId == null);
            Assert.Equal(Db.Table(0), second.TableId);
            Assert.Equal(0, second.DiscountPct);
        }

        [Fact]
        public void NewOrderButtonSelectsTheOrderJustOpened()
        {
            var waiter = Db.NewEmployee();
            var form = OrderScreen(Db.NewOrder());
            WhenShown<OrderEditForm>(dialog =>
            {
                Get<ComboBox>(dialog, "cmbWaiter").SelectedValue = waiter.EmployeeId;
                Click(dialog, "btnSave");
            });

            Click(form, "btnNewOrder");

            // Single holds because only the dialog opened an order for this waiter.
            int opened = repo.GetAll("", waiter.LastName).Single().OrderId;
            // Once the dialog closes with OK, the screen must select the new order and show its
            // waiter.
            var selected = Assert.Single(Get<DataGridView>(form, "dgvOrders").SelectedRows.Cast<DataGridViewRow>());
            Assert.Equal(opened, ((Order)selected.DataBoundItem).OrderId);
            Assert.Contains(waiter.LastName, Get<Label>(form, "lblWaiter").Text);
        }

        [Fact]
        public void AddingADishShowsTheTotalAndEnablesPayment()
        {
            var dish = Db.NewDish(150);
            int orderId = Db.NewOrder();
            var form = OrderScreen(orderId);
            // Payment stays disabled while the order has no lines.
            Assert.False(Get<Button>(form, "btnPay").Enabled);

            Click(form, "btnAddItem");
            Get<ComboBox>(form, "cmbDish").SelectedValue = dish.DishId;
            Get<NumericUpDown>(form, "numQuantity").Value = 2;
            Click(form, "btnAddDish");

            var line = Assert.Single(repo.GetItems(orderId));
            Assert.Equal(dish.DishId, line.DishId);
            Assert.Equal(2, line.Quantity);
            Assert.Equal("ordered", line.Status);
            // Two portions at 150 each give 300.00 on the total label.
            Assert.Equal("Сумма: 300.00 ₽", Get<Label>(form, "lblTotal").Text);
            Assert.True(Get<Button>(form, "btnPay").Enabled);
        }

        [Fact]
        public void OrderItemEditFormChangesTheLineStatus()
        {
            int orderId = Db.NewOrder();
            Db.AddLine(orderId, Db.NewDish());
            var form = OrderScreen(orderId);
            WhenShown<OrderItemEditForm>(dialog =>
            {
                Get<ComboBox>(dialog, "cmbStatus").SelectedItem = "ready";
                Click(dialog, "btnSave");
            });

            Click(form, "btnEditItem");

            Assert.Equal("ready", Assert.Single(repo.GetItems(orderId)).Status);
        }

        [Fact]
        public void RemovingALineDropsTheTotal()
        {
            int orderId = Db.NewOrder();
            Db.AddLine(orderId, Db.NewDish(100));
            Db.AddLine(orderId, Db.NewDish(50), 2);
            var form = OrderScreen(orderId);
            var lines = Get<DataGridView>(form, "dgvOrderItems");
            // Picks the second line, 2 × 50, by its quantity.
            SelectRow<OrderItem>(lines, i => i.Quantity == 2);

            Click(form, "btnRemoveItem");

            // Removing a line marks it cancelled and keeps it. The total drops from 200 (100 + 2 ×
            // 50) to 100.
            Assert.Equal("cancelled", repo.GetItems(orderId).Single(i => i.Quantity == 2).Status);
            Assert.Equal("Сумма: 100.00 ₽", Get<Label>(form, "lblTotal").Text);
        }

        [Fact]
        public void PaymentFormRecordsThePaymentAndRefusesZero()
        {
            int orderId = Db.NewOrder();
            Db.AddLine(orderId, Db.NewDish(200));
            var form = OrderScreen(orderId);
            bool refused = false;
            WhenShown<PaymentForm>(dialog =>
            {
                var amount = Get<NumericUpDown>(dialog, "numAmount");
                // The amount starts at the order total: one dish at 200.
                Assert.Equal(200, amount.Value);
                amount.Value = 0;
                Click(dialog, "btnSave");
                // After the zero amount is refused, the dialog must still be open and exactly one
                // error box must have appeared.
                refused = dialog.Visible && Messages.SequenceEqual(new[] { "Ошибка" });
                amount.Value = 200;
                Get<ComboBox>(dialog, "cmbMethod").SelectedItem = "card";
                Click(dialog, "btnSave");
            });

            Click(form, "btnPay");

            Assert.True(refused);
            Assert.Equal("Сумма: 200.00 ₽", Get<Label>(form, "lblTotal").Text);
            // Concatenating in SQL shows the stored amount with two decimals and the method
            // exactly as chosen.
            Assert.Equal("200.00 card", Db.Exec("SELECT amount||' '||method FROM payment WHERE order_id = @p0", orderId));
        }

        [Fact]
        public void ClosingAnOrderLocksItsEditingAndPayment()
        {
            int orderId = Db.NewOrder();
            Db.AddLine(orderId, Db.NewDish());
            var form = OrderScreen(orderId);

            Click(form, "btnCloseOrder");

            var order = Db.Order(orderId);
            Assert.Equal("closed", order.Status);
            Assert.NotNull(order.ClosedAt);
            // Closing disables every editing and payment button; the button name in the message
            // tells which one failed.
            foreach (var button in new[] { "btnAddItem", "btnAddDish", "btnEditItem", "btnRemoveItem", "btnPay", "btnCloseOrder" })
                Assert.False(Get<Button>(form, button).Enabled, button);
        }

        [Fact]
        public void DatabaseKeepsTheTotalOfLinesNotCancelledLessTheDiscount()
        {
            int orderId = Db.NewOrder(discount: 10);
            Db.AddLine(orderId, Db.NewDish(100), 2);
            Db.AddLine(orderId, Db.NewDish(50));
            // (2 × 100 + 50) = 250, less 10 % gives 225.
            Assert.Equal(225, Db.Order(orderId).TotalAmount);

            repo.DeleteItem(repo.GetItems(orderId).Single(i => i.Quantity == 1).OrderItemId);

            // DeleteItem cancels the 50 line, so 2 × 100 = 200 less 10 % gives 180.
            Assert.Equal(180, Db.Order(orderId).TotalAmount);
            // The removed line is still returned, now cancelled, after the first line.
            Assert.Equal(new[] { "ordered", "cancelled" }, repo.GetItems(orderId).Select(i => i.Status));
        }

        [Fact]
        public void OrderStatusSetsClosedAtOnlyWhenClosedOrCancelledAndTheListFilters()
        {
            var waiter = Db.NewEmployee();
            int inProgress = Db.NewOrder(waiter), cancelled = Db.NewOrder(waiter), closed = Db.NewOrder(waiter);

            repo.UpdateOrderStatus(inProgress, "in_progress");
            repo.UpdateOrderStatus(cancelled, "cancelled");
            repo.UpdateOrderStatus(closed, "closed");

            // in_progress leaves ClosedAt null, while cancelled and closed both set it.
            Assert.Null(Db.Order(inProgress).ClosedAt);
            Assert.NotNull(Db.Order(cancelled).ClosedAt);
            Assert.NotNull(Db.Order(closed).ClosedAt);
            // "Все" lists every status. The orders come back in reverse order of creation, and the
            // lower-cased last name still matches.
            Assert.Equal(new[] { closed, cancelled, inProgress }, repo.GetAll("Все", waiter.LastName.ToLower()).Select(o => o.OrderId));
            Assert.Equal(closed, Assert.Single(repo.GetAll("closed", waiter.LastName)).OrderId);
            // The search text also matches an order's id written as a number.
            Assert.Contains(repo.GetAll("", inProgress.ToString()), o => o.OrderId == inProgress);
        }
    }
}
