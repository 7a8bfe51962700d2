/*
 * Helpers for the embedded web browser and for plain HTTP transfers. For auto-login, FillAutoLogin
 * builds JavaScript through SetElementValue and ClickElement, passing every interpolated text
 * through EscapeJavaScriptString, and runs it in an IWebView. The related helpers pick the
 * private-vault OTP credential, decide private-session mode and ask the user for prompted custom
 * auto-fill values. The HTTP helpers issue HEAD, GET and PUT requests through ProxyManager.
 * ReadBytesFromWebIfModifiedSince relies on IsResourceModified to turn HTTP error statuses into a
 * response instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class WebBrowserManager
    {
        public static string ExtractUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }            
            
            if (url.StartsWith("+") || url.StartsWith("-"))
            {
                url = url.Substring(1);
            }

            if (!url.Contains(";"))
            {
                return url;
            }

            return url.Split(';').FirstOrDefault();
        }

        /// <summary>
        /// Looks up a private-vault entry by the connection's search string. An ID that is blank or
        /// equal to the empty GUID counts as not found. In that case the user is asked whether to
        /// pick another TOTP-capable vault entry; declining leaves the result null.
        /// </summary>
        public static Connection FindOTPPrivateVaultSearch(IWebConnection webConnection)
        {
            Connection connection = null;

            var privateConnectionSearch = webConnection.OTPPrivateVaultSearchString;
            var privateConnectionID = PrivateConnectionService.FindConnectionIDByName(privateConnectionSearch, ConnectionType.PrivateVault)?.GetConnectionID(false);
            var privateConnectionIDIsEmpty = string.IsNullOrWhiteSpace(privateConnectionID) || privateConnectionID == Guid.Empty.ToString();

            if (privateConnectionIDIsEmpty)
            {
                var allowSelectAnotherConnection = UIService.ShowYesNoQuestionMessage(
                        string.Format(MsgResources.UnableToFindThePrivateVaultCredentialXDoYouWantToSelectAnotherCredential, privateConnectionSearch))
                    == DialogResult.Yes;

                if (allowSelectAnotherConnection)
                {
                    // Only private-vault entries whose credentials are TOTP are offered, so
                    // whatever the user picks can produce a one-time code.
                    var privateConnectionsWithTOTP = PrivateConnectionService.Connections
                        .Where(x => x.ConnectionType == ConnectionType.PrivateVault
                                    && x.Credentials.CredentialType == CredentialResolverConnectionType.TOTP).ToArray();

                    connection = UIService.ShowSelectEntry(privateConnectionsWithTOTP, false, null);
                }
            }
            else
            {
                connection = EngineCurrencyManager.PrivateVaultEngine.FindConnection(privateConnectionID);
            }

            return connection;
        }

        /// <summary>
        /// Order of precedence: a null connection gives false, and the legacy PrivateSession flag
        /// forces true. After that an explicit On or Off mode wins. Default falls through to the
        /// global option.
        /// </summary>
        public static bool GetPrivateSessionMode(IWebConnection webConnection)
        {
            if (webConnection == null)
            {
                return false;
            }

            if (webConnection.PrivateSession)
            {
                return true;
            }

            switch (webConnection.PrivateSessionMode)
            {
                case WebPrivateSessionMode.Default:
                    break;
                case WebPrivateSessionMode.On:
                    return true;
                case WebPrivateSessionMode.Off:
                    return false;
            }

            return OptionManager.Options.WebPrivateSessionMode == WebPrivateSessionMode.On;
        }

        /// <summary>
        /// Copies every custom auto-fill item and collects the ones flagged Prompt. If any are
        /// flagged, the user is asked for their values, and the connection's item array is replaced
        /// with the updated list. With no prompted items, nothing is shown and the array is left
        /// untouched.
        /// </summary>
        public static void ResolveCustomAutoFillSettings(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            var customAutoFillHtmlItems = new List<WebCustomAutoFillHtmlItem>();
            var customAutoFillHtmlPromptItems = new List<WebCustomAutoFillHtmlItem>();

            foreach (var item in connection.Web.CustomAutoFillHtmlItems)
            {
                customAutoFillHtmlItems.Add(item);

                if (item.Prompt)
                {
                    customAutoFillHtmlPromptItems.Add(item);
                }
            }

            if (customAutoFillHtmlPromptItems.Count > 0)
            {
                var customAutoFillHtmlResult = UIService.ShowWebCustomAutoFillPrompt(customAutoFillHtmlPromptItems.ToArray());

                // A null result means the prompt was dismissed, so the connection's items are left
                // exactly as they were.
                if (customAutoFillHtmlResult == null)
                {
                    return;
                }

                foreach (var item in customAutoFillHtmlItems)
                {
                    // Results are matched to items by Name, taking the first match. Items missing
                    // from the result keep their current Value and SecureValue.
                    var result = customAutoFillHtmlResult.FirstOrDefault(i => i.Name == item.Name);

                    if (result != null)
                    {
                        item.Value = result.Value;
                        item.SecureValue = result.SecureValue;
                    }
                }

                connection.Web.CustomAutoFillHtmlItems = customAutoFillHtmlItems.ToArray();
            }
        }

        /// <summary>
        /// Pushes username, password, domain, OTP and custom values into the page, then may click
        /// submit. It returns true when either the username or the password call returned true.
        /// Those calls return true once a script with a non-empty value was sent, so page-side
        /// failures are not seen here. submited is true only when a click script was sent during
        /// this call.
        /// </summary>
        public static bool FillAutoLogin(IWebView webBrowser, IWebConnection webConnection, Connection connection, bool alreadySubmited, out bool submited)
        {
            submited = false;

            if (webConnection == null)
                return false;

            var userNameSuccess = false;
            var passwordSuccess = false;

            if (!string.IsNullOrEmpty(webConnection.UserNameControlId))
            {
                userNameSuccess = SetElementValue(webBrowser, webConnection.UserNameControlId, webConnection.WebBrowserUserName, webConnection.FormId);
            }

            if (!string.IsNullOrEmpty(webConnection.PasswordControlId))
            {
                passwordSuccess = SetElementValue(webBrowser, webConnection.PasswordControlId, webConnection.WebBrowserPassword, webConnection.FormId,
                    webConnection.OnlySendPasswordInPasswordField);
            }

            if (!string.IsNullOrEmpty(webConnection.DomainControlId))
            {
                // If the first attempt returns false, the same value is sent again with the
                // password-field check turned on.
                if (!SetElementValue(webBrowser, webConnection.DomainControlId, webConnection.WebBrowserDomain, webConnection.FormId))
                {
                    SetElementValue(webBrowser, webConnection.DomainControlId, webConnection.WebBrowserDomain, webConnection.FormId, true);
                }
            }

            if (!string.IsNullOrEmpty(webConnection.OTPControlId))
            {
                // The OTP is generated only when an OTP control is configured. A code is written
                // only when generation reports Success.
                var otp = OtpHelper.Generate(connection, true, true);

                if (otp?.Status == OTPResultStatus.Success)
                {
                    SetElementValue(webBrowser, webConnection.OTPControlId, otp.Code, webConnection.FormId);
                }
            }

            if (webConnection.CustomAutoFillHtmlItems != null)
            {
                foreach (var item in webConnection.CustomAutoFillHtmlItems)
                {
                    if (!string.IsNullOrEmpty(item.HtmlControlID))
                    {
                        // A custom value gets the password-field check only when its InputType is
                        // "password" (any case) and the connection limits passwords to password
                        // fields.
                        SetElementValue(webBrowser, item.HtmlControlID, item.GetResolvedValue(), item.FormID,
                            item.InputType.ToLower() == "password" && webConnection.OnlySendPasswordInPasswordField);
                    }
                }
            }

            var result = userNameSuccess || passwordSuccess;

            // Submit needs all of these: a submit control, a username written (or
            // SubmitWithoutUserName), a password written (or no password control configured), not
            // already submitted, and AutoSubmit on. For example, if the username is written, there
            // is no password control and AutoSubmit is on with SubmitControlId "login", then
            // ClickElement runs and submited becomes true.
            if (!string.IsNullOrEmpty(webConnection.SubmitControlId))
            {
                if (userNameSuccess || webConnection.SubmitWithoutUserName)
                {
                    if (passwordSuccess || string.IsNullOrEmpty(webConnection.PasswordControlId))
                    {
                        if (!alreadySubmited && webConnection.AutoSubmit)
                        {
                            // "[ENTER]" is matched in any case. It returns before any click, so
                            // submited stays false.
                            if (webConnection.SubmitControlId.ToUpper() == "[ENTER]")
                            {
                                //Submit must be automatic by "Key", we can't do it manually.
                                return result;
                            }

                            if (ClickElement(webBrowser, webConnection.SubmitControlId, webConnection.FormId))
                            {
                                submited = true;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Escapes text so it can sit inside a single- or double-quoted JavaScript literal.
        /// Backslashes are doubled first so that the backslashes added for quotes and newlines are
        /// not doubled again. For example, a'b becomes a\'b. Null stays null, and C# interpolation
        /// then renders it as empty.
        /// </summary>
        private static string EscapeJavaScriptString(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return text
                .Replace("\\", "\\\\")
                .Replace("'", "\\'")
                .Replace("\"", "\\\"")
                .Replace("\r", "\\r")
                .Replace("\n", "\\n");
        }

        /// <summary>
        /// Sends a click script and returns true whenever a view exists; the script's own true or
        /// false result is not read here. Inside the script the order is: the "[SUBMIT]" token,
        /// then the form given by formId, then the control itself. So when formId is set, the form
        /// is submitted and the control is never clicked.
        /// </summary>
        private static bool ClickElement(IWebView webView, string controlId, string formId)
        {
            if (webView == null)
            {
                return false;
            }

            if (controlId == null)
            {
                controlId = string.Empty;
            }

            controlId = EscapeJavaScriptString(controlId);
            formId = EscapeJavaScriptString(formId);

            // For "[SUBMIT]" the script clicks the first input of type submit. Failing that, it
            // submits the form of the first submit-type button that has one. The token is compared
            // after ToUpper, so "[submit]" also matches.
            var js =
                $@"(function(){{
                if ('{controlId.ToUpper()}' == '[SUBMIT]') {{
                    var elementsByTagName = document.getElementsByTagName(""input"");

                    for (var i = 0; i < elementsByTagName.length; i++) {{
                        var element = elementsByTagName.item(i);

                        if (element == null) {{
                            continue;
                        }}

                        if (element.getAttribute(""type"") != ""submit"") {{
                            continue;
                        }}

                        element.click();
                        return true;
                    }}

                    elementsByTagName = document.getElementsByTagName(""button"");

                    for (i = 0; i < elementsByTagName.length; i++) {{
                        var element = elementsByTagName.item(i);

                        if (element == null) {{
                            continue;
                        }}

                        if (element.getAttribute(""type"") != ""submit"") {{
                            continue;
                        }}

                        if (element.form == null) {{
                            continue;
                        }}

                        element.form.submit();
                        return true;
                    }}

                    return false;
                }}

                if ({(!string.IsNullOrEmpty(formId) ? "true" : "false")}) {{
                    if (document.getElementById('{formId}') != null) {{
                        document.getElementById('{formId}').submit();
                        return true;
                    }}

                    if (document.getElementsByName('{formId}')[0] != null) {{
                        document.getElementsByName('{formId}')[0].submit();
                        return true;
                    }}
                    
                    return false;
                }}

                if ({(!string.IsNullOrEmpty(controlId) ? "true" : "false")}) {{
                    if(document.getElementById('{controlId}') != null) {{
                        document.getElementById('{controlId}').click();
                        return true;
                    }}

                    if (document.getElementsByName('{controlId}') != null 
                        && document.getElementsByName('{controlId}').length > 0
                        && document.getElementsByName('{controlId}')[0] != null) {{
                        document.getElementsByName('{controlId}')[0].click();
                        return true;
                    }}

                    var elems = document.body.getElementsByTagName(""*"");

                    for (var i = 0; i < elems.length; i++) {{
                        if(elems[i].value != ""{controlId}"") {{
                            continue;
                        }}

                        elems[i].click();
                        return true;
                    }}
                }}

                return false;
            }})();";

            // ExecuteJavaScript's outcome is not inspected, so the true returned below only means
            // the script was handed to the view.
            webView.ExecuteJavaScript(js);

            return true;
        }

        /// <summary>
        /// Writes a value into a page element via script. It returns false without running anything
        /// when the view is missing or the value is empty. Otherwise it returns true whether or not
        /// the page had a matching element. With checkPasswordInput, the script refuses to write
        /// unless the resolved element is of type password.
        /// </summary>
        private static bool SetElementValue(IWebView webView, string controlId, string value, string formId, bool checkPasswordInput = false)
        {
            if (webView == null || string.IsNullOrEmpty(value))
            {
                return false;
            }

            if (controlId == null)
            {
                controlId = string.Empty;
            }

            controlId = EscapeJavaScriptString(controlId);
            value = EscapeJavaScriptString(value);
            formId = EscapeJavaScriptString(formId);

            // "[PASSWORD]" fills the first input of type password. "[USERNAME]" fills the input
            // just before the first password input. For example, with inputs [search, email,
            // password], index 2 is the password, so email at index 1 gets the value. The loop
            // starts at 1 so that i - 1 is always a valid index. If a token finds no password
            // input, the script falls through and treats the token as an ordinary id.
            var js = $@"(function(){{
                if (""{controlId.ToUpper()}"" == ""[PASSWORD]"") {{
                    var elementsByTagName = document.getElementsByTagName(""input"");

                    if (elementsByTagName != null) {{
                        for (var i = 0; i < elementsByTagName.length; i++) {{
                            var element = elementsByTagName[i];
            
                            var elementType = element.getAttribute(""type"");
            
                            if (elementType == null) {{
                                elementType = """";
                            }}
            
                            if (elementType.toLowerCase() == ""password"") {{
                                element.value = '{value}';
                                return true;
                            }}
                        }}
                    }}
                }}

                if (""{controlId.ToUpper()}"" == ""[USERNAME]"") {{
                    var elementsByTagName = document.getElementsByTagName(""input"");

                    if (elementsByTagName != null) {{
                        for (var i = 1; i < elementsByTagName.length; i++) {{
                            var element = elementsByTagName[i];
                
                            var elementType = element.getAttribute(""type"");

                            if (elementType == null) {{
                                elementType = """";
                            }}
                
                            if (elementType.toLowerCase() == ""password"") {{
                                var usernamePosition = i - 1;
                                elementsByTagName[usernamePosition].value = '{value}';
                
                                return true;
                            }}
                        }}
                    }}
                }}

                if ({(checkPasswordInput ? "true" : "false")}) {{

                    var element = document.getElementById('{controlId}');
                    var elementType = """";

                    if (element == null) {{
                        var elementsByName = document.getElementsByName('{controlId}')

                        if (elementsByName != null && elementsByName.length > 0) {{
                            element = elementsByName[0];
                        }} else if (document.getElementsByClassName('{controlId}') != null 
                                && document.getElementsByClassName('{controlId}').length > 0 
                                && document.getElementsByClassName('{controlId}')[0] != null) {{
                            elementType = document.getElementsByClassName('{controlId}')[0].getAttribute(""type"");
                        }}
                    }}

                    if (elementType == null || elementType === """") {{
                        if (element == null) {{
                            return false;
                        }}

                        elementType = element.getAttribute(""type"");
                    }}

                    if (elementType == null || elementType.toLowerCase() != ""password"") {{
                        return false;
                    }}
                }}

                if ({(!string.IsNullOrEmpty(formId) ? "true" : "false")}) {{
                    document.forms['{formId}']['{controlId}'].value = '{value}';

                }} else {{
                    if (document.getElementById('{controlId}') != null) {{
                        document.getElementById('{controlId}').value = '{value}';
                    }} else if (document.getElementsByName('{controlId}')[0] != null) {{
                        document.getElementsByName('{controlId}')[0].value = '{value}';
                    }} else {{
                        var elems = document.body.getElementsByTagName(""*"");
                        var count = elems.length;
                        for(var i = 0; i < count; i++)
                        {{
                            if(elems[i].value == '{controlId}')
                            {{
                                elems[i].value = '{value}';
                                break;
                            }}
                        }}
                    }}
                }}

                return true;
            }})();";

            webView.ExecuteJavaScript(js);

            return true;
        }

        #region Methods

        /// <summary>
        /// Sends a HEAD request and returns the Content-Length header. It returns 0 for an empty
        /// url, a missing header, or a value that does not fit an int (above about 2 GB). Any
        /// exception is logged silently and gives -1, so callers can tell a failure apart from an
        /// unknown size.
        /// </summary>
        public static int GetWebFileSize(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return 0;
            }

            try
            {
                var req = WebRequest.Create(url);
                ProxyManager.ApplyProxy(req);
                req.Method = "HEAD";
                using (var resp = req.GetResponse())
                {
                    if (int.TryParse(resp.Headers.Get("Content-Length"), out int contentLength))
                    {
                        return contentLength;
                    }

                    return 0;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return -1;
            }
        }

        /// <summary>
        /// Conditional GET: passing DateTime.MinValue sends no If-Modified-Since header, so the
        /// resource is always fetched. For 304, 404 or 403, only StatusCode is set and ByteArray
        /// stays null. Any other status, including other HTTP errors returned by
        /// IsResourceModified, has its body read into ByteArray.
        /// </summary>
        public static ModifiedSinceResponse ReadBytesFromWebIfModifiedSince(string url, DateTime lastModifiedUtc)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            LogManager.LogDebug("Web request: " + url, DebugLevel.Normal, false);

            var modifiedSinceResponse = new ModifiedSinceResponse();

            var response = IsResourceModified(url, lastModifiedUtc);

            modifiedSinceResponse.StatusCode = response.StatusCode;

            if (response.StatusCode == HttpStatusCode.NotModified || response.StatusCode == HttpStatusCode.NotFound || response.StatusCode == HttpStatusCode.Forbidden)
            {
                return modifiedSinceResponse;
            }

            // LastModified is taken from the response so the caller can store it and pass it back
            // as lastModifiedUtc on the next check.
            modifiedSinceResponse.LastModified = response.LastModified;

            using (var responseStream = response.GetResponseStream())
            using (var memoryStream = new MemoryStream())
            {
                StreamUtils.Copy(responseStream, memoryStream);
                modifiedSinceResponse.ByteArray = memoryStream.ToArray();
            }

            return modifiedSinceResponse;
        }

        /// <summary>
        /// Downloads a resource and returns its body as text decoded by StreamReader's default
        /// encoding handling. Request or network exceptions are not caught and reach the caller.
        /// KeepAlive is off, so the connection is not reused after the call.
        /// </summary>
        public static string ReadFileContentFromWeb(string filenameUrl)
        {            
            if (string.IsNullOrEmpty(filenameUrl))
            {
                return null;
            }

            var request = (HttpWebRequest)WebRequest.Create(new Uri(filenameUrl));
            request.KeepAlive = false;           
            ProxyManager.ApplyProxy(request);

            using (var response = (HttpWebResponse)request.GetResponse())
            {
                using (var stream = response.GetResponseStream())
                {
                    if (stream != null)
                    {
                        using (var streamReader = new StreamReader(stream))
                        {
                            return streamReader.ReadToEnd();
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Downloads a resource into a MemoryStream. The copy outlives the disposed response, and
        /// its position is reset to 0 so callers read from the start. The caller owns the returned
        /// stream and must dispose it.
        /// </summary>
        public static Stream ReadFileStreamFromWeb(string filenameUrl)
        {
            if (string.IsNullOrEmpty(filenameUrl))
            {
                return null;
            }

            var request = (HttpWebRequest)WebRequest.Create(new Uri(filenameUrl));
            request.KeepAlive = false;
            ProxyManager.ApplyProxy(request);

            using (var response = (HttpWebResponse)request.GetResponse())
            {
                using (var stream = response.GetResponseStream())
                {
                    if (stream != null)
                    {
                        var returnStream = new MemoryStream();
                        StreamUtils.Copy(stream, returnStream);
                        returnStream.Position = 0;
                        return returnStream;
                    }
                }
            }

            return null;

        }
        /// <summary>
        /// PUTs the content as UTF-8 bytes with the Azure Blob Storage header that marks the upload
        /// as a block blob. ContentLength is set to the byte count, not the character count, so
        /// multi-byte text is sized correctly. Exceptions are not caught, and the caller must
        /// dispose the returned response.
        /// </summary>
        public static HttpWebResponse SaveFileStreamToWeb(string url, string content)
        {
            var request = (HttpWebRequest)WebRequest.Create(new Uri(url));
            ProxyManager.ApplyProxy(request);
            var base64EncodedBytes = Encoding.UTF8.GetBytes(content);
            request.Method = "PUT";
            request.ContentLength = base64EncodedBytes.Length;
            request.Headers.Add("x-ms-blob-type", "BlockBlob");
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(base64EncodedBytes, 0, base64EncodedBytes.Length);
            }
            
            return (HttpWebResponse)request.GetResponse();
        }

        /// <summary>
        /// Sends a GET, conditional when a date is given. HttpWebRequest throws WebException with
        /// ProtocolError for non-success statuses such as 304, 403 or 404. Those are turned back
        /// into the response so callers can read StatusCode. Other WebException statuses, such as
        /// name-resolution or timeout failures, are rethrown. Any other exception is logged
        /// silently and gives null.
        /// </summary>
        private static HttpWebResponse IsResourceModified(string url, DateTime dateTime)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            try
            {
                LogManager.LogDebug("Web request: " + url, DebugLevel.Normal, false);

                var webRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));

                if (dateTime != DateTime.MinValue)
                {
                    webRequest.IfModifiedSince = dateTime;
                }

                ProxyManager.ApplyProxy(webRequest);

                return (HttpWebResponse) webRequest.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Status != WebExceptionStatus.ProtocolError)
                {
                    throw;
                }
                return (HttpWebResponse) ex.Response;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return null;
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Holds downloaded bytes together with the HTTP response they came from. The parameterless
    /// constructor leaves both properties null.
    /// </summary>
    public class WebBrowserStreamBytesResult
    {
        public WebBrowserStreamBytesResult()
        {
        }

        public WebBrowserStreamBytesResult(byte[] byteArray, HttpWebResponse httpResponse)
        {
            ByteArray = byteArray;
            HttpResponse = httpResponse;
        }

        public byte[] ByteArray { get; set; }

        public HttpWebResponse HttpResponse { get; set; }
    }
}
