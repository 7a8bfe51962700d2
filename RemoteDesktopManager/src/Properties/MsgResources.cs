/*
 * Gives typed access to the message, question and console text entries compiled into the
 * MsgResources resource set. It follows the same scheme as BusinessResources but has its own
 * manager and culture field. Each string property passes its key, the property name, to one lazily
 * created ResourceManager together with the culture override, and looks the text up again on every
 * read. LocalizationManager.Resources reads four of these properties and exposes them under the
 * same names.
 */
using System.Globalization;
using System.Resources;

namespace Daldevel.RemoteDesktopManager.Properties
{
    /// <summary>
    /// Messages, questions and console texts. Strongly typed access to MsgResources.resx.
    /// </summary>
    public class MsgResources
    {
        /// <summary>
        /// Shared by all the properties below. The ResourceManager getter creates it when it is
        /// first needed and then keeps it, so the resource sets loaded for each culture are reused
        /// instead of reloaded.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Left null unless Culture is assigned. With no override, GetString uses the reading
        /// thread's CurrentUICulture, so two threads with different UI cultures can get different
        /// texts from the same property.
        /// </summary>
        private static CultureInfo resourceCulture;

        /// <summary>
        /// Every member is static, so no instance is needed, and internal access keeps code outside
        /// this assembly from creating one.
        /// </summary>
        internal MsgResources() { }

