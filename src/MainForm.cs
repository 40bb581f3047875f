/*
 * Start window with three fixed buttons. Each click builds and shows a new, non-modal screen, so
 * clicking the same button again opens another window of that screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RestaurantApp
{
    /// <summary>
    /// Start window: each button opens one of the program's screens in a window of its own.
    /// </summary>
    public class MainForm : Form
    {
        private Button btnDishes;
        private Button btnOrders;
        private Button btnReports;

        public MainForm()
        {
            // Must run before the handlers are attached, because it creates the buttons they hook
            // into.
            InitializeComponent();
            btnDishes.Click += (s, e) => new DishForm().Show();
            btnOrders.Click += (s, e) => new OrderForm().Show();
            btnReports.Click += (s, e) => new ReportForm().Show();
        }

        private void InitializeComponent()
        {
            btnDishes = new Button();
            btnOrders = new Button();
            btnReports = new Button();
            this.SuspendLayout();

            btnDishes.Location = new Point(40, 30);
            btnDishes.Name = "btnDishes";
            btnDishes.Size = new Size(200, 40);
            btnDishes.TabIndex = 0;
            btnDishes.Text = "Меню";

            btnOrders.Location = new Point(40, 80);
            btnOrders.Name = "btnOrders";
            btnOrders.Size = new Size(200, 40);
            btnOrders.TabIndex = 1;
            btnOrders.Text = "Заказы";

            btnReports.Location = new Point(40, 130);
            btnReports.Name = "btnReports";
            btnReports.Size = new Size(200, 40);
            btnReports.TabIndex = 2;
            btnReports.Text = "Отчёты";

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(280, 200);
            this.Controls.Add(btnReports);
            this.Controls.Add(btnOrders);
            this.Controls.Add(btnDishes);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Ресторан";
            this.ResumeLayout(false);
        }
    }
}
