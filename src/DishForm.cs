/*
 * Shows dishes from DishRepository in a read-only grid, filtered by the category combo, the search
 * box and the availability checkbox. LoadCategories fills the combo, then LoadDishes reads all
 * three filters and rebinds the grid. The search and refresh buttons, a category change and a
 * checkbox change all call LoadDishes again. These handlers are attached only after the first
 * load, so filling the combo in the constructor triggers no extra loads. Add opens an empty edit
 * dialog, while edit and delete act on the current row's Dish, and each reloads the grid as
 * described below.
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
    /// Main menu list with category, name and availability filters. Adding and editing are done in
    /// DishEditForm. The list is reloaded after an add only when that dialog returns OK, and after
    /// an edit whatever it returns.
    /// </summary>
    public class DishForm : Form
    {
        private DataGridView dgvDishes;
        private Panel panelTop;
        private TextBox txtSearch;
        private Button btnSearch;
        private Button btnRefresh;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDelete;
        private ComboBox cmbCategory;
        private Label lblCategory;
        private CheckBox chkAvailable;
        /// <summary>
        /// Shared by every load and by delete; the edit dialog creates its own repository.
        /// </summary>
        private DishRepository repo = new DishRepository();
        private IContainer components = null;

        public DishForm()
        {
            InitializeComponent();
            LoadCategories();
            // Must follow LoadCategories, since LoadDishes unboxes the combo's SelectedValue as an
            // int.
            LoadDishes();

            btnSearch.Click += (s, e) => LoadDishes();
            btnRefresh.Click += (s, e) => LoadDishes();
            btnAdd.Click += BtnAdd_Click;
            btnEdit.Click += BtnEdit_Click;
            btnDelete.Click += BtnDelete_Click;
            cmbCategory.SelectedIndexChanged += (s, e) => LoadDishes();
            chkAvailable.CheckedChanged += (s, e) => LoadDishes();
            // Double-clicking the grid goes through the same null-row check as the Edit button.
            dgvDishes.DoubleClick += (s, e) => BtnEdit_Click(s, e);
        }

        private void LoadCategories()
        {
            var dt = repo.GetCategories();
            var categories = dt.AsEnumerable().Select(r => new { category_id = r.Field<int>("category_id"), name = r.Field<string>("name") }).ToList();
            // The extra entry has the same property names and types, so C# treats it as the same
            // anonymous type and Insert accepts it; its id of 0 is what LoadDishes passes as the
            // category filter when it is selected.
            categories.Insert(0, new { category_id = 0, name = "Все категории" });
            cmbCategory.DataSource = categories;
            cmbCategory.DisplayMember = "name";
            cmbCategory.ValueMember = "category_id";
        }

        private void LoadDishes()
        {
            int catFilter = (int)cmbCategory.SelectedValue;
            // Unchecked sends null rather than false, so the form never asks GetAll for
            // unavailable dishes only.
            bool? availableFilter = chkAvailable.Checked ? true : (bool?)null;
            var dishes = repo.GetAll(txtSearch.Text, catFilter, availableFilter);
            dgvDishes.DataSource = dishes;

            // Columns are looked up by property name, so renaming a Dish property means changing
            // these keys. The count check skips renaming when binding produced no columns.
            if (dgvDishes.Columns.Count > 0)
            {
                dgvDishes.Columns["DishId"].HeaderText = "ID";
                dgvDishes.Columns["CategoryName"].HeaderText = "Категория";
                dgvDishes.Columns["Name"].HeaderText = "Название";
                dgvDishes.Columns["Description"].HeaderText = "Описание";
                dgvDishes.Columns["Price"].HeaderText = "Цена";
                dgvDishes.Columns["WeightG"].HeaderText = "Вес (г)";
                dgvDishes.Columns["CookTimeMin"].HeaderText = "Время (мин)";
                dgvDishes.Columns["IsAvailable"].HeaderText = "Доступно";
            }
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when this method returns, and a cancelled or failed add
            // leaves the grid as it is.
            using var editForm = new DishEditForm();
            if (editForm.ShowDialog() == DialogResult.OK)
            {
                LoadDishes();
            }
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            if (dgvDishes.CurrentRow == null)
            {
                MessageBox.Show("Выберите блюдо для редактирования");
                return;
            }
            // The row's bound Dish is handed over directly, so the edit form writes into the same
            // object the grid shows, even on a save that fails. The list is reloaded whatever the
            // dialog returns, so it shows what the database holds.
            var dish = (Dish)dgvDishes.CurrentRow.DataBoundItem;
            using var editForm = new DishEditForm(dish);
            editForm.ShowDialog();
            LoadDishes();
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (dgvDishes.CurrentRow == null)
            {
                MessageBox.Show("Выберите блюдо для удаления");
                return;
            }
            // The cast relies on GetAll returning Dish items, since the grid rows are bound
            // straight to them.
            var dish = (Dish)dgvDishes.CurrentRow.DataBoundItem;
            if (MessageBox.Show($"Удалить блюдо \"{dish.Name}\"?", "Подтверждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // The grid is reloaded only when the delete succeeds; a failure shows the
                    // message and keeps the current rows.
                    repo.Delete(dish.DishId);
                    LoadDishes();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Ошибка удаления: " + ex.Message);
                }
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
        /// Docking follows reverse add order: panelTop, added last, claims the top 50 pixels first,
        /// and the grid fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            dgvDishes = new DataGridView();
            panelTop = new Panel();
            chkAvailable = new CheckBox();
            cmbCategory = new ComboBox();
            lblCategory = new Label();
            txtSearch = new TextBox();
            btnSearch = new Button();
            btnRefresh = new Button();
            btnAdd = new Button();
            btnEdit = new Button();
            btnDelete = new Button();
            ((ISupportInitialize)dgvDishes).BeginInit();
            panelTop.SuspendLayout();
            this.SuspendLayout();

            dgvDishes.AllowUserToAddRows = false;
            dgvDishes.AllowUserToDeleteRows = false;
            dgvDishes.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvDishes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDishes.Dock = DockStyle.Fill;
            dgvDishes.Location = new Point(0, 50);
            dgvDishes.Name = "dgvDishes";
            dgvDishes.ReadOnly = true;
            dgvDishes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvDishes.Size = new Size(984, 550);
            dgvDishes.TabIndex = 0;

            panelTop.Controls.Add(chkAvailable);
            panelTop.Controls.Add(cmbCategory);
            panelTop.Controls.Add(lblCategory);
            panelTop.Controls.Add(txtSearch);
            panelTop.Controls.Add(btnSearch);
            panelTop.Controls.Add(btnRefresh);
            panelTop.Controls.Add(btnAdd);
            panelTop.Controls.Add(btnEdit);
            panelTop.Controls.Add(btnDelete);
            panelTop.Dock = DockStyle.Top;
            panelTop.Location = new Point(0, 0);
            panelTop.Name = "panelTop";
            panelTop.Size = new Size(984, 50);
            panelTop.TabIndex = 1;

            chkAvailable.AutoSize = true;
            chkAvailable.Location = new Point(610, 17);
            chkAvailable.Name = "chkAvailable";
            chkAvailable.Size = new Size(122, 17);
            chkAvailable.TabIndex = 7;
            chkAvailable.Text = "Только доступные";
            chkAvailable.UseVisualStyleBackColor = true;

            cmbCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCategory.Location = new Point(100, 15);
            cmbCategory.Name = "cmbCategory";
            cmbCategory.Size = new Size(150, 21);
            cmbCategory.TabIndex = 6;

            lblCategory.AutoSize = true;
            lblCategory.Location = new Point(15, 18);
            lblCategory.Name = "lblCategory";
            lblCategory.Size = new Size(63, 13);
            lblCategory.TabIndex = 5;
            lblCategory.Text = "Категория:";

            txtSearch.Location = new Point(270, 15);
            txtSearch.Name = "txtSearch";
            txtSearch.Size = new Size(150, 20);
            txtSearch.TabIndex = 4;

            btnSearch.Location = new Point(430, 13);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new Size(75, 23);
            btnSearch.TabIndex = 3;
            btnSearch.Text = "Поиск";
            btnSearch.UseVisualStyleBackColor = true;

            btnRefresh.Location = new Point(515, 13);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(75, 23);
            btnRefresh.TabIndex = 2;
            btnRefresh.Text = "Обновить";
            btnRefresh.UseVisualStyleBackColor = true;

            btnAdd.BackColor = Color.LimeGreen;
            btnAdd.Location = new Point(750, 13);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(75, 23);
            btnAdd.TabIndex = 1;
            btnAdd.Text = "Добавить";
            btnAdd.UseVisualStyleBackColor = false;

            btnEdit.Location = new Point(830, 13);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(75, 23);
            btnEdit.TabIndex = 1;
            btnEdit.Text = "Изменить";
            btnEdit.UseVisualStyleBackColor = true;

            btnDelete.Location = new Point(910, 13);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(75, 23);
            btnDelete.TabIndex = 0;
            btnDelete.Text = "Удалить";
            btnDelete.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(984, 600);
            this.Controls.Add(dgvDishes);
            this.Controls.Add(panelTop);
            this.Name = "DishForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Управление меню";
            ((ISupportInitialize)dgvDishes).EndInit();
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
