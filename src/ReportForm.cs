/*
 * Shows five restaurant reports in tabs, each filling a read-only grid from one shared
 * ReportRepository. The constructor builds the controls, sets each date range to the last month,
 * wires the buttons and loads every report once. Four reports take a from/to date pair from their
 * own pickers; the stock report takes no input. Each Load method queries the repository, binds the
 * result, renames some headers, and shows any exception in a message box instead of letting it
 * escape.
 */
using RestaurantApp.DAL;
using System;
using System.Windows.Forms;

namespace RestaurantApp
{
    public class ReportForm : Form
    {
        private TabControl tabControl;
        private TabPage tabRevenue;
        private TabPage tabDishSales;
        private TabPage tabWaiterStats;
        private TabPage tabPaymentMethods;
        private TabPage tabLowStock;

        private Panel panelRevenue;
        private DateTimePicker dtpRevenueFrom;
        private Label lblRevenueFrom;
        private DateTimePicker dtpRevenueTo;
        private Label lblRevenueTo;
        private Button btnRevenueShow;
        private DataGridView dgvRevenue;

        private Panel panelDishSales;
        private Button btnDishSalesShow;
        private DateTimePicker dtpDishSalesTo;
        private Label lblDishSalesTo;
        private DateTimePicker dtpDishSalesFrom;
        private Label lblDishSalesFrom;
        private DataGridView dgvDishSales;

        private Panel panelWaiterStats;
        private Button btnWaiterStatsShow;
        private DateTimePicker dtpWaiterStatsTo;
        private Label lblWaiterStatsTo;
        private DateTimePicker dtpWaiterStatsFrom;
        private Label lblWaiterStatsFrom;
        private DataGridView dgvWaiterStats;

        private Panel panelPaymentMethods;
        private Button btnPaymentMethodsShow;
        private DateTimePicker dtpPaymentMethodsTo;
        private Label lblPaymentMethodsTo;
        private DateTimePicker dtpPaymentMethodsFrom;
        private Label lblPaymentMethodsFrom;
        private DataGridView dgvPaymentMethods;

        private DataGridView dgvLowStock;
        private Button btnLowStockRefresh;

        /// <summary>
        /// One repository instance serves every report, both at startup and on each button click.
        /// </summary>
        private ReportRepository repo = new ReportRepository();
        private System.ComponentModel.IContainer components = null;

        public ReportForm()
        {
            // Must run first: the pickers and buttons are created here, so the lines below would
            // hit null fields without it.
            InitializeComponent();
            // AddMonths clamps to a valid day, so a form opened on 31 March starts on 28 or 29
            // February; both ends keep the current time of day.
            dtpRevenueFrom.Value = DateTime.Now.AddMonths(-1);
            dtpRevenueTo.Value = DateTime.Now;
            dtpDishSalesFrom.Value = DateTime.Now.AddMonths(-1);
            dtpDishSalesTo.Value = DateTime.Now;
            dtpWaiterStatsFrom.Value = DateTime.Now.AddMonths(-1);
            dtpWaiterStatsTo.Value = DateTime.Now;
            dtpPaymentMethodsFrom.Value = DateTime.Now.AddMonths(-1);
            dtpPaymentMethodsTo.Value = DateTime.Now;

            // Handlers are attached before the initial loads, so a load that fails here still
            // leaves its button usable for a retry.
            btnRevenueShow.Click += (s, e) => LoadRevenueReport();
            btnDishSalesShow.Click += (s, e) => LoadDishSalesReport();
            btnWaiterStatsShow.Click += (s, e) => LoadWaiterStatsReport();
            btnPaymentMethodsShow.Click += (s, e) => LoadPaymentMethodsReport();
            btnLowStockRefresh.Click += (s, e) => LoadLowStockReport();

            // Each load has its own try block, so one failing report does not stop the four after
            // it.
            LoadRevenueReport();
            LoadDishSalesReport();
            LoadWaiterStatsReport();
            LoadPaymentMethodsReport();
            LoadLowStockReport();
        }

