/*
 * Every class here fills one VPN kind by handing the base constructor its VPNApplication value, a
 * sub type, a display name and an image, and builds that kind's opener in NewOpener. The sub type
 * is null for every kind except the add-on one, which uses the add-on's ID. SupportCredentials and
 * SupportDynamicPort are overridden only where they return true. Openers come in four shapes: a
 * LinkedEntryVPNOpener given a selector for the linked entry's ID, an UnavailableVPNOpener given a
 * description of the client it needs, a VPNLinkOpener, and the private AddOnVPNOpener that hands
 * connect and disconnect to the add-on.
 */
using Daldevel.RemoteDesktopManager.Business.VPNOpeners;
using Daldevel.RemoteDesktopManager.Managers;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors
{
    // The VPN kinds: each gives its application, name, image, what it supports and its opener.
    // Kinds that are another entry open that entry; kinds that need a client or service that
    // exists nowhere here say so.

    public class ExistingSessionVPNTypeDescriptor : VPNTypeDescriptor
    {
        public ExistingSessionVPNTypeDescriptor() : base(VPNApplication.ExistingSession, null, "Existing Session", SvgNames.Existing) { }

        /// <summary>
        /// The selector reads the linked entry's ID from the VPN settings of the connection being
        /// opened; this opener is given Application but no sub type.
        /// </summary>
        protected override VPNOpener NewOpener() => new LinkedEntryVPNOpener(Application, c => c.VPN.ExistingSessionID);
    }

    public class ExistingGatewayVPNTypeDescriptor : VPNTypeDescriptor
    {
        public ExistingGatewayVPNTypeDescriptor() : base(VPNApplication.ExistingGateway, null, "Existing Gateway", SvgNames.Gateway) { }

        /// <summary>
        /// This kind alone reads ExistingGatewayID; the session, jump host, SSH and proxy tunnel
        /// kinds all read ExistingSessionID.
        /// </summary>
        protected override VPNOpener NewOpener() => new LinkedEntryVPNOpener(Application, c => c.VPN.ExistingGatewayID);
    }

    public class JumpHostVPNTypeDescriptor : VPNTypeDescriptor
    {
        public JumpHostVPNTypeDescriptor() : base(VPNApplication.JumpHost, null, "Jump Host", SvgNames.Jump) { }

        /// <summary>
        /// Jump host reads the same ExistingSessionID field as an existing session, so the two
        /// kinds differ only in application value, name and image.
        /// </summary>
        protected override VPNOpener NewOpener() => new LinkedEntryVPNOpener(Application, c => c.VPN.ExistingSessionID);
    }

    public class ExistingSSHVPNTypeDescriptor : VPNTypeDescriptor
    {
        public ExistingSSHVPNTypeDescriptor() : base(VPNApplication.ExistingSSH, null, "Existing SSH Tunnel", SvgNames.SshTunnel) { }

        /// <summary>
        /// Among the linked-entry kinds, only the existing SSH tunnel reports dynamic port support.
        /// </summary>
        public override bool SupportDynamicPort => true;

        protected override VPNOpener NewOpener() => new LinkedEntryVPNOpener(Application, c => c.VPN.ExistingSessionID);
    }

    public class ExistingProxyTunnelVPNTypeDescriptor : VPNTypeDescriptor
    {
        public ExistingProxyTunnelVPNTypeDescriptor() : base(VPNApplication.ExistingProxyTunnel, null, "Existing Proxy Tunnel", SvgNames.ProxyTunnel) { }

        protected override VPNOpener NewOpener() => new LinkedEntryVPNOpener(Application, c => c.VPN.ExistingSessionID);
    }

    public class MicrosoftVPNTypeDescriptor : VPNTypeDescriptor
    {
        public MicrosoftVPNTypeDescriptor() : base(VPNApplication.MicrosoftVPN, null, "Microsoft VPN", SvgNames.MicrosoftVPN) { }

        public override bool SupportCredentials => true;

        /// <summary>
        /// The text names the client this kind needs, and is passed together with the application
        /// and the null sub type.
        /// </summary>
        protected override VPNOpener NewOpener() => new UnavailableVPNOpener(Application, ApplicationSubType, "The Microsoft VPN client (Windows)");
    }

    public class CustomVPNTypeDescriptor : VPNTypeDescriptor
    {
        public CustomVPNTypeDescriptor() : base(VPNApplication.CustomScript, null, "Custom VPN", SvgNames.CustomVPN) { }

        public override bool SupportCredentials => true;

        protected override VPNOpener NewOpener() => new UnavailableVPNOpener(Application, ApplicationSubType, "A custom VPN script");
    }

    public class CiscoVPNTypeDescriptor : VPNTypeDescriptor
    {
        public CiscoVPNTypeDescriptor() : base(VPNApplication.Cisco, null, "Cisco AnyConnect", SvgNames.CiscoAnyConnectVPN) { }

        public override bool SupportCredentials => true;

        protected override VPNOpener NewOpener() => new UnavailableVPNOpener(Application, ApplicationSubType, "The Cisco AnyConnect client");
    }

    public class SonicWallVPNTypeDescriptor : VPNTypeDescriptor
    {
        public SonicWallVPNTypeDescriptor() : base(VPNApplication.SonicWall, null, "SonicWall", SvgNames.SonicWall) { }

        public override bool SupportCredentials => true;

        protected override VPNOpener NewOpener() => new UnavailableVPNOpener(Application, ApplicationSubType, "The SonicWall client");
    }

    public class AppleVPNTypeDescriptor : VPNTypeDescriptor
    {
        public AppleVPNTypeDescriptor() : base(VPNApplication.Apple, null, "Apple VPN", SvgNames.AppleVPN) { }

        protected override VPNOpener NewOpener() => new UnavailableVPNOpener(Application, ApplicationSubType, "The Apple VPN client (macOS)");
    }

    public class NativeSshVPNTypeDescriptor : VPNTypeDescriptor
    {
        public NativeSshVPNTypeDescriptor() : base(VPNApplication.NativeSsh, null, "SSH Tunnel", SvgNames.Ssh) { }

        public override bool SupportCredentials => true;

        public override bool SupportDynamicPort => true;

        protected override VPNOpener NewOpener() => new UnavailableVPNOpener(Application, ApplicationSubType, "The built-in SSH tunnel");
    }

    public class ProxyTunnelVPNTypeDescriptor : VPNTypeDescriptor
    {
        public ProxyTunnelVPNTypeDescriptor() : base(VPNApplication.ProxyTunnel, null, "Proxy Tunnel", SvgNames.ProxyTunnel) { }

        public override bool SupportDynamicPort => true;

        protected override VPNOpener NewOpener() => new UnavailableVPNOpener(Application, ApplicationSubType, "The built-in proxy tunnel");
    }

    public class VPNLinkTypeDescriptor : VPNTypeDescriptor
    {
        public VPNLinkTypeDescriptor() : base(VPNApplication.VPNLink, null, "VPN Link", SvgNames.LinkExternal) { }

        /// <summary>
        /// The VPN link opener takes the application alone, without the sub type.
        /// </summary>
        protected override VPNOpener NewOpener() => new VPNLinkOpener(Application);
    }

    public class DaldevelGatewayVPNTypeDescriptor : VPNTypeDescriptor
    {
        public DaldevelGatewayVPNTypeDescriptor() : base(VPNApplication.DaldevelGateway, null, "Gateway", SvgNames.DaldevelGateway) { }

        public override bool SupportDynamicPort => true;

        protected override VPNOpener NewOpener() => new UnavailableVPNOpener(Application, ApplicationSubType, "The gateway service");
    }

    /// <summary>
    /// A VPN an add-on brings; its sub type is the add-on's ID.
    /// </summary>
    public class AddOnVPNTypeDescriptor : VPNTypeDescriptor
    {
        /// <summary>
        /// The add-on's ID and name are read while the base arguments are built, so a null add-on
        /// throws NullReferenceException before the body runs; the ID becomes the sub type as a
        /// string.
        /// </summary>
        public AddOnVPNTypeDescriptor(IVPNAddOn vpnAddOn) : base(VPNApplication.AddOn, vpnAddOn.AddOnID.ToString(), vpnAddOn.Name, SvgNames.AddOn)
        {
            VPNAddOn = vpnAddOn;
        }

        /// <summary>
        /// Set only by the constructor; the private setter keeps it fixed from outside the class.
        /// </summary>
        public IVPNAddOn VPNAddOn { get; private set; }

        /// <summary>
        /// The opener keeps the descriptor, not the add-on, and reads VPNAddOn each time it
        /// connects or disconnects.
        /// </summary>
        protected override VPNOpener NewOpener() => new AddOnVPNOpener(this);

        private sealed class AddOnVPNOpener : VPNOpener
        {
            private readonly AddOnVPNTypeDescriptor descriptor;

            /// <summary>
            /// Application and sub type come from the descriptor, so the opener carries the add-on
            /// ID as its sub type.
            /// </summary>
            public AddOnVPNOpener(AddOnVPNTypeDescriptor descriptor) : base(descriptor.Application, descriptor.ApplicationSubType)
            {
                this.descriptor = descriptor;
            }

            protected override bool Connect(OpenedConnection openedConnection, OpenConnectionParameter parameter)
            {
                // Only the opened connection's name reaches the add-on; the parameter is not
                // passed on, and the add-on's bool answer is the result.
                return descriptor.VPNAddOn.Connect(openedConnection.Name);
            }

            protected override bool Disconnect(OpenedConnection openedConnection)
            {
                // Disconnect gives the add-on the same name that Connect used to identify the VPN.
                return descriptor.VPNAddOn.Disconnect(openedConnection.Name);
            }
        }
    }
}
