using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A kind of privileged-access entry, named by its type and sub type.
    /// </summary>
    public class PamTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor
    {
        private readonly string pamType;
        private readonly string subType;

        public PamTypeDescriptor(string pamType, string subType)
        {
            this.pamType = pamType;
            this.subType = subType;
        }

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Credential;

        public override string Name => string.IsNullOrEmpty(subType) ? pamType : pamType + " " + subType;

        public string PamType => pamType;

        public override string SubType => subType;

        public override string SvgName => SvgNames.PAMVault;

        public override string TypeID => "PAM" + pamType + subType;

        /// <summary>
        /// The entry overview shows the kind; the account itself stays on its server.
        /// </summary>
        public OverviewRow[] ExportToHtml(Connection connection, HtmlExportParameters parameters)
        {
            return new[]
            {
                new OverviewRow { Label = "Privileged Access Type", Value = Name }
            };
        }
    }
}