        /// <summary>
        /// Binds daily revenue for the chosen range and relabels the payment count column.
        /// </summary>
        private void LoadRevenueReport()
        {
            try
            {
                // If this call throws, the assignment below is skipped and the grid keeps whatever
                // it showed before.
                var dt = repo.GetDailyRevenue(dtpRevenueFrom.Value, dtpRevenueTo.Value);
                dgvRevenue.DataSource = dt;
                // The header lookups index columns by the names the repository returns; a result
                // without one of these names ends in the catch block's message.
                if (dgvRevenue.Columns.Count > 0)
                {
                    dgvRevenue.Columns["Дата"].HeaderText = "Дата";
                    dgvRevenue.Columns["Платежей"].HeaderText = "Кол-во платежей";
                    dgvRevenue.Columns["Выручка (руб.)"].HeaderText = "Выручка (руб.)";
                    dgvRevenue.Columns["Средний чек (руб.)"].HeaderText = "Средний чек (руб.)";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка: " + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as the revenue report, for sales per dish within its own date range.
        /// </summary>
        private void LoadDishSalesReport()
        {
            try
            {
                var dt = repo.GetDishSales(dtpDishSalesFrom.Value, dtpDishSalesTo.Value);
                dgvDishSales.DataSource = dt;
                if (dgvDishSales.Columns.Count > 0)
                {
                    dgvDishSales.Columns["Блюдо"].HeaderText = "Блюдо";
                    dgvDishSales.Columns["Категория"].HeaderText = "Категория";
                    dgvDishSales.Columns["Кол-во"].HeaderText = "Кол-во продаж";
                    dgvDishSales.Columns["Выручка (руб.)"].HeaderText = "Выручка (руб.)";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка: " + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern, for per-waiter totals within its own date range.
        /// </summary>
        private void LoadWaiterStatsReport()
        {
            try
            {
                var dt = repo.GetWaiterStats(dtpWaiterStatsFrom.Value, dtpWaiterStatsTo.Value);
                dgvWaiterStats.DataSource = dt;
                if (dgvWaiterStats.Columns.Count > 0)
                {
                    dgvWaiterStats.Columns["Официант"].HeaderText = "Официант";
                    dgvWaiterStats.Columns["Заказов"].HeaderText = "Кол-во заказов";
                    dgvWaiterStats.Columns["Сумма (руб.)"].HeaderText = "Сумма (руб.)";
                    dgvWaiterStats.Columns["Средний заказ (руб.)"].HeaderText = "Средний чек (руб.)";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка: " + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern, for totals per payment method within its own date range.
        /// </summary>
        private void LoadPaymentMethodsReport()
        {
            try
            {
                var dt = repo.GetPaymentMethods(dtpPaymentMethodsFrom.Value, dtpPaymentMethodsTo.Value);
                dgvPaymentMethods.DataSource = dt;
                if (dgvPaymentMethods.Columns.Count > 0)
                {
                    dgvPaymentMethods.Columns["Способ оплаты"].HeaderText = "Способ оплаты";
                    dgvPaymentMethods.Columns["Кол-во"].HeaderText = "Кол-во";
                    dgvPaymentMethods.Columns["Сумма (руб.)"].HeaderText = "Сумма (руб.)";
                    // The share column arrives named only "%", so it gets a fuller header here.
                    dgvPaymentMethods.Columns["%"].HeaderText = "Доля (%)";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка: " + ex.Message);
            }
        }

        /// <summary>
        /// Takes no range, so the stock list can only be reloaded through the refresh button.
        /// </summary>
        private void LoadLowStockReport()
        {
            try
            {
                var dt = repo.GetLowStock();
                dgvLowStock.DataSource = dt;
                if (dgvLowStock.Columns.Count > 0)
                {
                    dgvLowStock.Columns["Ингредиент"].HeaderText = "Ингредиент";
                    dgvLowStock.Columns["Ед. изм."].HeaderText = "Ед. изм.";
                    dgvLowStock.Columns["Остаток"].HeaderText = "Остаток";
                    dgvLowStock.Columns["Минимум"].HeaderText = "Минимальный запас";
                    dgvLowStock.Columns["Поставщик"].HeaderText = "Поставщик";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка: " + ex.Message);
            }
        }
        /// <summary>
        /// Builds five tabs; each dated tab gets a top-docked panel holding two pickers and a
        /// button, plus a fill-docked grid. The grid is added before the panel because WinForms
        /// docks controls in reverse order of addition, so the panel takes its strip first and the
        /// grid fills what remains. Layout is suspended while properties are set and resumed at the
        /// end so the tabs are laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.tabRevenue = new TabPage();
            this.dgvRevenue = new DataGridView();
            this.panelRevenue = new Panel();
            this.btnRevenueShow = new Button();
            this.dtpRevenueTo = new DateTimePicker();
            this.lblRevenueTo = new Label();
            this.dtpRevenueFrom = new DateTimePicker();
            this.lblRevenueFrom = new Label();

            this.tabDishSales = new TabPage();
            this.dgvDishSales = new DataGridView();
            this.panelDishSales = new Panel();
            this.btnDishSalesShow = new Button();
            this.dtpDishSalesTo = new DateTimePicker();
            this.lblDishSalesTo = new Label();
            this.dtpDishSalesFrom = new DateTimePicker();
            this.lblDishSalesFrom = new Label();

            this.tabWaiterStats = new TabPage();
            this.dgvWaiterStats = new DataGridView();
            this.panelWaiterStats = new Panel();
            this.btnWaiterStatsShow = new Button();
            this.dtpWaiterStatsTo = new DateTimePicker();
            this.lblWaiterStatsTo = new Label();
            this.dtpWaiterStatsFrom = new DateTimePicker();
            this.lblWaiterStatsFrom = new Label();

            this.tabPaymentMethods = new TabPage();
            this.dgvPaymentMethods = new DataGridView();
            this.panelPaymentMethods = new Panel();
            this.btnPaymentMethodsShow = new Button();
            this.dtpPaymentMethodsTo = new DateTimePicker();
            this.lblPaymentMethodsTo = new Label();
            this.dtpPaymentMethodsFrom = new DateTimePicker();
            this.lblPaymentMethodsFrom = new Label();

            this.tabLowStock = new TabPage();
            this.dgvLowStock = new DataGridView();
            this.btnLowStockRefresh = new Button();

            this.tabControl.SuspendLayout();
            this.tabRevenue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRevenue)).BeginInit();
            this.panelRevenue.SuspendLayout();
            this.tabDishSales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDishSales)).BeginInit();
            this.panelDishSales.SuspendLayout();
            this.tabWaiterStats.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWaiterStats)).BeginInit();
            this.panelWaiterStats.SuspendLayout();
            this.tabPaymentMethods.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaymentMethods)).BeginInit();
            this.panelPaymentMethods.SuspendLayout();
            this.tabLowStock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLowStock)).BeginInit();
            this.SuspendLayout();

            this.tabControl.Controls.Add(this.tabRevenue);
            this.tabControl.Controls.Add(this.tabDishSales);
            this.tabControl.Controls.Add(this.tabWaiterStats);
            this.tabControl.Controls.Add(this.tabPaymentMethods);
            this.tabControl.Controls.Add(this.tabLowStock);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1000, 600);
            this.tabControl.TabIndex = 0;

