/*
 * Wraps a Gdk.Pixbuf as an Image, with implicit conversions both ways that map null to null, so
 * FromFile and FromStream can return a new Pixbuf directly. backingImage is readonly, so an Image
 * made from only a name never gains pixels. Copy and Dispose dereference the pixbuf and throw on
 * such an image.
 */
using Daldevel.Graphics;

namespace Daldevel.Drawing
{
    public class Image : INativeImage
    {
        private readonly Gdk.Pixbuf backingImage;

        /// <summary>
        /// Only ImageName is recorded, so IsNull stays true, and Width and Height stay 0.
        /// </summary>
        public Image(string imageName)
        {
            ImageName = imageName;
        }

        private Image(Gdk.Pixbuf backingImage)
        {
            this.backingImage = backingImage;
        }

        public bool IsNull => backingImage == null;

        public int Height => backingImage?.Height ?? 0;

        public int Width => backingImage?.Width ?? 0;

        public string ImageName { get; set; }

        /// <summary>
        /// The implicit operator hands back backingImage itself, which is null for a name-only
        /// image.
        /// </summary>
        public Gdk.Pixbuf NativeImage => this;

        public object Tag { get; set; }

        public static implicit operator Gdk.Pixbuf(Image image)
        {
            if (image == null) return null;
            return image.backingImage;
        }

        public static implicit operator Image(Gdk.Pixbuf image)
        {
            if (image != null) return new Image(image);
            return null;
        }

        public Image Copy()
        {
            // Clone returns object, so the as cast restores the Pixbuf type before wrapping.
            return new Image(backingImage.Clone() as Gdk.Pixbuf);
        }

        public void Dispose()
        {
            // This throws NullReferenceException when IsNull is true.
            backingImage.Dispose();
        }
        
        public static Image FromFile(string fileName)
        {
            return new Gdk.Pixbuf(fileName);
        }

        public static Image FromStream(System.IO.Stream stream)
        {
            return new Gdk.Pixbuf(stream);
        }

        public static Image GetImageNamed(string name)
        {
            // The name is placed between a dotted resource path and ".png", so "Folder" loads
            // "Daldevel.RemoteDesktopManager.Resources.Images.Folder.png".
            return new Image(Gdk.Pixbuf.LoadFromResource(
                $"Daldevel.RemoteDesktopManager.Resources.Images.{name}.png"));
        }
    }
}
