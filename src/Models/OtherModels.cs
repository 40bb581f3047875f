/*
 * Plain data classes for orders and reservations. ReservationRepository fills Reservation from its
 * joined query and writes it back.
 */
using System;

namespace RestaurantApp.Models {
    /// <summary>
    /// Holds one order. ClientId and ClosedAt are nullable, so an order can have no client and no
    /// closing time.
    /// </summary>
    public class Order {
        public int OrderId { get; set; }
        public int TableId { get; set; }
        public string TableInfo { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public int? ClientId { get; set; }
        public string ClientName { get; set; }
        public DateTime OpenedAt { get; set; }
        public DateTime? ClosedAt { get; set; }
        public string Status { get; set; }
        public decimal DiscountPct { get; set; }
        public decimal TotalAmount { get; set; }
    }

    /// <summary>
    /// Mirrors the columns that GetAll selects. TableInfo, ClientName and EmployeeName are filled
    /// only when rows are read, and Insert and Update ignore them.
    /// </summary>
    public class Reservation {
        public int ReservationId { get; set; }
        public int TableId { get; set; }
        public string TableInfo { get; set; }
        public int? ClientId { get; set; }
        public string ClientName { get; set; }
        public int? EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public DateTime ReservedAt { get; set; }
        public int DurationMin { get; set; }
        public int GuestsCount { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Holds "" rather than null when read with no notes, and is saved as NULL when empty.
        /// </summary>
        public string Notes { get; set; }
        public DateTime CreatedAt { get; set; }
    }
}
