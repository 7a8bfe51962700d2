/*
 * Translates application settings into the values RDP settings expect and back. Enum members
 * become fixed numbers, or number strings formatted with the invariant culture. Keyboard layouts
 * are matched by an eight-digit hex code, and KDC proxy names are turned into https URLs.
 * InjectGateway copies the fields of a referenced Remote Desktop Gateway entry into a connection.
 * ClearCredentialsDelay holds the credential-clearing timer, which starts disabled until
 * FlagCredentialsCleanup sets it.
 */
using System;
using System.Data;
using System.Globalization;
using System.Security.Authentication;
using Core;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers;

public static class RDPManager
{
    public class RDPServerInfo
    {
        public string ServerName { get; set; }
        public string UserName { get; set; }
    }

    /// <summary>
    /// Delay in seconds that FlagCredentialsCleanup copies into ClearCredentialsDelay.
    /// </summary>
    public static readonly int DefaultClearCredentialsDelay = 120;
    public static readonly int[] ZoomLevels = { 50, 75, 100, 125, 150, 175, 200, 250, 300 };

    /// <summary>
    /// Inverse of GetAuthentificationLevelIntValue for 1 and 2; 0 and any other number yield None.
    /// </summary>
    public static AuthentificationLevel GetAuthentificationLevel(uint authentificationLevel)
    {
        switch (authentificationLevel)
        {
            case 1:
                return AuthentificationLevel.Required;
            case 2:
                return AuthentificationLevel.Warn;
            default:
                return AuthentificationLevel.None;
        }
    }

    /// <summary>
    /// Always returns an empty string.
    /// </summary>
    public static string GetRdpPluginDlls()
    {
        return string.Empty;
    }

    /// <summary>
    /// Inverse of GetSoundHookIntValue: 1 and 2 map to the remote modes, while 0 or any unknown
    /// number falls back to Local.
    /// </summary>
    public static SoundHook GetSoundHook(int value)
    {
        switch (value)
        {
            case 1:
                return SoundHook.RemoteClient;
            case 2:
                return SoundHook.RemoteMachine;
            default:
                return SoundHook.Local;
        }
    }

    /// <summary>
    /// Returns the stored window position string as is; openConnectionMode plays no part in the
    /// result.
    /// </summary>
    public static string GetWinposstr(Connection connection, OpenConnectionMode openConnectionMode)
    {
        return connection.RDP.Winposstr;
    }

    /// <summary>
    /// Gets or sets the number of seconds to wait before clearing stored credentials after the end of a session.
    /// Negative values disable the timer.
    /// Values other than -1 are useful when multiple session are launched with the same current RDP process/window.
    /// </summary>
    public static int ClearCredentialsDelay { get; private set; } = -1;

    /// <summary>
    /// Null or empty hosts come back unchanged; otherwise the host passes through TrimPort and is
    /// prefixed with "TERMSRV/".
    /// </summary>
    public static string BuildCredentialTarget(string host)
    {
        if (string.IsNullOrEmpty(host))
            return host;

        return "TERMSRV/" + BusinessManager.HelperService.TrimPort(host);
    }

    /// <summary>
    /// Nothing in this class sets the property back to -1.
    /// </summary>
    public static void FlagCredentialsCleanup()
    {
        ClearCredentialsDelay = DefaultClearCredentialsDelay;
    }

