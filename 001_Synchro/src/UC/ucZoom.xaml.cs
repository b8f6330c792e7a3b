using System.Windows;
using System.Windows.Controls;

namespace Belnotix.Synchro.UC
{
    /// <summary>
    /// Logique d'interaction pour ucZoom.xaml
    /// </summary>
    public partial class ucZoom : UserControl
    {
        public ucZoom()
        {
            // Loads the XAML-declared content and must run before the control is used.
            InitializeComponent();
        }
    }
}
