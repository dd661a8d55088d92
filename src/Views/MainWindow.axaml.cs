/*
 * Code-behind for the main window; the constructor only loads its XAML markup.
 */
using Avalonia.Controls;

namespace pr13.Views
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
