/*
 * Holds the settings for one VNC session as plain settable properties: target and proxy,
 * credentials, encoding and quality, mouse and key handling, and display selection. Nothing here
 * validates or defaults a value, so the caller must set whatever the session needs.
 */
using System.Security;
using Daldevel.Vnc;
using Daldevel.RemoteDesktopManager;

namespace Daldevel.NativeSessions
{
	public class VNCConfiguration
	{
		#region Public properties

		public VncAuthenticationType AuthenticationType
        {
			get; set;
		}

		public bool DisableClipboard
        {
			get; set;
		}

		public VncEncoding Encoding
        {
			get; set;
		}

		public string Host
        {
			get; set;
		}

		public bool IsAppleRemoteDesktop
        {
			get; set;
		}

		/// <summary>
		/// Kept as a SecureString, and the auto-property stores null like any other value.
		/// </summary>
		public SecureString Password
        {
			get; set;
		}

		public int Port
        {
			get; set;
		}

		public uint Quality
        {
			get; set;

		}
		public SessionSelectRequestType SessionSelectRequestType
        {
			get; set;
		}

		public string Username
        {
			get; set;
		}

		public bool ViewOnly
        {
			get; set;
		}
		
		public bool EmulateMiddleMouseButton
		{
			get;set;
        }
		public bool InvertedMouseButtons
		{
			get; set;
		}

        /// <summary>
        /// Each replacement is a raw uint, and this class gives no meaning to any value, including
        /// zero.
        /// </summary>
        public uint AltKeyReplacement { get; set; }

        public uint CtrlKeyReplacement { get; set; }

        public uint ShiftKeyReplacement { get; set; }

        public uint WindowsKeyReplacement { get; set; }

        public string ProxyHostName{ get; set; }

        public bool TrackMouseMovement{get; set;}

        public VNCSelectDisplayMode DisplayMode{get; set;}

        public int SelectDisplayIndex{get; set;}

		#endregion
	}
}