        /// <summary>
        /// Public so that callers can also read entries by key without a matching property here,
        /// for example ResourceManager.GetString("FileNotFound", culture).
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get
            {
                // Only the first call finds the field null and builds the manager; every later
                // call returns that same instance.
                if (resourceMan == null)
                {
                    // The resources are found by this base name in this type's assembly, with
                    // culture-specific sets in satellite assemblies beside it. With Culture set to
                    // fr-CA, a lookup tries fr-CA, then fr, then the neutral set. If no neutral
                    // set can be found at all, GetString throws MissingManifestResourceException.
                    resourceMan = new ResourceManager("Daldevel.RemoteDesktopManager.Properties.MsgResources", typeof(MsgResources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Independent of BusinessResources.Culture, so switching the language of both classes
        /// means setting both properties.
        /// </summary>
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            // Because the field is static, a new value applies to every property in this class
            // from the next read on, on all threads.
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Like each property below, this one passes its own name as the key string. The match is
        /// exact and case-sensitive because IgnoreCase keeps its default of false. A key that no
        /// culture in the fallback chain contains yields null instead of text, not an exception.
        /// </summary>
        public static string AccessToTheDataSourceRefusedPleaseContactYourAdministrator => ResourceManager.GetString("AccessToTheDataSourceRefusedPleaseContactYourAdministrator", resourceCulture);

        public static string AFolderOfTheSameNameAlreadyExistsAreYouSureYouWantToContinue => ResourceManager.GetString("AFolderOfTheSameNameAlreadyExistsAreYouSureYouWantToContinue", resourceCulture);

        public static string AnUpdateWasFoundBuYourFreeUpgradePeriodIsExpiredDo => ResourceManager.GetString("AnUpdateWasFoundBuYourFreeUpgradePeriodIsExpiredDo", resourceCulture);

        /// <summary>
        /// Takes no arguments and returns the stored text unchanged; nothing in this class fills in
        /// values, so any insertion is left to the caller.
        /// </summary>
        public static string ApplicationRequiredDotNetFrameworkX => ResourceManager.GetString("ApplicationRequiredDotNetFrameworkX", resourceCulture);

        public static string AreYouSureYouWantToLaunchLink => ResourceManager.GetString("AreYouSureYouWantToLaunchLink", resourceCulture);

        public static string BatchActionCouldNotBeExecuted => ResourceManager.GetString("BatchActionCouldNotBeExecuted", resourceCulture);

        public static string CannotAddInGroupX => ResourceManager.GetString("CannotAddInGroupX", resourceCulture);

        public static string CantDuplicateGroupWithTheSameName => ResourceManager.GetString("CantDuplicateGroupWithTheSameName", resourceCulture);

        public static string CantJumpThroughRDPLegacyEngineSession => ResourceManager.GetString("CantJumpThroughRDPLegacyEngineSession", resourceCulture);

        public static string ChangeVersionManagement => ResourceManager.GetString("ChangeVersionManagement", resourceCulture);

        public static string ConfirmCloseVPN => ResourceManager.GetString("ConfirmCloseVPN", resourceCulture);

        public static string ConfirmOpenMultiSessions => ResourceManager.GetString("ConfirmOpenMultiSessions", resourceCulture);

        public static string ConnectingToRemoteDesktopManagerOnline => ResourceManager.GetString("ConnectingToRemoteDesktopManagerOnline", resourceCulture);

        public static string ConnectionFailedDueToMismatchOfUsersDuringTheAuthenticationProcess => ResourceManager.GetString("ConnectionFailedDueToMismatchOfUsersDuringTheAuthenticationProcess", resourceCulture);

        public static string ConnectionRefusedTheDataSourceRefusesConnectionsFromLauncher => ResourceManager.GetString("ConnectionRefusedTheDataSourceRefusesConnectionsFromLauncher", resourceCulture);

        public static string ConnectionRefusedTheDataSourceRefusesConnectionsFromTheLinuxRDMClient => ResourceManager.GetString("ConnectionRefusedTheDataSourceRefusesConnectionsFromTheLinuxRDMClient", resourceCulture);

        /// <summary>
        /// The property name and the key string are two separate spellings that must both be kept.
        /// Renaming only the property leaves the lookup working, but shortening or editing only the
        /// literal makes the property return null.
        /// </summary>
        public static string ConnectionThisEntryWasConfiguredForOverridingTheDomainWithTheMachineNameYetWeAreUnableToResolveTheIPAddressIntoAName => ResourceManager.GetString("ConnectionThisEntryWasConfiguredForOverridingTheDomainWithTheMachineNameYetWeAreUnableToResolveTheIPAddressIntoAName", resourceCulture);

        public static string ConsoleManagerDataSourceNotFound => ResourceManager.GetString("ConsoleManagerDataSourceNotFound", resourceCulture);

        public static string ConsoleManagerHelpMessage => ResourceManager.GetString("ConsoleManagerHelpMessage", resourceCulture);

        public static string ConsoleManagerInvalidDataSourceId => ResourceManager.GetString("ConsoleManagerInvalidDataSourceId", resourceCulture);

        public static string ConsoleManagerInvalidParameters => ResourceManager.GetString("ConsoleManagerInvalidParameters", resourceCulture);

        public static string ConsoleManagerInvalidSessionIdSpecified => ResourceManager.GetString("ConsoleManagerInvalidSessionIdSpecified", resourceCulture);

        public static string ConsoleManagerInvalidSessionOrMacroIdSpecified => ResourceManager.GetString("ConsoleManagerInvalidSessionOrMacroIdSpecified", resourceCulture);

        public static string ConsoleManagerNoActionSpecified => ResourceManager.GetString("ConsoleManagerNoActionSpecified", resourceCulture);

        public static string ConsoleManagerOnlyPlaylistsAreSupportedWithTheMacroScriptSwitch => ResourceManager.GetString("ConsoleManagerOnlyPlaylistsAreSupportedWithTheMacroScriptSwitch", resourceCulture);

        public static string ConsoleManagerOpeningSessionX => ResourceManager.GetString("ConsoleManagerOpeningSessionX", resourceCulture);

        public static string ConsoleManagerPasswordChangedForX => ResourceManager.GetString("ConsoleManagerPasswordChangedForX", resourceCulture);

        public static string ConsoleManagerTheApplicationIsUnableToExecuteTheAutoUpdate => ResourceManager.GetString("ConsoleManagerTheApplicationIsUnableToExecuteTheAutoUpdate", resourceCulture);

        public static string ConsoleManagerTheHostNameMustBeSpecified => ResourceManager.GetString("ConsoleManagerTheHostNameMustBeSpecified", resourceCulture);

        public static string ConsoleManagerThePpasswordCantBeChangedForX => ResourceManager.GetString("ConsoleManagerThePpasswordCantBeChangedForX", resourceCulture);

        public static string CouldNotUnprotectContentUsingMasterKey => ResourceManager.GetString("CouldNotUnprotectContentUsingMasterKey", resourceCulture);

        public static string CouldntFindOTPCredentialEntry => ResourceManager.GetString("CouldntFindOTPCredentialEntry", resourceCulture);

        public static string DataSourceMaximalVersionCheckFailed => ResourceManager.GetString("DataSourceMaximalVersionCheckFailed", resourceCulture);

        /// <summary>
        /// The key string and the resource entry must change together. Editing the spelling of
        /// either side alone makes this property return null.
        /// </summary>
        public static string DataSourceVersionCheckFailled => ResourceManager.GetString("DataSourceVersionCheckFailled", resourceCulture);

        public static string DoYouWantToConnectInOfflineMode => ResourceManager.GetString("DoYouWantToConnectInOfflineMode", resourceCulture);

        public static string DoYouWantToImportTheSessionInTheCurrentGroup => ResourceManager.GetString("DoYouWantToImportTheSessionInTheCurrentGroup", resourceCulture);

        public static string DoYouWantToOpenTheVPN => ResourceManager.GetString("DoYouWantToOpenTheVPN", resourceCulture);

        public static string EntryContainsCommandLineScriptEvent => ResourceManager.GetString("EntryContainsCommandLineScriptEvent", resourceCulture);

        public static string ErrorAnUnknownErrorHasOccuredWithTheDaldevelTerminal => ResourceManager.GetString("ErrorAnUnknownErrorHasOccuredWithTheDaldevelTerminal", resourceCulture);

        public static string ErrorInSave => ResourceManager.GetString("ErrorInSave", resourceCulture);

        public static string ErrorKeyFileNotFoundOrDenied => ResourceManager.GetString("ErrorKeyFileNotFoundOrDenied", resourceCulture);

        public static string ErrorPasswordAuthenticationDenied => ResourceManager.GetString("ErrorPasswordAuthenticationDenied", resourceCulture);

        public static string ErrorUnableToEstablishTheConnectionPleaseMakeSureYourConnectionSettingsAreValid => ResourceManager.GetString("ErrorUnableToEstablishTheConnectionPleaseMakeSureYourConnectionSettingsAreValid", resourceCulture);

        public static string ErrorUnableToEstablishTheTunnelConnectionPleaseMakeSureYourConnectionSettingsAreValid => ResourceManager.GetString("ErrorUnableToEstablishTheTunnelConnectionPleaseMakeSureYourConnectionSettingsAreValid", resourceCulture);

        public static string ExecutingMacroForX => ResourceManager.GetString("ExecutingMacroForX", resourceCulture);

        public static string Exporting => ResourceManager.GetString("Exporting", resourceCulture);

        public static string FailedToGenerateTheOneTimePassword => ResourceManager.GetString("FailedToGenerateTheOneTimePassword", resourceCulture);

        public static string FatalErrorPleaseMakeSureYourConnectionSettingsAreValid => ResourceManager.GetString("FatalErrorPleaseMakeSureYourConnectionSettingsAreValid", resourceCulture);

        public static string FileNotFound => ResourceManager.GetString("FileNotFound", resourceCulture);

        public static string FIPSMustBeEnabled => ResourceManager.GetString("FIPSMustBeEnabled", resourceCulture);

        public static string IISMustBeInstalledToAccessThisFeature => ResourceManager.GetString("IISMustBeInstalledToAccessThisFeature", resourceCulture);

        public static string Imported => ResourceManager.GetString("Imported", resourceCulture);

        public static string Importing => ResourceManager.GetString("Importing", resourceCulture);

        public static string ImportRDPcontent => ResourceManager.GetString("ImportRDPcontent", resourceCulture);

        public static string ImportSucceed => ResourceManager.GetString("ImportSucceed", resourceCulture);

        /// <summary>
        /// GetString returns only string entries. If this key held a non-string resource, the read
        /// would throw InvalidOperationException rather than return null.
        /// </summary>
        public static string InitialStartupDelay => ResourceManager.GetString("InitialStartupDelay", resourceCulture);

        /// <summary>
        /// Worked example with Culture left null and the thread's CurrentUICulture set to de-DE:
        /// this read tries de-DE, then de, then the neutral set, and returns the first match.
        /// </summary>
        public static string InvalidOrDeletedDataSource => ResourceManager.GetString("InvalidOrDeletedDataSource", resourceCulture);

        public static string InvalidRemoteDesktopSession => ResourceManager.GetString("InvalidRemoteDesktopSession", resourceCulture);

        public static string InvalidUserNameOrPasswordPleaseVerifyYourCredentials => ResourceManager.GetString("InvalidUserNameOrPasswordPleaseVerifyYourCredentials", resourceCulture);

        public static string KeepConfiguredPermissions => ResourceManager.GetString("KeepConfiguredPermissions", resourceCulture);

        public static string LinkRDPOrImportContent => ResourceManager.GetString("LinkRDPOrImportContent", resourceCulture);

        public static string LinkToRDPfile => ResourceManager.GetString("LinkToRDPfile", resourceCulture);

        public static string LoadingSessionsFromDataSourceX => ResourceManager.GetString("LoadingSessionsFromDataSourceX", resourceCulture);

        public static string MigratingDataContentToVersionX => ResourceManager.GetString("MigratingDataContentToVersionX", resourceCulture);

        public static string NoInternetDetected => ResourceManager.GetString("NoInternetDetected", resourceCulture);

        public static string NoNewComputerFound => ResourceManager.GetString("NoNewComputerFound", resourceCulture);

        public static string NothingToCopyToTtheClipboard => ResourceManager.GetString("NothingToCopyToTtheClipboard", resourceCulture);

        public static string OnlyCredentialEntriesAreSupportedInThePrivateVault => ResourceManager.GetString("OnlyCredentialEntriesAreSupportedInThePrivateVault", resourceCulture);

        public static string OnlyRDPAndRDMFileSupported => ResourceManager.GetString("OnlyRDPAndRDMFileSupported", resourceCulture);

        public static string OnlyRDPAndVNCFileSupported => ResourceManager.GetString("OnlyRDPAndVNCFileSupported", resourceCulture);

        public static string OnlyRDXFileSupported => ResourceManager.GetString("OnlyRDXFileSupported", resourceCulture);

        public static string Pasted => ResourceManager.GetString("Pasted", resourceCulture);

        public static string PingForVPN => ResourceManager.GetString("PingForVPN", resourceCulture);

        public static string PleaseContactYourRDMAdministrator => ResourceManager.GetString("PleaseContactYourRDMAdministrator", resourceCulture);

        public static string PleaseInstallPowerShell => ResourceManager.GetString("PleaseInstallPowerShell", resourceCulture);

        public static string PleaseInstallVMwareVSpherePowerCLI => ResourceManager.GetString("PleaseInstallVMwareVSpherePowerCLI", resourceCulture);

        public static string RemovePermissionsFromImportedEntries => ResourceManager.GetString("RemovePermissionsFromImportedEntries", resourceCulture);

        public static string SynchronizationCanOnlyBeStartedByAnAdministrator => ResourceManager.GetString("SynchronizationCanOnlyBeStartedByAnAdministrator", resourceCulture);

        public static string SynchronizationIsOnlySupportedInTheEnterpriseEdition => ResourceManager.GetString("SynchronizationIsOnlySupportedInTheEnterpriseEdition", resourceCulture);

        public static string Synchronizing => ResourceManager.GetString("Synchronizing", resourceCulture);

        public static string TheApplicationLockMustBeConfigured => ResourceManager.GetString("TheApplicationLockMustBeConfigured", resourceCulture);

        public static string TheCurrentDataSourceSubscriptionIsInvalid => ResourceManager.GetString("TheCurrentDataSourceSubscriptionIsInvalid", resourceCulture);

        public static string TheDataSourceIsOffline => ResourceManager.GetString("TheDataSourceIsOffline", resourceCulture);

        public static string TheDataSourceIsOfflineDoYouWantToConnectInOfflineMode => ResourceManager.GetString("TheDataSourceIsOfflineDoYouWantToConnectInOfflineMode", resourceCulture);

        public static string TheDataYouArePastingIsFromADifferentDatabase => ResourceManager.GetString("TheDataYouArePastingIsFromADifferentDatabase", resourceCulture);

        public static string TheEnteredMasterkeyIsInvalid => ResourceManager.GetString("TheEnteredMasterkeyIsInvalid", resourceCulture);

        /// <summary>
        /// The casing inside the key, as in Xis, must be kept. Because the match is case-sensitive,
        /// a literal written TheFileXIsEmptyOrInvalid would find no entry.
        /// </summary>
        public static string TheFileXisEmptyOrInvalid => ResourceManager.GetString("TheFileXisEmptyOrInvalid", resourceCulture);

        public static string TheFileXYouAreImportingIsFromADifferentDatabase => ResourceManager.GetString("TheFileXYouAreImportingIsFromADifferentDatabase", resourceCulture);

        public static string TheHostIsUnreachableOnPortX => ResourceManager.GetString("TheHostIsUnreachableOnPortX", resourceCulture);

        public static string TheKeyIsEitherEmptyOrContainsInvalidCharacters => ResourceManager.GetString("TheKeyIsEitherEmptyOrContainsInvalidCharacters", resourceCulture);

        public static string TheOTPAttachedToThisRecordCouldNotBeFound => ResourceManager.GetString("TheOTPAttachedToThisRecordCouldNotBeFound", resourceCulture);

        public static string ThePasswordIsRequired => ResourceManager.GetString("ThePasswordIsRequired", resourceCulture);

        public static string ThereWasAnErrorGeneratingTheCode => ResourceManager.GetString("ThereWasAnErrorGeneratingTheCode", resourceCulture);

        public static string ThereWasAnErrorParsingTheOTPData => ResourceManager.GetString("ThereWasAnErrorParsingTheOTPData", resourceCulture);

        public static string TheSessionXAlreadyExistsPleaseSelectAnAction => ResourceManager.GetString("TheSessionXAlreadyExistsPleaseSelectAnAction", resourceCulture);

        /// <summary>
        /// The text is read at run time rather than compiled in as a constant, so a satellite
        /// assembly can supply its translation without rebuilding this class.
        /// </summary>
        public static string TheStoredDocumentIsOverXMbAndWillNotBeSyncedAskAdministratorToUpgradeMax => ResourceManager.GetString("TheStoredDocumentIsOverXMbAndWillNotBeSyncedAskAdministratorToUpgradeMax", resourceCulture);

        public static string TheTokensGatewayURLIsInvalid => ResourceManager.GetString("TheTokensGatewayURLIsInvalid", resourceCulture);

        public static string TheUserIsDisabled => ResourceManager.GetString("TheUserIsDisabled", resourceCulture);

        public static string TheUserIsLocked => ResourceManager.GetString("TheUserIsLocked", resourceCulture);

        public static string TheUserIsNotApproved => ResourceManager.GetString("TheUserIsNotApproved", resourceCulture);

        public static string TheUserIsNotFound => ResourceManager.GetString("TheUserIsNotFound", resourceCulture);

        public static string ThisDatasourceDoesNotSupportDaldevelGatewayOrDaldevelGatewayIsNotEnabled => ResourceManager.GetString("ThisDatasourceDoesNotSupportDaldevelGatewayOrDaldevelGatewayIsNotEnabled", resourceCulture);

        public static string ThisEntryIsExpired => ResourceManager.GetString("ThisEntryIsExpired", resourceCulture);

        public static string ThisEntryTypeIsNotSupported => ResourceManager.GetString("ThisEntryTypeIsNotSupported", resourceCulture);

        public static string ThisSessionRequiresSessionRecordingItCannotBeOpenedExternally => ResourceManager.GetString("ThisSessionRequiresSessionRecordingItCannotBeOpenedExternally", resourceCulture);

        public static string ThisSessionRequiresSessionRecordingItCannotBeOpenedFromThisApplication => ResourceManager.GetString("ThisSessionRequiresSessionRecordingItCannotBeOpenedFromThisApplication", resourceCulture);

        public static string TrialExpireInXDaysTrayNotifier => ResourceManager.GetString("TrialExpireInXDaysTrayNotifier", resourceCulture);

        public static string TryingToReachHostOnPortX => ResourceManager.GetString("TryingToReachHostOnPortX", resourceCulture);

        public static string UnableToAccessDatabaseCheckVPN => ResourceManager.GetString("UnableToAccessDatabaseCheckVPN", resourceCulture);

        public static string UnableToCompleteOperationPendingRestart => ResourceManager.GetString("UnableToCompleteOperationPendingRestart", resourceCulture);

        /// <summary>
        /// LocalizationManager.Resources reads this property under the same name, so renaming it
        /// means changing that forwarder too. The forwarder reads through here each time and
        /// therefore follows this class's Culture.
        /// </summary>
        public static string UnableToConnectSonicWallVPN => ResourceManager.GetString("UnableToConnectSonicWallVPN", resourceCulture);

        public static string UnableToConnectWithDaldevelGatewayX => ResourceManager.GetString("UnableToConnectWithDaldevelGatewayX", resourceCulture);

        public static string UnableToDetectTheHostAvailability => ResourceManager.GetString("UnableToDetectTheHostAvailability", resourceCulture);

        /// <summary>
        /// Also forwarded by LocalizationManager.Resources under the same name, so it needs the
        /// same care when renamed.
        /// </summary>
        public static string UnableToDisconnectSonicWallVPN => ResourceManager.GetString("UnableToDisconnectSonicWallVPN", resourceCulture);

        /// <summary>
        /// Declaration order has no effect on lookups, because each property resolves its key on
        /// its own, so entries can be added anywhere in the class.
        /// </summary>
        public static string XIsNotAvailableHere => ResourceManager.GetString("XIsNotAvailableHere", resourceCulture);

        public static string ProgramXWasNotFound => ResourceManager.GetString("ProgramXWasNotFound", resourceCulture);

        public static string UnableToExecuteAction => ResourceManager.GetString("UnableToExecuteAction", resourceCulture);

        public static string UnableToExecuteMacroXYouDoNotHaveTheRequiredRights => ResourceManager.GetString("UnableToExecuteMacroXYouDoNotHaveTheRequiredRights", resourceCulture);

        public static string UnableToExecuteTheWebBrowserX => ResourceManager.GetString("UnableToExecuteTheWebBrowserX", resourceCulture);

        public static string UnableToExportHostList => ResourceManager.GetString("UnableToExportHostList", resourceCulture);

        public static string UnableToFindThePrivateVaultCredentialXDoYouWantToSelectAnotherCredential => ResourceManager.GetString("UnableToFindThePrivateVaultCredentialXDoYouWantToSelectAnotherCredential", resourceCulture);

        public static string UnableToFindThePrivateVaultOTPCredentialEntryXDoYouWantToSelectAnotherOTPCredentialEntry => ResourceManager.GetString("UnableToFindThePrivateVaultOTPCredentialEntryXDoYouWantToSelectAnotherOTPCredentialEntry", resourceCulture);

        public static string UnableToFindTheSelectedTemplate => ResourceManager.GetString("UnableToFindTheSelectedTemplate", resourceCulture);

        public static string UnableToImportTheDataMoreRecentVersionOfRDM => ResourceManager.GetString("UnableToImportTheDataMoreRecentVersionOfRDM", resourceCulture);

        public static string UnableToImportTheDataPleaseMakeSureTheFileIsAValidRDMFile => ResourceManager.GetString("UnableToImportTheDataPleaseMakeSureTheFileIsAValidRDMFile", resourceCulture);

        public static string UnableToImportTheDataPleaseMakeSureTheFileIsAValidRDXFile => ResourceManager.GetString("UnableToImportTheDataPleaseMakeSureTheFileIsAValidRDXFile", resourceCulture);

        public static string UnableToImportTheFileX => ResourceManager.GetString("UnableToImportTheFileX", resourceCulture);

        public static string UnableToInitializeTheSecurityProvider => ResourceManager.GetString("UnableToInitializeTheSecurityProvider", resourceCulture);

        public static string UnableToLoadOptionFile => ResourceManager.GetString("UnableToLoadOptionFile", resourceCulture);

        /// <summary>
        /// One of the four properties read by LocalizationManager.Resources, so renaming it means
        /// changing that forwarder too.
        /// </summary>
        public static string UnableToOpenCommunicationSessionContinue => ResourceManager.GetString("UnableToOpenCommunicationSessionContinue", resourceCulture);

        public static string UnableToOpenEncryptedFile => ResourceManager.GetString("UnableToOpenEncryptedFile", resourceCulture);

        public static string UnableToOpenTheUrl => ResourceManager.GetString("UnableToOpenTheUrl", resourceCulture);

        /// <summary>
        /// Forwarded by LocalizationManager.Resources like the three above, so its name must stay
        /// in step with that class.
        /// </summary>
        public static string UnableToOpenVPNContinue => ResourceManager.GetString("UnableToOpenVPNContinue", resourceCulture);

        public static string UnableToResolveTheOTPMakeSureYouHaveTheXPermission => ResourceManager.GetString("UnableToResolveTheOTPMakeSureYouHaveTheXPermission", resourceCulture);

        public static string UnableToRetrieveEntries => ResourceManager.GetString("UnableToRetrieveEntries", resourceCulture);

        public static string UnableToRetrieveX => ResourceManager.GetString("UnableToRetrieveX", resourceCulture);

        /// <summary>
        /// Reads made before Culture is ever set follow the thread's UI culture. The override
        /// matters only where a language other than that is wanted.
        /// </summary>
        public static string VersionIsUpToDate => ResourceManager.GetString("VersionIsUpToDate", resourceCulture);

        public static string VersionManagementEnabled => ResourceManager.GetString("VersionManagementEnabled", resourceCulture);

        public static string WakeOnLANFailedPleaseVerifyYourSettings => ResourceManager.GetString("WakeOnLANFailedPleaseVerifyYourSettings", resourceCulture);

        public static string WebsiteViaGatewayNeedsChrome => ResourceManager.GetString("WebsiteViaGatewayNeedsChrome", resourceCulture);

        public static string WeWillLaunchLinkX => ResourceManager.GetString("WeWillLaunchLinkX", resourceCulture);

        /// <summary>
        /// Each of these texts is a separate lookup, so a caller that combines several of them
        /// makes one GetString call per property read. The manager's cached resource set keeps
        /// those repeated reads from reloading the resources.
        /// </summary>
        public static string XConnectionsWereY => ResourceManager.GetString("XConnectionsWereY", resourceCulture);

        public static string XWereIgnored => ResourceManager.GetString("XWereIgnored", resourceCulture);

        public static string XWereOverwrites => ResourceManager.GetString("XWereOverwrites", resourceCulture);

        public static string XWereSkipped => ResourceManager.GetString("XWereSkipped", resourceCulture);

        public static string YouCannotMoveAParentFolderToItsChildFolder => ResourceManager.GetString("YouCannotMoveAParentFolderToItsChildFolder", resourceCulture);

        public static string YouNeedToHaveAGoogleAuthenticatorAccountToLogonDoYouWantToConfigureIt => ResourceManager.GetString("YouNeedToHaveAGoogleAuthenticatorAccountToLogonDoYouWantToConfigureIt", resourceCulture);

        /// <summary>
        /// A new text needs both a property here and an entry of the same name in
        /// MsgResources.resx; otherwise the property returns null.
        /// </summary>
        public static string YourDaldevelPasswordHubVersionIsOutdatedPleaseUseMigratorToUpgrade => ResourceManager.GetString("YourDaldevelPasswordHubVersionIsOutdatedPleaseUseMigratorToUpgrade", resourceCulture);
    }
}
