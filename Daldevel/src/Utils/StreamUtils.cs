/*
 * Copies between streams and fetches web text through one HttpClient that every call shares. The
 * download blocks the caller until the whole body is read.
 */
using System.IO;
using System.Net.Http;

namespace Daldevel.Utils
{
    public static class StreamUtils
    {
        private static readonly HttpClient Client = new HttpClient();

        public static void Copy(Stream from, Stream to)
        {
            from.CopyTo(to);
        }

        public static string ReadFileContentFromWeb(string url)
        {
            return Client.GetStringAsync(url).GetAwaiter().GetResult();
        }
    }
}
