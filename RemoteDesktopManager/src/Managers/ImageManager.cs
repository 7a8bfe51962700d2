/*
 * Supplies the images drawn for entries. GetImage tries, in order, a custom image, a named SVG
 * recoloured from a "#RRGGBB" suffix, a named SVG in the palette of the entry's type descriptor,
 * and finally the default SVG of the entry's type. Type defaults come from the
 * ConnectionTypeManager descriptors, or, for the other entry kinds, from the enum name plus
 * subtype in a palette fixed by each overload. A separate path hands out integer indexes:
 * AddIndexed fills three parallel lists under one lock, so an index from GetImageIndex or
 * LoadConnectionImages stays valid for GetLargeImage and GetSmallImage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Core.Graphics;
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The images drawn for entries: the entry's own (a named SVG, optionally "#RRGGBB" coloured,
    /// or a custom image), else its type's SVG in the type's palette colour.
    /// </summary>
    public static class ImageManager
    {
        /// <summary>
        /// Parallel lists: position i of indexNames, smallImages and largeImages describes the same
        /// SVG. They only grow, so an index handed out never shifts; all three are guarded by
        /// locking indexNames.
        /// </summary>
        private static readonly List<string> indexNames = new List<string>();
        private static readonly List<Image> smallImages = new List<Image>();
        private static readonly List<Image> largeImages = new List<Image>();

        public static ImageList LargeImageList { get; } = new ImageList();

        public static ImageList SmallImageList { get; } = new ImageList();

        #region Default images by type

        public static Image GetDefaultLargeImage(ConnectionType connectionType, string connectionSubType)
        {
            // When no descriptor matches, the enum value's name serves as the SVG name and the
            // Session palette is used.
            var descriptor = ConnectionTypeManager.Find(connectionType, connectionSubType);
            return ImageResources.GetSvgLargeImage(descriptor?.SvgName ?? connectionType.ToString(), descriptor?.ImagePaletteType ?? ImagePaletteType.Session);
        }

        public static Image GetDefaultSmallImage(ConnectionType connectionType, string connectionSubType)
        {
            var descriptor = ConnectionTypeManager.Find(connectionType, connectionSubType);
            return ImageResources.GetSvgSmallImage(descriptor?.SvgName ?? connectionType.ToString(), descriptor?.ImagePaletteType ?? ImagePaletteType.Session);
        }

        /// <summary>
        /// For these kinds the SVG name is the enum name with the subtype appended, and the palette
        /// is fixed by the overload, so the entry's kind decides the colour.
        /// </summary>
        public static Image GetDefaultLargeImage(ContactConnectionType connectionType, string connectionSubType) => Large(connectionType, connectionSubType, ImagePaletteType.Contact);
        public static Image GetDefaultSmallImage(ContactConnectionType connectionType, string connectionSubType) => Small(connectionType, connectionSubType, ImagePaletteType.Contact);
        public static Image GetDefaultLargeImage(DataEntryConnectionType connectionType, string connectionSubType) => Large(connectionType, connectionSubType, ImagePaletteType.DataEntry);
        public static Image GetDefaultSmallImage(DataEntryConnectionType connectionType, string connectionSubType) => Small(connectionType, connectionSubType, ImagePaletteType.DataEntry);
        public static Image GetDefaultLargeImage(GroupConnectionType connectionType, string connectionSubType) => Large(connectionType, connectionSubType, ImagePaletteType.Folder);
        public static Image GetDefaultSmallImage(GroupConnectionType connectionType, string connectionSubType) => Small(connectionType, connectionSubType, ImagePaletteType.Folder);
        public static Image GetDefaultLargeImage(CredentialResolverConnectionType connectionType, string connectionSubType) => Large(connectionType, connectionSubType, ImagePaletteType.Credential);
        public static Image GetDefaultSmallImage(CredentialResolverConnectionType connectionType, string connectionSubType) => Small(connectionType, connectionSubType, ImagePaletteType.Credential);
        public static Image GetDefaultLargeImage(SessionToolConnectionType connectionType, string connectionSubType) => Large(connectionType, connectionSubType, ImagePaletteType.Application);
        public static Image GetDefaultSmallImage(SessionToolConnectionType connectionType, string connectionSubType) => Small(connectionType, connectionSubType, ImagePaletteType.Application);
        public static Image GetDefaultLargeImage(DocumentConnectionType connectionType, string connectionSubType) => Large(connectionType, connectionSubType, ImagePaletteType.Document);
        public static Image GetDefaultSmallImage(DocumentConnectionType connectionType, string connectionSubType) => Small(connectionType, connectionSubType, ImagePaletteType.Document);
        public static Image GetDefaultLargeImage(VPNApplication connectionType, string connectionSubType) => Large(connectionType, connectionSubType, ImagePaletteType.VPN);
        public static Image GetDefaultSmallImage(VPNApplication connectionType, string connectionSubType) => Small(connectionType, connectionSubType, ImagePaletteType.VPN);

        private static Image Large(object type, string subType, ImagePaletteType palette)
        {
            // ToString on the boxed value gives the type name: a type named A with subtype B looks
            // up "AB", and a null subtype leaves just "A".
            return ImageResources.GetSvgLargeImage(type + (subType ?? string.Empty), palette);
        }

        private static Image Small(object type, string subType, ImagePaletteType palette)
        {
            return ImageResources.GetSvgSmallImage(type + (subType ?? string.Empty), palette);
        }

        #endregion

        #region Entry images

        /// <summary>
        /// An entry image drawn in its own colour: a named SVG with "#RRGGBB" at the end.
        /// </summary>
        public static bool IsDefaultColoredImage(Connection connection)
        {
            string name = connection?.ImageName;
            // Custom image names are ruled out first, so a custom name that happens to end in a
            // colour suffix does not count as coloured.
            return !string.IsNullOrEmpty(name) && !CustomImageManager.IsCustomImage(name) && GetColorFromImageName(name) != null;
        }

        /// <summary>
        /// The colour "#RRGGBB" at the end of an image name, or null.
        /// </summary>
        public static Color GetColorFromImageName(string imageName)
        {
            if (string.IsNullOrEmpty(imageName))
            {
                return null;
            }

            // The suffix must be '#' plus exactly six characters at the end: "Server#FF8800" has
            // length 13 and '#' at 6, 13 - 6 = 7, so "#FF8800" is parsed; "Server#F80" gives 4 and
            // null.
            int index = imageName.LastIndexOf('#');
            if (index < 0 || imageName.Length - index != 7)
            {
                return null;
            }

            // Six characters that are not a valid colour make the parse throw, which is turned
            // into null rather than passed on.
            try
            {
                return ColorTranslator.FromHtml(imageName.Substring(index));
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string GetSvgNameWithoutColor(string imageName)
        {
            int index = imageName.LastIndexOf('#');
            // Unlike GetColorFromImageName this needs index > 0, so a name that is only "#RRGGBB"
            // is kept whole as the SVG name.
            return index > 0 && imageName.Length - index == 7 ? imageName.Substring(0, index) : imageName;
        }

        public static Image GetLargeImage(Connection connection)
        {
            return GetImage(connection, true);
        }

        public static Image GetSmallImage(Connection connection)
        {
            return GetImage(connection, false);
        }

        private static Image GetImage(Connection connection, bool large)
        {
            if (connection == null)
            {
                return null;
            }

            string imageName = connection.ImageName;
            if (CustomImageManager.IsCustomImage(imageName))
            {
                // The same custom load serves both sizes. If it yields null, the named SVG branch
                // is skipped, since it is an else-if, and the type default below is returned.
                Image custom = CustomImageManager.LoadCustomLargeImage(imageName);
                if (custom != null)
                {
                    return custom;
                }
            }
            else if (!string.IsNullOrEmpty(imageName))
            {
                Color color = GetColorFromImageName(imageName);
                if (color != null)
                {
                    // The colour is applied to the raw SVG text, which Gdk then renders as a
                    // square of 32 pixels (large) or 16 pixels (small).
                    string svg = ImageResources.GetSvgRaw(GetSvgNameWithoutColor(imageName), color);
                    if (!string.IsNullOrEmpty(svg))
                    {
                        int size = large ? 32 : 16;
                        return new Gdk.Pixbuf(System.Text.Encoding.UTF8.GetBytes(svg), size, size);
                    }
                }

                // Reached for a name with no colour suffix, or when the coloured SVG text is
                // empty; the full image name, suffix included, is then looked up in the palette of
                // the entry's descriptor, or Session if there is none.
                var descriptor = ConnectionTypeManager.GetDescriptor(connection);
                var palette = descriptor?.ImagePaletteType ?? ImagePaletteType.Session;
                return large ? ImageResources.GetSvgLargeImage(imageName, palette) : ImageResources.GetSvgSmallImage(imageName, palette);
            }

            // With no image name, the entry's type and subtype are cast to ConnectionType and
            // string and go through the descriptor lookup of the type defaults.
            return large
                ? GetDefaultLargeImage((ConnectionType)connection.ConnectionType, (string)connection.ConnectionSubType)
                : GetDefaultSmallImage((ConnectionType)connection.ConnectionType, (string)connection.ConnectionSubType);
        }

        public static Image GetImageByConnectionID(string connectionID)
        {
            // With no data source engine, or no entry with that ID, the result is null; otherwise
            // it is the large image.
            Connection connection = EngineCurrencyManager.DataSourceEngine?.FindConnection(connectionID);
            return connection == null ? null : GetLargeImage(connection);
        }

        /// <summary>
        /// An image file scaled to defaultWidth (its height in proportion), or null.
        /// </summary>
        public static Image GetImage(string fileName, int defaultWidth)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return null;
            }

            var pixbuf = new Gdk.Pixbuf(fileName);
            // A width of zero or less, or one that already matches, returns the file unscaled.
            if (defaultWidth <= 0 || pixbuf.Width == defaultWidth)
            {
                return pixbuf;
            }

            // Height keeps the aspect ratio with integer division: 200x100 scaled to width 50
            // gives 100 * 50 / 200 = 25; a 1000x1 image at width 10 would give 0, so Max keeps at
            // least one row.
            int height = Math.Max(1, pixbuf.Height * defaultWidth / pixbuf.Width);
            return pixbuf.ScaleSimple(defaultWidth, height, Gdk.InterpType.Bilinear);
        }

        public static byte[] GetImageBytes(Image image)
        {
            if (image == null || image.IsNull)
            {
                return null;
            }

            // The image is cast to a Gdk pixbuf and encoded as PNG bytes.
            return ((Gdk.Pixbuf)image).SaveToBuffer("png");
        }

        /// <summary>
        /// The site's /favicon.ico, or defaultImage when it cannot be had within timeout milliseconds.
        /// </summary>
        public static Image GetFavicon(string website, Image defaultImage, int timeout = 2000)
        {
            if (string.IsNullOrEmpty(website))
            {
                return defaultImage;
            }

            try
            {
                var uri = new UriBuilder(website).Uri;
                using (var client = new HttpClient { Timeout = TimeSpan.FromMilliseconds(timeout) })
                {
                    // The request is waited on synchronously, so the caller blocks for up to the
                    // timeout; running out of time surfaces as TaskCanceledException, which is
                    // caught below.
                    byte[] data = client.GetByteArrayAsync(new Uri(uri, "/favicon.ico")).GetAwaiter().GetResult();
                    using (var loader = new Gdk.PixbufLoader())
                    {
                        loader.Write(data);
                        loader.Close();
                        // Close finishes decoding; when the data yields no pixbuf, the default
                        // image is returned.
                        return loader.Pixbuf ?? defaultImage;
                    }
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is UriFormatException || e is GLib.GException)
            {
                // Only network, timeout, bad URI and image decoding errors map to the default
                // image; any other exception propagates.
                return defaultImage;
            }
        }

        #endregion

        #region Indexed images

        /// <summary>
        /// Loads the default image of every registered type into the indexed lists.
        /// </summary>
        public static void LoadConnectionImages()
        {
            // Gives each descriptor's SVG an index in descriptor order; a name that is already
            // present keeps its first index.
            foreach (ConnectionTypeDescriptor descriptor in ConnectionTypeManager.Descriptors)
            {
                AddIndexed(descriptor.SvgName, descriptor.ImagePaletteType);
            }
        }

        private static int AddIndexed(string svgName, ImagePaletteType palette)
        {
            lock (indexNames)
            {
                // Lookup is by SVG name only, so the palette passed with a name's first
                // registration decides that name's images for every later caller.
                int index = indexNames.IndexOf(svgName);
                if (index >= 0)
                {
                    return index;
                }

                indexNames.Add(svgName);
                smallImages.Add(ImageResources.GetSvgSmallImage(svgName, palette));
                largeImages.Add(ImageResources.GetSvgLargeImage(svgName, palette));
                // The new entry's index is the same in all three lists because they are appended
                // together under the lock.
                return indexNames.Count - 1;
            }
        }

        public static int GetImageIndex(Connection connection, bool selected = false)
        {
            if (connection == null)
            {
                return -1;
            }

            var descriptor = ConnectionTypeManager.GetDescriptor(connection);
            // The index comes from the entry's SvgName, which is registered on first use, so this
            // call can grow the lists.
            return AddIndexed(connection.SvgName, descriptor?.ImagePaletteType ?? ImagePaletteType.Session);
        }

        public static Image GetLargeImage(int index)
        {
            lock (indexNames)
            {
                // Out-of-range indexes, including the -1 given for a null entry, yield null.
                return index >= 0 && index < largeImages.Count ? largeImages[index] : null;
            }
        }

        public static Image GetSmallImage(int index)
        {
            lock (indexNames)
            {
                return index >= 0 && index < smallImages.Count ? smallImages[index] : null;
            }
        }

        #endregion
    }
}
