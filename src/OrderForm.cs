/*
 * Shows orders in an upper grid, filtered by status and search text, and the current order's
 * items, summary labels and actions in a lower pane. Changing the current row stores its Order in
 * currentOrder, and UpdateOrderInfo and LoadOrderItems then read that field. Handlers that change
 * data go through the repository or a modal dialog, then reload the items and the orders so grids
 * and totals match. Orders with status "closed" or "cancelled" have their editing buttons
 * disabled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RestaurantApp.DAL;
using RestaurantApp.Models;

namespace RestaurantApp
{
    public class OrderForm : Form
    {
        /// <summary>
        /// Handles order lists, order items and status changes for this form.
        /// </summary>
        private OrderRepository repo = new OrderRepository();
        private DishRepository dishRepo = new DishRepository();
        private ClientRepository clientRepo = new ClientRepository();
        private EmployeeRepository empRepo = new EmployeeRepository();
        /// <summary>
        /// The Order behind the current grid row, or null until a row becomes current. While
        /// dgvOrderItems has rows, this field is set, because only LoadOrderItems fills that grid
        /// and each of its callers sets or reads this field first.
        /// </summary>
        private Order currentOrder = null;

        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.GroupBox groupOrders;
        private System.Windows.Forms.DataGridView dgvOrders;
        private System.Windows.Forms.Panel panelOrdersTop;
        private System.Windows.Forms.ComboBox cmbStatusFilter;
        private System.Windows.Forms.TextBox txtOrderSearch;
        private System.Windows.Forms.Button btnOrderSearch;
        private System.Windows.Forms.Button btnRefreshOrders;
        private System.Windows.Forms.Button btnNewOrder;
        private System.Windows.Forms.GroupBox groupOrderDetails;
        private System.Windows.Forms.DataGridView dgvOrderItems;
        private System.Windows.Forms.Panel panelOrderInfo;
        private System.Windows.Forms.Label lblTable;
        private System.Windows.Forms.Label lblWaiter;
        private System.Windows.Forms.Label lblOpenedAt;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnCloseOrder;
        private System.Windows.Forms.Button btnPay;
        private System.Windows.Forms.Button btnRemoveItem;
        private System.Windows.Forms.Button btnEditItem;
        private System.Windows.Forms.Button btnAddItem;
        private System.Windows.Forms.GroupBox groupAddItem;
        private System.Windows.Forms.Button btnAddDish;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.Label lblQuantity;
        private System.Windows.Forms.Label lblDish;
        private System.Windows.Forms.TextBox txtItemNotes;
        private System.Windows.Forms.NumericUpDown numQuantity;
        private System.Windows.Forms.ComboBox cmbDish;

        public OrderForm()
        {
            InitializeComponent();

            // These loads run before any handler is attached, so binding the grid here doesn't
            // reach DgvOrders_SelectionChanged. SelectedIndex is still -1 at this point, so
            // LoadOrders sends an empty status.
            LoadOrders();
            LoadDishes();

            cmbStatusFilter.SelectedIndex = 0;

            btnNewOrder.Click += BtnNewOrder_Click;
            // Refresh and search do the same thing: both read the current filter and search text.
            btnRefreshOrders.Click += (s, e) => LoadOrders();
            btnOrderSearch.Click += (s, e) => LoadOrders();

            btnAddDish.Click += BtnAddDish_Click;
            // This button adds nothing itself; it only shows or hides the add-dish panel.
            btnAddItem.Click += (s, e) => groupAddItem.Visible = !groupAddItem.Visible;
            btnEditItem.Click += BtnEditItem_Click;
            btnRemoveItem.Click += BtnRemoveItem_Click;
            btnPay.Click += BtnPay_Click;
            btnCloseOrder.Click += BtnCloseOrder_Click;
            dgvOrders.SelectionChanged += DgvOrders_SelectionChanged;

            groupAddItem.Visible = false;
        }

        private void LoadOrders()
        {
            // Index 0 is the first filter entry, which becomes an empty status, meaning no status
            // filter. Picking "ready" passes "ready" unchanged.
            string status = cmbStatusFilter.SelectedIndex > 0 ? cmbStatusFilter.Text : "";
            if (status == "Все" || string.IsNullOrEmpty(status))
                status = "";

            // Rebinding moves the current row to the first order, so the order that was current
            // is made current again below, and the detail pane stays on it.
            int? currentId = currentOrder?.OrderId;
            dgvOrders.DataSource = repo.GetAll(status, txtOrderSearch.Text);

            // These columns are looked up without null checks, so the bound Order type must expose
            // each of these properties. The id columns below are checked first.
            if (dgvOrders.Columns.Count > 0)
            {
                dgvOrders.Columns["OrderId"].HeaderText = "ID";
                dgvOrders.Columns["TableInfo"].HeaderText = "Стол";
                dgvOrders.Columns["EmployeeName"].HeaderText = "Официант";
                dgvOrders.Columns["ClientName"].HeaderText = "Клиент";
                dgvOrders.Columns["OpenedAt"].HeaderText = "Открыт";
                dgvOrders.Columns["ClosedAt"].HeaderText = "Закрыт";
                dgvOrders.Columns["Status"].HeaderText = "Статус";
                dgvOrders.Columns["TotalAmount"].HeaderText = "Сумма";

                if (dgvOrders.Columns["TableId"] != null)
                    dgvOrders.Columns["TableId"].Visible = false;
                if (dgvOrders.Columns["EmployeeId"] != null)
                    dgvOrders.Columns["EmployeeId"].Visible = false;
                if (dgvOrders.Columns["ClientId"] != null)
                    dgvOrders.Columns["ClientId"].Visible = false;
                if (dgvOrders.Columns["DiscountPct"] != null)
                    dgvOrders.Columns["DiscountPct"].Visible = false;
            }

            // If no order was current, currentId is null and nothing matches. The same happens
            // when the order no longer passes the filter. In both cases the first row stays
            // current.
            var currentRow = dgvOrders.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => ((Order)r.DataBoundItem).OrderId == currentId);
            if (currentRow != null)
                dgvOrders.CurrentCell = currentRow.Cells["OrderId"];
        }

        private void LoadDishes()
        {
            var dishes = dishRepo.GetAll("", 0, true);

            // DisplayMember and ValueMember are set before DataSource, so the first bind already
            // shows dish names. Each entry is a Dish, which BtnAddDish_Click casts back.
            cmbDish.DisplayMember = "Name";
            cmbDish.ValueMember = "DishId";
            cmbDish.DataSource = dishes;
        }

        private void LoadOrderItems(int orderId)
        {
            dgvOrderItems.DataSource = repo.GetItems(orderId);

            if (dgvOrderItems.Columns.Count > 0)
            {
                dgvOrderItems.Columns["DishName"].HeaderText = "Блюдо";
                dgvOrderItems.Columns["Quantity"].HeaderText = "Кол-во";
                dgvOrderItems.Columns["UnitPrice"].HeaderText = "Цена";
                dgvOrderItems.Columns["Total"].HeaderText = "Сумма";
                dgvOrderItems.Columns["Status"].HeaderText = "Статус";
                dgvOrderItems.Columns["Notes"].HeaderText = "Примечание";
            }

            // The total is read again from an unfiltered order query instead of the grid's Order
            // object. That object can be older than the items just changed. For example, after
            // adding two items at 150, the label shows the stored total straight away.
            var order = repo.GetAll("", "").FirstOrDefault(o => o.OrderId == orderId);
            if (order != null)
                lblTotal.Text = $"Сумма: {order.TotalAmount} ₽";
        }

        /// <summary>
        /// Does nothing when no order is current, so the labels keep their previous text.
        /// </summary>
        private void UpdateOrderInfo()
        {
            if (currentOrder != null)
            {
                lblTable.Text = "Стол: " + currentOrder.TableInfo;
                lblWaiter.Text = "Официант: " + currentOrder.EmployeeName;
                lblOpenedAt.Text = $"Открыт: {currentOrder.OpenedAt:dd.MM.yyyy HH:mm}";
                lblClient.Text = "Клиент: " + (string.IsNullOrEmpty(currentOrder.ClientName) ? "Без клиента" : currentOrder.ClientName);
                lblStatus.Text = "Статус: " + currentOrder.Status;
                lblTotal.Text = $"Сумма: {currentOrder.TotalAmount} ₽";

                // Only "closed" and "cancelled" lock the order. "open", "in_progress" and "ready"
                // leave editing enabled.
                bool isActive = currentOrder.Status != "closed" && currentOrder.Status != "cancelled";
                btnAddItem.Enabled = isActive;
                btnAddDish.Enabled = isActive;
                btnEditItem.Enabled = isActive;
                btnRemoveItem.Enabled = isActive;
                // Payment also needs a positive total. An order with no items, or a total of 0,
                // can't be paid.
                btnPay.Enabled = isActive && currentOrder.TotalAmount > 0;
                btnCloseOrder.Enabled = isActive;
            }
        }

        private void DgvOrders_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvOrders.CurrentRow != null)
            {
                currentOrder = (Order)dgvOrders.CurrentRow.DataBoundItem;
                UpdateOrderInfo();
                LoadOrderItems(currentOrder.OrderId);
            }
        }

        private void BtnNewOrder_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when the method returns, whether or not it ends with OK.
            using var editForm = new OrderEditForm();
            if (editForm.ShowDialog() == DialogResult.OK)
            {
                LoadOrders();
                // After the reload, the first row, the newest order just opened, is made current
                // and selected.
                if (dgvOrders.Rows.Count > 0)
                {
                    dgvOrders.ClearSelection();
                    dgvOrders.CurrentCell = dgvOrders.Rows[0].Cells["OrderId"];
                    dgvOrders.Rows[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Builds one OrderItem from the add-dish panel and saves it. It needs a current order and
        /// a selected dish, and warns and stops if either is missing.
        /// </summary>
        private void BtnAddDish_Click(object sender, EventArgs e)
        {
            if (currentOrder == null)
            {
                MessageBox.Show("Выберите заказ");
                return;
            }

            if (cmbDish.SelectedItem == null)
            {
                MessageBox.Show("Выберите блюдо");
                return;
            }

            var dish = (Dish)cmbDish.SelectedItem;

            var item = new OrderItem
            {
                OrderId = currentOrder.OrderId,
                DishId = dish.DishId,
                Quantity = (int)numQuantity.Value,
                UnitPrice = dish.Price,
                Notes = txtItemNotes.Text
            };

            try
            {
                repo.AddItem(item);
                // Items are reloaded first, which refreshes the total label. Then the orders are
                // reloaded so the grid's total column matches.
                LoadOrderItems(currentOrder.OrderId);
                LoadOrders();

                // The inputs are reset only after a successful add. On an error they keep what the
                // user typed.
                txtItemNotes.Text = "";
                numQuantity.Value = 1;

                MessageBox.Show("Блюдо добавлено");
            }
            catch (Exception ex)
            {
                // Catches errors from saving and from both reloads, so a failed reload after a
                // good save also shows this message.
                MessageBox.Show("Ошибка: " + ex.Message);
            }
        }

        private void BtnEditItem_Click(object sender, EventArgs e)
        {
            if (dgvOrderItems.CurrentRow == null)
            {
                MessageBox.Show("Выберите позицию");
                return;
            }

            // The Order item from the grid is handed to the edit dialog, which does its own
            // saving. This form only reloads on OK.
            var item = (OrderItem)dgvOrderItems.CurrentRow.DataBoundItem;

            using var editForm = new OrderItemEditForm(item);
            if (editForm.ShowDialog() == DialogResult.OK)
            {
                LoadOrderItems(currentOrder.OrderId);
                LoadOrders();
            }
        }

        private void BtnRemoveItem_Click(object sender, EventArgs e)
        {
            if (dgvOrderItems.CurrentRow == null)
            {
                MessageBox.Show("Выберите позицию");
                return;
            }

            var item = (OrderItem)dgvOrderItems.CurrentRow.DataBoundItem;

            if (MessageBox.Show($"Удалить {item.DishName}?", "Подтверждение", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Deletes by the item's own id, then reloads as after an add.
                repo.DeleteItem(item.OrderItemId);
                LoadOrderItems(currentOrder.OrderId);
                LoadOrders();
            }
        }

        private void BtnPay_Click(object sender, EventArgs e)
        {
            if (currentOrder == null)
                return;

            // The payment dialog gets the order id and the total as currently held in
            // currentOrder.
            using var payForm = new PaymentForm(currentOrder.OrderId, currentOrder.TotalAmount);
            if (payForm.ShowDialog() == DialogResult.OK)
            {
                // The orders are reloaded before UpdateOrderInfo, so the labels and buttons follow
                // the reloaded order's status and total.
                LoadOrders();
                LoadOrderItems(currentOrder.OrderId);
                UpdateOrderInfo();
                MessageBox.Show("Оплата произведена");
            }
        }

        private void BtnCloseOrder_Click(object sender, EventArgs e)
        {
            if (currentOrder == null)
                return;

            if (MessageBox.Show($"Закрыть заказ #{currentOrder.OrderId}?", "Подтверждение", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Only the status changes here. Once currentOrder holds "closed", UpdateOrderInfo
                // disables the editing buttons.
                repo.UpdateOrderStatus(currentOrder.OrderId, "closed");
                LoadOrders();
                LoadOrderItems(currentOrder.OrderId);
                UpdateOrderInfo();
            }
        }

        /// <summary>
        /// Designer container for components. Nothing here assigns it, so it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container if there is one, then lets the base Form dispose its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. A horizontal split puts the orders grid with its filter bar in the
        /// top 350 pixels and the order details below, with the add-dish panel docked right. Both
        /// grids are read-only, select whole rows and allow no user adds or deletes. The filter
        /// list's first entry is the one LoadOrders treats as no filter, and its "closed" and
        /// "cancelled" strings are the ones UpdateOrderInfo checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.groupOrders = new System.Windows.Forms.GroupBox();
            this.dgvOrders = new System.Windows.Forms.DataGridView();
            this.panelOrdersTop = new System.Windows.Forms.Panel();
            this.cmbStatusFilter = new System.Windows.Forms.ComboBox();
            this.txtOrderSearch = new System.Windows.Forms.TextBox();
            this.btnOrderSearch = new System.Windows.Forms.Button();
            this.btnRefreshOrders = new System.Windows.Forms.Button();
            this.btnNewOrder = new System.Windows.Forms.Button();
            this.groupOrderDetails = new System.Windows.Forms.GroupBox();
            this.dgvOrderItems = new System.Windows.Forms.DataGridView();
            this.panelOrderInfo = new System.Windows.Forms.Panel();
            this.btnCloseOrder = new System.Windows.Forms.Button();
            this.btnPay = new System.Windows.Forms.Button();
            this.btnRemoveItem = new System.Windows.Forms.Button();
            this.btnEditItem = new System.Windows.Forms.Button();
            this.btnAddItem = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.lblOpenedAt = new System.Windows.Forms.Label();
            this.lblWaiter = new System.Windows.Forms.Label();
            this.lblTable = new System.Windows.Forms.Label();
            this.groupAddItem = new System.Windows.Forms.GroupBox();
            this.btnAddDish = new System.Windows.Forms.Button();
            this.lblNotes = new System.Windows.Forms.Label();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.lblDish = new System.Windows.Forms.Label();
            this.txtItemNotes = new System.Windows.Forms.TextBox();
            this.numQuantity = new System.Windows.Forms.NumericUpDown();
            this.cmbDish = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.groupOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
            this.panelOrdersTop.SuspendLayout();
            this.groupOrderDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderItems)).BeginInit();
            this.panelOrderInfo.SuspendLayout();
            this.groupAddItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantity)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.groupOrders);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.groupOrderDetails);
            this.splitContainer.Size = new System.Drawing.Size(1100, 700);
            this.splitContainer.SplitterDistance = 350;
            this.splitContainer.TabIndex = 0;
            // 
            // groupOrders
            // 
            this.groupOrders.Controls.Add(this.dgvOrders);
            this.groupOrders.Controls.Add(this.panelOrdersTop);
            this.groupOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupOrders.Location = new System.Drawing.Point(0, 0);
            this.groupOrders.Name = "groupOrders";
            this.groupOrders.Size = new System.Drawing.Size(1100, 350);
            this.groupOrders.TabIndex = 0;
            this.groupOrders.TabStop = false;
            this.groupOrders.Text = "Заказы";
            // 
            // dgvOrders
            // 
            this.dgvOrders.AllowUserToAddRows = false;
            this.dgvOrders.AllowUserToDeleteRows = false;
            this.dgvOrders.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOrders.Location = new System.Drawing.Point(3, 56);
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.ReadOnly = true;
            this.dgvOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.Size = new System.Drawing.Size(1094, 291);
            this.dgvOrders.TabIndex = 1;
            // 
            // panelOrdersTop
            // 
            this.panelOrdersTop.Controls.Add(this.cmbStatusFilter);
            this.panelOrdersTop.Controls.Add(this.txtOrderSearch);
            this.panelOrdersTop.Controls.Add(this.btnOrderSearch);
            this.panelOrdersTop.Controls.Add(this.btnRefreshOrders);
            this.panelOrdersTop.Controls.Add(this.btnNewOrder);
            this.panelOrdersTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOrdersTop.Location = new System.Drawing.Point(3, 16);
            this.panelOrdersTop.Name = "panelOrdersTop";
            this.panelOrdersTop.Size = new System.Drawing.Size(1094, 40);
            this.panelOrdersTop.TabIndex = 0;
            // 
            // cmbStatusFilter
            // 
            this.cmbStatusFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatusFilter.Items.AddRange(new object[] {
            "Все",
            "open",
            "in_progress",
            "ready",
            "closed",
            "cancelled"});
            this.cmbStatusFilter.Location = new System.Drawing.Point(10, 10);
            this.cmbStatusFilter.Name = "cmbStatusFilter";
            this.cmbStatusFilter.Size = new System.Drawing.Size(120, 21);
            this.cmbStatusFilter.TabIndex = 4;
            // 
            // txtOrderSearch
            // 
            this.txtOrderSearch.Location = new System.Drawing.Point(140, 10);
            this.txtOrderSearch.Name = "txtOrderSearch";
            this.txtOrderSearch.Size = new System.Drawing.Size(150, 20);
            this.txtOrderSearch.TabIndex = 3;
            // 
            // btnOrderSearch
            // 
            this.btnOrderSearch.Location = new System.Drawing.Point(300, 8);
            this.btnOrderSearch.Name = "btnOrderSearch";
            this.btnOrderSearch.Size = new System.Drawing.Size(75, 23);
            this.btnOrderSearch.TabIndex = 2;
            this.btnOrderSearch.Text = "Поиск";
            this.btnOrderSearch.UseVisualStyleBackColor = true;
            // 
            // btnRefreshOrders
            // 
            this.btnRefreshOrders.Location = new System.Drawing.Point(385, 8);
            this.btnRefreshOrders.Name = "btnRefreshOrders";
            this.btnRefreshOrders.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshOrders.TabIndex = 1;
            this.btnRefreshOrders.Text = "Обновить";
            this.btnRefreshOrders.UseVisualStyleBackColor = true;
            // 
            // btnNewOrder
            // 
            this.btnNewOrder.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnNewOrder.ForeColor = System.Drawing.Color.White;
            this.btnNewOrder.Location = new System.Drawing.Point(1000, 8);
            this.btnNewOrder.Name = "btnNewOrder";
            this.btnNewOrder.Size = new System.Drawing.Size(90, 23);
            this.btnNewOrder.TabIndex = 0;
            this.btnNewOrder.Text = "Новый заказ";
            this.btnNewOrder.UseVisualStyleBackColor = false;
            // 
            // groupOrderDetails
            // 
            this.groupOrderDetails.Controls.Add(this.dgvOrderItems);
            this.groupOrderDetails.Controls.Add(this.panelOrderInfo);
            this.groupOrderDetails.Controls.Add(this.groupAddItem);
            this.groupOrderDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupOrderDetails.Location = new System.Drawing.Point(0, 0);
            this.groupOrderDetails.Name = "groupOrderDetails";
            this.groupOrderDetails.Size = new System.Drawing.Size(1100, 346);
            this.groupOrderDetails.TabIndex = 0;
            this.groupOrderDetails.TabStop = false;
            this.groupOrderDetails.Text = "Детали заказа";
            // 
            // dgvOrderItems
            // 
            this.dgvOrderItems.AllowUserToAddRows = false;
            this.dgvOrderItems.AllowUserToDeleteRows = false;
            this.dgvOrderItems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOrderItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrderItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOrderItems.Location = new System.Drawing.Point(3, 130);
            this.dgvOrderItems.Name = "dgvOrderItems";
            this.dgvOrderItems.ReadOnly = true;
            this.dgvOrderItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderItems.Size = new System.Drawing.Size(694, 213);
            this.dgvOrderItems.TabIndex = 2;
            // 
            // panelOrderInfo
            // 
            this.panelOrderInfo.Controls.Add(this.btnCloseOrder);
            this.panelOrderInfo.Controls.Add(this.btnPay);
            this.panelOrderInfo.Controls.Add(this.btnRemoveItem);
            this.panelOrderInfo.Controls.Add(this.btnEditItem);
            this.panelOrderInfo.Controls.Add(this.btnAddItem);
            this.panelOrderInfo.Controls.Add(this.lblStatus);
            this.panelOrderInfo.Controls.Add(this.lblTotal);
            this.panelOrderInfo.Controls.Add(this.lblClient);
            this.panelOrderInfo.Controls.Add(this.lblOpenedAt);
            this.panelOrderInfo.Controls.Add(this.lblWaiter);
            this.panelOrderInfo.Controls.Add(this.lblTable);
            this.panelOrderInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOrderInfo.Location = new System.Drawing.Point(3, 16);
            this.panelOrderInfo.Name = "panelOrderInfo";
            this.panelOrderInfo.Size = new System.Drawing.Size(694, 114);
            this.panelOrderInfo.TabIndex = 1;
            // 
            // btnCloseOrder
            // 
            this.btnCloseOrder.BackColor = System.Drawing.Color.Orange;
            this.btnCloseOrder.Location = new System.Drawing.Point(500, 55);
            this.btnCloseOrder.Name = "btnCloseOrder";
            this.btnCloseOrder.Size = new System.Drawing.Size(90, 35);
            this.btnCloseOrder.TabIndex = 10;
            this.btnCloseOrder.Text = "Закрыть заказ";
            this.btnCloseOrder.UseVisualStyleBackColor = false;
            // 
            // btnPay
            // 
            this.btnPay.BackColor = System.Drawing.Color.Green;
            this.btnPay.ForeColor = System.Drawing.Color.White;
            this.btnPay.Location = new System.Drawing.Point(500, 10);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new System.Drawing.Size(90, 35);
            this.btnPay.TabIndex = 9;
            this.btnPay.Text = "Оплата";
            this.btnPay.UseVisualStyleBackColor = false;
            // 
            // btnRemoveItem
            // 
            this.btnRemoveItem.Location = new System.Drawing.Point(300, 80);
            this.btnRemoveItem.Name = "btnRemoveItem";
            this.btnRemoveItem.Size = new System.Drawing.Size(90, 23);
            this.btnRemoveItem.TabIndex = 8;
            this.btnRemoveItem.Text = "Удалить";
            this.btnRemoveItem.UseVisualStyleBackColor = true;
            // 
            // btnEditItem
            // 
            this.btnEditItem.Location = new System.Drawing.Point(300, 55);
            this.btnEditItem.Name = "btnEditItem";
            this.btnEditItem.Size = new System.Drawing.Size(90, 23);
            this.btnEditItem.TabIndex = 7;
            this.btnEditItem.Text = "Изменить";
            this.btnEditItem.UseVisualStyleBackColor = true;
            // 
            // btnAddItem
            // 
            this.btnAddItem.Location = new System.Drawing.Point(300, 30);
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(90, 23);
            this.btnAddItem.TabIndex = 6;
            this.btnAddItem.Text = "Добавить";
            this.btnAddItem.UseVisualStyleBackColor = true;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(300, 10);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(44, 13);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "Статус:";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lblTotal.Location = new System.Drawing.Point(10, 90);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(88, 17);
            this.lblTotal.TabIndex = 4;
            this.lblTotal.Text = "Сумма: 0 ₽";
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new System.Drawing.Point(10, 70);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(46, 13);
            this.lblClient.TabIndex = 3;
            this.lblClient.Text = "Клиент:";
            // 
            // lblOpenedAt
            // 
            this.lblOpenedAt.AutoSize = true;
            this.lblOpenedAt.Location = new System.Drawing.Point(10, 50);
            this.lblOpenedAt.Name = "lblOpenedAt";
            this.lblOpenedAt.Size = new System.Drawing.Size(51, 13);
            this.lblOpenedAt.TabIndex = 2;
            this.lblOpenedAt.Text = "Открыт: ";
            // 
            // lblWaiter
            // 
            this.lblWaiter.AutoSize = true;
            this.lblWaiter.Location = new System.Drawing.Point(10, 30);
            this.lblWaiter.Name = "lblWaiter";
            this.lblWaiter.Size = new System.Drawing.Size(61, 13);
            this.lblWaiter.TabIndex = 1;
            this.lblWaiter.Text = "Официант:";
            // 
            // lblTable
            // 
            this.lblTable.AutoSize = true;
            this.lblTable.Location = new System.Drawing.Point(10, 10);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new System.Drawing.Size(37, 13);
            this.lblTable.TabIndex = 0;
            this.lblTable.Text = "Стол: ";
            // 
            // groupAddItem
            // 
            this.groupAddItem.Controls.Add(this.btnAddDish);
            this.groupAddItem.Controls.Add(this.lblNotes);
            this.groupAddItem.Controls.Add(this.lblQuantity);
            this.groupAddItem.Controls.Add(this.lblDish);
            this.groupAddItem.Controls.Add(this.txtItemNotes);
            this.groupAddItem.Controls.Add(this.numQuantity);
            this.groupAddItem.Controls.Add(this.cmbDish);
            this.groupAddItem.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupAddItem.Location = new System.Drawing.Point(697, 16);
            this.groupAddItem.Name = "groupAddItem";
            this.groupAddItem.Size = new System.Drawing.Size(400, 327);
            this.groupAddItem.TabIndex = 0;
            this.groupAddItem.TabStop = false;
            this.groupAddItem.Text = "Добавить блюдо";
            // 
            // btnAddDish
            // 
            this.btnAddDish.BackColor = System.Drawing.Color.LimeGreen;
            this.btnAddDish.Location = new System.Drawing.Point(20, 250);
            this.btnAddDish.Name = "btnAddDish";
            this.btnAddDish.Size = new System.Drawing.Size(120, 30);
            this.btnAddDish.TabIndex = 6;
            this.btnAddDish.Text = "Добавить в заказ";
            this.btnAddDish.UseVisualStyleBackColor = false;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(17, 150);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(73, 13);
            this.lblNotes.TabIndex = 5;
            this.lblNotes.Text = "Примечание:";
            // 
            // lblQuantity
            // 
            this.lblQuantity.AutoSize = true;
            this.lblQuantity.Location = new System.Drawing.Point(17, 90);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(69, 13);
            this.lblQuantity.TabIndex = 4;
            this.lblQuantity.Text = "Количество:";
            // 
            // lblDish
            // 
            this.lblDish.AutoSize = true;
            this.lblDish.Location = new System.Drawing.Point(17, 30);
            this.lblDish.Name = "lblDish";
            this.lblDish.Size = new System.Drawing.Size(43, 13);
            this.lblDish.TabIndex = 3;
            this.lblDish.Text = "Блюдо:";
            // 
            // txtItemNotes
            // 
            this.txtItemNotes.Location = new System.Drawing.Point(20, 170);
            this.txtItemNotes.Multiline = true;
            this.txtItemNotes.Name = "txtItemNotes";
            this.txtItemNotes.Size = new System.Drawing.Size(360, 60);
            this.txtItemNotes.TabIndex = 2;
            // 
            // numQuantity
            // 
            this.numQuantity.Location = new System.Drawing.Point(20, 110);
            this.numQuantity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numQuantity.Name = "numQuantity";
            this.numQuantity.Size = new System.Drawing.Size(100, 20);
            this.numQuantity.TabIndex = 1;
            this.numQuantity.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cmbDish
            // 
            this.cmbDish.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDish.FormattingEnabled = true;
            this.cmbDish.Location = new System.Drawing.Point(20, 50);
            this.cmbDish.Name = "cmbDish";
            this.cmbDish.Size = new System.Drawing.Size(360, 21);
            this.cmbDish.TabIndex = 0;
            // 
            // OrderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 700);
            this.Controls.Add(this.splitContainer);
            this.Name = "OrderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Управление заказами";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.groupOrders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
            this.panelOrdersTop.ResumeLayout(false);
            this.panelOrdersTop.PerformLayout();
            this.groupOrderDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderItems)).EndInit();
            this.panelOrderInfo.ResumeLayout(false);
            this.panelOrderInfo.PerformLayout();
            this.groupAddItem.ResumeLayout(false);
            this.groupAddItem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantity)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
