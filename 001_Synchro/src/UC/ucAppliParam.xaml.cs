/*
 * Tile for the parameters screen that shows an application's name and image. It keeps the name in
 * ButtonAppli.Tag so it can be read back from the button. When no image bytes are given, the
 * default bitmap resource is used instead.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Belnotix.Synchro.Properties;

namespace Belnotix.Synchro.UC
{
    /// <summary>
    /// Logique d'interaction pour ucAppliParam.xaml
    /// </summary>
    public partial class ucAppliParam : UserControl
    {
        public ucAppliParam()
        {
            InitializeComponent();
        }

        public ucAppliParam(String nomAppli, Byte[] byteImage)
        {
            InitializeComponent();

            // Infos associés à l'appli
            ButtonAppli.Tag = nomAppli;
            labNomAppli.Content = nomAppli;

            // Image associée à l'appli
            Stream streamImageAppli;
            if (byteImage != null)
            {
                streamImageAppli = new MemoryStream(byteImage);
            }
            else
            {
                // Re-encodes the default bitmap resource as PNG in memory, so BitmapImage always
                // receives a stream.
                streamImageAppli = new MemoryStream();
                Properties.Resources.ApplicationDefaut_128_128.Save(streamImageAppli, System.Drawing.Imaging.ImageFormat.Png);
                // Rewinds after Save, otherwise decoding would start at the end of the written
                // data.
                streamImageAppli.Position = 0;
            }
            BitmapImage img = new BitmapImage();
            img.BeginInit();
            img.StreamSource = streamImageAppli;
            img.EndInit();
            ImageAppli.Source = img;
        }
    }
}