            this.tabRevenue.Controls.Add(this.dgvRevenue);
            this.tabRevenue.Controls.Add(this.panelRevenue);
            this.tabRevenue.Location = new System.Drawing.Point(4, 22);
            this.tabRevenue.Name = "tabRevenue";
            this.tabRevenue.Padding = new Padding(3);
            this.tabRevenue.Size = new System.Drawing.Size(992, 574);
            this.tabRevenue.TabIndex = 0;
            this.tabRevenue.Text = "Выручка";
            this.tabRevenue.UseVisualStyleBackColor = true;

            this.dgvRevenue.AllowUserToAddRows = false;
            this.dgvRevenue.AllowUserToDeleteRows = false;
            this.dgvRevenue.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRevenue.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRevenue.Dock = DockStyle.Fill;
            this.dgvRevenue.Location = new System.Drawing.Point(3, 45);
            this.dgvRevenue.Name = "dgvRevenue";
            this.dgvRevenue.ReadOnly = true;
            this.dgvRevenue.Size = new System.Drawing.Size(986, 526);
            this.dgvRevenue.TabIndex = 1;

            this.panelRevenue.Controls.Add(this.btnRevenueShow);
            this.panelRevenue.Controls.Add(this.dtpRevenueTo);
            this.panelRevenue.Controls.Add(this.lblRevenueTo);
            this.panelRevenue.Controls.Add(this.dtpRevenueFrom);
            this.panelRevenue.Controls.Add(this.lblRevenueFrom);
            this.panelRevenue.Dock = DockStyle.Top;
            this.panelRevenue.Location = new System.Drawing.Point(3, 3);
            this.panelRevenue.Name = "panelRevenue";
            this.panelRevenue.Size = new System.Drawing.Size(986, 42);
            this.panelRevenue.TabIndex = 0;

