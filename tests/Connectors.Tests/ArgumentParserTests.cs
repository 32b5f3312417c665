/*
 * Launches the connector programs through Connector.Run with hand-built command lines. Each test
 * checks the run's exit code, its printed text and, through Opened, whether anything was handed to
 * the file opener. Refused input is expected to end with exit code 1 and an ERROR line, and
 * accepted input with exit code 0.
 */
using Xunit;

namespace Connectors.Tests
{
    // The parser's rules, through the programs that use it: RDPConnect and SFConnect parse strictly, ICAConnect not
    public class ArgumentParserTests
    {
        [Fact]
        public void StrictModeRefusesAValueOnASwitchWhereNonStrictModeTakesIt()
        {
            // RDPConnect gets /admin with a value after it, which it refuses as an invalid
            // argument. ICAConnect gets the same shape with /seamless and still exits 0.
            Connector strict = Connector.Run("RDPConnect.exe", "/server srv04 /admin yes /timeout 0");
            Connector loose = Connector.Run("ICAConnect.exe", "/server localhost /seamless yes");

            Assert.Equal(1, strict.ExitCode);
            Assert.Contains("ERROR: invalid argument used", strict.Output);
            Assert.Equal(0, loose.ExitCode);
        }

        [Fact]
        public void ARepeatedOptionIsRefusedWhenStrictAndTheLastWinsOtherwise()
        {
            Connector strict = Connector.Run("SFConnect.exe", "/url http://127.0.0.1:1/a /url http://127.0.0.1:1/b");
            // Under ICAConnect the first /server is the unresolvable name and the second is
            // localhost, so exit 0 shows that the later value replaced the earlier one.
            Connector loose = Connector.Run("ICAConnect.exe", "/server " + ICAConnectTests.UnresolvableServer + " /server localhost");

            Assert.Equal(1, strict.ExitCode);
            Assert.Contains("ERROR: Argument already defined", strict.Output);
            Assert.Equal(0, loose.ExitCode);
        }

        [Fact]
        public void AMissingValueOrMandatoryOptionIsRefused()
        {
            Connector value = Connector.Run("RDPConnect.exe", "/server srv05 /timeout 0 /color");
            // In the first run /color ends the line with no value behind it. The second run has
            // everything but /server, which the help output lists as mandatory.
            Connector mandatory = Connector.Run("RDPConnect.exe", "/user bob /timeout 0");

            Assert.Equal(1, value.ExitCode);
            Assert.Contains("ERROR: invalid argument used", value.Output);
            Assert.Equal(1, mandatory.ExitCode);
            Assert.Contains("ERROR: not all mandatory arguments defined", mandatory.Output);
        }

        [Fact]
        public void AnUnknownOptionIsRefused()
        {
            Connector run = Connector.Run("RDPConnect.exe", "/server srv06 /timeout 0 /nosuchoption");

            Assert.Equal(1, run.ExitCode);
            Assert.Contains("ERROR: invalid argument used", run.Output);
            Assert.Empty(run.Opened());
        }

        [Fact]
        public void HelpListsTheOptionsEvenWithoutTheMandatoryOne()
        {
            // /? on its own exits 0 and prints usage even though the mandatory /server is absent.
            Connector run = Connector.Run("RDPConnect.exe", "/?");

            Assert.Equal(0, run.ExitCode);
            Assert.Contains("Usage:", run.Output);
            Assert.Contains("Mandatory arguments:", run.Output);
            Assert.Contains("/server SERVER", run.Output);
            Assert.Contains("/rdgatewayUserPassword GATEPASSWORD", run.Output);
            Assert.Empty(run.Opened());

            // ICAConnect takes "--" as well as "/" and "-" before a name.
            Connector dashed = Connector.Run("ICAConnect.exe", "--help");
            Assert.Equal(0, dashed.ExitCode);
            Assert.Contains("/server SERVER", dashed.Output);
        }
    }
}