    public static string GetAuthentificationLevel(AuthentificationLevel authentificationLevel)
    {
        return GetAuthentificationLevelIntValue(authentificationLevel).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// GlobalConfiguration is resolved by calling this method again on the RDPAuthenticationLevel
    /// option; unrecognised members give 0.
    /// </summary>
    public static uint GetAuthentificationLevelIntValue(AuthentificationLevel authentificationLevel)
    {
        switch (authentificationLevel)
        {
            case AuthentificationLevel.None:
                return 0;
            case AuthentificationLevel.Required:
                return 1;
            case AuthentificationLevel.Warn:
                return 2;
            case AuthentificationLevel.GlobalConfiguration:
                return GetAuthentificationLevelIntValue(OptionManager.Options.RDPAuthenticationLevel);
            default:
                return 0;
        }
    }

    /// <summary>
    /// Any package other than Kerberos or NTLM yields an empty string.
    /// </summary>
    public static string GetAuthenticationPackageStringValue(RDPAuthenticationPackage authenticationPackage)
    {
        switch (authenticationPackage)
        {
            case RDPAuthenticationPackage.Kerberos:
                return "!kerberos";
            case RDPAuthenticationPackage.Ntlm:
                return "!ntlm";
        }

        return String.Empty;
    }

    /// <summary>
    /// Only DefaultBoolean.True gives "1"; every other member gives "0".
    /// </summary>
    public static string GetBooleanValue(DefaultBoolean value)
    {
        return value == DefaultBoolean.True ? "1" : "0";
    }

    public static string GetBooleanValue(bool value)
    {
        return value ? "1" : "0";
    }

    /// <summary>
    /// Unrecognised values fall back to 24, the same as Color24.
    /// </summary>
    public static int GetColorIntValue(ScreenColor color)
    {
        switch (color)
        {
            case ScreenColor.Color8:
                return 8;
            case ScreenColor.Color15:
                return 15;
            case ScreenColor.Color16:
                return 16;
            case ScreenColor.Color24:
                return 24;
            case ScreenColor.Color32:
                return 32;
            default:
                return 24;
        }
    }

    public static string GetColorValue(ScreenColor color)
    {
        return GetColorIntValue(color).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// These return each member's declared number, so renumbering any of these enums changes the
    /// output.
    /// </summary>
    public static int GetIntValue(RDPNetworkConnectionType source)
    {
        return (int)source;
    }

    public static int GetIntValue(RDPGatewayCredentialsSource source)
    {
        return (int)source;
    }

    public static int GetIntValue(RDPGatewayUsageMethod source)
    {
        return (int)source;
    }

    public static int GetIntValue(RDPVideoPlaybackMode source)
    {
        return (int)source;
    }

    public static int GetIntValue(RDPGatewayProfileUsageMethod source)
    {
        return (int)source;
    }

    /// <summary>
    /// Both InFullScreen and unrecognised values give 2.
    /// </summary>
    public static int GetKeyboardHookIntValue(KeyboardHook hook)
    {
        switch (hook)
        {
            case KeyboardHook.InFullScreen:
                return 2;
            case KeyboardHook.Local:
                return 0;
            case KeyboardHook.RemoteHost:
                return 1;
            default:
                return 2;
        }
    }

    public static string GetKeyboardHookValue(KeyboardHook hook)
    {
        return GetKeyboardHookIntValue(hook).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// One row per culture, so a layout code repeats when several cultures share a keyboard layout.
    /// Codes are uppercase hex padded to eight digits: layout id 1033 (0x409) becomes "00000409".
    /// </summary>
    public static DataTable GetKeyboardLayoutDataTable()
    {
        var dt = new DataTable();

        dt.Columns.Add("LayoutCode", Type.GetType("System.String"));
        dt.Columns.Add("Name", Type.GetType("System.String"));
        dt.Columns.Add("Culture", Type.GetType("System.String"));

        foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.AllCultures))
        {
            dt.Rows.Add(ci.KeyboardLayoutId.ToString("X").PadLeft(8, '0'), ci.DisplayName, ci.Name);
        }

        return dt;
    }

    public static int GetKeyboardLayoutId(string layoutID)
    {
        if (string.IsNullOrEmpty(layoutID))
            return CultureInfo.InvariantCulture.KeyboardLayoutId;

        foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.AllCultures))
        {
            // The comparison is exact and case-sensitive, so only the padded uppercase form built
            // by GetKeyboardLayoutDataTable matches. "409" or lowercase hex falls through to the
            // invariant culture's id, and the first matching culture wins.
            if (ci.KeyboardLayoutId.ToString("X").PadLeft(8, '0') == layoutID)
                return ci.KeyboardLayoutId;
        }

