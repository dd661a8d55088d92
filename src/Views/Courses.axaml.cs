/*
 * Code-behind for the course list control; the constructor only loads its XAML.
 */
using Avalonia.Controls;

namespace pr13.Views
{
    public partial class Courses : UserControl
    {
        public Courses()
        {
            InitializeComponent();
        }
    }
}
