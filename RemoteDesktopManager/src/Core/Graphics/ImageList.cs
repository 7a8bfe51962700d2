/*
 * Wraps a dictionary of images by key; the indexer and ContainsKey accept a null key and answer
 * null or false.
 */
using System.Collections.Generic;
using Daldevel.Drawing;

namespace Core.Graphics
{
    /// <summary>
    /// Images of one size, kept by key.
    /// </summary>
    public class ImageList
    {
        private readonly Dictionary<string, Image> images = new Dictionary<string, Image>();

        public int Count => images.Count;

        public IEnumerable<string> Keys => images.Keys;

        public Image this[string key] => key != null && images.TryGetValue(key, out Image image) ? image : null;

        public void Add(string key, Image image)
        {
            // Adding an existing key replaces its image.
            images[key] = image;
        }

        public bool ContainsKey(string key)
        {
            return key != null && images.ContainsKey(key);
        }

        public bool Remove(string key)
        {
            // Unlike the indexer, a null key here reaches the dictionary, which throws
            // ArgumentNullException.
            return images.Remove(key);
        }

        public void Clear()
        {
            images.Clear();
        }
    }
}
