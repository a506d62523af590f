/*
 * Turns a System.Drawing bitmap into a WPF ImageSource by saving it as PNG into memory and
 * decoding that copy.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BelviLix.Plugins.Extensions
{
    public static class ImageExtensions
    {
        /// <summary>Converts a bitmap resource to an image WPF windows can show.</summary>
        public static ImageSource ToImageSource(this Bitmap bitmap)
        {
            var stream = new MemoryStream();
            bitmap.Save(stream, ImageFormat.Png);
            // Rewound so the decoder reads the PNG from its start.
            stream.Position = 0;
            var image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = stream;
            // OnLoad decodes everything during EndInit.
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            return image;
        }
    }
}
