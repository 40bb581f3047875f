/*
 * Drives the menu screens through their named controls and checks the results in DishRepository:
 * searching, adding, editing, refusing bad input and deleting dishes, plus GetAll's name,
 * description, category and availability filters. Deleting treats two cases differently. A dish no
 * order uses disappears. A dish an order line refers to stays but becomes unavailable.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RestaurantApp.DAL;
using RestaurantApp.Models;
using Xunit;

namespace RestaurantApp.Tests
{
    public class MenuTests : ScreenTest
    {
        private readonly DishRepository repo = new DishRepository();

        /// <summary>
        /// Opens the dish screen and searches for the dish's own name, so the grid lists that dish
        /// for the delete tests to act on.
        /// </summary>
        private DishForm MenuShowing(Dish dish)
        {
            var form = Shown(new DishForm());
            Get<TextBox>(form, "txtSearch").Text = dish.Name;
            Click(form, "btnSearch");
            return form;
        }

        [Fact]
        public void DishFormListsTheDishesFound()
        {
            var dish = Db.NewDish();

            var form = MenuShowing(dish);

            // The grid is bound directly to a List<Dish>, so its DataSource can be cast back and
            // inspected.
            var listed = (List<Dish>)Get<DataGridView>(form, "dgvDishes").DataSource;
            Assert.Equal(dish.DishId, Assert.Single(listed).DishId);
        }

        [Fact]
        public void DishEditFormAddsADish()
        {
            string name = Db.Tag();
            var form = Shown(new DishEditForm());
            Get<TextBox>(form, "txtName").Text = name;
            Get<NumericUpDown>(form, "numPrice").Value = 250;
            // Weight is set but cook time is left alone, so the saved dish must keep weight 300
            // and a null cook time.
            Get<NumericUpDown>(form, "numWeight").Value = 300;
            Get<CheckBox>(form, "chkAvailable").Checked = true;

            Click(form, "btnSave");

            Assert.Equal(DialogResult.OK, form.DialogResult);
            var saved = Assert.Single(repo.GetAll(name));
            Assert.Equal(250, saved.Price);
            Assert.Equal(300, saved.WeightG);
            Assert.Null(saved.CookTimeMin);
            Assert.True(saved.IsAvailable);
        }

        [Fact]
        public void DishEditFormEditsADish()
        {
            var dish = Db.NewDish(category: 1);
            string name = Db.Tag();
            // Passing an existing dish opens the dialog in edit mode, so saving updates that dish
            // instead of adding one.
            var form = Shown(new DishEditForm(dish));
            Get<TextBox>(form, "txtName").Text = name;
            Get<NumericUpDown>(form, "numPrice").Value = 321;

            Click(form, "btnSave");

            Assert.Equal(DialogResult.OK, form.DialogResult);
            var saved = repo.GetById(dish.DishId);
            Assert.Equal(name, saved.Name);
            Assert.Equal(321, saved.Price);
            // The form changes only name and price here, so the category the dish was created with
            // must survive the save.
            Assert.Equal(Db.Category(1), saved.CategoryId);
        }

        [Fact]
        public void DishEditFormRefusesAnEmptyNameAndAZeroPrice()
        {
            string name = Db.Tag();
            var noName = Shown(new DishEditForm());
            // A name of only spaces must count as empty. The second dialog has a proper name but
            // leaves the price untouched.
            Get<TextBox>(noName, "txtName").Text = "  ";
            Get<NumericUpDown>(noName, "numPrice").Value = 100;
            var noPrice = Shown(new DishEditForm());
            Get<TextBox>(noPrice, "txtName").Text = name;

            Click(noName, "btnSave");
            Click(noPrice, "btnSave");

            Assert.Equal(new[] { "Ошибка", "Ошибка" }, Messages);
            Assert.NotEqual(DialogResult.OK, noName.DialogResult);
            Assert.NotEqual(DialogResult.OK, noPrice.DialogResult);
            Assert.Empty(repo.GetAll(name));
            // Neither the tagged name nor any blank name may have reached the database.
            Assert.DoesNotContain(repo.GetAll(), d => d.Name.Trim() == "");
        }

        [Fact]
        public void DeletingAnUnusedDishRemovesIt()
        {
            var dish = Db.NewDish();
            var form = MenuShowing(dish);

            Click(form, "btnDelete");

            // A dish no order uses brings up only the confirmation box; the next test also gets an
            // information box.
            Assert.Equal(new[] { "Подтверждение" }, Messages);
            Assert.Null(repo.GetById(dish.DishId));
        }

        [Fact]
        public void DeletingADishThatAnOrderUsesOnlyMarksItUnavailable()
        {
            var dish = Db.NewDish();
            Db.AddLine(Db.NewOrder(), dish);
            var form = MenuShowing(dish);

            Click(form, "btnDelete");

            // The extra information box, and the dish still being readable, show that a dish an
            // order line uses is kept and only marked unavailable.
            Assert.Equal(new[] { "Подтверждение", "Информация" }, Messages);
            Assert.False(repo.GetById(dish.DishId).IsAvailable);
        }

        [Fact]
        public void DishListFiltersOnNameOrDescriptionAnyCaseCategoryAndAvailability()
        {
            string tag = Db.Tag();
            var byName = Db.NewDish(name: tag + " суп", category: 0);
            var byDescription = Db.NewDish(description: "с " + tag, available: false, category: 1);

            // A lower-cased tag finds both dishes, one by name and one by description, so the
            // search ignores case and covers both fields. The ids are sorted because result order
            // is not under test.
            Assert.Equal(new[] { byName.DishId, byDescription.DishId }.OrderBy(i => i),
                repo.GetAll(tag.ToLower()).Select(d => d.DishId).OrderBy(i => i));
            // Adding category 1 leaves only the description match, which was created in that
            // category.
            Assert.Equal(byDescription.DishId, Assert.Single(repo.GetAll(tag.ToUpper(), Db.Category(1))).DishId);
            // The third argument set to true drops byDescription, which was created unavailable,
            // leaving only byName.
            Assert.Equal(byName.DishId, Assert.Single(repo.GetAll(tag, 0, true)).DishId);
            // An id that cannot exist gives null instead of an exception.
            Assert.Null(repo.GetById(-1));
        }
    }
}
