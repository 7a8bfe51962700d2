using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Daldevel.Drawing
{
    public static class ImageExtensions
    {
        /// <summary>The image encoded in the format, as base64; an empty image gives an empty string.</summary>
        public static string ImageToBase64(this Image image, ImageFormat format)
        {
            if (image == null || image.IsNull)
            {
                return string.Empty;
            }

            Gdk.Pixbuf pixbuf = image;
            return Convert.ToBase64String(pixbuf.SaveToBuffer(format.PixbufType));
        }
    }
}

namespace Daldevel.Utils
{
    /// <summary>The raw pixel rows of a pixbuf.</summary>
    public class PixelBytes
    {
        public PixelBytes(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; }
    }

    public static class PixbufExtensions
    {
        /// <summary>
        /// A copy of the pixel data: every row at its rowstride, the last row only as long as its
        /// pixels (as gdk_pixbuf_read_pixel_bytes gives it).
        /// </summary>
        public static PixelBytes ReadPixelBytes(this Gdk.Pixbuf pixbuf)
        {
            if (pixbuf == null || pixbuf.Height == 0 || pixbuf.Width == 0)
            {
                return new PixelBytes(Array.Empty<byte>());
            }

            int lastRow = pixbuf.Width * ((pixbuf.NChannels * pixbuf.BitsPerSample + 7) / 8);
            int length = pixbuf.Rowstride * (pixbuf.Height - 1) + lastRow;
            var data = new byte[length];
            Marshal.Copy(pixbuf.Pixels, data, 0, length);
            return new PixelBytes(data);
        }
    }
}
