/*
 * Stores the settings from U to Z, with the defaults the XML serializer compares against, and the
 * methods that read, update and rekey the stored DWL keys and Lucid refresh tokens. Each such
 * secret is a delimited string that is either encrypted with
 * UnsafeAdvancedEncryptionManager.Masterkey, when ApplicationPasswordEncrypt is on and
 * EncryptionInfo exists, or else UTF-8 encoded as Base64. Every reader and writer repeats that
 * same test, so entries only round-trip while the setting stays unchanged; the Rekey methods move
 * entries between the two forms. Failures are logged and swallowed rather than thrown. The
 * ShouldSerialize methods decide which collections the serializer writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Business.VpnOptions;
using Daldevel.RemoteDesktopManager.Common;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    public partial class Option : IOption
    {
        /// <summary>
        /// With XmlSerializer, a property whose value equals its DefaultValue is left out of the
        /// saved XML; the attribute does not set the value at construction.
        /// </summary>
        [DefaultValue(false)]
        public bool UseTouchUI { get; set; }

        [DefaultValue(false)]
        public bool UseWebPageTitleAsMainTabText { get; set; }

        [DefaultValue(false)]
        public bool UseZipCryptoCompression { get; set; }

        /// <summary>
        /// Array view of the variables list for serialization. The getter returns a new array, so
        /// changing its items' positions does not change the list.
        /// </summary>
        public OptionVariable[] VariablesArray
        {
            get
            {
                return variables.ToArray();
            }
            set
            {
                // The setter replaces the whole list, and a null value leaves it empty rather than
                // throwing.
                variables.Clear();
                if (value == null) return;
                variables.AddRange(value);
            }
        }

        [DefaultValue(VideoRecorderFormat.Wmv)]
        public VideoRecorderFormat VideoRecorderFormat { get; set; }

        [DefaultValue(10)]
        public int VideoRecorderFrameRate { get; set; }

        [DefaultValue(VideoRecorderFrameSize.Original)]
        public VideoRecorderFrameSize VideoRecorderFrameSize { get; set; }

        [DefaultValue(DisplayMonitor.Primary)]
        public DisplayMonitor VideoRecorderMonitor { get; set; }

        [DefaultValue(true)]
        public bool VideoRecorderOpenFileLocation { get; set; }

        [DefaultValue(true)]
        public bool VideoRecorderShowCursor { get; set; }

        [DefaultValue(VideoRecorderSource.Desktop)]
        public VideoRecorderSource VideoRecorderSource { get; set; }

        [DefaultValue("")]
        public string VirtualBoxInstallationPath { get; set; }

        [DefaultValue(240)]
        public int VirtualMachineThumbnailHeight { get; set; }

        [DefaultValue(320)]
        public int VirtualMachineThumbnailWidth { get; set; }

        [DefaultValue("")]
        public string VirtualPCInstallationPath { get; set; }

        [DefaultValue("")]
        public string VMRCInstallationPath { get; set; }

        [DefaultValue("")]
        public string VMwareInfrastructureInstallationPath { get; set; }

        [DefaultValue("")]
        public string VMwarePlayerInstallationPath { get; set; }

        [DefaultValue(VMWareConsoleType.MKS)]
        public VMWareConsoleType VMWareRemoteConsoleMode { get; set; }

        [DefaultValue(false)]
        public bool VmWareUseLegacyPowerCli { get; set; }

        [DefaultValue("")]
        public string VMwareWorkstationInstallationPath { get; set; }

        [DefaultValue("")]
        public string VNCInstallationPath { get; set; }

        [DefaultValue("")]
        public string VNCPlusInstallationPath { get; set; }

        [DefaultValue(5)]
        public int VPNExistingSessionWaitTime { get; set; }

        [DefaultValue(WaitProgressMode.Animation)]
        public WaitProgressMode WaitProgressMode { get; set; }

        [DefaultValue(true)]
        public bool WakeOnLanAutoCloseMessage { get; set; }

        [DefaultValue(10)]
        public int WakeOnLanAutoCloseMessageSeconds { get; set; }

        [DefaultValue(WebPrivateSessionMode.Desktop)]
        public WebPrivateSessionMode WebPrivateSessionMode { get; set; }

        [DefaultValue("")]
        public string WakeOnLANBroadcastIPAddress { get; set; }

        [DefaultValue(7)]
        public int WakeOnLanPort { get; set; }

        [DefaultValue(WebBrowserExtensionMode.NoExtension)]
        public WebBrowserExtensionMode WebBrowserExtensionMode { get; set; }

        [DefaultValue(false)]
        public bool WebBrowserScriptErrorsSuppressed { get; set; }

        [DefaultValue("")]
        public string WindowsVirtualPCInstallationPath { get; set; }

        [DefaultValue("")]
        public string WinSCPInstallationPath { get; set; }

        [DefaultValue("")]
        public string XenCenterInstallationPath { get; set; }

        [DefaultValue("")]
        public string XLaunchInstallationPath { get; set; }

		public bool AddDwlKey(string id, byte[] mixKey, string friendlyName)
        {
            // Returns false without storing anything when the id is blank or the key is null or
            // empty.
            if (string.IsNullOrWhiteSpace(id) || mixKey.IsNullOrEmpty()) return false;

            // Entry layout is id|Base64 key|friendly name|created|last used. Both timestamps start
            // as the same time, and GetDwlKey later rewrites the fifth field. The timestamps here
            // use the current culture's DateTime format.
            var item = $"{id}|{mixKey.EncodeToBase64String()}|{friendlyName}|{DateTime.Now}|{DateTime.Now}";

            // No check for an existing id is made, so adding the same id twice stores two entries,
            // and GetDwlKey then returns the first one.
            if (this.ApplicationPasswordEncrypt && this.EncryptionInfo != null)
            {
	            try
	            {
		            dwlKeys.Add(item.EncryptWithKeyAsBase64String(UnsafeAdvancedEncryptionManager.Masterkey));
	            }
	            catch (Exception e)
	            {
		            LogManager.LogDebug(e);
		            // An encryption failure leaves dwlKeys unchanged and reports false to the
		            // caller.
		            return false;
				}
            }
            else
            {
				dwlKeys.Add(Encoding.UTF8.GetBytes(item).EncodeBase64());
			}

            return true;
        }

        public void AddLucidRefreshToken(string user, string refreshtoken)
        {
            // Entries are stored as user||token, and one entry per user is kept by updating a
            // match in place instead of appending.
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(refreshtoken)) { return; }

            bool found = false;

            // Forward scan: the first entry whose user matches ends the loop, so any later
            // duplicates for the same user are left untouched.
            for (int i = 0; i < lucidRefreshTokens.Count; i++)
            {
				try
				{
					string decryption;
					if (this.ApplicationPasswordEncrypt && this.EncryptionInfo != null)
					{
						try
						{
							//we don't want exception to bubble up
							decryption = lucidRefreshTokens[i].DecryptWithKeyAsUtf8String(UnsafeAdvancedEncryptionManager.Masterkey);
						}
						catch (Exception e)
						{
							LogManager.LogDebug(e);
							// An entry that cannot be decrypted with the master key is skipped,
							// not removed.
							continue;
						}
					}
					else
					{
						decryption = Encoding.UTF8.GetString(lucidRefreshTokens[i].DecodeBase64());
					}

					// User names are compared case-insensitively, so "Alice" replaces an entry
					// saved for "alice".
					if (decryption.Split(new [] {"||"}, StringSplitOptions.None)[0].ToLowerInvariant() != user.ToLowerInvariant()) { continue; }

					if (this.ApplicationPasswordEncrypt && this.EncryptionInfo != null)
					{
						try
						{
							//we don't want exception to bubble up
							lucidRefreshTokens[i] = (user + "||" + refreshtoken).EncryptWithKeyAsBase64String(UnsafeAdvancedEncryptionManager.Masterkey);
						}
						catch (Exception e)
						{
							// If re-encryption fails, the entry keeps its old token, yet found is
							// still set below, so no new entry is appended.
							LogManager.LogDebug(e);
						}
					}
					else
					{
						lucidRefreshTokens[i] = Encoding.UTF8.GetBytes(user + "||" + refreshtoken).EncodeBase64();
					}
					
					found = true;
                    break;
				}
				catch(Exception e)
				{
					LogManager.LogDebug(e);
					continue;
				} 
            }

            // No match means a new entry is appended at the end; in encrypted mode a failed
            // encryption adds nothing.
            if (!found)
            {
				if (this.ApplicationPasswordEncrypt && this.EncryptionInfo != null)
				{
					//we don't want exception to bubble up
					try
					{
						lucidRefreshTokens.Add((user + "||" + refreshtoken).EncryptWithKeyAsBase64String(UnsafeAdvancedEncryptionManager.Masterkey));
					}
					catch(Exception e)
					{
						LogManager.LogDebug(e);
					}
					
				}
				else
				{
					lucidRefreshTokens.Add(Encoding.UTF8.GetBytes(user + "||" + refreshtoken).EncodeBase64());
				}
				
            }
        }

        public void AddSessionTool(OptionSessionTool sessionTool)
        {
            // Null tools are ignored. Duplicates are not checked, so the same tool can be added
            // twice.
            if (sessionTool == null) { return; }
            sessionTools.Add(sessionTool);
        }

        /// <summary>
        /// Clear property DataSourceList and also logoff any opened MultipleDatasource 
        /// </summary>
        public void DataSourceListClear()
        {
            // Only Multiple data sources are logged off before the list is dropped.
            foreach (var dataSource in this.dataSourceList.Where(d => d.DataSourceType == DataSourceType.Multiple))
            {
                try
                {
                    // Each logoff is wrapped separately so that one failure does not stop the
                    // others or the clearing below.
                    dataSource.Logoff(true);
                }
                catch
                {
                    //Ignore
                }
            }
            dataSourceList.Clear();
            // The cached array and the connection manager's data sources are reset too, so nothing
            // still refers to the removed sources.
            dataSourceArray = null;
            PrivateConnectionManager.ClearDataSources();
        }

        /// <summary>
        /// Unlike DataSourceListClear, no logoff is done here. The plain encrypted-data copy is
        /// dropped and excludeDataSources is set.
        /// </summary>
        public void ExcludeDataSources()
        {
            dataSourceList.Clear();
            dataSourceArray = null;
            EncryptedDataSourcesPlain = null;
			this.excludeDataSources = true;
        }

        /// <summary>
        /// Linear search that returns the first entry with the given add-on id, or null.
        /// </summary>
        public OptionGlobalAddOnSettings FindGlobalAddOnSettings(Guid addOnId)
        {
            foreach (OptionGlobalAddOnSettings d in addOnGlobalSettings) {
                if (d.AddOnId == addOnId) { return d; }
            }
            return null;
        }

        /// <summary>
        /// IDs are compared with ordinal, case-sensitive string equality, and null is returned when
        /// none match.
        /// </summary>
        public OptionSessionTool FindSessionTool(string id)
        {
            foreach (OptionSessionTool s in SessionTools) {
                if (s.ID == id) { return s; }
            }
            return null;
        }

        public string[] GetDwlData()
        {
			var decrypted = new List<string>();

			// The loop walks a copy because entries may be removed from dwlKeys inside it, which
			// would break enumeration of the list itself.
			var items = dwlKeys.ToArray();

			foreach (var dwlKey in items)
			{
				string plain;

				if (this.ApplicationPasswordEncrypt && this.EncryptionInfo != null)
				{
					try
					{
						//we don't want exception to bubble up
						plain = dwlKey.DecryptWithKeyAsUtf8String(UnsafeAdvancedEncryptionManager.Masterkey);
					}
					catch (Exception e)
					{
						LogManager.LogDebug(e);
						// Entries that fail to decrypt are skipped but kept in dwlKeys.
						continue;
					}
				}
				else
				{
					// Plain mode uses DecodeFromBase64, the same decoder GetDwlKey uses.
					plain = Encoding.UTF8.GetString(dwlKey.DecodeFromBase64());
				}

				if (!string.IsNullOrWhiteSpace(plain))
				{
					// The full plain entry is returned (id, key, name and both timestamps), not
					// just the key.
					decrypted.Add(plain);
				}
				else
				{
					// An entry that decodes to blank text is deleted from storage as a side effect
					// of reading.
					dwlKeys.Remove(dwlKey);
				}
			}

			return decrypted.ToArray();
        }

        public byte[] GetDwlKey(string id)
        {
			// A blank id returns an empty array, the same result as no match, so callers cannot
			// tell these cases apart.
			if (string.IsNullOrWhiteSpace(id)) { return new byte[0]; }

			// Rebuilds an entry with a fresh last-used time, in invariant culture, in the fifth
			// field, and re-encodes it the same way it was stored. It returns an empty string when
			// encryption fails, which the caller treats as "keep the old entry".
			string UpdateLastUsed(string[] parts)
			{
				// An entry with fewer than five fields throws here; the outer catch logs it and
				// the scan moves on, so that key is never returned.
				parts[4] = DateTime.Now.ToString(CultureInfo.InvariantCulture);

				if (this.ApplicationPasswordEncrypt && this.EncryptionInfo != null)
				{
					try
					{
						//we don't want exception to bubble up
						return (string.Join("|", parts)).EncryptWithKeyAsBase64String(UnsafeAdvancedEncryptionManager.Masterkey);
					}
					catch (Exception e)
					{
						LogManager.LogDebug(e);
						return string.Empty;
					}
				}
				
				return Encoding.UTF8.GetBytes(string.Join("|", parts)).EncodeBase64();
			}

			for (int i = 0; i < dwlKeys.Count; i++)
			{
				string decryption;

				try
				{
					if (this.ApplicationPasswordEncrypt && this.EncryptionInfo != null)
					{
						try
						{
							//we don't want exception to bubble up
							decryption = dwlKeys[i].DecryptWithKeyAsUtf8String(UnsafeAdvancedEncryptionManager.Masterkey);
						}
						catch (Exception e)
						{
							LogManager.LogDebug(e);
							continue;
						}
						
					}
					else
					{
						decryption = Encoding.UTF8.GetString(dwlKeys[i].DecodeFromBase64());
					}

					string[] parts = decryption.Split('|');
					// Ids are matched exactly and case-sensitively, unlike the Lucid user names.
					if (parts[0] != id) { continue; }
					string update = UpdateLastUsed(parts);
					if (!string.IsNullOrWhiteSpace(update))
					{
						dwlKeys[i] = update;
					}
					// For an entry "srv1|<base64>|Main|t1|t2" and id "srv1", the second field is
					// Base64-decoded into the returned key bytes.
					return parts[1].DecodeFromBase64();
				}
				catch (Exception e)
				{
					// Any other failure, such as bad Base64, is logged silently and the scan
					// continues with the next entry.
					LogManager.LogSilentError(e);
				}
			}
			return new byte[0];
        }

        public string GetGlobalAddOnSettings(Guid addOnId)
        {
            OptionGlobalAddOnSettings data = FindGlobalAddOnSettings(addOnId);
            // Null means no settings were ever saved for this add-on.
            if (data != null) { return data.Data; }
            return null;
        }

        public string GetLucidRefreshToken(string user)
        {
            if (string.IsNullOrEmpty(user)) { return string.Empty; }

            // The loop runs backwards so that RemoveAt in the catch does not shift entries not yet
            // visited; with duplicates, the last match wins.
            for (int i = lucidRefreshTokens.Count - 1; i >= 0; i--)
            {
				string decryption;

	            try
	            {
		            if (this.ApplicationPasswordEncrypt && this.EncryptionInfo != null)
		            {
			            try
			            {
				            //we don't want exception to bubble up
				            decryption = lucidRefreshTokens[i].DecryptWithKeyAsUtf8String(UnsafeAdvancedEncryptionManager.Masterkey);
						}
						catch (Exception e)
						{
							LogManager.LogDebug(e);
							// A decryption failure with the master key only skips the entry, while
							// other failures below delete it.
							continue;
						}
		            }
		            else
		            {
			            decryption = Encoding.UTF8.GetString(lucidRefreshTokens[i].DecodeBase64());
		            }

		            string[] parts = decryption.Split(new[] {"||"}, StringSplitOptions.None);

		            if (parts[0].ToLowerInvariant() != user.ToLowerInvariant()) { continue; }

		            // Only the text between the first and second "||" is returned: "Alice||tok"
		            // with user "alice" yields "tok". An entry without a separator throws here and
		            // is removed.
		            return parts[1];
	            }
	            catch (Exception e)
	            {
		            LogManager.LogDebug(e);
		            lucidRefreshTokens.RemoveAt(i);
		            continue;
	            }
            }

            // An empty string, not null, means no token was found or the user was empty.
            return string.Empty;
        }

        public object GetProperty(string containerName, string propertyName)
        {
            return BusinessHelper.GetProperty(this, containerName, propertyName);
        }

        public TerminalColorList GetSSHTerminalColorList()
        {
            // Builds a new list on each call from the current SSH settings, so later setting
            // changes do not reach lists already returned. Normal colors map to the ANSI base
            // entries and Bright colors to the Bold ones.
            return new TerminalColorList {
                        ColorDefaultForeground = SSHTerminalColorDefaultForeground,
                        ColorDefaultBackground = SSHTerminalColorDefaultBackground,

                        ColorSelectionForeground = SSHTerminalColorSelectionForeground,
                        ColorSelectionBackground = SSHTerminalColorSelectionBackground,

                        ColorCursorText = SSHTerminalColorCursorForeground,
                        ColorCursorColor = SSHTerminalColorCursorBackground,

                        ColorANSIBlack = SSHTerminalColorNormalBlack,                // Black
                        ColorANSIBlackBold = SSHTerminalColorBrightBlack,

                        ColorANSIRed = SSHTerminalColorNormalRed,                 // Red
                        ColorANSIRedBold = SSHTerminalColorBrightRed,

                        ColorANSIGreen = SSHTerminalColorNormalGreen,               // Green
                        ColorANSIGreenBold = SSHTerminalColorBrightGreen,

                        ColorANSIYellow = SSHTerminalColorNormalYellow,              // Yellow
                        ColorANSIYellowBold = SSHTerminalColorBrightYellow,

                        ColorANSIBlue = SSHTerminalColorNormalBlue,                // Blue
                        ColorANSIBlueBold = SSHTerminalColorBrightBlue,

                        ColorANSIMagenta = SSHTerminalColorNormalMagenta,             // Magenta
                        ColorANSIMagentaBold = SSHTerminalColorBrightMagenta,

                        ColorANSICyan = SSHTerminalColorNormalCyan,                // Cyan 
                        ColorANSICyanBold = SSHTerminalColorBrightCyan,

                        ColorANSIWhite = SSHTerminalColorNormalWhite,               // White
                        ColorANSIWhiteBold = SSHTerminalColorBrightWhite                 // white
                        };

        }

        public bool IsCyberArkExcludedSafe(string safe)
        {
            // A null CyberArkExcludedSafes means the user never changed the list, so the system
            // safes apply.
            var list = CyberArkExcludedSafes ?? Managers.CyberArkManager.SystemSafes;
            return list.Contains(safe);
        }

        public bool IsDebugLevel(DebugLevel level)
        {
            // DebugLevel is a bit mask. For DebugLevel 5 (4|1), level 4 gives 5&4 = 4 and returns
            // true, while level 2 gives 0 and returns false. A level whose value is 0 passes
            // whenever DebugLevel is non-zero.
            if (DebugLevel == 0) return false;
            try
            {
                return (DebugLevel & (int)level) == (int)level;
            }
            catch
            {
                return false;
            }
        }

        public bool IsExludedType(string id)
        {
            // True when excludedTypes contains the id at any position.
            return (excludedTypes.IndexOf(id) > -1);
        }

        public bool IsProfilerLevel(ProfilerLevel level)
        {
            // Same bit-mask test as IsDebugLevel, applied to ProfilerLevel.
            if (ProfilerLevel == 0) return false;
            try
            {
                return (ProfilerLevel & (int)level) == (int)level;
            }
            catch
            {
                return false;
            }
        }

        public void RekeyDaldevelAccountApplicationPassword(byte[] oldMasterKey, byte[] newMasterKey)
        {
           try
            {
                string decryption;
                // A null old key means the stored value is plain Base64 rather than encrypted.
                if (oldMasterKey != null)
                {
                    decryption = DaldevelAccountApplicationPassword.DecryptWithKeyAsUtf8String(oldMasterKey);
                }
                else
                {
                    decryption = Encoding.UTF8.GetString(DaldevelAccountApplicationPassword.DecodeBase64());
                }
                // A blank result leaves the stored value as it was, rather than storing an empty
                // secret.
                if (!string.IsNullOrWhiteSpace(decryption))
                {
                    // A null new key stores the password as plain Base64, which is the form the
                    // unencrypted readers expect.
                    if (newMasterKey != null)
                    {
                        DaldevelAccountApplicationPassword = decryption.EncryptWithKeyAsBase64String(newMasterKey);
                    }
                    else
                    {
                        DaldevelAccountApplicationPassword = Encoding.UTF8.GetBytes(decryption).EncodeBase64();
                    }
                }
            }
            catch(Exception e)
            {
                // On any failure the old value stays, which no longer matches the new key state.
                LogManager.LogDebug(e);
            }
        }

        public void RekeyLucidRefreshTokens(byte[] oldMasterKey, byte[] newMasterKey)
        {
            // Each entry is converted independently, and the backward order has no effect on the
            // result because nothing is removed.
            for (int current = lucidRefreshTokens.Count - 1; current >= 0; current--)
            {
	            try
	            {
		            var token = lucidRefreshTokens[current];
					string decryption;
		            if (oldMasterKey != null)
		            {
			            try
			            {
				            decryption = token.DecryptWithKeyAsUtf8String(oldMasterKey);
						}
						catch (DaldevelCryptoException e)
						{
							LogManager.LogDebug(e);
							// Only crypto failures are caught here. An entry that does not decrypt
							// with the old key is left in its old form, and other exceptions reach
							// the outer catch.
							continue; 
						}
		            }
		            else
		            {
			            decryption = Encoding.UTF8.GetString(lucidRefreshTokens[current].DecodeBase64());
		            }

		            // Empty results are skipped, so such entries keep their old encoding.
		            if (string.IsNullOrEmpty(decryption)) { continue; }

		            if (newMasterKey != null)
		            {
			            try
			            {
				            // The whole user||token text is re-encrypted, so the entry format is
				            // unchanged.
				            lucidRefreshTokens[current] = decryption.EncryptWithKeyAsBase64String(newMasterKey);
						}
						catch (Exception e)
						{
							LogManager.LogDebug(e);
						}
		            }
		            else
		            {
			             lucidRefreshTokens[current] = Encoding.UTF8.GetBytes(decryption).EncodeBase64();
		            }
				}
				catch (Exception e)
				{
					LogManager.LogDebug(e);
				}
            }
        }

        public void RemoveDwlKey(string id)
        {
            if (string.IsNullOrWhiteSpace(id)) { return; }

			// The loop walks a copy because the matching entry is removed from dwlKeys inside it.
			var items = dwlKeys.ToArray();

			foreach (var key in items)
            {
				string decr;

				if (this.ApplicationPasswordEncrypt && this.EncryptionInfo != null)
				{
					try
					{
						decr = key.DecryptWithKeyAsUtf8String(UnsafeAdvancedEncryptionManager.Masterkey);
					}
					catch (Exception e)
					{
						LogManager.LogDebug(e);
						// Entries that cannot be decrypted are never matched and so are never
						// removed by this method.
						continue;
					}
				}
				else
				{
					decr = key.DecodeFromBase64().ByteArrayToUtf8String();
				}

                string[] keyValue = decr.Split('|');
                // Only the first entry with the exact id is removed; a duplicate added by
                // AddDwlKey remains.
                if (!keyValue.IsNullOrEmpty() && keyValue[0] == id) { dwlKeys.Remove(key); return; }
            }
        }

        public void RemoveLucidRefreshToken(string user)
        {
            if (string.IsNullOrEmpty(user)) { return; }

            // Removes only the first entry whose user matches case-insensitively.
            for (int i = 0; i < lucidRefreshTokens.Count; i++)
            {
				try
				{
					string decryption;
					if (this.ApplicationPasswordEncrypt && this.EncryptionInfo != null)
					{
						try
						{
							//we don't want exception to bubble up
							decryption = lucidRefreshTokens[i].DecryptWithKeyAsUtf8String(UnsafeAdvancedEncryptionManager.Masterkey);
						}
						catch (Exception e)
						{
							LogManager.LogDebug(e);
							// Undecryptable entries are skipped and stay in the list.
							continue;
						}
					}
					else
					{
						decryption = Encoding.UTF8.GetString(lucidRefreshTokens[i].DecodeBase64());
					}
					
					if (decryption.Split(new[] {"||"}, StringSplitOptions.None)[0].ToLowerInvariant() != user.ToLowerInvariant()) { continue; }
                    lucidRefreshTokens.RemoveAt(i);
                    // The break is needed because RemoveAt shifts the later entries down, so
                    // continuing the loop would skip one.
                    break;
                }
                catch (Exception e)
                {
                    LogManager.LogDebug(e);
                    // Malformed entries are logged and kept.
                    continue;
                }
            }
        }

        public void ResetInstallationPaths()
        {
            // Both override lists are emptied before the individual paths are reset.
            CustomInstallationPathList.Clear();
            ExecutableOverrideList.Clear();

            // Empty strings match each path's DefaultValue(""), so reset paths are left out of the
            // saved XML.
            this.AutoHotKeyInstallationPath = string.Empty;
            this.AutoIt3InstallationPath = string.Empty;
            this.ChocolateyInstallationPath = string.Empty;
            this.CiscoVPNClientInstallationPath = string.Empty;
            this.CitrixInstallationPath = string.Empty;
            this.DamewareInstallationPath = string.Empty;
            this.FilezillaInstallationPath = string.Empty;
            this.FirefoxInstallationPath = string.Empty;
            this.GoogleChromeInstallationPath = string.Empty;
            this.HpRGSInstallationPath = string.Empty;
            this.HyperVInstallationPath = string.Empty;
            this.KeePassInstallationPath = string.Empty;
            this.PCAnywhereInstallationPath = string.Empty;
            this.PCAnywherePath = string.Empty;
            this.PSExecInstallationPath = string.Empty;
            this.PasswordVaultManagerInstallationPath = string.Empty;
            this.PowerShellInstallationPath = string.Empty;
            this.PuttyInstallationPath = string.Empty;
            this.RDClientInstallationPath = string.Empty;
            this.RadminInstallationPath = string.Empty;
            this.RemoteAssistanceInstallationPath = string.Empty;
            this.SNMPInstallationPath = string.Empty;
            this.SafariInstallationPath = string.Empty;
            this.SkypeInstallationPath = string.Empty;
            this.SonicVPNClientInstallationPath = string.Empty;
            this.TSXClientInstallationPath = string.Empty;
            this.TeamViewerInstallationPath = string.Empty;
            this.TightVNCInstallationPath = string.Empty;
            this.UltraVNCInstallationPath = string.Empty;
            this.VMRCInstallationPath = string.Empty;
            this.VMwareInfrastructureInstallationPath = string.Empty;
            this.VMwarePlayerInstallationPath = string.Empty;
            this.VMwareWorkstationInstallationPath = string.Empty;
            this.VNCInstallationPath = string.Empty;
            this.VNCPlusInstallationPath = string.Empty;
            this.VirtualBoxInstallationPath = string.Empty;
            this.VirtualPCInstallationPath = string.Empty;
            this.WinSCPInstallationPath = string.Empty;
            this.WindowsVirtualPCInstallationPath = string.Empty;
            this.XLaunchInstallationPath = string.Empty;
            this.XenCenterInstallationPath = string.Empty;
        }

        public bool SaveGlobalAddOnSettings(Guid addOnId, string data)
        {
            // Adds the settings if the add-on has none, otherwise replaces its data. It returns
            // true in both cases, and null data is stored as given.
            OptionGlobalAddOnSettings setting = FindGlobalAddOnSettings(addOnId);
            if (setting == null) {
                setting = new OptionGlobalAddOnSettings(addOnId, data);
                addOnGlobalSettings.Add(setting);
                return true;
            }
            setting.Data = data;
            return true;
        }

        public void SetDefaultSSHTerminalColor()
        {
            // Defaults to a black background with white text; selection and cursor use the
            // inverted pair.
            SSHTerminalColorDefaultBackground = "#000000";
            SSHTerminalColorDefaultForeground = "#FFFFFF";
            SSHTerminalColorSelectionForeground = "#000000";
            SSHTerminalColorSelectionBackground = "#FFFFFF";
            SSHTerminalColorCursorBackground = "#FFFFFF";
            SSHTerminalColorCursorForeground = "#000000";
            // Normal black and bright white are set from literals; the other palette entries come
            // from the COLOR_ANSI constants.
            SSHTerminalColorNormalBlack = "#000000";
            SSHTerminalColorNormalRed = COLOR_ANSI_RED;
            SSHTerminalColorNormalGreen = COLOR_ANSI_GREEN;
            SSHTerminalColorNormalYellow = COLOR_ANSI_YELLOW;
            SSHTerminalColorNormalBlue = COLOR_ANSI_BLUE;
            SSHTerminalColorNormalMagenta = COLOR_ANSI_MAGENTA;
            SSHTerminalColorNormalCyan = COLOR_ANSI_CYAN;
            SSHTerminalColorNormalWhite = COLOR_ANSI_WHITE;
            SSHTerminalColorBrightBlack = COLOR_ANSI_BLACK_BOLD;
            SSHTerminalColorBrightRed = COLOR_ANSI_RED_BOLD;
            SSHTerminalColorBrightGreen = COLOR_ANSI_GREEN_BOLD;
            SSHTerminalColorBrightYellow = COLOR_ANSI_YELLOW_BOLD;
            SSHTerminalColorBrightBlue = COLOR_ANSI_BLUE_BOLD;
            SSHTerminalColorBrightMagenta = COLOR_ANSI_MAGENTA_BOLD;
            SSHTerminalColorBrightCyan = COLOR_ANSI_CYAN_BOLD;
            SSHTerminalColorBrightWhite = "#FFFFFF";
        }

        public bool SetProperty(string path, string propertyName, Object value)
        {
            return BusinessHelper.SetProperty(this, path, propertyName, value);
        }

        /// <summary>
        /// XmlSerializer calls a ShouldSerialize method for the matching property and writes that
        /// property only when it returns true.
        /// </summary>
        public bool ShouldSerializeAddOnGlobalSettings()
        {
            return !AddOnGlobalSettings.IsNullOrEmpty();
        }

        public bool ShouldSerializeConnectionStatusReportSelectedStatusIDs()
        {
            // An empty status selection is not written, so a reload starts with whatever the list
            // holds by default.
            return connectionStatusReportSelectedStatusIDs.Count > 0;
        }

		public bool ShouldSerializeCopyOptionParameters()
		{
			// Written only when the parameters object exists and is not empty.
			return CopyOptionParameters is { IsEmpty: false };
		}

		public bool ShouldSerializeCustomInstallationPathArray()
        {
            return !CustomInstallationPathArray.IsNullOrEmpty();
        }

        public bool ShouldSerializeCustomTools()
        {
            return !CustomTools.IsNullOrEmpty();
        }

        /// <summary>
        /// Written only when the list is non-null and differs from the system safes as a set, in
        /// either direction. Order and duplicates are ignored, so a list equal to the system safes
        /// is dropped; on reload it is null, and IsCyberArkExcludedSafe then falls back to the same
        /// system safes.
        /// </summary>
        public bool ShouldSerializeCyberArkExcludedSafes()
        {
            return null != CyberArkExcludedSafes
                && (CyberArkExcludedSafes.Any(x => !Managers.CyberArkManager.SystemSafes.Contains(x))
                        || Managers.CyberArkManager.SystemSafes.Any(x => !CyberArkExcludedSafes.Contains(x)));
        }

        public bool ShouldSerializeDataSourcesLegacy()
        {
            // Legacy data sources are never written.
            return false;
        }

        public bool ShouldSerializeDefaultProxy()
        {
            // Written only when a proxy type other than None is chosen; DefaultProxy is read
            // without a null check.
            return this.DefaultProxy.ProxySettingType != ProxySettingType.None;
        }
    }
}
