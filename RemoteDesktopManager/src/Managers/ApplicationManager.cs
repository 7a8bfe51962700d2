/*
 * Holds process-wide application state and helpers in one static class: the application descriptor
 * and type checks, start time, install identifier, shutdown and cleanup, and server certificate
 * validation. Certificate handling is split across calls. ValidateCertificate decides on its own
 * when it can; otherwise it records the certificate and chain in a pending map keyed by thumbprint
 * and returns false. ShowCertificatePrompt later asks the user, removes that pending entry, and
 * files the thumbprint as rejected, remembered for the session, or saved to options. The
 * certificate collections are touched only under certificateLock. The install ID is cached after
 * its first read and regenerated when its stored hash no longer matches.
 */
using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;
using GLib;
using DateTime = System.DateTime;
using FileUtils = Daldevel.Utils.FileUtils;
using Gtk;
using System.Security.Cryptography;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;
using Rectangle = Daldevel.RemoteDesktopManager.Core.Rectangle;
using Point = Daldevel.RemoteDesktopManager.Core.Point;
using Newtonsoft.Json;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Managers
{
	public static class ApplicationManager
	{
		[DllImport("/System/Library/Frameworks/ApplicationServices.framework/ApplicationServices", EntryPoint = "AXIsProcessTrustedWithOptions")]
		private static extern bool AXIsProcessTrustedWithOptions(IntPtr options);

		/// <summary>
		/// Backing field for Descriptor; it stays null until first read or set, and then the getter
		/// creates a RemoteDesktopManagerDescriptor.
		/// </summary>
		private static ApplicationDescriptor descriptor;
		private static readonly DateTime startDateTime;

		/// <summary>
		/// Cached install ID and its SHA-512 hex hash; both stay null until
		/// ApplicationInstallUniqueID is first read.
		/// </summary>
		private static string applicationInstallIdHash = null;
		private static string applicationInstallUniqueID = null;

		private static readonly object certificateLock;
		/// <summary>
		/// Thumbprints the user rejected. They are all cleared together once
		/// abortedCertificatesTimestamp is more than 10 seconds old, so a refusal only briefly
		/// stops the same certificate from being queued again.
		/// </summary>
		private static readonly List<string> abortedCertificates;
		/// <summary>
		/// Certificates waiting for ShowCertificatePrompt, keyed by thumbprint; while an entry
		/// exists, ValidateCertificate returns false for that thumbprint straight away.
		/// </summary>
		private static readonly Dictionary<string, Tuple<X509Certificate2, X509Chain>> pendingCertificatePrompts;
		/// <summary>
		/// Thumbprints accepted for this run only, through the Ok response; unlike
		/// ApplicationKnownCertificates they are not saved to options.
		/// </summary>
		private static readonly List<string> knownCertificatesMemory;
		/// <summary>
		/// Time of the latest rejection; it is shared by every entry in abortedCertificates, so
		/// each new rejection extends the window for all of them.
		/// </summary>
		private static DateTime abortedCertificatesTimestamp;

		static ApplicationManager()
		{
			certificateLock = new object();
			abortedCertificates = new List<string>();
			pendingCertificatePrompts = new Dictionary<string, Tuple<X509Certificate2, X509Chain>>();
			knownCertificatesMemory = new List<string>();
			// RunningSinceText reports the time elapsed since this static constructor ran.
			StartDateTime = DateTime.Now;
			DesignMode = true;
		}

		public static string ApplicationName => Descriptor.ApplicationName;

		/// <summary>
		/// Builds a new array on each read by concatenating connection, session tool and credential
		/// descriptors in that order, so changing the returned array does not change the managers'
		/// own lists.
		/// </summary>
		public static IConnectionTypeDescriptor[] ConnectionTypeDescriptors
		{
			get
			{
				var list = new List<IConnectionTypeDescriptor>();
				list.AddRange(ConnectionTypeManager.Descriptors);
				list.AddRange(SessionToolTypeManager.Descriptors);
				list.AddRange(CredentialTypeManager.Descriptors);
				return list.ToArray();
			}
		}

		public static ApplicationDescriptor Descriptor
        {
			get
            {
				if (descriptor != null)
					return descriptor;

				descriptor = new RemoteDesktopManagerDescriptor();
				return descriptor;
			}
			// Setting null makes the next read create a default descriptor again.
			set
            {
				descriptor = value;
			}
        }

		public static bool DesignMode { get; internal set; }

		public static int InitialHttpBrowserLinkerPort { get; set; }

		public static bool Is32Bit => SystemUtils.RunningInX86;

		public static bool Is64Bit => !SystemUtils.RunningInX86;

		public static bool IsDVLSConsole => false;

		public static bool IsAgent => Descriptor.ApplicationType == ApplicationType.Agent;

		public static bool IsExiting { get; set; }

		public static bool IsLauncher => false;

		public static bool IsHubImporter => Descriptor.ApplicationType == ApplicationType.HubImporter;

		public static bool IsRemoteDesktopManager => Descriptor.ApplicationType == ApplicationType.RemoteDesktopManager;

		public static string MemoryUsageText => string.Format(Properties.UIResources.lblMemoryUsageValue, Business.BusinessHelper.CurrentMemoryUsage, Properties.UIResources.lblMB);

		public static string RunningSinceText => string.Format(Properties.UIResources.lblRunningSinceValue, FormatManager.FormatTimeSpan(DateTime.Now - StartDateTime));

		public static DateTime StartDateTime { get; private set; }

		public static string Version => SystemManager.AssemblyVersion;

		/// <summary>
		/// Sets the working directory to the executable's folder. It falls back to the executing
		/// assembly's folder when the first path yields no directory; if both are empty, an empty
		/// string is passed on.
		/// </summary>
		public static void EnsureApplicationCurrentDirectory()
		{
			var directory = System.IO.Path.GetDirectoryName(FileManager.ExecutablePath);

			if (string.IsNullOrEmpty(directory))
				directory = System.IO.Path.GetDirectoryName(SystemManager.AssemblyExecutingLocation);

			System.IO.Directory.SetCurrentDirectory(StringUtils.NullToEmpty(directory));
		}

		/// <summary>
		/// Disconnects the data source first when auto-lock on close is True, then shuts the
		/// application down; it returns true on every path.
		/// </summary>
		public static bool ForceExit(bool doExit = true, bool unattended = false, bool saveOpenedConnections = true, bool saveOptions = true)
		{
			if (ConnectionManager.DataSourceSettings.AutoLockOnClose == DefaultBoolean.True)
			{
				LockManager.DisconnectDataSource(AutoDisconnectState.ApplicationClosing);
			}

			Services.Application.Shutdown();

			return true;
		}

		/// <summary>
		/// Returns the cached ID once set. Otherwise it loads the stored ID and hash, recomputes
		/// SHA-512 over the ID joined with the machine name, and keeps the stored ID only if the
		/// two hashes match. A mismatch, such as after the machine name changes, yields a fresh
		/// GUID that is saved with its new hash, so a kept ID stays tied to one machine name.
		/// </summary>
		public static string ApplicationInstallUniqueID
		{
			get
			{
				if (string.IsNullOrEmpty(applicationInstallUniqueID))
				{
					applicationInstallUniqueID = OptionManager.OptionExtension.InstallationID;
					applicationInstallIdHash = OptionManager.OptionExtension.InstallationIDHash;

					var pcname = Environment.MachineName;

					string newHash;
					 using (SHA512 sha = new SHA512Managed())
					{
						// If no ID is stored, string concatenation treats the null as empty, so
						// the hash covers only the machine name.
						newHash = GetStringFromHash(sha.ComputeHash(Encoding.UTF8.GetBytes(applicationInstallUniqueID + pcname)));
					}

					// The comparison is case-sensitive against the uppercase hex that
					// GetStringFromHash produces.
					if (applicationInstallIdHash != newHash)
					{
						applicationInstallUniqueID = Guid.NewGuid().ToString();
						using (SHA512 sha = new SHA512Managed())
						{
							applicationInstallIdHash = GetStringFromHash(sha.ComputeHash(Encoding.UTF8.GetBytes(applicationInstallUniqueID + pcname)));
						}

						OptionManager.OptionExtension.InstallationID = applicationInstallUniqueID;
						OptionManager.OptionExtension.InstallationIDHash = applicationInstallIdHash;
						// Persists the new pair so that later runs on this machine find a matching
						// hash and reuse the ID.
						OptionManager.SaveOptionExtension();
					}
				}

				return applicationInstallUniqueID;
			}
		}

		public static bool InDesign { get; internal set; }

		public static bool InitialSupportsAutomaticGraphicsSwitching { get; set; }

		public static bool IsClosing { get; set; }

		public static bool IsMac
		{
			get
			{
				return OperatingSystem.IsMacOS();
			}
		}

		/// <summary>
		/// Shutdown cleanup: deletes the temp directory, forces any pending backup, then logs off
		/// every data source that is still logged in. Only the logoff loop is guarded. An exception
		/// there stops the remaining logoffs and is shown only on a development computer.
		/// </summary>
		public static void Dispose()
		{
			var tempDirectory = FileManager.TempDirectory;
			FileUtils.DeleteDirectory(tempDirectory, true, true, true, false, new string[0], new string[0],
				new[] { System.IO.Path.Combine(tempDirectory, "org.sparkle-project.Sparkle") });
			
			
			BackupManager.ForcePendingBackup();


			try
			{
				foreach (var source in DataSourceManager.DataSources)
				{
					if (source.IsLogged)
						source.Logoff(true, false);
				}
			}
			catch (Exception ex)
			{
				if (SystemManager.IsDevelopmentComputer)
					Kernel.UIService.ShowErrorMessage(ex.ToString(), false);
			}
		}

		/// <summary>
		/// Builds a multi-line text report for the debug log and returns an empty string when
		/// either argument is null. It sets the chain's revocation policy the same way
		/// ValidateCertificate does and calls chain.Build itself, which fills the chain elements
		/// listed below.
		/// </summary>
		public static string DiagnoseCertificate(X509Certificate2 certificate, X509Chain chain)
		{
			if (certificate == null || chain == null)
				return string.Empty;


			var checkForCertificateRevocation = OptionManager.Options.CheckForServerCertificateRevocation || PolicyManager.Policy.CheckForServerCertificateRevocation;
			chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
			chain.ChainPolicy.RevocationFlag = X509RevocationFlag.ExcludeRoot;
			if (!checkForCertificateRevocation)
			{
				chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
			}


			string newLine = Environment.NewLine;
			string text = "================================================" + newLine;
			text += "==============CERTIFICATE  DIAGNOSTIC=================" + newLine;
			text = text + "ISSUED TO : " + certificate.GetNameInfo(X509NameType.SimpleName,false) + newLine;
			text = text + "ISSUER : " + certificate.Issuer + string.Empty + newLine;
			text = text + "EXPIRATION : " + certificate.GetExpirationDateString() + newLine;
			text = text + "THUMBPRINT : " + certificate.Thumbprint + newLine;
			text = text + "REVOCATION MODE : " + chain.ChainPolicy.RevocationMode.ToString() + newLine;
			text = text + "REVOCATION FLAG : " + chain.ChainPolicy.RevocationFlag.ToString() + newLine;
			text = text + "CERTIFICATE VALID : " + chain.Build(certificate).ToString() + newLine;
			text = text + "CERTIFICATE CHAIN :" + newLine;
			// Elements run from the leaf at index 0 to the root at the last index, and an element
			// with no status entries counts as valid. The root line leaves out validity and status
			// details. With a one-element chain, only the leaf branch runs.
			for (var index = 0; index < chain.ChainElements.Count; index++)
			{
				var chainElement = chain.ChainElements[index];
				var flag = chainElement.ChainElementStatus.Length == 0;
				var value = "Valid";
				if (!flag)
				{
					value = "Not Valid";
				}
				if (index == 0)
				{
					text = text + "[LEAF] - " + value + " - " + chainElement.Certificate.Subject + newLine;
					if (!flag)
					{
						foreach (var certificatePolicyChain in chainElement.ChainElementStatus)
						{
							text = text + "Certificate status : " + certificatePolicyChain.Status.ToString() + "," + certificatePolicyChain.StatusInformation;
						}
					}
				}
				else if (index == chain.ChainElements.Count - 1)
				{
					text = text + "[Root] - " + chainElement.Certificate.Subject + newLine;
				}
				else
				{
					text = text + "[Intermediate] - " + value + " - " + chainElement.Certificate.Subject + newLine;
					if (!flag)
					{
						foreach (var certificatePolicyChain2 in chainElement.ChainElementStatus)
						{
							text = text + "Certificate status : " + certificatePolicyChain2.Status.ToString() + "," + certificatePolicyChain2.StatusInformation;
						}
					}
				}
			}
			text = text + "TIME ISO-8601 UTC: " + DateTime.UtcNow.ToString("o") + newLine;
			text = text + "=================DIAGNOSE OUTPUT===================" + newLine;
			text = text + "=================DIAGNOSE    END===================" + newLine;
			return text;
		}

		/// <summary>
		/// Repeats GLib main-context iterations while each one reports that it handled something,
		/// so pending events are processed before the call returns.
		/// </summary>
		public static void DoEvents()
		{
			while (MainContext.Iteration())
			{
			}
		}

		public static void Exit()
		{
			Services.Application.Shutdown();
		}

		public static void RestartApplication()
		{
		}

		/// <summary>
		/// Shows the validation dialog and maps its numeric result: 0 to Ok (trust for this
		/// session), 1 to Yes (trust and save to options), 2 to No, and anything else to Cancel. No
		/// and Cancel both record a rejection. The pending entry is removed in every case, so the
		/// next ValidateCertificate call no longer stops at the pending check.
		/// </summary>
		public static bool ShowCertificatePrompt(X509Certificate2 cert, X509Chain chain)
		{
			var responseType = Kernel.UIService.ShowValidateCertificate(cert, chain) switch
			{
				0 => ResponseType.Ok,
				1 => ResponseType.Yes,
				2 => ResponseType.No,
				_ => ResponseType.Cancel
			};


			// Only the bookkeeping runs under the lock; the dialog above runs before it, so other
			// validations can take the lock while the dialog is open.
			lock (certificateLock)
			{
				pendingCertificatePrompts.Remove(cert.Thumbprint);

				switch (responseType)
				{
					case ResponseType.No:
					case ResponseType.Cancel:
						abortedCertificatesTimestamp = DateTime.Now;
						abortedCertificates.Add(cert.Thumbprint);
						break;

					case ResponseType.Yes:
						OptionManager.Options.ApplicationKnownCertificates.Add(cert.Thumbprint);
						OptionManager.SaveOptions(false);
						return true;

					case ResponseType.Ok:
						knownCertificatesMemory.Add(cert.Thumbprint);
						return true;
				}
			}


			return false;
		}

		/// <summary>
		/// Returns true to accept a server certificate and false to refuse it. Checks run in this
		/// order: ignore-errors option or policy, missing thumbprint, pending prompt, recent
		/// rejection, known thumbprints, chain build, and finally an allowance for revocation-only
		/// problems. When all of them fail and prompt is true, the certificate is queued and false
		/// is returned; acceptance then depends on a later ShowCertificatePrompt.
		/// </summary>
		public static bool ValidateCertificate(X509Certificate certificate, X509Chain chain, bool prompt = true)
		{
			var checkForCertificateRevocation = OptionManager.Options.CheckForServerCertificateRevocation || PolicyManager.Policy.CheckForServerCertificateRevocation;


			// Always-on exception for CN=keen.io
			if (certificate.Subject.Equals("CN=keen.io"))
				checkForCertificateRevocation = false;

			// Checked before the lock, so ignoring errors accepts even certificates that are
			// pending or were recently rejected.
			if (OptionManager.Options.IgnoreApplicationCertificateErrors ||
				PolicyManager.Policy.IgnoreApplicationCertificateErrors)
				return true;


			lock (certificateLock)
			{
				var c509Certificate2 = new X509Certificate2(certificate);

				if (c509Certificate2.Thumbprint == null)
					return true;

				if (pendingCertificatePrompts.ContainsKey(c509Certificate2.Thumbprint))
					return false;


				// Example: a rejection at time t blocks that thumbprint until t+10s. The first
				// call after that clears the whole list and goes on to the checks below.
				if (abortedCertificates.Count > 0)
				{
					if (abortedCertificatesTimestamp.AddSeconds(10) < DateTime.Now)
					{
						abortedCertificates.Clear();
					}
					else if (abortedCertificates.Contains(c509Certificate2.Thumbprint))
						return false;
				}

				// Known thumbprints come from saved options (Yes) or this session's memory (Ok);
				// they skip chain building entirely, revocation included.
				if (OptionManager.Options.ApplicationKnownCertificates.Contains(c509Certificate2.Thumbprint) || knownCertificatesMemory.Contains(c509Certificate2.Thumbprint))
					return true;

				// Revocation is checked online for every element except the root, unless neither
				// the option nor the policy asks for it.
				chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
				chain.ChainPolicy.RevocationFlag = X509RevocationFlag.ExcludeRoot;

				if (!checkForCertificateRevocation)
				{
					chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
				}

				if (chain.Build(c509Certificate2))
					return true;


				// Test have to be done again because certificate.Verify() ignore some properties like root certificate trusted.
				var allOfflineWarnings = true;
				// Accepts a failed build when each status is only an offline or unknown revocation
				// result, alone or in combination with each other. Any other flag, even one
				// combined with these, refuses the certificate. An empty status array also leaves
				// allOfflineWarnings true.
				foreach (var chainStatus in chain.ChainStatus)
				{
					if (!allOfflineWarnings)
						break;

					switch (chainStatus.Status)
					{
						case X509ChainStatusFlags.RevocationStatusUnknown | X509ChainStatusFlags.OfflineRevocation:
						case X509ChainStatusFlags.OfflineRevocation:
						case X509ChainStatusFlags.RevocationStatusUnknown:
							break;

						default:
							allOfflineWarnings = false;
							break;
					}
				}

				if (allOfflineWarnings)
					return true;


				if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
					LogCertificateValidation(c509Certificate2, chain);


				// With prompt false, the certificate is refused without being queued.
				if (prompt && !pendingCertificatePrompts.ContainsKey(c509Certificate2.Thumbprint))
					pendingCertificatePrompts.Add(c509Certificate2.Thumbprint, Tuple.Create(c509Certificate2, chain));
			}


			return false;
		}

		private static void LogCertificateValidation(X509Certificate2 certificate, X509Chain chain)
		{
			LogManager.LogDebug(DiagnoseCertificate(certificate, chain), DebugLevel.Debug, false);
		}

		/// <summary>
		/// Converts each byte to two uppercase hex digits, so a 64-byte SHA-512 hash gives a
		/// 128-character string.
		/// </summary>
		private static string GetStringFromHash(byte[] hash)
		{
			StringBuilder result = new StringBuilder();
			foreach (Byte b in hash)
			{
				result.Append(b.ToString("X2"));
			}

			return result.ToString();
		}
	}
}
