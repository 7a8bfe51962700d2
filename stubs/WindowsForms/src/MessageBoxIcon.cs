// Stands in for System.Windows.Forms.MessageBoxIcon (Windows Forms is not served on Linux).
namespace System.Windows.Forms
{
    public enum MessageBoxIcon
    {
        None = 0,
        Question = 32,
        Warning = 48
    }
}
