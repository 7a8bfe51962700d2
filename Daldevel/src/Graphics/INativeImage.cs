namespace Daldevel.Graphics
{
    /// <summary>
    /// An image backed by a platform image object; Drawing.Image implements it over Gdk.Pixbuf.
    /// </summary>
    public interface INativeImage
    {
    }
}
