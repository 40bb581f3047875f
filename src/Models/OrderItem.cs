namespace RestaurantApp.Models {
    /// <summary>
    /// One line of an order; DishName is filled only when read back, and Total is quantity times
    /// unit price.
    /// </summary>
    public class OrderItem {
        public int OrderItemId { get; set; }
        public int OrderId { get; set; }
        public int DishId { get; set; }
        public string DishName { get; set; }
        public int Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public string Notes { get; set; }
        public string Status { get; set; }
        public decimal Total => Quantity * UnitPrice;
    }
}