            this.btnRevenueShow.Location = new System.Drawing.Point(370, 10);
            this.btnRevenueShow.Name = "btnRevenueShow";
            this.btnRevenueShow.Size = new System.Drawing.Size(100, 23);
            this.btnRevenueShow.TabIndex = 4;
            this.btnRevenueShow.Text = "Показать";
            this.btnRevenueShow.UseVisualStyleBackColor = true;

            this.dtpRevenueTo.Format = DateTimePickerFormat.Short;
            this.dtpRevenueTo.Location = new System.Drawing.Point(250, 12);
            this.dtpRevenueTo.Name = "dtpRevenueTo";
            this.dtpRevenueTo.Size = new System.Drawing.Size(100, 20);
            this.dtpRevenueTo.TabIndex = 3;

            this.lblRevenueTo.AutoSize = true;
            this.lblRevenueTo.Location = new System.Drawing.Point(220, 15);
            this.lblRevenueTo.Name = "lblRevenueTo";
            this.lblRevenueTo.Size = new System.Drawing.Size(22, 13);
            this.lblRevenueTo.TabIndex = 2;
            this.lblRevenueTo.Text = "по:";

            this.dtpRevenueFrom.Format = DateTimePickerFormat.Short;
            this.dtpRevenueFrom.Location = new System.Drawing.Point(100, 12);
            this.dtpRevenueFrom.Name = "dtpRevenueFrom";
            this.dtpRevenueFrom.Size = new System.Drawing.Size(100, 20);
            this.dtpRevenueFrom.TabIndex = 1;

            this.lblRevenueFrom.AutoSize = true;
            this.lblRevenueFrom.Location = new System.Drawing.Point(20, 15);
            this.lblRevenueFrom.Name = "lblRevenueFrom";
            this.lblRevenueFrom.Size = new System.Drawing.Size(66, 13);
            this.lblRevenueFrom.TabIndex = 0;
            this.lblRevenueFrom.Text = "Период с:";

            this.tabDishSales.Controls.Add(this.dgvDishSales);
            this.tabDishSales.Controls.Add(this.panelDishSales);
            this.tabDishSales.Location = new System.Drawing.Point(4, 22);
            this.tabDishSales.Name = "tabDishSales";
            this.tabDishSales.Padding = new Padding(3);
            this.tabDishSales.Size = new System.Drawing.Size(992, 574);
            this.tabDishSales.TabIndex = 1;
            this.tabDishSales.Text = "Продажи блюд";
            this.tabDishSales.UseVisualStyleBackColor = true;

            this.dgvDishSales.AllowUserToAddRows = false;
            this.dgvDishSales.AllowUserToDeleteRows = false;
            this.dgvDishSales.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDishSales.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDishSales.Dock = DockStyle.Fill;
            this.dgvDishSales.Location = new System.Drawing.Point(3, 45);
            this.dgvDishSales.Name = "dgvDishSales";
            this.dgvDishSales.ReadOnly = true;
            this.dgvDishSales.Size = new System.Drawing.Size(986, 526);
            this.dgvDishSales.TabIndex = 1;

            this.panelDishSales.Controls.Add(this.btnDishSalesShow);
            this.panelDishSales.Controls.Add(this.dtpDishSalesTo);
            this.panelDishSales.Controls.Add(this.lblDishSalesTo);
            this.panelDishSales.Controls.Add(this.dtpDishSalesFrom);
            this.panelDishSales.Controls.Add(this.lblDishSalesFrom);
            this.panelDishSales.Dock = DockStyle.Top;
            this.panelDishSales.Location = new System.Drawing.Point(3, 3);
            this.panelDishSales.Name = "panelDishSales";
            this.panelDishSales.Size = new System.Drawing.Size(986, 42);
            this.panelDishSales.TabIndex = 0;

