/*
 * Fills the table, waiter and client drop-downs from the repositories, then checks the table and
 * waiter choices and inserts a new order through OrderRepository. The constructor calls LoadLists
 * once, after the controls exist. BtnSave_Click wraps SaveData, so any thrown message, from the
 * checks or from the database, is shown in an error box and the dialog stays open.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RestaurantApp.Models;
using RestaurantApp.DAL;

namespace RestaurantApp
{
    /// <summary>
    /// Dialog that opens a new order. It sets DialogResult.OK only after the order is inserted, so
    /// the caller reloads the list only after a save that went through.
    /// </summary>
    public class OrderEditForm : Form
    {
        private OrderRepository repo = new OrderRepository();
        private IContainer components = null;

        private Label lblTable;
        private ComboBox cmbTable;
        private Label lblWaiter;
        private ComboBox cmbWaiter;
        private Label lblClient;
        private ComboBox cmbClient;
        private Label lblDiscount;
        private NumericUpDown numDiscount;
        private Button btnSave;
        private Button btnCancel;

        public OrderEditForm()
        {
            InitializeComponent();
            // Binding each DataSource here preselects the first row. The tests rely on this: an
            // order saved without touching the table or client gets the first table and no client.
            LoadLists();
            btnSave.Click += BtnSave_Click;
            btnCancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Each ComboBox is bound by name. DisplayMember is the text shown, and ValueMember is what
        /// SelectedValue returns and SaveData casts to int.
        /// </summary>
        private void LoadLists()
        {
            cmbTable.DisplayMember = "info";
            cmbTable.ValueMember = "table_id";
            cmbTable.DataSource = repo.GetTables();

            cmbWaiter.DisplayMember = "name";
            cmbWaiter.ValueMember = "employee_id";
            // Waiters are projected to anonymous objects whose property names match the members
            // set above, with the name shown as last name, a space, then first name.
            cmbWaiter.DataSource = new EmployeeRepository().GetWaiters()
                .Select(w => new { employee_id = w.EmployeeId, name = w.LastName + " " + w.FirstName }).ToList();

            // The DataTable rows are copied into a list so that an entry can be put in front. The
            // list keeps the repository's order by last and first name.
            var clients = new ClientRepository().GetClients().AsEnumerable()
                .Select(r => new { client_id = r.Field<int>("client_id"), name = r.Field<string>("name") }).ToList();
            // Id 0 is the "no client" entry and is saved as a null ClientId.
            clients.Insert(0, new { client_id = 0, name = "Без клиента" });
            cmbClient.DisplayMember = "name";
            cmbClient.ValueMember = "client_id";
            cmbClient.DataSource = clients;
        }

        private void SaveData()
        {
            // Validation errors are thrown as plain exceptions; BtnSave_Click shows their message
            // and keeps the dialog open.
            if (cmbTable.SelectedValue == null)
                throw new Exception("Выберите стол");
            if (cmbWaiter.SelectedValue == null)
                throw new Exception("Выберите официанта");

            int clientId = (int)cmbClient.SelectedValue;
            // Only table, waiter, client and discount are set. The tests expect the new order to
            // come back with status open and a total of 0.
            repo.InsertOrder(new Order
            {
                TableId = (int)cmbTable.SelectedValue,
                EmployeeId = (int)cmbWaiter.SelectedValue,
                ClientId = clientId > 0 ? clientId : (int?)null,
                DiscountPct = numDiscount.Value
            });
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveData();
                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // The caption used here is the same on every error box in these dialogs, and the
                // tests compare against it.
                MessageBox.Show(ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// numDiscount allows 0.00 to 100.00: Maximum is 100, there are two decimal places, and the
        /// default Minimum is 0.
        /// </summary>
        private void InitializeComponent()
        {
            lblTable = new Label();
            cmbTable = new ComboBox();
            lblWaiter = new Label();
            cmbWaiter = new ComboBox();
            lblClient = new Label();
            cmbClient = new ComboBox();
            lblDiscount = new Label();
            numDiscount = new NumericUpDown();
            btnSave = new Button();
            btnCancel = new Button();
            ((ISupportInitialize)numDiscount).BeginInit();
            this.SuspendLayout();

            lblTable.AutoSize = true;
            lblTable.Location = new Point(30, 25);
            lblTable.Name = "lblTable";
            lblTable.Text = "Стол:";

            cmbTable.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTable.Location = new Point(120, 22);
            cmbTable.Name = "cmbTable";
            cmbTable.Size = new Size(250, 21);
            cmbTable.TabIndex = 0;

            lblWaiter.AutoSize = true;
            lblWaiter.Location = new Point(30, 55);
            lblWaiter.Name = "lblWaiter";
            lblWaiter.Text = "Официант:";

            cmbWaiter.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbWaiter.Location = new Point(120, 52);
            cmbWaiter.Name = "cmbWaiter";
            cmbWaiter.Size = new Size(250, 21);
            cmbWaiter.TabIndex = 1;

            lblClient.AutoSize = true;
            lblClient.Location = new Point(30, 85);
            lblClient.Name = "lblClient";
            lblClient.Text = "Клиент:";

            cmbClient.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbClient.Location = new Point(120, 82);
            cmbClient.Name = "cmbClient";
            cmbClient.Size = new Size(250, 21);
            cmbClient.TabIndex = 2;

            lblDiscount.AutoSize = true;
            lblDiscount.Location = new Point(30, 115);
            lblDiscount.Name = "lblDiscount";
            lblDiscount.Text = "Скидка (%):";

            numDiscount.DecimalPlaces = 2;
            numDiscount.Location = new Point(120, 113);
            numDiscount.Maximum = 100;
            numDiscount.Name = "numDiscount";
            numDiscount.Size = new Size(120, 20);
            numDiscount.TabIndex = 3;

            btnSave.BackColor = Color.LimeGreen;
            btnSave.Location = new Point(120, 150);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(100, 30);
            btnSave.TabIndex = 4;
            btnSave.Text = "Открыть";
            btnSave.UseVisualStyleBackColor = false;

            btnCancel.Location = new Point(240, 150);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 30);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(420, 200);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnSave);
            this.Controls.Add(numDiscount);
            this.Controls.Add(lblDiscount);
            this.Controls.Add(cmbClient);
            this.Controls.Add(lblClient);
            this.Controls.Add(cmbWaiter);
            this.Controls.Add(lblWaiter);
            this.Controls.Add(cmbTable);
            this.Controls.Add(lblTable);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderEditForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Новый заказ";
            ((ISupportInitialize)numDiscount).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
