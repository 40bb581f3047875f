/*
 * Avalonia control code-behind whose constructor only loads its markup layout.
 */
using Avalonia.Controls;

namespace RestaurantApp.Views
{
    public partial class OrdersView : UserControl
    {
        public OrdersView()
        {
            // Without this call the control shows none of its markup content.
            InitializeComponent();
        }
    }
}