            this.btnDishSalesShow.Location = new System.Drawing.Point(370, 10);
            this.btnDishSalesShow.Name = "btnDishSalesShow";
            this.btnDishSalesShow.Size = new System.Drawing.Size(100, 23);
            this.btnDishSalesShow.TabIndex = 4;
            this.btnDishSalesShow.Text = "Показать";
            this.btnDishSalesShow.UseVisualStyleBackColor = true;

            this.dtpDishSalesTo.Format = DateTimePickerFormat.Short;
            this.dtpDishSalesTo.Location = new System.Drawing.Point(250, 12);
            this.dtpDishSalesTo.Name = "dtpDishSalesTo";
            this.dtpDishSalesTo.Size = new System.Drawing.Size(100, 20);
            this.dtpDishSalesTo.TabIndex = 3;

            this.lblDishSalesTo.AutoSize = true;
            this.lblDishSalesTo.Location = new System.Drawing.Point(220, 15);
            this.lblDishSalesTo.Name = "lblDishSalesTo";
            this.lblDishSalesTo.Size = new System.Drawing.Size(22, 13);
            this.lblDishSalesTo.TabIndex = 2;
            this.lblDishSalesTo.Text = "по:";

            this.dtpDishSalesFrom.Format = DateTimePickerFormat.Short;
            this.dtpDishSalesFrom.Location = new System.Drawing.Point(100, 12);
            this.dtpDishSalesFrom.Name = "dtpDishSalesFrom";
            this.dtpDishSalesFrom.Size = new System.Drawing.Size(100, 20);
            this.dtpDishSalesFrom.TabIndex = 1;

            this.lblDishSalesFrom.AutoSize = true;
            this.lblDishSalesFrom.Location = new System.Drawing.Point(20, 15);
            this.lblDishSalesFrom.Name = "lblDishSalesFrom";
            this.lblDishSalesFrom.Size = new System.Drawing.Size(66, 13);
            this.lblDishSalesFrom.TabIndex = 0;
            this.lblDishSalesFrom.Text = "Период с:";
            this.tabWaiterStats.Controls.Add(this.dgvWaiterStats);
            this.tabWaiterStats.Controls.Add(this.panelWaiterStats);
            this.tabWaiterStats.Location = new System.Drawing.Point(4, 22);
            this.tabWaiterStats.Name = "tabWaiterStats";
            this.tabWaiterStats.Size = new System.Drawing.Size(992, 574);
            this.tabWaiterStats.TabIndex = 2;
            this.tabWaiterStats.Text = "Официанты";
            this.tabWaiterStats.UseVisualStyleBackColor = true;

            this.dgvWaiterStats.AllowUserToAddRows = false;
            this.dgvWaiterStats.AllowUserToDeleteRows = false;
            this.dgvWaiterStats.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvWaiterStats.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWaiterStats.Dock = DockStyle.Fill;
            this.dgvWaiterStats.Location = new System.Drawing.Point(0, 45);
            this.dgvWaiterStats.Name = "dgvWaiterStats";
            this.dgvWaiterStats.ReadOnly = true;
            this.dgvWaiterStats.Size = new System.Drawing.Size(992, 529);
            this.dgvWaiterStats.TabIndex = 1;

            this.panelWaiterStats.Controls.Add(this.btnWaiterStatsShow);
            this.panelWaiterStats.Controls.Add(this.dtpWaiterStatsTo);
            this.panelWaiterStats.Controls.Add(this.lblWaiterStatsTo);
            this.panelWaiterStats.Controls.Add(this.dtpWaiterStatsFrom);
            this.panelWaiterStats.Controls.Add(this.lblWaiterStatsFrom);
            this.panelWaiterStats.Dock = DockStyle.Top;
            this.panelWaiterStats.Location = new System.Drawing.Point(0, 0);
            this.panelWaiterStats.Name = "panelWaiterStats";
            this.panelWaiterStats.Size = new System.Drawing.Size(992, 45);
            this.panelWaiterStats.TabIndex = 0;

            this.btnWaiterStatsShow.Location = new System.Drawing.Point(370, 10);
            this.btnWaiterStatsShow.Name = "btnWaiterStatsShow";
            this.btnWaiterStatsShow.Size = new System.Drawing.Size(100, 23);
            this.btnWaiterStatsShow.TabIndex = 4;
            this.btnWaiterStatsShow.Text = "Показать";
            this.btnWaiterStatsShow.UseVisualStyleBackColor = true;

