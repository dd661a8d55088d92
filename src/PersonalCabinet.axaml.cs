/*
 * Avalonia user control whose constructor only loads its XAML-defined layout and adds no other
 * behaviour.
 */
using Avalonia;
using Avalonia.Controls;
using Microsoft.EntityFrameworkCore;
using Avalonia.Markup.Xaml;
using Avalonia.Media.Imaging;
using MsBox.Avalonia;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;


namespace pr13
{
    public partial class PersonalCabinet : UserControl
    {
        public PersonalCabinet()
        {
            // Builds the controls declared in the paired XAML, so named controls are reachable
            // only after this call.
            InitializeComponent();
        }
    }
}
