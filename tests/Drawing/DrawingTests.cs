/*
 * Checks the drawing layer: icon properties and lookups render SVGs tinted with palette colours at
 * fixed pixel sizes, raw SVG text is recoloured, palette names and colours map through
 * ImagePaletteManager, colours convert to and from hex, Image loads PNG data, and DpiManager
 * scales values. CentreHex reads the RGB bytes of an image's middle pixel through its Gdk.Pixbuf,
 * and AssertIcon pairs a size check with comparing that pixel to the palette's hex colour. A test
 * that changes a palette colour restores it in finally.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Managers;
using Xunit;

namespace Tests.Drawing
{
    // One class: the palette and image caches are process-wide, so these tests run one at a time.
    public class DrawingTests
    {
        /// <summary>
        /// The assertions below expect this PNG to decode to 3 by 2 pixels with FF0000 at the
        /// centre.
        /// </summary>
        private const string RedPng3x2 = "iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR4nGP4z8AAQQxwFgBB0gX7h/C5SAAAAABJRU5ErkJggg==";

        private static string CentreHex(Image image)
        {
            Gdk.Pixbuf pixbuf = image;
            // The offset is half the height times Rowstride plus half the width times NChannels.
            // For a 32-pixel RGBA icon with rowstride 128 that is 16*128 + 16*4 = 2112. Only three
            // bytes are copied, so alpha is ignored, and ToHexString gives uppercase text that
            // matches palette values such as EB7800.
            var offset = pixbuf.Height / 2 * pixbuf.Rowstride + pixbuf.Width / 2 * pixbuf.NChannels;
            var bytes = new byte[3];
            Marshal.Copy(pixbuf.Pixels + offset, bytes, 0, 3);
            return Convert.ToHexString(bytes);
        }

        private static void AssertIcon(Image image, int size, ImagePaletteType palette)
        {
            // The icons are square, so width and height are both compared with the one size.
            Assert.Equal(size, image.Width);
            Assert.Equal(size, image.Height);
            Assert.Equal(ImagePaletteManager.GetPaletteColor(palette), CentreHex(image));
        }

        [Fact]
        public void IconPropertiesRenderTintedSvgAtTheirSize()
        {
            // The name's suffix gives the pixel size (Large 32, Small 16, Medium 24, or an
            // explicit 26), and each icon's centre pixel must carry its own palette colour.
            AssertIcon(ImageResources.DashboardAutofillLarge, 32, ImagePaletteType.Dashboard);
            AssertIcon(ImageResources.SessionRDPSmall, 16, ImagePaletteType.Session);
            AssertIcon(ImageResources.RibbonOptionsMedium, 24, ImagePaletteType.Ribbon);
            AssertIcon(ImageResources.StatusExpiredSmall, 16, ImagePaletteType.Red);
            AssertIcon(ImageResources.RunningOverlay26, 26, ImagePaletteType.BlueDevo);
        }

        [Fact]
        public void UnknownKeyGivesThePlaceholderInBothSizes()
        {
            // GetImageNamed gives null for an unknown key, while GetLargeImage and GetSmallImage
            // fall back to a placeholder drawn in the None palette colour at 32 and 16 pixels.
            Assert.Null(ImageResources.GetImageNamed("NoSuchKeyLarge"));
            AssertIcon(ImageResources.GetLargeImage("NoSuchKey"), 32, ImagePaletteType.None);
            AssertIcon(ImageResources.GetSmallImage("NoSuchKey"), 16, ImagePaletteType.None);
        }

        [Fact]
        public void RawSvgComesBackRecolouredAndCustomSvgByName()
        {
            // With the 64-pixel colour palette, the default colour must appear in the SVG text and
            // no #000000 may remain.
            var byPalette = ImageResources.GetSvgRaw(SvgNames.Clipboard, ImagePaletteType.Big_color_64PX_64x64);
            Assert.Contains("#" + ImagePaletteManager.DefaultColorHex, byPalette);
            Assert.DoesNotContain("#000000", byPalette);
            Assert.Contains("#FF0000", ImageResources.GetSvgRaw(SvgNames.Clipboard, Color.Red));
            // A name that is not a known SVG gives null rather than an exception.
            Assert.Null(ImageResources.GetSvgRaw("NotAnSvgName", ImagePaletteType.Session));

            // Custom SVGs are kept by name. GetCustomSvgRaw puts the given colour in place of
            // #000000, as the exact expected string shows, and returns null for a name never
            // registered.
            ImageResources.RegisterCustomSvg("MyLogo", "<svg><path fill=\"#000000\"/></svg>");
            Assert.Equal("<svg><path fill=\"#00FF00\"/></svg>", ImageResources.GetCustomSvgRaw("MyLogo", "#00FF00"));
            Assert.Null(ImageResources.GetCustomSvgRaw("OtherLogo", "#00FF00"));
        }

        [Fact]
        public void PaletteLookupsFollowPrefixesAndColourChanges()
        {
            // GetPaletteType matches on the name's prefix: GroupServer starts with Folder's prefix
            // Group, while ProxyTunnel matches no prefix. GetSvgName strips the prefix and leaves
            // Server.
            Assert.Equal(ImagePaletteType.Folder, ImagePaletteManager.GetPaletteType("GroupServer"));
            Assert.Equal(ImagePaletteType.None, ImagePaletteManager.GetPaletteType("ProxyTunnel"));
            Assert.Equal("Group", ImagePaletteManager.GetPalettePrefix(ImagePaletteType.Folder));
            Assert.Equal("Server", ImagePaletteManager.GetSvgName("GroupServer", ImagePaletteType.Folder));
            Assert.Equal("EB7800", ImagePaletteManager.GetPaletteColor(ImagePaletteType.Credential));
            // EB in hex is 235, so the Color form of the Credential palette has R equal to 235.
            Assert.Equal(235, ImagePaletteManager.GetPaletteColorAsColor(ImagePaletteType.Credential).R);
            Assert.Equal("FFFFFF", ImagePaletteManager.GetPaletteColor(ImagePaletteType.Big_light_64PX_64x64));

            var before = ImagePaletteManager.GetPaletteColorAsColor(ImagePaletteType.Sync);
            try
            {
                // Setting Sync to (10, 20, 30) must show as 0A141E both in the palette lookup and
                // in a Sync icon rendered afterwards.
                ImagePaletteManager.SetPaletteColor(ImagePaletteType.Sync, Color.FromArgb(10, 20, 30));
                Assert.Equal("0A141E", ImagePaletteManager.GetPaletteColor(ImagePaletteType.Sync));
                Assert.Equal("0A141E", CentreHex(ImageResources.GetSvgSmallImage(SvgNames.Sync, ImagePaletteType.Sync)));
            }
            finally
            {
                // The earlier colour is put back because palette colours are shared by every test
                // in the process.
                ImagePaletteManager.SetPaletteColor(ImagePaletteType.Sync, before);
            }
        }

        [Fact]
        public void ColoursRoundTripThroughHex()
        {
            // DodgerBlue is 30, 144, 255, which is 1E, 90, FF in hex.
            Assert.Equal("#1E90FF", ColorTranslator.ToHtml(Color.DodgerBlue));
            var parsed = ColorTranslator.FromHtml("#1E90FF");
            Assert.Equal((30, 144, 255), (parsed.R, parsed.G, parsed.B));
            Assert.Equal("#0068C3", ImagePaletteManager.ToHtmlColor(ImagePaletteManager.ToColor("#0068C3")));
        }

        [Fact]
        public void ImageLoadsPngFromFileAndStream()
        {
            var bytes = Convert.FromBase64String(RedPng3x2);
            // A fresh GUID file name in the temp folder avoids clashes, and the file is deleted in
            // finally.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            File.WriteAllBytes(path, bytes);
            try
            {
                var fromFile = Image.FromFile(path);
                Assert.Equal((3, 2), (fromFile.Width, fromFile.Height));
                Assert.Equal("FF0000", CentreHex(fromFile));

                var fromStream = Image.FromStream(new MemoryStream(bytes));
                // The copy is taken before the source is disposed, and it must keep its size and
                // stay non-null afterwards.
                var copy = fromStream.Copy();
                fromStream.Dispose();
                Assert.Equal((3, 2), (copy.Width, copy.Height));
                Assert.False(copy.IsNull);
                copy.Dispose();
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void DpiScalesSizesPointsAndFactors()
        {
            // At the default 100 percent scale, sizes pass through unchanged. With two DPIs the
            // factor is target over source, 144/96 = 1.5, so 15 gives 22.5, and the expected 22
            // (not 23) shows the half is dropped. With one DPI the source is 96: 144 gives the
            // same 22, and 72 gives factor 1, so 10 stays 10.
            Assert.Equal(100, DpiManager.ScalePercent);
            Assert.Equal(15, DpiManager.ScaleSize(15));
            Assert.Equal(22, DpiManager.ScaleSize(15, 96, 144));
            Assert.Equal(22, DpiManager.ScaleSize(15, (int?)144));
            Assert.Equal(10, DpiManager.ScaleSize(10, (int?)72));
            Assert.Equal(1.5f, DpiManager.GetScaleFactor(96, 144));
            Assert.Equal(1f, DpiManager.GetScaleFactor(72));
            Assert.Equal(new System.Drawing.Size(4, 6), DpiManager.ScaleSize(new System.Drawing.Size(4, 6)));
            Assert.Equal(new System.Drawing.Point(3, 5), DpiManager.ScaleSize(new System.Drawing.Point(3, 5)));
            Assert.Equal(new System.Drawing.SizeF(1.5f, 2f), DpiManager.ScaleSize(new System.Drawing.SizeF(1.5f, 2f)));
        }
    }
}
