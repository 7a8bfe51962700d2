/*
 * Runs the program with the help switch and checks that the switch list and the unregistered
 * notice, on either stream, are printed.
 */
using Xunit;

namespace Tests.App
{
    public class StartTests
    {
        [Fact]
        public void HelpPrintsTheSwitchesUnregistered()
        {
            using (var runner = new ProgramRunner())
            {
                var result = runner.Run(string.Empty, "/?");

                Assert.Contains("/datasource", result.Output);
                Assert.Contains("not registered", result.Output + result.Error);
            }
        }
    }
}
