/*
 * Lets code fill a web login form the same way for web browser and web data entries. It gives the
 * credential values, the IDs of the form controls that receive them, and how submission and
 * private sessions are handled.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The login form settings of a web entry (web browser entries, web data entries).</summary>
    public interface IWebConnection
    {
        string WebBrowserUserName { get; set; }

        string WebBrowserPassword { get; set; }

        string WebBrowserDomain { get; set; }

        string FormId { get; set; }

        string UserNameControlId { get; set; }

        string PasswordControlId { get; set; }

        string DomainControlId { get; set; }

        string OTPControlId { get; set; }

        string OTPPrivateVaultSearchString { get; set; }

        string SubmitControlId { get; set; }

        bool AutoSubmit { get; set; }

        bool SubmitWithoutUserName { get; set; }

        bool OnlySendPasswordInPasswordField { get; set; }

        bool PrivateSession { get; set; }

        WebPrivateSessionMode PrivateSessionMode { get; set; }

        WebCustomAutoFillHtmlItem[] CustomAutoFillHtmlItems { get; set; }
    }
}
