// Stands in for System.Windows.Forms.Application (Windows Forms is not served on Linux): the culture the program runs under.
using System.Globalization;
using System.Threading;

namespace System.Windows.Forms
{
    public static class Application
    {
        public static CultureInfo CurrentCulture
        {
            get { return Thread.CurrentThread.CurrentCulture; }
        }
    }
}
