/*
 * Property bag for one staff member that the employee repository fills on reads and takes back on
 * updates. As the tests show, deleting an employee clears IsActive and keeps the record.
 */
using System;

namespace RestaurantApp.Models {
    /// <summary>
    /// A staff member; PositionTitle is filled only when read back.
    /// </summary>
    public class Employee {
        public int EmployeeId { get; set; }
        public int PositionId { get; set; }
        public string PositionTitle { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public DateTime HireDate { get; set; }
        public decimal Salary { get; set; }
        public bool IsActive { get; set; }
    }
}
