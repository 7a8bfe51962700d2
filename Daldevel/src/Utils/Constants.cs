namespace Daldevel.Utils
{
    public static class Constants
    {
        /// <summary>The Windows line break, which stored texts use.</summary>
        public static string CRLF => "\r\n";
    }
}
