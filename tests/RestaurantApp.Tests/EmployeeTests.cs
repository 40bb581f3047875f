/*
 * Runs EmployeeRepository against the database: adding, listing, updating and deactivating staff,
 * how empty optional fields are stored, and how GetAll filters on name, phone and activity. Each
 * test works on employees from Db.NewEmployee and finds them again by last name. A fresh employee
 * is expected among the waiters.
 */
using System;
using System.Linq;
using RestaurantApp.DAL;
using RestaurantApp.Models;
using Xunit;

namespace RestaurantApp.Tests
{
    public class EmployeeTests
    {
        private readonly EmployeeRepository repo = new EmployeeRepository();

        [Fact]
        public void EmployeesAreAddedListedUpdatedAndDeactivated()
        {
            var positions = repo.GetPositions();
            var employee = Db.NewEmployee();
            Assert.Contains(repo.GetWaiters(), e => e.EmployeeId == employee.EmployeeId);

            // Moves the employee to the second position row, so this test needs at least two
            // positions.
            employee.PositionId = (int)positions.Rows[1]["position_id"];
            employee.MiddleName = "Петрович";
            employee.Salary = 55000;
            repo.Update(employee);
            var updated = repo.GetAll(employee.LastName).Single();
            Assert.Equal(positions.Rows[1]["title"], updated.PositionTitle);
            Assert.Equal("Петрович", updated.MiddleName);
            Assert.Equal(55000, updated.Salary);
            // HireDate is not touched here, so the update must keep the value the employee was
            // created with.
            Assert.Equal(new DateTime(2024, 5, 1), updated.HireDate);

            repo.Delete(employee.EmployeeId);
            Assert.False(repo.GetAll(employee.LastName).Single().IsActive);
        }

        [Fact]
        public void EmptyMiddleNamePhoneAndEmailAreStoredAsNullAndReadBackEmpty()
        {
            var employee = Db.NewEmployee();
            employee.Phone = "";
            repo.Update(employee);

            // Read with raw SQL because the repository turns these nulls into empty strings on
            // reads, as the next assertion expects.
            Assert.Equal(true, Db.Exec("SELECT middle_name IS NULL AND phone IS NULL AND email IS NULL FROM employee WHERE employee_id = @p0", employee.EmployeeId));
            var read = repo.GetAll(employee.LastName).Single();
            Assert.Equal(("", "", ""), (read.MiddleName, read.Phone, read.Email));
        }

        [Fact]
        public void ListFiltersOnNameOrPhoneAndActivity()
        {
            var active = Db.NewEmployee();
            var inactive = Db.NewEmployee(active: false);

            // An upper-cased last name still finds exactly one employee, so the search ignores
            // case.
            Assert.Single(repo.GetAll(active.LastName.ToUpper()));
            Assert.Single(repo.GetAll(active.Phone));
            Assert.Contains(repo.GetAll("иван"), e => e.EmployeeId == active.EmployeeId);
            // The second argument filters on activity: true leaves inactive staff out, and false
            // returns only inactive staff, which is why the active employee is missing from the
            // last check.
            Assert.Empty(repo.GetAll(inactive.LastName, true));
            Assert.Single(repo.GetAll(inactive.LastName, false));
            Assert.Empty(repo.GetAll(active.LastName, false));
            Assert.DoesNotContain(repo.GetWaiters(), e => e.EmployeeId == inactive.EmployeeId);
        }
    }
}
