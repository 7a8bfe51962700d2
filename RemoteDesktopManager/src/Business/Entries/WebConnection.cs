/*
 * Holds how an entry fills and submits a web login. This covers the credentials, the HTML ids of
 * the form and of its user, password, domain, OTP and submit controls, submit behaviour, private
 * browsing, extra fields and use of the browser extension. WebBrowserPassword is kept out of XML
 * and JSON and saved through SafeWebBrowserPassword.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The web browser settings of an entry: its login form and the browser extension.</summary>
    public class WebConnection : IWebConnection
    {
        public string WebBrowserUserName { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string WebBrowserPassword { get; set; }

        /// <summary>The stored form of WebBrowserPassword.</summary>
        public string SafeWebBrowserPassword
        {
            get => EntrySecret.Protect(WebBrowserPassword);
            set => WebBrowserPassword = EntrySecret.Unprotect(value);
        }

        public string WebBrowserDomain { get; set; }

        public string FormId { get; set; }

        public string UserNameControlId { get; set; }

        public string PasswordControlId { get; set; }

        public string DomainControlId { get; set; }

        public string OTPControlId { get; set; }

        public string OTPPrivateVaultSearchString { get; set; }

        public string SubmitControlId { get; set; }

        public bool AutoSubmit { get; set; }

        public bool SubmitWithoutUserName { get; set; }

        public bool OnlySendPasswordInPasswordField { get; set; }

        public bool PrivateSession { get; set; }

        public WebPrivateSessionMode PrivateSessionMode { get; set; }

        /// <summary>
        /// Starts as an empty array. Each item protects its own secret value through
        /// SafeSecureValue when serialized, and each item's GetResolvedValue prefers the secret
        /// value over the plain one.
        /// </summary>
        public WebCustomAutoFillHtmlItem[] CustomAutoFillHtmlItems { get; set; } = new WebCustomAutoFillHtmlItem[0];

        public bool EnableWebBrowserExtension { get; set; }

        public WebBrowserExtensionMode WebBrowserExtensionMode { get; set; }
    }
}
