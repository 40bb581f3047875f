/*
 * Takes an order id and its total, prefills the amount with that total and the method with the
 * first choice, then records one payment through OrderRepository.AddPayment. A non-positive amount
 * is refused before the database is touched. Any failure is shown in an error box, and the dialog
 * stays open for another try.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RestaurantApp.DAL;

namespace RestaurantApp
{
    /// <summary>
    /// Dialog that records a payment for an order. The amount starts at the order's total; the
    /// method is stored as given ("cash" or "card"). It sets DialogResult.OK only after the payment
    /// is recorded.
    /// </summary>
    public class PaymentForm : Form
    {
        private int orderId;
        private OrderRepository repo = new OrderRepository();
        private IContainer components = null;

        private Label lblTotal;
        private Label lblAmount;
        private NumericUpDown numAmount;
        private Label lblMethod;
        private ComboBox cmbMethod;
        private Button btnSave;
        private Button btnCancel;

        public PaymentForm(int orderId, decimal total)
        {
            InitializeComponent();
            this.orderId = orderId;
            lblTotal.Text = $"К оплате: {total} ₽";
            // The amount range is 0 to 10000000 with two decimals, set in InitializeComponent. A
            // total outside it makes this assignment throw.
            numAmount.Value = total;
            // Index 0 is "cash", so the method starts as cash.
            cmbMethod.SelectedIndex = 0;
            btnSave.Click += BtnSave_Click;
            btnCancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The control's minimum is 0, so in practice this turns away only an amount of
                // exactly 0.
                if (numAmount.Value <= 0)
                    throw new Exception("Сумма должна быть больше 0");
                repo.AddPayment(orderId, numAmount.Value, (string)cmbMethod.SelectedItem);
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
            lblTotal = new Label();
            lblAmount = new Label();
            numAmount = new NumericUpDown();
            lblMethod = new Label();
            cmbMethod = new ComboBox();
            btnSave = new Button();
            btnCancel = new Button();
            ((ISupportInitialize)numAmount).BeginInit();
            this.SuspendLayout();

            lblTotal.AutoSize = true;
            lblTotal.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            lblTotal.Location = new Point(30, 20);
            lblTotal.Name = "lblTotal";

            lblAmount.AutoSize = true;
            lblAmount.Location = new Point(30, 55);
            lblAmount.Name = "lblAmount";
            lblAmount.Text = "Сумма:";

            numAmount.DecimalPlaces = 2;
            numAmount.Location = new Point(120, 53);
            numAmount.Maximum = 10000000;
            numAmount.Name = "numAmount";
            numAmount.Size = new Size(120, 20);
            numAmount.TabIndex = 0;

            lblMethod.AutoSize = true;
            lblMethod.Location = new Point(30, 85);
            lblMethod.Name = "lblMethod";
            lblMethod.Text = "Способ:";

            cmbMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMethod.Items.AddRange(new object[] {
            "cash",
            "card"});
            cmbMethod.Location = new Point(120, 82);
            cmbMethod.Name = "cmbMethod";
            cmbMethod.Size = new Size(120, 21);
            cmbMethod.TabIndex = 1;

            btnSave.BackColor = Color.Green;
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(120, 120);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(100, 30);
            btnSave.TabIndex = 2;
            btnSave.Text = "Оплатить";
            btnSave.UseVisualStyleBackColor = false;

            btnCancel.Location = new Point(240, 120);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 30);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(380, 170);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnSave);
            this.Controls.Add(cmbMethod);
            this.Controls.Add(lblMethod);
            this.Controls.Add(numAmount);
            this.Controls.Add(lblAmount);
            this.Controls.Add(lblTotal);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PaymentForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Оплата";
            ((ISupportInitialize)numAmount).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