            this.dtpWaiterStatsTo.Format = DateTimePickerFormat.Short;
            this.dtpWaiterStatsTo.Location = new System.Drawing.Point(250, 12);
            this.dtpWaiterStatsTo.Name = "dtpWaiterStatsTo";
            this.dtpWaiterStatsTo.Size = new System.Drawing.Size(100, 20);
            this.dtpWaiterStatsTo.TabIndex = 3;

            this.lblWaiterStatsTo.AutoSize = true;
            this.lblWaiterStatsTo.Location = new System.Drawing.Point(220, 15);
            this.lblWaiterStatsTo.Name = "lblWaiterStatsTo";
            this.lblWaiterStatsTo.Size = new System.Drawing.Size(22, 13);
            this.lblWaiterStatsTo.TabIndex = 2;
            this.lblWaiterStatsTo.Text = "по:";

            this.dtpWaiterStatsFrom.Format = DateTimePickerFormat.Short;
            this.dtpWaiterStatsFrom.Location = new System.Drawing.Point(100, 12);
            this.dtpWaiterStatsFrom.Name = "dtpWaiterStatsFrom";
            this.dtpWaiterStatsFrom.Size = new System.Drawing.Size(100, 20);
            this.dtpWaiterStatsFrom.TabIndex = 1;

            this.lblWaiterStatsFrom.AutoSize = true;
            this.lblWaiterStatsFrom.Location = new System.Drawing.Point(20, 15);
            this.lblWaiterStatsFrom.Name = "lblWaiterStatsFrom";
            this.lblWaiterStatsFrom.Size = new System.Drawing.Size(66, 13);
            this.lblWaiterStatsFrom.TabIndex = 0;
            this.lblWaiterStatsFrom.Text = "Период с:";

            this.tabPaymentMethods.Controls.Add(this.dgvPaymentMethods);
            this.tabPaymentMethods.Controls.Add(this.panelPaymentMethods);
            this.tabPaymentMethods.Location = new System.Drawing.Point(4, 22);
            this.tabPaymentMethods.Name = "tabPaymentMethods";
            this.tabPaymentMethods.Size = new System.Drawing.Size(992, 574);
            this.tabPaymentMethods.TabIndex = 3;
            this.tabPaymentMethods.Text = "Способы оплаты";
            this.tabPaymentMethods.UseVisualStyleBackColor = true;

            this.dgvPaymentMethods.AllowUserToAddRows = false;
            this.dgvPaymentMethods.AllowUserToDeleteRows = false;
            this.dgvPaymentMethods.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPaymentMethods.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPaymentMethods.Dock = DockStyle.Fill;
            this.dgvPaymentMethods.Location = new System.Drawing.Point(0, 45);
            this.dgvPaymentMethods.Name = "dgvPaymentMethods";
            this.dgvPaymentMethods.ReadOnly = true;
            this.dgvPaymentMethods.Size = new System.Drawing.Size(992, 529);
            this.dgvPaymentMethods.TabIndex = 1;

            this.panelPaymentMethods.Controls.Add(this.btnPaymentMethodsShow);
            this.panelPaymentMethods.Controls.Add(this.dtpPaymentMethodsTo);
            this.panelPaymentMethods.Controls.Add(this.lblPaymentMethodsTo);
            this.panelPaymentMethods.Controls.Add(this.dtpPaymentMethodsFrom);
            this.panelPaymentMethods.Controls.Add(this.lblPaymentMethodsFrom);
            this.panelPaymentMethods.Dock = DockStyle.Top;
            this.panelPaymentMethods.Location = new System.Drawing.Point(0, 0);
            this.panelPaymentMethods.Name = "panelPaymentMethods";
            this.panelPaymentMethods.Size = new System.Drawing.Size(992, 45);
            this.panelPaymentMethods.TabIndex = 0;

            this.btnPaymentMethodsShow.Location = new System.Drawing.Point(370, 10);
            this.btnPaymentMethodsShow.Name = "btnPaymentMethodsShow";
            this.btnPaymentMethodsShow.Size = new System.Drawing.Size(100, 23);
            this.btnPaymentMethodsShow.TabIndex = 4;
            this.btnPaymentMethodsShow.Text = "Показать";
            this.btnPaymentMethodsShow.UseVisualStyleBackColor = true;

