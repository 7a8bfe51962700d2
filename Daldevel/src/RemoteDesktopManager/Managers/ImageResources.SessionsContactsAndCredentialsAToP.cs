/*
 * Exposes a flat set of read-only static image properties for session, contact and credential
 * kinds. Each getter forwards one literal key to GetLargeImage or GetSmallImage and returns the
 * result. The getters hold no state of their own and need no call order, and each access runs the
 * helper again. The large and small getters of a kind pass the same key, so only the chosen helper
 * sets the size. Most keys are the category word followed by the kind name, but several properties
 * reuse another kind's key or a shortened one.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    using Daldevel.Drawing;

    public static partial class ImageResources
    {
        /// <summary>
        /// Every property follows one pattern: a getter with no body beyond a single helper call.
        /// The literal key, not the property name, decides what comes back. Renaming a property
        /// leaves its lookup unchanged, while editing the string changes which image is returned.
        /// </summary>
        public static Image SessionIELarge
        {
            get
            {
                // Whatever GetLargeImage returns for this key reaches the caller directly, with no
                // null check, fallback or conversion. Any failure inside the helper therefore
                // surfaces at the point where the property is read.
                return GetLargeImage("SessionIE");
            }
        }
        /// <summary>
        /// The small form differs from the large getter above only in calling GetSmallImage.
        /// Nothing in this property chooses a pixel size, so size handling rests entirely with that
        /// helper.
        /// </summary>
        public static Image SessionIESmall
        {
            get
            {
                // This must be spelled exactly as in the large getter. Only matching literals keep
                // the two sizes of one kind tied to the same image.
                return GetSmallImage("SessionIE");
            }
        }
        /// <summary>
        /// The abbreviation in the property name is passed through unchanged in the key, casing
        /// included. The helper receives exactly this literal.
        /// </summary>
        public static Image SessionIntelAMTLarge
        {
            get
            {
                return GetLargeImage("SessionIntelAMT");
            }
        }
        public static Image SessionIntelAMTSmall
        {
            get
            {
                return GetSmallImage("SessionIntelAMT");
            }
        }
        /// <summary>
        /// Members are grouped by category prefix but are not kept in strict alphabetical order. A
        /// new pair can go anywhere in the class, because declaration order has no effect on any
        /// lookup.
        /// </summary>
        public static Image SessionInventoryReportLarge
        {
            get
            {
                // The key is the category word Session followed by the kind name, which is the
                // scheme most getters in this class follow.
                return GetLargeImage("SessionInventoryReport");
            }
        }
        public static Image SessionInventoryReportSmall
        {
            get
            {
                return GetSmallImage("SessionInventoryReport");
            }
        }
        public static Image SessionITermLarge
        {
            get
            {
                return GetLargeImage("SessionITerm");
            }
        }
        public static Image SessionITermSmall
        {
            get
            {
                return GetSmallImage("SessionITerm");
            }
        }
        /// <summary>
        /// For the generic session image, the category word is doubled: the prefix Session plus the
        /// kind name Session gives the key SessionSession, not plain Session. Its small partner,
        /// SessionSmall, sits much later among the S entries.
        /// </summary>
        public static Image SessionLarge
        {
            get
            {
                // If this literal changes, SessionSmall must change with it, or the two sizes of
                // the generic session image will be looked up under different keys.
                return GetLargeImage("SessionSession");
            }
        }
        public static Image SessionLogMeInLarge
        {
            get
            {
                return GetLargeImage("SessionLogMeIn");
            }
        }
        public static Image SessionLogMeInSmall
        {
            get
            {
                return GetSmallImage("SessionLogMeIn");
            }
        }
        /// <summary>
        /// Session and credential kinds can share a kind name, but the category prefix keeps their
        /// keys apart. This pair and the credential pair with the same stem further down pass
        /// different strings.
        /// </summary>
        public static Image SessionOneDriveLarge
        {
            get
            {
                return GetLargeImage("SessionOneDrive");
            }
        }
        public static Image SessionOneDriveSmall
        {
            get
            {
                return GetSmallImage("SessionOneDrive");
            }
        }
        public static Image SessionOperaLarge
        {
            get
            {
                return GetLargeImage("SessionOpera");
            }
        }
        public static Image SessionOperaSmall
        {
            get
            {
                return GetSmallImage("SessionOpera");
            }
        }
        public static Image SessionPCAnywhereLarge
        {
            get
            {
                // The key keeps the mixed capitalisation of the property name, with two capitals
                // at the start of the kind name. Any lookup by the helper sees this exact form.
                return GetLargeImage("SessionPCAnywhere");
            }
        }
        public static Image SessionPCAnywhereSmall
        {
            get
            {
                return GetSmallImage("SessionPCAnywhere");
            }
        }
        public static Image SessionPlayListLarge
        {
            get
            {
                return GetLargeImage("SessionPlayList");
            }
        }
        public static Image SessionPlayListSmall
        {
            get
            {
                return GetSmallImage("SessionPlayList");
            }
        }
        /// <summary>
        /// The port-forward pair uses its own key, separate from the tunnel kinds further down.
        /// Each of these kinds can therefore carry a distinct image.
        /// </summary>
        public static Image SessionPortForwardLarge
        {
            get
            {
                return GetLargeImage("SessionPortForward");
            }
        }
        public static Image SessionPortForwardSmall
        {
            get
            {
                return GetSmallImage("SessionPortForward");
            }
        }
        /// <summary>
        /// This pair sits between the port-forward and shell entries, out of alphabetical order.
        /// That placement is harmless because each property resolves purely by its literal.
        /// </summary>
        public static Image SessionChocolateyLarge
        {
            get
            {
                return GetLargeImage("SessionChocolatey");
            }
        }
        public static Image SessionChocolateySmall
        {
            get
            {
                return GetSmallImage("SessionChocolatey");
            }
        }
        /// <summary>
        /// The plain shell kind and its remote-console variant share a stem but pass different
        /// keys. Changing one image never affects the other.
        /// </summary>
        public static Image SessionPowerShellLarge
        {
            get
            {
                return GetLargeImage("SessionPowerShell");
            }
        }
        /// <summary>
        /// The remote-console key extends the plain shell key with RemoteConsole. The large and
        /// small getters of this variant sit between the plain shell large and small getters.
        /// </summary>
        public static Image SessionPowerShellRemoteConsoleLarge
        {
            get
            {
                return GetLargeImage("SessionPowerShellRemoteConsole");
            }
        }
        public static Image SessionPowerShellRemoteConsoleSmall
        {
            get
            {
                return GetSmallImage("SessionPowerShellRemoteConsole");
            }
        }
        /// <summary>
        /// This pairs with the plain shell large getter two members above through the identical
        /// key, even though the remote-console pair is declared between them.
        /// </summary>
        public static Image SessionPowerShellSmall
        {
            get
            {
                return GetSmallImage("SessionPowerShell");
            }
        }
        /// <summary>
        /// Proxy tunnel and proxy server are separate kinds with separate keys. The proxy server
        /// getters appear far below and in reversed order, small before large.
        /// </summary>
        public static Image SessionProxyTunnelLarge
        {
            get
            {
                return GetLargeImage("SessionProxyTunnel");
            }
        }
        public static Image SessionProxyTunnelSmall
        {
            get
            {
                return GetSmallImage("SessionProxyTunnel");
            }
        }
        public static Image SessionPuttyLarge
        {
            get
            {
                return GetLargeImage("SessionPutty");
            }
        }
        public static Image SessionPuttySmall
        {
            get
            {
                return GetSmallImage("SessionPutty");
            }
        }
        /// <summary>
        /// The rule from the top of the class applies unchanged here: prefix plus kind name, with
        /// the same literal in both sizes.
        /// </summary>
        public static Image SessionRadminLarge
        {
            get
            {
                return GetLargeImage("SessionRadmin");
            }
        }
        public static Image SessionRadminSmall
        {
            get
            {
                return GetSmallImage("SessionRadmin");
            }
        }
        public static Image SessionRDCommanderLarge
        {
            get
            {
                return GetLargeImage("SessionRDCommander");
            }
        }
        public static Image SessionRDCommanderSmall
        {
            get
            {
                return GetSmallImage("SessionRDCommander");
            }
        }
        /// <summary>
        /// The key is just the protocol abbreviation in capitals after the prefix. The
        /// terminal-services pair further down passes its own key, so the two can show different
        /// images.
        /// </summary>
        public static Image SessionRDPLarge
        {
            get
            {
                return GetLargeImage("SessionRDP");
            }
        }
        public static Image SessionRDPSmall
        {
            get
            {
                return GetSmallImage("SessionRDP");
            }
        }
        public static Image SessionRemoteAssistanceLarge
        {
            get
            {
                return GetLargeImage("SessionRemoteAssistance");
            }
        }
        public static Image SessionRemoteAssistanceSmall
        {
            get
            {
                return GetSmallImage("SessionRemoteAssistance");
            }
        }
        /// <summary>
        /// The repository kind follows the standard prefix-plus-name scheme. Its small getter below
        /// must pass the identical literal.
        /// </summary>
        public static Image SessionRepositoryLarge
        {
            get
            {
                return GetLargeImage("SessionRepository");
            }
        }
        public static Image SessionRepositorySmall
        {
            get
            {
                return GetSmallImage("SessionRepository");
            }
        }
        /// <summary>
        /// Only a large getter is declared for this kind. Its key still follows the
        /// prefix-plus-name scheme, so a small form would pass the same literal to GetSmallImage.
        /// </summary>
        public static Image SessionRoyalTSLarge
        {
            get
            {
                return GetLargeImage("SessionRoyalTS");
            }
        }
        /// <summary>
        /// The property name ends in Console, but the key drops that word and passes the shorter
        /// kind key. The helper only ever sees the shorter string.
        /// </summary>
        public static Image SessionS3ConsoleLarge
        {
            get
            {
                return GetLargeImage("SessionS3");
            }
        }
        /// <summary>
        /// The same shortened key as the large getter above. Keeping both literals identical keeps
        /// the two sizes of this kind matched.
        /// </summary>
        public static Image SessionS3ConsoleSmall
        {
            get
            {
                return GetSmallImage("SessionS3");
            }
        }
        public static Image SessionSafariLarge
        {
            get
            {
                return GetLargeImage("SessionSafari");
            }
        }
        public static Image SessionSafariSmall
        {
            get
            {
                return GetSmallImage("SessionSafari");
            }
        }
        /// <summary>
        /// The screen-sharing pair follows the standard scheme. Its literal matches the property
        /// name minus the Large or Small suffix.
        /// </summary>
        public static Image SessionScreenConnectLarge
        {
            get
            {
                return GetLargeImage("SessionScreenConnect");
            }
        }
        public static Image SessionScreenConnectSmall
        {
            get
            {
                return GetSmallImage("SessionScreenConnect");
            }
        }
        public static Image SessionSerialLarge
        {
            get
            {
                return GetLargeImage("SessionSoftware");
            }
        }
        public static Image SessionSerialSmall
        {
            get
            {
                return GetSmallImage("SessionSoftware");
            }
        }
        /// <summary>
        /// The key copies the property's casing, a capital S followed by Ftp. Any change to that
        /// casing must be made in both getters of the pair.
        /// </summary>
        public static Image SessionSFtpLarge
        {
            get
            {
                return GetLargeImage("SessionSFtp");
            }
        }
        public static Image SessionSFtpSmall
        {
            get
            {
                return GetSmallImage("SessionSFtp");
            }
        }
        public static Image SessionSkypeLarge
        {
            get
            {
                return GetLargeImage("SessionSkype");
            }
        }
        public static Image SessionSkypeSmall
        {
            get
            {
                return GetSmallImage("SessionSkype");
            }
        }
        /// <summary>
        /// This is the small form of the generic session image. It passes the same doubled key,
        /// SessionSession, as SessionLarge near the top of the class.
        /// </summary>
        public static Image SessionSmall
        {
            get
            {
                return GetSmallImage("SessionSession");
            }
        }
        /// <summary>
        /// The smart-folder kind keeps its own key. No other property in the class passes this
        /// literal.
        /// </summary>
        public static Image SessionSmartFolderLarge
        {
            get
            {
                return GetLargeImage("SessionSmartFolder");
            }
        }
        public static Image SessionSmartFolderSmall
        {
            get
            {
                return GetSmallImage("SessionSmartFolder");
            }
        }
        /// <summary>
        /// The network-management protocol pair uses the upper-case abbreviation in its key,
        /// matching the property name.
        /// </summary>
        public static Image SessionSNMPLarge
        {
            get
            {
                return GetLargeImage("SessionSNMP");
            }
        }
        public static Image SessionSNMPSmall
        {
            get
            {
                return GetSmallImage("SessionSNMP");
            }
        }
        public static Image SessionSpiceworksLarge
        {
            get
            {
                return GetLargeImage("SessionSpiceworks");
            }
        }
        public static Image SessionSpiceworksSmall
        {
            get
            {
                return GetSmallImage("SessionSpiceworks");
            }
        }
        public static Image SessionSplunkLarge
        {
            get
            {
                return GetLargeImage("SessionSplunk");
            }
        }
        public static Image SessionSplunkSmall
        {
            get
            {
                return GetSmallImage("SessionSplunk");
            }
        }
        /// <summary>
        /// Four secure-shell kinds are declared in sequence: plain, shell, terminal and tunnel.
        /// Each passes a distinct key, so every one can have its own image.
        /// </summary>
        public static Image SessionSshLarge
        {
            get
            {
                return GetLargeImage("SessionSsh");
            }
        }
        /// <summary>
        /// The shell variant's key appends Shell to the plain key. It is a separate string, so the
        /// plain and shell images are independent.
        /// </summary>
        public static Image SessionSshShellLarge
        {
            get
            {
                return GetLargeImage("SessionSshShell");
            }
        }
        public static Image SessionSshShellSmall
        {
            get
            {
                return GetSmallImage("SessionSshShell");
            }
        }
        /// <summary>
        /// This is the plain small getter, declared after the shell pair. Declaration order does
        /// not matter, and it still pairs with the plain large getter through the identical key.
        /// </summary>
        public static Image SessionSshSmall
        {
            get
            {
                return GetSmallImage("SessionSsh");
            }
        }
        /// <summary>
        /// The terminal variant has its own key, unlike the telnet terminal getters further down,
        /// which reuse their plain key.
        /// </summary>
        public static Image SessionSshTerminalLarge
        {
            get
            {
                return GetLargeImage("SessionSshTerminal");
            }
        }
        public static Image SessionSshTerminalSmall
        {
            get
            {
                return GetSmallImage("SessionSshTerminal");
            }
        }
        /// <summary>
        /// The tunnel variant's key is distinct from both the proxy tunnel and port-forward keys
        /// above, so these three tunnel-like kinds never share an image.
        /// </summary>
        public static Image SessionSshTunnelLarge
        {
            get
            {
                return GetLargeImage("SessionSshTunnel");
            }
        }
        public static Image SessionSshTunnelSmall
        {
            get
            {
                return GetSmallImage("SessionSshTunnel");
            }
        }
        public static Image SessionTeampassLarge
        {
            get
            {
                return GetLargeImage("SessionTeampass");
            }
        }
        public static Image SessionTeampassSmall
        {
            get
            {
                return GetSmallImage("SessionTeampass");
            }
        }
        /// <summary>
        /// The console variant and the plain pair below pass different keys. That is why the
        /// console variant keeps the Console word in its key, unlike several other console
        /// properties here.
        /// </summary>
        public static Image SessionTeamViewerConsoleLarge
        {
            get
            {
                return GetLargeImage("SessionTeamViewerConsole");
            }
        }
        public static Image SessionTeamViewerConsoleSmall
        {
            get
            {
                return GetSmallImage("SessionTeamViewerConsole");
            }
        }
        public static Image SessionTeamViewerLarge
        {
            get
            {
                return GetLargeImage("SessionTeamViewer");
            }
        }
        public static Image SessionTeamViewerSmall
        {
            get
            {
                return GetSmallImage("SessionTeamViewer");
            }
        }
        /// <summary>
        /// The plain telnet key is also used by the telnet terminal getters below, so two property
        /// pairs resolve to one key.
        /// </summary>
        public static Image SessionTelnetLarge
        {
            get
            {
                return GetLargeImage("SessionTelnet");
            }
        }
        public static Image SessionTelnetSmall
        {
            get
            {
                return GetSmallImage("SessionTelnet");
            }
        }
        /// <summary>
        /// The telnet terminal reuses the plain telnet key rather than passing one of its own. Both
        /// kinds therefore return the same image at each size. Giving the terminal a separate image
        /// would mean changing only this literal and the one in the small getter.
        /// </summary>
        public static Image SessionTelnetTerminalLarge
        {
            get
            {
                return GetLargeImage("SessionTelnet");
            }
        }
        /// <summary>
        /// This also passes the plain telnet key, which keeps it consistent with the large terminal
        /// getter above.
        /// </summary>
        public static Image SessionTelnetTerminalSmall
        {
            get
            {
                return GetSmallImage("SessionTelnet");
            }
        }
        /// <summary>
        /// The terminal-services pair has its own key, independent of the RDP pair even though both
        /// concern remote desktop sessions.
        /// </summary>
        public static Image SessionTerminalServicesLarge
        {
            get
            {
                return GetLargeImage("SessionTerminalServices");
            }
        }
        public static Image SessionTerminalServicesSmall
        {
            get
            {
                return GetSmallImage("SessionTerminalServices");
            }
        }
        /// <summary>
        /// The property name is mixed case, but the key is the upper-case form SessionTFTP. The
        /// SessionTFTP pair further down passes the very same string, so both property pairs return
        /// the helper's result for one key.
        /// </summary>
        public static Image SessionTftpLarge
        {
            get
            {
                return GetLargeImage("SessionTFTP");
            }
        }
        public static Image SessionTftpSmall
        {
            get
            {
                return GetSmallImage("SessionTFTP");
            }
        }
        /// <summary>
        /// This virtual-machine pair uses the standard scheme. The two nearby virtual PC pairs each
        /// pass a different literal, so the three stay apart.
        /// </summary>
        public static Image SessionVirtualBoxLarge
        {
            get
            {
                return GetLargeImage("SessionVirtualBox");
            }
        }
        public static Image SessionVirtualBoxSmall
        {
            get
            {
                return GetSmallImage("SessionVirtualBox");
            }
        }
        /// <summary>
        /// This key differs from the one for the Windows-prefixed virtual PC pair further down. The
        /// two kinds resolve separately even though their names overlap.
        /// </summary>
        public static Image SessionVirtualPCLarge
        {
            get
            {
                return GetLargeImage("SessionVirtualPC");
            }
        }
        public static Image SessionVirtualPCSmall
        {
            get
            {
                return GetSmallImage("SessionVirtualPC");
            }
        }
        /// <summary>
        /// The remote-console abbreviation here is a separate key from the longer console key near
        /// the end of the S entries. They do not share an image.
        /// </summary>
        public static Image SessionVMRCLarge
        {
            get
            {
                return GetLargeImage("SessionVMRC");
            }
        }
        public static Image SessionVMRCSmall
        {
            get
            {
                return GetSmallImage("SessionVMRC");
            }
        }
        /// <summary>
        /// This console pair passes the bare vendor key, the same literal as the plain large getter
        /// and the plain small getter further down. All four properties resolve to a single key per
        /// size.
        /// </summary>
        public static Image SessionVMWareConsoleLarge
        {
            get
            {
                return GetLargeImage("SessionVMWare");
            }
        }
        public static Image SessionVMWareConsoleSmall
        {
            get
            {
                return GetSmallImage("SessionVMWare");
            }
        }
        /// <summary>
        /// The infrastructure variant appends Infra to the vendor key, so it stays separate from
        /// the four properties that share the bare vendor key.
        /// </summary>
        public static Image SessionVMWareInfraLarge
        {
            get
            {
                return GetLargeImage("SessionVMWareInfra");
            }
        }
        public static Image SessionVMWareInfraSmall
        {
            get
            {
                return GetSmallImage("SessionVMWareInfra");
            }
        }
        /// <summary>
        /// This shares its key with the console large getter above. Editing either literal alone
        /// would split the two properties onto different images.
        /// </summary>
        public static Image SessionVMWareLarge
        {
            get
            {
                return GetLargeImage("SessionVMWare");
            }
        }
        /// <summary>
        /// This small getter is declared before its large partner, which comes several members
        /// later. The pair is linked only by the identical key.
        /// </summary>
        public static Image SessionProxyServerSmall
        {
            get
            {
                return GetSmallImage("SessionProxyServer");
            }
        }
        /// <summary>
        /// The upper-case property name matches its key exactly. The mixed-case pair above passes
        /// the same literal, which makes these getters interchangeable.
        /// </summary>
        public static Image SessionTFTPLarge
        {
            get
            {
                return GetLargeImage("SessionTFTP");
            }
        }
        public static Image SessionTFTPSmall
        {
            get
            {
                return GetSmallImage("SessionTFTP");
            }
        }
        /// <summary>
        /// The serial-port pair has its own key. It does not reuse the literal passed by the serial
        /// getters earlier in the class.
        /// </summary>
        public static Image SessionSerialPortLarge
        {
            get
            {
                return GetLargeImage("SessionSerialPort");
            }
        }
        public static Image SessionSerialPortSmall
        {
            get
            {
                return GetSmallImage("SessionSerialPort");
            }
        }
        /// <summary>
        /// The key is the upper-case form SessionSCP, while the property name uses Scp. Only the
        /// literal's casing reaches the helper.
        /// </summary>
        public static Image SessionScpLarge
        {
            get
            {
                return GetLargeImage("SessionSCP");
            }
        }
        public static Image SessionScpSmall
        {
            get
            {
                return GetSmallImage("SessionSCP");
            }
        }
        public static Image SessionProxyServerLarge
        {
            get
            {
                return GetLargeImage("SessionProxyServer");
            }
        }
        /// <summary>
        /// This completes the group that shares the bare vendor key: the console pair, the plain
        /// large getter and this small getter all pass the same string.
        /// </summary>
        public static Image SessionVMWareSmall
        {
            get
            {
                return GetSmallImage("SessionVMWare");
            }
        }
        /// <summary>
        /// The key keeps the mixed casing of the property name. That makes it a different string
        /// from both the bare vendor key and the short remote-console key above.
        /// </summary>
        public static Image SessionVMwareVmrcConsoleLarge
        {
            get
            {
                return GetLargeImage("SessionVMwareVmrcConsole");
            }
        }
        public static Image SessionVMwareVmrcConsoleSmall
        {
            get
            {
                return GetSmallImage("SessionVMwareVmrcConsole");
            }
        }
        /// <summary>
        /// The workstation variant has its own key, so it is not affected by changes to the shared
        /// vendor key.
        /// </summary>
        public static Image SessionVMWareWorkstationLarge
        {
            get
            {
                return GetLargeImage("SessionVMWareWorkstation");
            }
        }
        public static Image SessionVMWareWorkstationSmall
        {
            get
            {
                return GetSmallImage("SessionVMWareWorkstation");
            }
        }
        /// <summary>
        /// The remote-framebuffer protocol pair follows the standard scheme, with the abbreviation
        /// in capitals.
        /// </summary>
        public static Image SessionVNCLarge
        {
            get
            {
                return GetLargeImage("SessionVNC");
            }
        }
        public static Image SessionVNCSmall
        {
            get
            {
                return GetSmallImage("SessionVNC");
            }
        }
        public static Image SessionVPNLarge
        {
            get
            {
                return GetLargeImage("SessionVPN");
            }
        }
        public static Image SessionVPNSmall
        {
            get
            {
                return GetSmallImage("SessionVPN");
            }
        }
        /// <summary>
        /// The property name says web browser, but the key is the shorter SessionWeb. The helper
        /// looks up only that string.
        /// </summary>
        public static Image SessionWebBrowserLarge
        {
            get
            {
                return GetLargeImage("SessionWeb");
            }
        }
        public static Image SessionWebBrowserSmall
        {
            get
            {
                return GetSmallImage("SessionWeb");
            }
        }
        /// <summary>
        /// The key keeps the property's internal capital D, SessionWebDav. The small getter must
        /// repeat that exact spelling.
        /// </summary>
        public static Image SessionWebDavLarge
        {
            get
            {
                return GetLargeImage("SessionWebDav");
            }
        }
        public static Image SessionWebDavSmall
        {
            get
            {
                return GetSmallImage("SessionWebDav");
            }
        }
        public static Image SessionWinboxLarge
        {
            get
            {
                return GetLargeImage("SessionWinbox");
            }
        }
        public static Image SessionWinboxSmall
        {
            get
            {
                return GetSmallImage("SessionWinbox");
            }
        }
        /// <summary>
        /// The standard scheme applies here. The long kind name is passed through whole, after the
        /// Session prefix.
        /// </summary>
        public static Image SessionWindowsAdminCenterLarge
        {
            get
            {
                return GetLargeImage("SessionWindowsAdminCenter");
            }
        }
        public static Image SessionWindowsAdminCenterSmall
        {
            get
            {
                return GetSmallImage("SessionWindowsAdminCenter");
            }
        }
        public static Image SessionWindowsVirtualPCLarge
        {
            get
            {
                return GetLargeImage("SessionWindowsVirtualPC");
            }
        }
        public static Image SessionWindowsVirtualPCSmall
        {
            get
            {
                return GetSmallImage("SessionWindowsVirtualPC");
            }
        }
        /// <summary>
        /// As with some other console properties, the key drops the Console word and passes only
        /// the vendor kind name.
        /// </summary>
        public static Image SessionXenServerConsoleLarge
        {
            get
            {
                return GetLargeImage("SessionXenServer");
            }
        }
        public static Image SessionXenServerConsoleSmall
        {
            get
            {
                return GetSmallImage("SessionXenServer");
            }
        }
        /// <summary>
        /// Unlike the console properties that shorten their key, this one keeps the Console word in
        /// its literal.
        /// </summary>
        public static Image SessionActiveDirectoryConsoleLarge
        {
            get
            {
                return GetLargeImage("SessionActiveDirectoryConsole");
            }
        }
        public static Image SessionActiveDirectoryConsoleSmall
        {
            get
            {
                return GetSmallImage("SessionActiveDirectoryConsole");
            }
        }
        /// <summary>
        /// This is the last session pair. It is declared after the X entries, so the session group
        /// is not alphabetical end to end.
        /// </summary>
        public static Image SessionAddOnLarge
        {
            get
            {
                return GetLargeImage("SessionAddOn");
            }
        }
        public static Image SessionAddOnSmall
        {
            get
            {
                return GetSmallImage("SessionAddOn");
            }
        }
        public static Image SessionXWindowLarge
        {
            get
            {
                return GetLargeImage("SessionXWindow");
            }
        }
        public static Image SessionXWindowSmall
        {
            get
            {
                return GetSmallImage("SessionXWindow");
            }
        }
        /// <summary>
        /// Contact images begin here and use the Contact prefix with the same prefix-plus-kind
        /// scheme as the session entries.
        /// </summary>
        public static Image ContactCompanyLarge
        {
            get
            {
                return GetLargeImage("ContactCompany");
            }
        }
        public static Image ContactCompanySmall
        {
            get
            {
                return GetSmallImage("ContactCompany");
            }
        }
        public static Image ContactCustomerLarge
        {
            get
            {
                return GetLargeImage("ContactCustomer");
            }
        }
        public static Image ContactCustomerSmall
        {
            get
            {
                return GetSmallImage("ContactCustomer");
            }
        }
        /// <summary>
        /// For the default contact image, the key doubles the category word, ContactContact, rather
        /// than using Default. This matches how the generic session key is built.
        /// </summary>
        public static Image ContactDefaultLarge
        {
            get
            {
                return GetLargeImage("ContactContact");
            }
        }
        /// <summary>
        /// The same doubled key as the large getter above. Default in the property name never
        /// appears in the string.
        /// </summary>
        public static Image ContactDefaultSmall
        {
            get
            {
                return GetSmallImage("ContactContact");
            }
        }
        public static Image ContactEmployeeLarge
        {
            get
            {
                return GetLargeImage("ContactEmployee");
            }
        }
        public static Image ContactEmployeeSmall
        {
            get
            {
                return GetSmallImage("ContactEmployee");
            }
        }
        public static Image ContactFamilyLarge
        {
            get
            {
                return GetLargeImage("ContactFamily");
            }
        }
        public static Image ContactFamilySmall
        {
            get
            {
                return GetSmallImage("ContactFamily");
            }
        }
        public static Image ContactSupplierLarge
        {
            get
            {
                return GetLargeImage("ContactSupplier");
            }
        }
        public static Image ContactSupplierSmall
        {
            get
            {
                return GetSmallImage("ContactSupplier");
            }
        }
        /// <summary>
        /// This is the last contact pair. No contact property shares its key with another contact
        /// kind.
        /// </summary>
        public static Image ContactSupportLarge
        {
            get
            {
                return GetLargeImage("ContactSupport");
            }
        }
        public static Image ContactSupportSmall
        {
            get
            {
                return GetSmallImage("ContactSupport");
            }
        }
        /// <summary>
        /// Credential images begin here with the Credential prefix. Each pair passes one literal to
        /// both helpers.
        /// </summary>
        public static Image CredentialAppleKeychainLarge
        {
            get
            {
                return GetLargeImage("CredentialAppleKeychain");
            }
        }
        public static Image CredentialAppleKeychainSmall
        {
            get
            {
                return GetSmallImage("CredentialAppleKeychain");
            }
        }
        public static Image CredentialBitwardenLarge
        {
            get
            {
                return GetLargeImage("CredentialBitwarden");
            }
        }
        public static Image CredentialBitwardenSmall
        {
            get
            {
                return GetSmallImage("CredentialBitwarden");
            }
        }
        public static Image CredentialKasperskyLarge
        {
            get
            {
                return GetLargeImage("CredentialKaspersky");
            }
        }
        public static Image CredentialKasperskySmall
        {
            get
            {
                return GetSmallImage("CredentialKaspersky");
            }
        }
        /// <summary>
        /// The large and small getters for this kind are separated by the key-vault pair. They
        /// still match through their identical literal.
        /// </summary>
        public static Image CredentialKeeperLarge
        {
            get
            {
                return GetLargeImage("CredentialKeeper");
            }
        }
        public static Image CredentialAzureKeyVaultLarge
        {
            get
            {
                return GetLargeImage("CredentialAzureKeyVault");
            }
        }
        public static Image CredentialAzureKeyVaultSmall
        {
            get
            {
                return GetSmallImage("CredentialAzureKeyVault");
            }
        }
        /// <summary>
        /// This pairs with the large getter declared three members above. The intervening key-vault
        /// getters pass a different key and do not interfere.
        /// </summary>
        public static Image CredentialKeeperSmall
        {
            get
            {
                return GetSmallImage("CredentialKeeper");
            }
        }
        public static Image CredentialBoxNetLarge
        {
            get
            {
                return GetLargeImage("CredentialBoxNet");
            }
        }
        public static Image CredentialBoxNetSmall
        {
            get
            {
                return GetSmallImage("CredentialBoxNet");
            }
        }
        /// <summary>
        /// Only a large getter is declared for this kind. Its literal still follows the
        /// prefix-plus-name scheme.
        /// </summary>
        public static Image CredentialCentrifyLarge
        {
            get
            {
                return GetLargeImage("CredentialCentrify");
            }
        }
        public static Image CredentialConnectionStringLarge
        {
            get
            {
                return GetLargeImage("CredentialConnectionString");
            }
        }
        public static Image CredentialConnectionStringSmall
        {
            get
            {
                return GetSmallImage("CredentialConnectionString");
            }
        }
        /// <summary>
        /// For the custom credential kind, the key appends the word Credential after Custom, giving
        /// CredentialCustomCredential. The property name does not contain that trailing word.
        /// </summary>
        public static Image CredentialCustomLarge
        {
            get
            {
                return GetLargeImage("CredentialCustomCredential");
            }
        }
        public static Image CredentialCustomSmall
        {
            get
            {
                return GetSmallImage("CredentialCustomCredential");
            }
        }
        /// <summary>
        /// The Aim variant's key extends the plain vendor key. The two credential pairs of that
        /// vendor therefore resolve separately.
        /// </summary>
        public static Image CredentialCyberArkAimLarge
        {
            get
            {
                return GetLargeImage("CredentialCyberArkAim");
            }
        }
        public static Image CredentialCyberArkAimSmall
        {
            get
            {
                return GetSmallImage("CredentialCyberArkAim");
            }
        }
        public static Image CredentialCyberArkLarge
        {
            get
            {
                return GetLargeImage("CredentialCyberArk");
            }
        }
        public static Image CredentialCyberArkSmall
        {
            get
            {
                return GetSmallImage("CredentialCyberArk");
            }
        }
        public static Image CredentialDashlaneLarge
        {
            get
            {
                return GetLargeImage("CredentialDashlane");
            }
        }
        public static Image CredentialDashlaneSmall
        {
            get
            {
                return GetSmallImage("CredentialDashlane");
            }
        }
        /// <summary>
        /// The default credential key is CredentialCredentials, with a plural kind word. This
        /// differs from the singular doubling used by the session and contact default keys.
        /// </summary>
        public static Image CredentialDefaultLarge
        {
            get
            {
                return GetLargeImage("CredentialCredentials");
            }
        }
        /// <summary>
        /// This must repeat the plural form exactly. A singular spelling would no longer match the
        /// large getter's key.
        /// </summary>
        public static Image CredentialDefaultSmall
        {
            get
            {
                return GetSmallImage("CredentialCredentials");
            }
        }
        public static Image CredentialDPSLarge
        {
            get
            {
                return GetLargeImage("CredentialDPS");
            }
        }
        public static Image CredentialDPSSmall
        {
            get
            {
                return GetSmallImage("CredentialDPS");
            }
        }
        public static Image CredentialFirefoxLarge
        {
            get
            {
                return GetLargeImage("CredentialFirefox");
            }
        }
        public static Image CredentialFirefoxSmall
        {
            get
            {
                return GetSmallImage("CredentialFirefox");
            }
        }
        public static Image CredentialGoogleChromeLarge
        {
            get
            {
                return GetLargeImage("CredentialGoogleChrome");
            }
        }
        public static Image CredentialGoogleChromeSmall
        {
            get
            {
                return GetSmallImage("CredentialGoogleChrome");
            }
        }
        public static Image CredentialGoogleCloudLarge
        {
            get
            {
                return GetLargeImage("CredentialGoogleCloud");
            }
        }
        public static Image CredentialGoogleCloudSmall
        {
            get
            {
                return GetSmallImage("CredentialGoogleCloud");
            }
        }
        public static Image CredentialGoogleDriveLarge
        {
            get
            {
                return GetLargeImage("CredentialGoogleDrive");
            }
        }
        public static Image CredentialGoogleDriveSmall
        {
            get
            {
                return GetSmallImage("CredentialGoogleDrive");
            }
        }
        /// <summary>
        /// The hub kind and the personal hub kind below pass distinct keys. Only a large getter is
        /// declared for the personal variant.
        /// </summary>
        public static Image CredentialHubLarge
        {
            get
            {
                return GetLargeImage("CredentialHub");
            }
        }
        public static Image CredentialHubSmall
        {
            get
            {
                return GetSmallImage("CredentialHub");
            }
        }
        public static Image CredentialHubPersonalLarge
        {
            get
            {
                return GetLargeImage("CredentialHubPersonal");
            }
        }
        public static Image CredentialKeepassLarge
        {
            get
            {
                return GetLargeImage("CredentialKeepass");
            }
        }
        public static Image CredentialKeepassSmall
        {
            get
            {
                return GetSmallImage("CredentialKeepass");
            }
        }
        public static Image CredentialLastPassLarge
        {
            get
            {
                return GetLargeImage("CredentialLastPass");
            }
        }
        public static Image CredentialLastPassSmall
        {
            get
            {
                return GetSmallImage("CredentialLastPass");
            }
        }
        /// <summary>
        /// This key carries an extra leading word compared with the password-safe pair further
        /// down, so the two kinds do not collide.
        /// </summary>
        public static Image CredentialMatesoPasswordSafeLarge
        {
            get
            {
                return GetLargeImage("CredentialMatesoPasswordSafe");
            }
        }
        public static Image CredentialMatesoPasswordSafeSmall
        {
            get
            {
                return GetSmallImage("CredentialMatesoPasswordSafe");
            }
        }
        /// <summary>
        /// The credential key here differs from the session key with the same stem near the top.
        /// The prefix alone separates them, and only a large getter is declared for this credential
        /// kind.
        /// </summary>
        public static Image CredentialOneDriveLarge
        {
            get
            {
                return GetLargeImage("CredentialOneDrive");
            }
        }
        public static Image CredentialOnePasswordLarge
        {
            get
            {
                return GetLargeImage("CredentialOnePassword");
            }
        }
        public static Image CredentialOnePasswordSmall
        {
            get
            {
                return GetSmallImage("CredentialOnePassword");
            }
        }
        /// <summary>
        /// The one-time-password kind uses its capitalised abbreviation in the key, matching the
        /// property name.
        /// </summary>
        public static Image CredentialOTPLarge
        {
            get
            {
                return GetLargeImage("CredentialOTP");
            }
        }
        public static Image CredentialOTPSmall
        {
            get
            {
                return GetSmallImage("CredentialOTP");
            }
        }
        public static Image CredentialPAMLarge
        {
            get
            {
                return GetLargeImage("CredentialPAM");
            }
        }
        public static Image CredentialPAMSmall
        {
            get
            {
                return GetSmallImage("CredentialPAM");
            }
        }
        public static Image CredentialPassPortalLarge
        {
            get
            {
                return GetLargeImage("CredentialPassPortal");
            }
        }
        public static Image CredentialPassPortalSmall
        {
            get
            {
                return GetSmallImage("CredentialPassPortal");
            }
        }
        public static Image CredentialPasswordBoxLarge
        {
            get
            {
                return GetLargeImage("CredentialPasswordBox");
            }
        }
        public static Image CredentialPasswordBoxSmall
        {
            get
            {
                return GetSmallImage("CredentialPasswordBox");
            }
        }
        public static Image CredentialPasswordListLarge
        {
            get
            {
                return GetLargeImage("CredentialPasswordList");
            }
        }
        public static Image CredentialPasswordListSmall
        {
            get
            {
                return GetSmallImage("CredentialPasswordList");
            }
        }
        public static Image CredentialPasswordSafeLarge
        {
            get
            {
                return GetLargeImage("CredentialPasswordSafe");
            }
        }
        public static Image CredentialPasswordSafeSmall
        {
            get
            {
                return GetSmallImage("CredentialPasswordSafe");
            }
        }
        /// <summary>
        /// The key has a lower-case s in the middle, Passwordstate, copied from the property name.
        /// The small getter repeats that casing.
        /// </summary>
        public static Image CredentialPasswordstateLarge
        {
            get
            {
                return GetLargeImage("CredentialPasswordstate");
            }
        }
        public static Image CredentialPasswordstateSmall
        {
            get
            {
                return GetSmallImage("CredentialPasswordstate");
            }
        }
        public static Image CredentialPleasantPasswordServerLarge
        {
            get
            {
                return GetLargeImage("CredentialPleasantPasswordServer");
            }
        }
        public static Image CredentialPleasantPasswordServerSmall
        {
            get
            {
                return GetSmallImage("CredentialPleasantPasswordServer");
            }
        }
        public static Image CredentialPMProLarge
        {
            get
            {
                return GetLargeImage("CredentialPMPro");
            }
        }
        public static Image CredentialPMProSmall
        {
            get
            {
                return GetSmallImage("CredentialPMPro");
            }
        }
        /// <summary>
        /// The private-key pair follows the standard scheme. Its small getter passes the identical
        /// literal.
        /// </summary>
        public static Image CredentialPrivateKeyLarge
        {
            get
            {
                return GetLargeImage("CredentialPrivateKey");
            }
        }
        public static Image CredentialPrivateKeySmall
        {
            get
            {
                return GetSmallImage("CredentialPrivateKey");
            }
        }
        /// <summary>
        /// This is the final credential entry and has only a large getter. Like every other
        /// property here, it forwards its literal to the helper and returns the result unchanged.
        /// </summary>
        public static Image CredentialPrivilegedAccountLarge
        {
            get
            {
                return GetLargeImage("CredentialPrivilegedAccount");
            }
        }
    }
}
