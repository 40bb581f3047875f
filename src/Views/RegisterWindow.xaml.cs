using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace RestaurantApp.Views
{
    public class RegisterWindow : Window
    {
        public RegisterWindow()
        {
            InitializeComponent();
#if DEBUG
            Avalonia.DevToolsExtensions.AttachDevTools(this);
#endif
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