            this.dtpPaymentMethodsTo.Format = DateTimePickerFormat.Short;
            this.dtpPaymentMethodsTo.Location = new System.Drawing.Point(250, 12);
            this.dtpPaymentMethodsTo.Name = "dtpPaymentMethodsTo";
            this.dtpPaymentMethodsTo.Size = new System.Drawing.Size(100, 20);
            this.dtpPaymentMethodsTo.TabIndex = 3;

            this.lblPaymentMethodsTo.AutoSize = true;
            this.lblPaymentMethodsTo.Location = new System.Drawing.Point(220, 15);
            this.lblPaymentMethodsTo.Name = "lblPaymentMethodsTo";
            this.lblPaymentMethodsTo.Size = new System.Drawing.Size(22, 13);
            this.lblPaymentMethodsTo.TabIndex = 2;
            this.lblPaymentMethodsTo.Text = "по:";

            this.dtpPaymentMethodsFrom.Format = DateTimePickerFormat.Short;
            this.dtpPaymentMethodsFrom.Location = new System.Drawing.Point(100, 12);
            this.dtpPaymentMethodsFrom.Name = "dtpPaymentMethodsFrom";
            this.dtpPaymentMethodsFrom.Size = new System.Drawing.Size(100, 20);
            this.dtpPaymentMethodsFrom.TabIndex = 1;

            this.lblPaymentMethodsFrom.AutoSize = true;
            this.lblPaymentMethodsFrom.Location = new System.Drawing.Point(20, 15);
            this.lblPaymentMethodsFrom.Name = "lblPaymentMethodsFrom";
            this.lblPaymentMethodsFrom.Size = new System.Drawing.Size(66, 13);
            this.lblPaymentMethodsFrom.TabIndex = 0;
            this.lblPaymentMethodsFrom.Text = "Период с:";

            this.tabLowStock.Controls.Add(this.dgvLowStock);
            this.tabLowStock.Controls.Add(this.btnLowStockRefresh);
            this.tabLowStock.Location = new System.Drawing.Point(4, 22);
            // The fill-docked grid starts below this padding, clear of the refresh button.
            this.tabLowStock.Padding = new Padding(0, 45, 0, 0);
            this.tabLowStock.Name = "tabLowStock";
            this.tabLowStock.Size = new System.Drawing.Size(992, 574);
            this.tabLowStock.TabIndex = 4;
            this.tabLowStock.Text = "Остатки";
            this.tabLowStock.UseVisualStyleBackColor = true;

            this.dgvLowStock.AllowUserToAddRows = false;
            this.dgvLowStock.AllowUserToDeleteRows = false;
            this.dgvLowStock.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLowStock.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLowStock.Dock = DockStyle.Fill;
            this.dgvLowStock.Location = new System.Drawing.Point(0, 45);
            this.dgvLowStock.Name = "dgvLowStock";
            this.dgvLowStock.ReadOnly = true;
            this.dgvLowStock.Size = new System.Drawing.Size(992, 529);
            this.dgvLowStock.TabIndex = 1;

            this.btnLowStockRefresh.Location = new System.Drawing.Point(20, 12);
            this.btnLowStockRefresh.Name = "btnLowStockRefresh";
            this.btnLowStockRefresh.Size = new System.Drawing.Size(100, 23);
            this.btnLowStockRefresh.TabIndex = 0;
            this.btnLowStockRefresh.Text = "Обновить";
            this.btnLowStockRefresh.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.tabControl);
            this.Name = "ReportForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Отчёты";

            this.tabControl.ResumeLayout(false);
            this.tabRevenue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRevenue)).EndInit();
            this.panelRevenue.ResumeLayout(false);
            this.panelRevenue.PerformLayout();
            this.tabDishSales.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDishSales)).EndInit();
            this.panelDishSales.ResumeLayout(false);
            this.panelDishSales.PerformLayout();
            this.tabWaiterStats.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWaiterStats)).EndInit();
            this.panelWaiterStats.ResumeLayout(false);
            this.panelWaiterStats.PerformLayout();
            this.tabPaymentMethods.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaymentMethods)).EndInit();
            this.panelPaymentMethods.ResumeLayout(false);
            this.panelPaymentMethods.PerformLayout();
            this.tabLowStock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLowStock)).EndInit();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Disposes the component container only when called with disposing true and a container
        /// exists, then lets the base form release its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
