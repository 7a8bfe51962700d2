using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A credential kind: its type and sub type, name and image, the CSV columns its entries
    /// export, and the resolver that serves its credentials.
    /// </summary>
    public class CredentialResolverConnectionTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor
    {
        private readonly string name;
        private readonly string svgName;

        private static readonly string[] CsvColumns = { "Username", "Domain", "Password" };

        public CredentialResolverConnectionTypeDescriptor(CredentialResolverConnectionType connectionType, string name, string svgName)
        {
            ConnectionType = connectionType;
            this.name = name;
            this.svgName = svgName;
        }

        public CredentialResolverConnectionType ConnectionType { get; private set; }

        public Image LargeImage => ImageResources.GetSvgLargeImage(SvgName, ImagePaletteType);

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Credential;

        public override string Name => name;

        public Image SmallImage => ImageResources.GetSvgSmallImage(SvgName, ImagePaletteType);

        public override string SvgName => svgName;

        public override string TypeID => "Credential" + ConnectionType.ToString() + SubType;

        public virtual CredentialResolver CreateResolver(CredentialsConnection credentials)
        {
            return new CredentialResolver(credentials);
        }

        public virtual string[] GetCsvColumns(Connection connection)
        {
            return CsvColumns;
        }

        /// <summary>The CSV rows a credential entry gives: one, its own user, domain and password.</summary>
        public virtual int GetCsvRowCount(Connection connection)
        {
            return connection == null ? 0 : 1;
        }

        /// <summary>The values of one CSV row; the password stays empty unless it may be shown.</summary>
        public virtual string[] GetCsvValues(Connection connection, bool passwordVisible, int rowIndex)
        {
            if (connection == null)
            {
                return null;
            }

            return new string[] { connection.Credentials.UserName, connection.Credentials.Domain, passwordVisible ? connection.Credentials.Password : string.Empty };
        }
    }
}
