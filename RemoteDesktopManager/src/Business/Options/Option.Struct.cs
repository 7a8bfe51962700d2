/*
 * Holds one part of the application's settings object as public properties that XmlSerializer can
 * read and write. Most settings are auto-properties marked with DefaultValue attributes.
 * List-valued settings keep a private list and expose an array property that serializes it, plus,
 * for some lists, an XmlIgnore property that returns the live list for code to work with. The
 * application account password is stored only in an encoded or encrypted companion property. That
 * property is converted on every access, using the encryption mode from the global
 * OptionManager.Options rather than from this instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.Options
{

	public partial class Option
	{
		/// <summary>
		/// DefaultValue is only metadata and does not assign anything. XmlSerializer leaves out a
		/// member whose value equals its DefaultValue, and on load the property then keeps whatever
		/// starting value the object was given. So the starting value must match the attribute, or
		/// an omitted 60 would reload as something else.
		/// </summary>
		[DefaultValue(60)]
		public int AutoRefreshStateInterval { get; set; }

		[DefaultValue(false)]
		public bool AutoRefreshTerminalSessions { get; set; }

		[DefaultValue(false)]
		public bool AutoRefreshTodo { get; set; }

		[DefaultValue(false)]
		public bool AutoRefreshVMwareHostSystem { get; set; }

		[DefaultValue(false)]
		public bool AutoRefreshXenServerVirtualMachines { get; set; }

		[DefaultValue(false)]
		public bool AutoRegisterSSHFingerprint { get; set; }

		[DefaultValue(false)]
		public bool AutoSelectQuickConnectText { get; set; }

		[DefaultValue("")]
		public string AutoUpdateSuffix { get; set; }

		[DefaultValue(1)]
		public int BatchOpenWaitInterval { get; set; }

		[DefaultValue(EventMessagePromptMode.IncludeExcludeMessageWindow)]
		public EventMessagePromptMode BeforeConnectionEventMessagePromptMode { get; set; }

		[DefaultValue(true)]
		public bool BroadcastCopyMessage { get; set; }

		[DefaultValue(true)]
		public bool CapitalizeRibbonTitles { get; set; }

		[DefaultValue(false)]
		public bool CaseSensitiveFilter { get; set; }

		[DefaultValue(true)]
		public bool CheckCheckedOutConnectionOnClose { get; set; }

		[DefaultValue(false)]
		public bool CheckForServerAvailability { get; set; }

		[DefaultValue(false)]
		public bool CheckForServerAvailabilityForceAutomaticRefresh { get; set; }

		[DefaultValue(10)]
		public int CheckForServerAvailabilityRefreshTimer { get; set; }

		[DefaultValue(true)]
		public bool CheckForUpdateAtStartup { get; set; }

		[DefaultValue(false)]
		public bool CheckForUpdateIncludeBeta { get; set; }

		[DefaultValue(AutoUpdateType.AskBeforeInstall)]
		public AutoUpdateType CheckForUpdateType { get; set; }

		[DefaultValue("")]
		public string CheckForUpdateVersionToSkip { get; set; }

		[DefaultValue(true)]
		public bool CheckOpenedConnectionOnClose { get; set; }

		[DefaultValue("")]
		public string ChocolateyInstallationPath { get; set; }

		[DefaultValue("")]
		public string CiscoVPNClientInstallationPath { get; set; }

		[DefaultValue("")]
		public string CitrixInstallationPath { get; set; }

		[DefaultValue(10)]
		public int ClearClipboardDelay { get; set; }

		[DefaultValue(false)]
		public bool ClearFilterOnOpenConnection { get; set; }

		[DefaultValue(true)]
		public bool ClearFilterWhenOpeningPrivateVault { get; set; }

		[DefaultValue(false)]
		public bool ClearQuickConnectOnExit { get; set; }

		[DefaultValue(true)]
		public bool ClearRDPPasswordOnDisconnect { get; set; }

		[DefaultValue(ClipboardCopyMethod.Legacy)]
		public ClipboardCopyMethod ClipboardCopy { get; set; }

		[DefaultValue(100)]
		public int ClipboardSecureCopyDelay { get; set; }

		[DefaultValue(CloseAllConnectionAction.SaveAndClose)]
		public CloseAllConnectionAction CloseAllConnectionAction { get; set; }

		[DefaultValue(false)]
		public bool CollapseOnClearFilter { get; set; }

		[DefaultValue(false)]
		public bool CollapseOnClose { get; set; }

		[DefaultValue(false)]
		public bool CollapseOnOpenEmbedded { get; set; }

		[DefaultValue(false)]
		public bool CollapseRoot { get; set; }

		[DefaultValue(false)]
		public bool CollapseSubConnectionsOnFilter { get; set; }

		[DefaultValue(850)]
		public int CommandLineCodePage { get; set; }

		[DefaultValue(false)]
		public bool CompatibleConsoleMode { get; set; }

		[DefaultValue(true)]
		public bool ConfirmExit { get; set; }

		[DefaultValue(true)]
		public bool ConfirmOnDragAndDropMove { get; set; }

		[DefaultValue(ConnectionDetailMode.BelowList)]
		public ConnectionDetailMode ConnectionDetailMode { get; set; }

		/// <summary>
		/// The getter builds a new array on every call, so changing its elements leaves the stored
		/// list untouched. The setter empties the list before copying. Assigning null therefore
		/// leaves it empty rather than keeping old IDs; for example, setting ["a","b"] then null
		/// makes the next get return an empty array.
		/// </summary>
		public string[] ConnectionStatusReportSelectedStatusIDs
		{
			get
			{
				return this.connectionStatusReportSelectedStatusIDs.ToArray();
			}
			set
			{
				this.connectionStatusReportSelectedStatusIDs.Clear();
				if (value == null)
				{
					return;
				}
				this.connectionStatusReportSelectedStatusIDs.AddRange(value);
			}
		}

		[DefaultValue(true)]
		public bool ContextMenuIncludeFavorite { get; set; }

		[DefaultValue(true)]
		public bool ContextMenuIncludeImportExport { get; set; }

		[DefaultValue(true)]
		public bool ContextMenuIncludePlayList { get; set; }

		[DefaultValue(true)]
		public bool ContextMenuIncludeProperties { get; set; }

		[DefaultValue(true)]
		public bool ContextMenuIncludeTreeView { get; set; }

		/// <summary>
		/// There is no DefaultValue here, so the serializer writes this object whenever it is not
		/// null.
		/// </summary>
		public ConnectionCopyParameters CopyOptionParameters { get; set; }

		[DefaultValue(false)]
		public bool CopyOptionResolveVariables { get; set; }

		/// <summary>
		/// DateTime is a value type with no DefaultValue, so XmlSerializer always writes it, even
		/// when it was never set.
		/// </summary>
		public DateTime CreationDate { get; set; }

		/// <summary>
		/// Unlike most properties in this class, the initializer also assigns NoCredential. A fresh
		/// instance therefore already agrees with the attribute, and an omitted element reloads
		/// correctly.
		/// </summary>
		[DefaultValue(CredentialCopyOptionMode.NoCredential)]
		public CredentialCopyOptionMode CredentialCopyOption
		{
			get;
			set;
		} = CredentialCopyOptionMode.NoCredential;

		[DefaultValue("en-US")]
		public string CurrentLanguage { get; set; }

		/// <summary>
		/// The setter rebuilds the list and skips every entry whose Path is null or empty. For
		/// example, assigning two entries where the second has Path "" leaves one item in the list,
		/// and a later get returns a one-element array. A null array just clears the list.
		/// </summary>
		public CustomInstallationPath[] CustomInstallationPathArray
		{
			get
			{
				return this.customInstallationPathList.ToArray();
			}
			set
			{
				this.customInstallationPathList.Clear();
				if (value == null)
				{
					return;
				}
				foreach (CustomInstallationPath path in value)
				{
					if (!string.IsNullOrEmpty(path.Path))
					{
						this.customInstallationPathList.Add(path);
					}
				}
			}
		}

		/// <summary>
		/// This returns the same list that backs CustomInstallationPathArray, so items added here
		/// show up in the next serialized array. XmlIgnore keeps the list from being written a
		/// second time.
		/// </summary>
		[XmlIgnore]
		public List<CustomInstallationPath> CustomInstallationPathList { get { return this.customInstallationPathList; } }

		[DefaultValue("")]
		public string CustomSettings { get; set; }

		/// <summary>
		/// This is the live, sortable binding list. It is XmlIgnore'd so that only the CustomTools
		/// array form is written to XML.
		/// </summary>
		[XmlIgnore]
		public SortableBindingList<ApplicationToolCustom> CustomToolList
		{
			get { return this.customToolList; }
		}

		/// <summary>
		/// The getter returns a snapshot of CustomToolList. The setter clears that same list and
		/// re-adds each tool in array order, so code holding a reference to CustomToolList sees the
		/// new contents.
		/// </summary>
		public ApplicationToolCustom[] CustomTools
		{
			get
			{
				List<ApplicationToolCustom> customToolsList = new List<ApplicationToolCustom>(this.CustomToolList);

				return customToolsList.ToArray();
			}
			set
			{
				this.CustomToolList.Clear();

				foreach (ApplicationToolCustom customTool in value)
				{
					this.CustomToolList.Add(customTool);
				}
			}
		}

		/// <summary>
		/// As a plain auto-property this keeps whatever array reference is assigned, with no
		/// copying or null handling, unlike the list-backed properties around it.
		/// </summary>
		public string[] CyberArkExcludedSafes { get; set; }

		[DefaultValue("")]
		public string DamewareInstallationPath { get; set; }

		/// <summary>
		/// This exposes the private data source list without serializing it here. Callers modify it
		/// directly.
		/// </summary>
		[XmlIgnore]
		public SortableBindingList<DataSources.BaseConnectionDataSource> DataSourceList
		{
			get { return this.dataSourceList; }
		}

		[DefaultValue(DataSourceLocation.OpenTheLastDataSource)]
		public DataSourceLocation DataSourceLocation { get; set; }

		[DefaultValue(0)]
		public int DebugLevel { get; set; }

		[DefaultValue(AmazonRegionEndpoint.USWest2)]
		public AmazonRegionEndpoint DefaultAWSConsoleRegion { get; set; }

		[DefaultValue("localhost")]
		public string DefaultCertificateCommonName { get; set; }

		[DefaultValue(CertificateKeySize.Default)]
		public CertificateKeySize DefaultCertificateKeySize { get; set; }

		[DefaultValue(DefaultBoolean.True)]
		public DefaultBoolean DefaultConnectionTabVisibility { get; set; }

		[DefaultValue(DefaultEntryAction.OpenExternal)]
		public DefaultEntryAction DefaultCredentialEntryAction { get; set; }

		[DefaultValue(DefaultEntryAction.OpenExternal)]
		public DefaultEntryAction DefaultDataEntryAction { get; set; }

		[DefaultValue(ConnectionDisplayMode.Large)]
		public ConnectionDisplayMode DefaultDataEntryDisplayMode { get; set; }

		[DefaultValue(DisplayMonitor.PersistantConnectionLocation)]
		public DisplayMonitor DefaultDisplayMonitor { get; set; }

		[DefaultValue(FtpApplication.Default)]
		public FtpApplication DefaultFtpApplication { get; set; }

		[DefaultValue(DefaultEntryAction.OpenExternal)]
		public DefaultEntryAction DefaultGroupEntryAction { get; set; }

		[DefaultValue("")]
		public string DefaultImagePath { get; set; }

		[DefaultValue(WebBrowserApplication.InternetExplorer)]
		public WebBrowserApplication DefaultLogMeInApplication { get; set; }

		[DefaultValue("")]
		public string DefaultMailToBody { get; set; }

		[DefaultValue("")]
		public string DefaultMailToSubject { get; set; }

		[DefaultValue("")]
		public string DefaultMD5Hash { get; set; }

		[DefaultValue(true)]
		public bool DefaultOpenEmbedded { get; set; }

		[DefaultValue(DefaultBoolean.Default)]
		public DefaultBoolean DefaultPinEmbeddedMode { get; set; }

		[DefaultValue("")]
		public string DefaultPlayList { get; set; }

		public ProxySettings DefaultProxy { get; set; }

		[DefaultValue(PuttyApplication.Default)]
		public PuttyApplication DefaultPuttyApplication { get; set; }

		[DefaultValue(RDPClientSpec.RDP8)]
		public RDPClientSpec DefaultRDPClientSpec { get; set; }

		[DefaultValue("")]
		public string DefaultSaveAsDocumentPath { get; set; }

		[DefaultValue("")]
		public string DefaultScreenShotFolder { get; set; }

		[DefaultValue(DefaultEntryAction.OpenExternal)]
		public DefaultEntryAction DefaultSessionAction { get; set; }

		[DefaultValue(RibbonTabType.ConnectionTab)]
		public RibbonTabType DefaultTabSelectedOnConnection { get; set; }

		[DefaultValue(RibbonTabType.ConnectionTab)]
		public RibbonTabType DefaultTabSelectedOnItemSelect { get; set; }

		[DefaultValue("")]
		public string DefaultTemplatePath { get; set; }

		[DefaultValue(VaultRootLabel.Root)]
		public VaultRootLabel DefaultVaultRootLabel { get; set; }

		[DefaultValue(VNCType.Default)]
		public VNCType DefaultVNCApplication { get; set; }

		[DefaultValue(VNCSelectDisplayMode.AlwaysWindowed)]
		public VNCSelectDisplayMode DefaultVNCSelectDisplayMode { get; set; }

		[DefaultValue(DefaultEntryAction.OpenExternal)]
		public DefaultEntryAction DefaultVPNAction { get; set; }

		[DefaultValue(WebBrowserApplication.InternetExplorer)]
		public WebBrowserApplication DefaultWebBrowserApplication { get; set; }

		/// <summary>
		/// The getter returns the backing list itself, not a copy. The setter copies the given
		/// items into that existing list rather than replacing the reference, so references to it
		/// held elsewhere stay current.
		/// </summary>
		public List<string> DeleteOnStartUp
		{
			get { return this.deleteOnStartUp; }
			set
			{
				this.deleteOnStartUp.Clear();
				this.deleteOnStartUp.AddRange(value);
			}
		}

		[DefaultValue(300)]
		public int DetailsRefreshDelay { get; set; }

		/// <summary>
		/// Only the encoded form in SafeDaldevelAccountApplicationPassword is written to XML. This
		/// plain-text view is recomputed on every get and re-encoded on every set.
		/// </summary>
		[XmlIgnore]
		public string DaldevelAccountApplicationPassword
		{
			// Whitespace-only or empty stored text yields an empty password without trying to
			// decode it.
			get
			{
				if (string.IsNullOrWhiteSpace(this.SafeDaldevelAccountApplicationPassword))
				{
					return string.Empty;
				}
				
				var password = string.Empty;
				// The mode is read from the global options, not this instance. The value can only
				// be read back correctly if encryption and EncryptionInfo are in the same state as
				// when it was written. Otherwise Base64 text would be treated as ciphertext, or
				// the reverse.
				if (Daldevel.RemoteDesktopManager.Managers.OptionManager.Options.ApplicationPasswordEncrypt && Daldevel.RemoteDesktopManager.Managers.OptionManager.Options.EncryptionInfo != null)
				{
					try
					{
						// Decryption uses the master key from UnsafeAdvancedEncryptionManager. If
						// it throws, the exception is logged and the getter returns the empty
						// string it started with.
						password = Daldevel.Cryptography.Managed.DecryptWithKeyAsUtf8String(SafeDaldevelAccountApplicationPassword, Daldevel.RemoteDesktopManager.Managers.UnsafeAdvancedEncryptionManager.Masterkey);
					}
					catch (Exception e)
					{
						Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug(e, false, true);
					}

				}
				else
				{
					// Without encryption the stored value is just Base64 of the UTF-8 bytes. For
					// example, "abc" is stored as "YWJj" and reads back as "abc".
					password = System.Text.Encoding.UTF8.GetString(Daldevel.Utils.StringUtils.DecodeBase64(this.SafeDaldevelAccountApplicationPassword));
				}
				return password;
			}
			set
			{
				// Null or empty input clears the stored value, so the getter afterwards returns an
				// empty string.
				if (string.IsNullOrEmpty(value))
				{
					this.SafeDaldevelAccountApplicationPassword = string.Empty;
					return;
				}

				// The same global check as in the getter chooses between encryption and plain
				// Base64. Both accessors must keep this condition identical, or values written one
				// way would be read the other.
				if (Daldevel.RemoteDesktopManager.Managers.OptionManager.Options.ApplicationPasswordEncrypt && Daldevel.RemoteDesktopManager.Managers.OptionManager.Options.EncryptionInfo != null)
				{
					try
					{
						// If encryption throws, the exception is only logged.
						// SafeDaldevelAccountApplicationPassword then keeps its previous value, so
						// the old password stays in effect.
						this.SafeDaldevelAccountApplicationPassword = Daldevel.Cryptography.Managed.EncryptWithKeyAsBase64String(value, Daldevel.RemoteDesktopManager.Managers.UnsafeAdvancedEncryptionManager.Masterkey);
					}
					catch (Exception e)
					{
						Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug(e, false, true);
					}

				}
				else
					this.SafeDaldevelAccountApplicationPassword = Daldevel.Utils.StringUtils.EncodeBase64(System.Text.Encoding.UTF8.GetBytes(value));
			}
		}

		[DefaultValue("")]
		public string DaldevelAccountUsername { get; set; }

		[DefaultValue(false)]
		public bool DisableAdministrationDashboardOverview { get; set; }

		[DefaultValue(false)]
		public bool DisableAllEvents { get; set; }

		[DefaultValue(false)]
		public bool DisableAnalytics { get; set; }

		[DefaultValue(false)]
		public bool DisableAutoUpdate { get; set; }

		[DefaultValue(false)]
		public bool DisableBackgroundRefresh { get; set; }

		[DefaultValue(false)]
		public bool DisableCustomImages { get; set; }

		[DefaultValue(false)]
		public bool DisableDragAndDrop { get; set; }

		[DefaultValue(false)]
		public bool DisableEmbedded32ShellExecute { get; set; }

		[DefaultValue(false)]
		public bool DisableEmbeddedRDPErrorMessage { get; set; }

		[DefaultValue(false)]
		public bool DisableEscapeCloseHotKey { get; set; }

		[DefaultValue(false)]
		public bool DisableExecuteTypingMacroBalloon { get; set; }

		[DefaultValue(false)]
		public bool DisableHDPIScaling { get; set; }

		[DefaultValue(false)]
		public bool DisableHttpLinker { get; set; }

		[DefaultValue(false)]
		public bool DisableHttpLinkerPrivateVault { get; set; }

		[DefaultValue(false)]
		public bool DisableInternetCheck { get; set; }

		[DefaultValue(false)]
		public bool DisableLicensesWarnings { get; set; }

		[DefaultValue(false)]
		public bool DisableLockFileMenu { get; set; }

		[DefaultValue(false)]
		public bool DisableLockRibbonQuickToolBar { get; set; }

		[DefaultValue(false)]
		public bool DisableLogoffConfirmationMessage { get; set; }

		[DefaultValue(false)]
		public bool DisableMultiThreadLoading { get; set; }

		[DefaultValue(false)]
		public bool DisableOfflineMultiThread { get; set; }

		[DefaultValue(false)]
		public bool DisableOpenOnEnterKey { get; set; }

		[DefaultValue(false)]
		public bool DisablePwnedCheck { get; set; }

		[DefaultValue(false)]
		public bool DisableRDPLocalDevices { get; set; }

		[DefaultValue(false)]
		public bool DisableRDPVirtualChannel { get; set; }

		[DefaultValue(false)]
		public bool DisableRDPWinposstr { get; set; }

		[DefaultValue(false)]
		public bool DisableResilientDatabaseConnectionHandling { get; set; }

		[DefaultValue(false)]
		public bool DisableRibbonQuickToolBar { get; set; }

		[DefaultValue(false)]
		public bool DisableSendingAnalytics { get; set; }

		[DefaultValue(false)]
		public bool DisableSmartAutoExpandFilter { get; set; }

		[DefaultValue(false)]
		public bool DisableSmartTrayIconPosition { get; set; }

		[DefaultValue(false)]
		public bool DisableStackTrace { get; set; }

		[DefaultValue(false)]
		public bool DisableTreeListHorizontalScrollBar { get; set; }

		[DefaultValue(false)]
		public bool DisableTypingMacroOptimization { get; set; }

		[DefaultValue(true)]
		public bool DisableUserGravatar { get; set; }

		[DefaultValue(false)]
		public bool DontExpandFoldersInPromptForCredentials { get; set; }

		[DefaultValue(false)]
		public bool DontShowSubscriptionExpired { get; set; }

		[DefaultValue("")]
		public string DownloadRecordingPath { get; set; }

		[DefaultValue(DuoCapability.Auto)]
		public DuoCapability DuoAutoCapability { get; set; }

		/// <summary>
		/// This uses an explicit field with no copying in either direction. The assigned object is
		/// shared with the caller, and null is stored as given.
		/// </summary>
		public DuplicateEntryReportConfiguration DuplicateEntryReportConfiguration
		{
			get
			{
				return this.duplicateEntryReportConfiguration;
			}
			set
			{
				this.duplicateEntryReportConfiguration = value;
			}
		}

		/// <summary>
		/// The initializer and the attribute carry the same text, so an omitted element and a fresh
		/// instance agree. Changing one without the other would make saved files reload
		/// differently.
		/// </summary>
		[DefaultValue(" - 000")]
		public string DuplicateEntryStartAtFormat { get; set; } = " - 000";

		/// <summary>
		/// Same pairing as above: the initializer must match the DefaultValue, because
		/// XmlSerializer omits " - Copy" on save and relies on the starting value when loading.
		/// </summary>
		[DefaultValue(" - Copy")]
		public string DuplicateEntrySuffix { get; set; } = " - Copy";

		[DefaultValue(DuplicateEntrySuffixMethod.NoSuffix)]
		public DuplicateEntrySuffixMethod DuplicateEntrySuffixMethod { get; set; }

		/// <summary>
		/// This follows the same array-over-private-list pattern as
		/// ConnectionStatusReportSelectedStatusIDs: get returns a fresh copy, and set clears the
		/// list first so that null leaves it empty.
		/// </summary>
		public string[] DwlKeyArray
		{
			get
			{
				return this.dwlKeys.ToArray();
			}
			set
			{
				this.dwlKeys.Clear();
				if (value == null)
					return;
				this.dwlKeys.AddRange(value);
			}
		}

		/// <summary>
		/// Like the other numeric settings, the value is stored exactly as assigned, with no range
		/// check here. Any limits have to be enforced by whatever reads it.
		/// </summary>
		[DefaultValue(1200)]
		public int EmbeddedDelay { get; set; }

		[DefaultValue(310)]
		public int EmbeddedSplitterDistance { get; set; }

		/// <summary>
		/// The default is an enum member, so renaming or removing Local changes which value is
		/// treated as the default when saving and loading.
		/// </summary>
		[DefaultValue(EnableMalwareScanning.Local)]
		public EnableMalwareScanning EnableAntiMalwareScanning { get; set; }

		[DefaultValue(false)]
		public bool EnableDaldevelTerminalLogging { get; set; }

		[DefaultValue(false)]
		public bool EnableOfflineReadWriteLocks { get; set; }

		[DefaultValue(true)]
		public bool EnablePluginsInEmbeddedChrome { get; set; }

		[DefaultValue(false)]
		public bool EnableRebexLogging { get; set; }

		[DefaultValue(false)]
		public bool EnableSelectionInDescription { get; set; }
	}
}
