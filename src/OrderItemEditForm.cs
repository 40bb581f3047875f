/*
 * Shows one order line's dish and quantity and lets the user pick a new status from five fixed
 * strings, then writes it with OrderRepository.UpdateItemStatus. The constructor needs the
 * controls from InitializeComponent before it fills them from the line it is given. A failed
 * update is shown in an error box and leaves the dialog open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RestaurantApp.Models;
using RestaurantApp.DAL;

namespace RestaurantApp
{
    /// <summary>
    /// Dialog that changes the status of one order line. It sets DialogResult.OK only after the
    /// update went through.
    /// </summary>
    public class OrderItemEditForm : Form
    {
        private OrderItem item;
        private OrderRepository repo = new OrderRepository();
        private IContainer components = null;

        private Label lblDish;
        private Label lblStatus;
        private ComboBox cmbStatus;
        private Button btnSave;
        private Button btnCancel;

        public OrderItemEditForm(OrderItem existingItem)
        {
            InitializeComponent();
            item = existingItem;
            lblDish.Text = $"{item.DishName} × {item.Quantity}";
            // Selecting by string preselects the current status only if it equals one of the five
            // items exactly.
            cmbStatus.SelectedItem = item.Status;
            btnSave.Click += BtnSave_Click;
            btnCancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The chosen status string is stored as is; the tests read back "ready" after
                // picking it.
                repo.UpdateItemStatus(item.OrderItemId, (string)cmbStatus.SelectedItem);
                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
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

        private void InitializeComponent()
        {
            lblDish = new Label();
            lblStatus = new Label();
            cmbStatus = new ComboBox();
            btnSave = new Button();
            btnCancel = new Button();
            this.SuspendLayout();

            lblDish.AutoSize = true;
            lblDish.Location = new Point(30, 25);
            lblDish.Name = "lblDish";

            lblStatus.AutoSize = true;
            lblStatus.Location = new Point(30, 55);
            lblStatus.Name = "lblStatus";
            lblStatus.Text = "Статус:";

            cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbStatus.Items.AddRange(new object[] {
            "ordered",
            "in_progress",
            "ready",
            "served",
            "cancelled"});
            cmbStatus.Location = new Point(120, 52);
            cmbStatus.Name = "cmbStatus";
            cmbStatus.Size = new Size(200, 21);
            cmbStatus.TabIndex = 0;

            btnSave.BackColor = Color.LimeGreen;
            btnSave.Location = new Point(120, 90);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(100, 30);
            btnSave.TabIndex = 1;
            btnSave.Text = "Сохранить";
            btnSave.UseVisualStyleBackColor = false;

            btnCancel.Location = new Point(240, 90);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 30);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(380, 140);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnSave);
            this.Controls.Add(cmbStatus);
            this.Controls.Add(lblStatus);
            this.Controls.Add(lblDish);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderItemEditForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Позиция заказа";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
