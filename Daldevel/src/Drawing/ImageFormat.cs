// Stands in for System.Drawing.Imaging.ImageFormat (System.Drawing.Common does not run on Linux): the
// raster formats images are saved in, named as gdk-pixbuf names them.
namespace System.Drawing.Imaging
{
    public sealed class ImageFormat
    {
        private ImageFormat(string pixbufType, string mimeType)
        {
            PixbufType = pixbufType;
            MimeType = mimeType;
        }

        public static ImageFormat Png { get; } = new ImageFormat("png", "image/png");

        public static ImageFormat Jpeg { get; } = new ImageFormat("jpeg", "image/jpeg");

        public static ImageFormat Bmp { get; } = new ImageFormat("bmp", "image/bmp");

        public static ImageFormat Icon { get; } = new ImageFormat("ico", "image/x-icon");

        /// <summary>The gdk-pixbuf saver name.</summary>
        public string PixbufType { get; }

        public string MimeType { get; }

        public override string ToString() => PixbufType;
    }
}
