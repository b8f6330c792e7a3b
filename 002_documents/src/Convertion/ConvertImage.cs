using System.Drawing;
using System.IO;

namespace Belnotix.Classes.Convertion
{
    /// <summary>
    /// Conversions d'images
    /// </summary>
    public class ConvertImage
    {
        /// <summary>
        /// Image lue dans les octets d'une colonne SQL image ; null pour un tableau vide
        /// </summary>
        public Image SqlBytesToImage(byte[] octets)
        {
            if (octets == null || octets.Length == 0) return null;
            // The stream is deliberately left open, because an Image from FromStream needs its
            // source stream for as long as the image lives.
            return Image.FromStream(new MemoryStream(octets));
        }
    }
}
