using System.IO;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Xunit;

namespace Tests.App.Entries
{
    public class XmlMasterKeyTests
    {
        /// <summary>
        /// The program's local XML data source, protected with a master key: a wrong key is refused
        /// and asked again, the right one loads the entries; input that ends without it loads none.
        /// </summary>
        [Fact]
        public void WrongMasterKeyIsRefusedAndTheRightOneLoadsTheEntries()
        {
            using (var runner = new ProgramRunner())
            {
                var protectedFile = new XmlConnectionDataSource
                {
                    FileName = Path.Combine(runner.ConfigDirectory, "Daldevel", "Connections.xml"),
                    MasterKeyPassword = "right key"
                };
                protectedFile.SaveConnection(new Connection { Name = "vault01", ConnectionType = ConnectionType.RDP, Host = "vault01.example.test" });
                Assert.DoesNotContain("vault01", File.ReadAllText(protectedFile.FileName));

                var refused = runner.Run("wrong key\n");
                Assert.DoesNotContain("vault01", refused.Output);
                Assert.Contains("Could not unprotect the content using the master key.", refused.Error);
                Assert.Contains("the data source is not loaded", refused.Output);

                var loaded = runner.Run("wrong key\nright key\n");
                Assert.Contains("vault01", loaded.Output);
            }
        }
    }
}
