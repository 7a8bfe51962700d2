// Stands in for System.Windows.Forms.DialogResult (Windows Forms is not served on Linux).
namespace System.Windows.Forms
{
    public enum DialogResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Retry = 4,
        Yes = 6,
        No = 7
    }
}