        return CultureInfo.InvariantCulture.KeyboardLayoutId;
    }

    public static string GetKeyboardLayoutName(string layoutID)
    {
        if (string.IsNullOrEmpty(layoutID))
            return UIResources.lblDefault;

        foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.AllCultures))
        {
            // Uses the same match rule as GetKeyboardLayoutId, returning the first matching
            // culture's display name; no match gives the default label.
            if (ci.KeyboardLayoutId.ToString("X").PadLeft(8, '0') == layoutID)
                return ci.DisplayName;
        }

        return UIResources.lblDefault;
    }

    /// <summary>
    /// Each flag is a distinct power of two, so the sum acts as a bitwise OR; wallpaper and themes
    /// disabled with font smoothing on gives 1 + 8 + 128 = 137.
    /// </summary>
    public static int GetPerformanceFlags(Connection connection)
    {
        var value = 0;
        if (connection.DisableCursorSetting)
            value += 64;
        if (connection.DisableFullWindowDrag)
            value += 2;
        if (connection.DisableMenuAnims)
            value += 4;
        if (connection.DisableThemes)
            value += 8;
        if (connection.DisableWallpaper)
            value += 1;
        if (connection.DesktopComposition)
            value += 256;
        if (connection.FontSmoothing)
            value += 128;
        return value;
    }

    /// <summary>
    /// Unknown members give 0, the same as Local.
    /// </summary>
    public static int GetSoundHookIntValue(SoundHook hook)
    {
        switch (hook)
        {
            case SoundHook.Local:
                return 0;
            case SoundHook.RemoteClient:
                return 1;
            case SoundHook.RemoteMachine:
                return 2;
        }

        return 0;
    }

    /// <summary>
    /// Dynamic and any unknown member give 0, High gives 1 and Medium gives 2.
    /// </summary>
    public static int GetAudioQualityModeIntValue(RDPAudioQualityMode mode)
    {
        switch (mode)
        {
            case RDPAudioQualityMode.Dynamic:
                return 0;
            case RDPAudioQualityMode.High:
                return 1;
            case RDPAudioQualityMode.Medium:
                return 2;
        }

        return 0;
    }

    public static string GetSoundHookValue(SoundHook hook)
    {
        return GetSoundHookIntValue(hook).ToString(CultureInfo.InvariantCulture);
    }

    public static string GetAudioQualityModeValue(RDPAudioQualityMode mode)
    {
        return GetAudioQualityModeIntValue(mode).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Names already containing "://" are returned as they are; others are rebuilt as https URLs
    /// from their colon-separated parts.
    /// </summary>
    public static string KdcProxyNameToUrl(string kdcProxyName)
    {
        string url = null;

        // https://msdn.microsoft.com/en-us/library/hh536354.aspx
        // -> The KDC proxy name can be represented as https://host[:port][/some/path]. 
        // For example, a KDC proxy name of kps:192.0.2.1:1234/WinRodc is represented as https://192.0.2.1:1234/WinRodc.
        if (kdcProxyName.IndexOf("://") >= 0)
            return kdcProxyName;

        var urlParts = kdcProxyName.Split(new[] { ':' }, 3, StringSplitOptions.RemoveEmptyEntries);

        if (urlParts.Length == 1)
        {
            url = "https://" + kdcProxyName;
        }
        else if (urlParts.Length == 2)
        {
            url = "https://" + urlParts[0] + ":" + urlParts[1];
        }
        else
        {
            url = "https://" + urlParts[1] + ":" + urlParts[2];
        }

        return url;
    }

    public static void InjectGateway(Connection connection, string gatewayId)
    {
        // Returns without changes when no gateway id is given, the connection has no RDP settings,
        // or the id does not resolve to a Remote Desktop Gateway entry.
        if (string.IsNullOrEmpty(gatewayId) || connection.RDP == null)
        {
            return;
        }

        var gatewayConnection = EngineCurrencyManager.DataSourceEngine.FindConnection(gatewayId);
        if (gatewayConnection == null || gatewayConnection.ConnectionType != ConnectionType.RemoteDesktopGateway)
        {
            return;
        }

        // Values are copied from the entry returned by ConnectionService.Prepare with
        // CredentialResolveMode.Execute, not from the stored gateway entry.
        gatewayConnection = ConnectionService.Prepare(gatewayConnection, true, false, false, true, true, false,
            CredentialResolveMode.Execute);

        // These gateway fields are overwritten unconditionally, replacing whatever the connection
        // held.
        connection.RDP.GatewayCredentialConnectionID = gatewayConnection.RDP.GatewayCredentialConnectionID;
        connection.RDP.GatewayCredentialsSource = gatewayConnection.RDP.GatewayCredentialsSource;
        connection.RDP.GatewayAccessToken = gatewayConnection.RDP.GatewayAccessToken;
        connection.RDP.GatewayDomain = gatewayConnection.RDP.GatewayDomain;
        connection.RDP.GatewayHostname = gatewayConnection.RDP.GatewayHostname;
        connection.RDP.GatewayPassword = gatewayConnection.RDP.GatewayPassword;
        connection.RDP.GatewayPersonalConnectionID = gatewayConnection.RDP.GatewayPersonalConnectionID;
        connection.RDP.GatewayProfileUsageMethod = gatewayConnection.RDP.GatewayProfileUsageMethod;
        connection.RDP.GatewayUsageMethod = gatewayConnection.RDP.GatewayUsageMethod;
        connection.RDP.GatewayUserName = gatewayConnection.RDP.GatewayUserName;
        // True when the gateway asks for it or the connection's VPN mode is either of the two
        // hostname-then-FQDN modes; otherwise false.
        connection.RDP.PingForGateway = gatewayConnection.RDP.PingForGateway || connection.VPN.Mode == VPNMode.HostnameThenFqdn || connection.VPN.Mode == VPNMode.MultipleHostnameThenFqdn;

        // The connection's own credentials are replaced by the gateway's only when VPN
        // auto-reconnect is set and the gateway prompts for credentials once.
        if (connection.VPN.Application == VPNApplication.AutoReconnect && gatewayConnection.RDP.PromptCredentialOnce)
        {
            connection.RDP.UserName = gatewayConnection.RDP.GatewayUserName;
            connection.RDP.Domain = gatewayConnection.RDP.GatewayDomain;
            connection.RDP.Password = gatewayConnection.RDP.GatewayPassword;
        }

        // The remaining three settings are taken from the gateway only when the connection leaves
        // them unset, so the connection's own value wins.
        if (!connection.RDP.UseRedirectionServerName)
        {
            connection.RDP.UseRedirectionServerName = gatewayConnection.RDP.UseRedirectionServerName;
        }

        if (string.IsNullOrEmpty(connection.RDP.LoadBalanceInfo))
        {
            connection.RDP.LoadBalanceInfo = gatewayConnection.RDP.LoadBalanceInfo;
        }

        if (string.IsNullOrEmpty(connection.RDP.WorkspaceId))
        {
            connection.RDP.WorkspaceId = gatewayConnection.RDP.WorkspaceId;
        }
    }

    /// <summary>
    /// Only the Windows XP and Windows 8 client specs map to older versions; every other value maps
    /// to V10.
    /// </summary>
    public static ClientSpec ToClientProtocolSpec(RDPClientSpec clientSpec)
    {
        switch (clientSpec)
        {
            case RDPClientSpec.RDPClient7Winxp:
                return ClientSpec.V7;
            case RDPClientSpec.RDPClient8_W8:
                return ClientSpec.V8;
            default:
                return ClientSpec.V10;
        }
    }

    /// <summary>
    /// Always false.
    /// </summary>
    public static bool IsRemoteDesktop60 => false;
}
