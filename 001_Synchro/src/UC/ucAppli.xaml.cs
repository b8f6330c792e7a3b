/*
 * Tile that shows one application's name, image and canevas count and lets the user select it.
 * Each change of the checkbox reports the tile's Tag, the name stored at construction and the new
 * state to Parametres.SelectApplication. Clicking the tile flips the checkbox, which raises the
 * same handlers. Tag must hold a string before the box changes, because the handlers cast it.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Belnotix.Synchro.Properties;

namespace Belnotix.Synchro.UC
{
    /// <summary>
    /// Logique d'interaction pour ucAppli.xaml
    /// </summary>
    public partial class ucAppli : UserControl
    {
        /// <summary>
        /// Stays empty when the parameterless constructor is used, so that tile reports an empty
        /// name.
        /// </summary>
        private String _NomAppli = string.Empty;

        public ucAppli()
        {
            InitializeComponent();
        }

        public ucAppli(String nomAppli, Byte[] byteImage, int nombreCanevas)
        {
            InitializeComponent();

            this._NomAppli = nomAppli;

            // Intitulé affiché sous l'image
            labNomAppli.Content = nomAppli;
            // For example, 3 gives "3 canevas".
            labInfo.Content = nombreCanevas.ToString() + " canevas";

            // Image associée à l'appli
            Stream streamImageAppli;
            if (byteImage != null)
            {
                streamImageAppli = new MemoryStream(byteImage);
            }
            else
            {
                // Without image bytes, the default bitmap resource is encoded as PNG in memory, so
                // both cases feed BitmapImage a stream.
                streamImageAppli = new MemoryStream();
                Properties.Resources.ApplicationDefaut_128_128.Save(streamImageAppli, System.Drawing.Imaging.ImageFormat.Png);
                // Rewinds after Save so the decoder reads the PNG from its first byte.
                streamImageAppli.Position = 0;
            }
            BitmapImage img = new BitmapImage();
            img.BeginInit();
            img.StreamSource = streamImageAppli;
            img.EndInit();
            ImageAppli.Source = img;
        }

        private void CheckBoxAppli_Checked(object sender, RoutedEventArgs e)
        {
            // The cast assumes IsChecked holds true or false, not null.
            Parametres.SelectApplication((String)Tag, _NomAppli, (Boolean)CheckBoxAppli.IsChecked);
        }

        private void CheckBoxAppli_Unchecked(object sender, RoutedEventArgs e)
        {
            Parametres.SelectApplication((String)Tag, _NomAppli, (Boolean)CheckBoxAppli.IsChecked);
        }

        private void Appli_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // From true or false this raises Unchecked or Checked above; a null value would stay
            // null.
            CheckBoxAppli.IsChecked = !CheckBoxAppli.IsChecked;
        }
    }
}
