using Avalonia.Markup.Xaml;
using Avalonia.Controls;

namespace RestaurantApp.Views
{
    public class MenuItemsView : UserControl
    {
        public MenuItemsView()
        {
            // Builds the view's controls from its XAML, so they exist once construction finishes.
            InitializeComponent();
        }
        
#pragma warning disable CA1822
        /// <summary>
        /// Hands this instance to the XAML loader, which fills it from the markup.
        /// </summary>
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
#pragma warning restore CA1822
    }
}
