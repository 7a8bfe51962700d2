using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// The answer to the before-connection prompt that asks for a variable.
    /// </summary>
    public interface IBeforeConnectionPromptResult
    {
        bool Canceled { get; }
        string Variable { get; }
    }

    /// <summary>
    /// The answer to a data source's system message.
    /// </summary>
    public interface ISystemMessageResult
    {
        bool DontShowMessageAgain { get; }
    }

    /// <summary>
    /// The answer to the two-factor configuration: the information that was configured.
    /// </summary>
    public interface ITwoFactorConfigurationResult
    {
        TwoFactorInfo Info { get; }
    }

    /// <summary>
    /// The answer to the master key prompt of an XML export.
    /// </summary>
    public interface IXmlMasterKeyLoginResult
    {
        bool Canceled { get; }
        string MasterKey { get; }
    }

    /// <summary>
    /// The choices made for an export of the current vault.
    /// </summary>
    public interface IExportModeResult
    {
        RDMExportVersion ExportFileVersion { get; }
        bool IncludeAttachments { get; }
        bool IncludeCredentials { get; }
        bool IncludeDocumentation { get; }
        bool IncludeSecurityGroups { get; }
        string MasterKey { get; }
        bool RemoveAllFolders { get; }
    }

    /// <summary>
    /// A progress window the work reports its step to.
    /// </summary>
    public interface IWaitProgressWindow
    {
        void SetProgress(int value);
    }

    /// <summary>
    /// An embedded view that can open a jump session through itself.
    /// </summary>
    public interface IJumpView
    {
        void Jump(Connection jumpConnection);
    }

    /// <summary>
    /// A web view that runs script in its page.
    /// </summary>
    public interface IWebView
    {
        void ExecuteJavaScript(string script);
    }
}
