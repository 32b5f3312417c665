using Xunit;

namespace Connectors.Tests
{
    public class ICAConnectTests
    {
        // A label longer than 63 characters is refused by the resolver itself, so no name server is asked
        public const string UnresolvableServer = "no-such-server-xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx";

        [Fact]
        public void ExitCodeTellsWhetherTheSessionLoggedOnOrTheConnectionFailed()
        {
            Connector ok = Connector.Run("ICAConnect.exe", @"/server localhost /user 'LAB\bob' /password pw /application Notepad");
            Connector failed = Connector.Run("ICAConnect.exe", "/server " + UnresolvableServer + " /user bob");

            Assert.Equal(0, ok.ExitCode);
            Assert.Contains("User bob logged on to server localhost", ok.Output);
            // Exit code 2 is a failed connection; exit code 1 is kept for a bad switch, as the
            // next test checks.
            Assert.Equal(2, failed.ExitCode);
            Assert.Contains("ERROR - Connection failed to server " + UnresolvableServer, failed.Output);
        }

        [Fact]
        public void ABadServerPortOrResolutionIsAnInvalidSwitch()
        {
            Connector port = Connector.Run("ICAConnect.exe", "/server localhost:port");
            Connector resolution = Connector.Run("ICAConnect.exe", "/server localhost /resolution 1024");

            // A port that is not a number is a switch error (1), not a connection failure (2).
            Assert.Equal(1, port.ExitCode);
            Assert.Contains("Error: An invalid switch was used", port.Output);
            Assert.Equal(1, resolution.ExitCode);
            // The resolution is refused before any connection is tried, so nothing reports
            // connecting.
            Assert.DoesNotContain("connecting", resolution.Output);
        }
    }
}
