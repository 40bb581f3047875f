/*
 * Lets the user fill in or change a single dish and write it through DishRepository. Both
 * constructors build the controls, set isEdit and load categories into the combo box. The editing
 * constructor then copies the given Dish into the controls with LoadData. On Save, SaveData copies
 * the controls back into that same Dish, checks name and price, and calls Update or Insert
 * depending on isEdit. BtnSave_Click turns any exception into an error box and keeps the dialog
 * open.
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
    /// Dialog that adds or edits one dish. It sets DialogResult.OK only after the repository call
    /// returns, so OK means a save that went through.
    /// </summary>
    public class DishEditForm : Form
    {
        /// <summary>
        /// Holds either a fresh Dish or the caller's own instance, and SaveData writes the form
        /// values into it before validating.
        /// </summary>
        private Dish dish;
        private DishRepository repo = new DishRepository();
        /// <summary>
        /// Makes SaveData call Update instead of Insert and stops LoadCategories from preselecting,
        /// so it must be set before LoadCategories runs, as both constructors do.
        /// </summary>
        private bool isEdit = false;
        private IContainer components = null;

        // Элементы формы
        private Label lblCategory;
        private ComboBox cmbCategory;
        private Label lblName;
        private TextBox txtName;
        private Label lblDescription;
        private TextBox txtDescription;
        private Label lblPrice;
        private NumericUpDown numPrice;
        private Label lblWeight;
        private NumericUpDown numWeight;
        private Label lblCookTime;
        private NumericUpDown numCookTime;
        private CheckBox chkAvailable;
        private Button btnSave;
        private Button btnCancel;

        public DishEditForm()
        {
            InitializeComponent();
            isEdit = false;
            dish = new Dish();
            this.Text = "Новое блюдо";
            LoadCategories();
            btnSave.Click += BtnSave_Click;
            // Setting DialogResult on a modal form closes it, so no Close call is needed here.
            btnCancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
        }

        public DishEditForm(Dish existingDish)
        {
            InitializeComponent();
            isEdit = true;
            dish = existingDish;
            this.Text = "Редактирование блюда";
            LoadCategories();
            LoadData();
            btnSave.Click += BtnSave_Click;
            btnCancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
        }

        private void LoadCategories()
        {
            var dt = repo.GetCategories();
            var categories = dt.AsEnumerable().Select(r => new { category_id = r.Field<int>("category_id"), name = r.Field<string>("name") }).ToList();
            cmbCategory.DataSource = categories;
            cmbCategory.DisplayMember = "name";
            cmbCategory.ValueMember = "category_id";
            // A new dish starts on the first category; in edit mode the selection is left to
            // LoadData, which picks it by CategoryId.
            if (!isEdit && cmbCategory.Items.Count > 0)
                cmbCategory.SelectedIndex = 0;
        }

        private void LoadData()
        {
            cmbCategory.SelectedValue = dish.CategoryId;
            txtName.Text = dish.Name;
            txtDescription.Text = dish.Description;
            numPrice.Value = dish.Price;
            // A missing weight or cook time shows as 0, the reverse of the mapping in SaveData.
            numWeight.Value = dish.WeightG ?? 0;
            numCookTime.Value = dish.CookTimeMin ?? 0;
            chkAvailable.Checked = dish.IsAvailable;
        }

        private void SaveData()
        {
            dish.CategoryId = (int)cmbCategory.SelectedValue;
            dish.Name = txtName.Text.Trim();
            dish.Description = txtDescription.Text.Trim();
            dish.Price = numPrice.Value;
            // 0 stands for no value: a weight of 250 is stored as 250, and a weight of 0 is stored
            // as null.
            dish.WeightG = numWeight.Value > 0 ? (int?)numWeight.Value : null;
            dish.CookTimeMin = numCookTime.Value > 0 ? (int?)numCookTime.Value : null;
            dish.IsAvailable = chkAvailable.Checked;

            // Validation runs after the copy, so a rejected save still leaves the edited values in
            // dish. With the spinner's default minimum of 0, a price of 0.00 is rejected and 0.01
            // is accepted.
            if (string.IsNullOrWhiteSpace(dish.Name))
                throw new Exception("Введите название блюда");
            if (dish.Price <= 0)
                throw new Exception("Цена должна быть больше 0");

            if (isEdit)
                repo.Update(dish);
            else
                repo.Insert(dish);
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // If SaveData throws, from validation or from the repository, DialogResult stays
                // unset and the form stays open with the message shown.
                SaveData();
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

        /// <summary>
        /// Builds and places the controls. The numeric ranges cap price at 100000 with two
        /// decimals, weight at 10000 and cook time at 1000, and weight and cook time take whole
        /// numbers only.
        /// </summary>
        private void InitializeComponent()
        {
            lblCategory = new Label();
            cmbCategory = new ComboBox();
            lblName = new Label();
            txtName = new TextBox();
            lblDescription = new Label();
            txtDescription = new TextBox();
            lblPrice = new Label();
            numPrice = new NumericUpDown();
            lblWeight = new Label();
            numWeight = new NumericUpDown();
            lblCookTime = new Label();
            numCookTime = new NumericUpDown();
            chkAvailable = new CheckBox();
            btnSave = new Button();
            btnCancel = new Button();
            ((ISupportInitialize)numPrice).BeginInit();
            ((ISupportInitialize)numWeight).BeginInit();
            ((ISupportInitialize)numCookTime).BeginInit();
            this.SuspendLayout();

            lblCategory.AutoSize = true;
            lblCategory.Location = new Point(30, 25);
            lblCategory.Name = "lblCategory";
            lblCategory.Size = new Size(63, 13);
            lblCategory.TabIndex = 0;
            lblCategory.Text = "Категория:";

            cmbCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCategory.Location = new Point(120, 22);
            cmbCategory.Name = "cmbCategory";
            cmbCategory.Size = new Size(250, 21);
            cmbCategory.TabIndex = 1;

            lblName.AutoSize = true;
            lblName.Location = new Point(30, 55);
            lblName.Name = "lblName";
            lblName.Size = new Size(60, 13);
            lblName.TabIndex = 2;
            lblName.Text = "Название:";

            txtName.Location = new Point(120, 52);
            txtName.Name = "txtName";
            txtName.Size = new Size(250, 20);
            txtName.TabIndex = 3;

            lblDescription.AutoSize = true;
            lblDescription.Location = new Point(30, 85);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(60, 13);
            lblDescription.TabIndex = 4;
            lblDescription.Text = "Описание:";

            txtDescription.Location = new Point(120, 82);
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(250, 60);
            txtDescription.TabIndex = 5;

            lblPrice.AutoSize = true;
            lblPrice.Location = new Point(30, 155);
            lblPrice.Name = "lblPrice";
            lblPrice.Size = new Size(36, 13);
            lblPrice.TabIndex = 6;
            lblPrice.Text = "Цена:";

            numPrice.DecimalPlaces = 2;
            numPrice.Location = new Point(120, 153);
            numPrice.Maximum = 100000;
            numPrice.Name = "numPrice";
            numPrice.Size = new Size(120, 20);
            numPrice.TabIndex = 7;

            lblWeight.AutoSize = true;
            lblWeight.Location = new Point(30, 185);
            lblWeight.Name = "lblWeight";
            lblWeight.Size = new Size(57, 13);
            lblWeight.TabIndex = 8;
            lblWeight.Text = "Вес (г):";

            numWeight.Location = new Point(120, 183);
            numWeight.Maximum = 10000;
            numWeight.Name = "numWeight";
            numWeight.Size = new Size(120, 20);
            numWeight.TabIndex = 9;

            lblCookTime.AutoSize = true;
            lblCookTime.Location = new Point(30, 215);
            lblCookTime.Name = "lblCookTime";
            lblCookTime.Size = new Size(91, 13);
            lblCookTime.TabIndex = 10;
            lblCookTime.Text = "Время (мин):";

            numCookTime.Location = new Point(120, 213);
            numCookTime.Maximum = 1000;
            numCookTime.Name = "numCookTime";
            numCookTime.Size = new Size(120, 20);
            numCookTime.TabIndex = 11;

            chkAvailable.AutoSize = true;
            chkAvailable.Location = new Point(120, 245);
            chkAvailable.Name = "chkAvailable";
            chkAvailable.Size = new Size(91, 17);
            chkAvailable.TabIndex = 12;
            chkAvailable.Text = "Доступно";
            chkAvailable.UseVisualStyleBackColor = true;

            btnSave.BackColor = Color.LimeGreen;
            btnSave.Location = new Point(120, 280);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(100, 30);
            btnSave.TabIndex = 13;
            btnSave.Text = "Сохранить";
            btnSave.UseVisualStyleBackColor = false;

            btnCancel.Location = new Point(240, 280);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 30);
            btnCancel.TabIndex = 14;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(420, 340);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnSave);
            this.Controls.Add(chkAvailable);
            this.Controls.Add(numCookTime);
            this.Controls.Add(lblCookTime);
            this.Controls.Add(numWeight);
            this.Controls.Add(lblWeight);
            this.Controls.Add(numPrice);
            this.Controls.Add(lblPrice);
            this.Controls.Add(txtDescription);
            this.Controls.Add(lblDescription);
            this.Controls.Add(txtName);
            this.Controls.Add(lblName);
            this.Controls.Add(cmbCategory);
            this.Controls.Add(lblCategory);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DishEditForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Блюдо";
            ((ISupportInitialize)numPrice).EndInit();
            ((ISupportInitialize)numWeight).EndInit();
            ((ISupportInitialize)numCookTime).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
