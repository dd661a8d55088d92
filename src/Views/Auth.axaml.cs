/*
 * Code-behind for the sign-in control; the constructor only loads its XAML.
 */
using Avalonia.Controls;

namespace pr13.Views
{
    public partial class Auth : UserControl
    {
        public Auth()
        {
            InitializeComponent();
        }
    }
}
