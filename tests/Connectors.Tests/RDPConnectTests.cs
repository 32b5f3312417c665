using System.IO;
using System.Linq;
using Microsoft.Win32;
using Xunit;

namespace Connectors.Tests
{
    public class RDPConnectTests
    {
        [Fact]
        public void WritesTheRdpFileForTheCommandLineAndOpensIt()
        {
            // /cacherdpfile keeps the written file after the run so its lines can be read; without
            // it the file is removed, as the next test shows.
            Connector run = Connector.Run("RDPConnect.exe", @"/server srv01 /user 'LAB\bob' /password secret /display 1280x720 /color 24bit /fullscreen /mapdrives C:,G: /rdgatewaymode manual /rdgateway gw01 /cacherdpfile /timeout 0");

            Assert.Equal(0, run.ExitCode);
            string file = Path.Combine(run.Temp, "srv01.rdp");
            Assert.Equal(new[] { file }, run.Opened());
            string[] lines = File.ReadAllLines(file);
            // The first nine lines come in this fixed order: 1280x720 gives the width and height,
            // and /fullscreen gives screen mode id 2. Later settings are only checked for
            // presence.
            Assert.Equal(new[] { "desktopwidth:i:1280", "desktopheight:i:720", "administrative session:i:0", "screen mode id:i:2",
                "use multimon:i:0", "displayconnectionbar:i:1", "autoreconnection enabled:i:0", "full address:s:srv01",
                @"username:s:LAB\bob" }, lines.Take(9).ToArray());
            Assert.Contains("session bpp:i:24", lines);
            // The comma-separated drive list is written semicolon-separated, with DynamicDrives
            // appended.
            Assert.Contains("drivestoredirect:s:C:;G:;DynamicDrives", lines);
            Assert.Contains("gatewayhostname:s:gw01", lines);
            // The password is stored protected, as upper-case hex of as many bytes as its UTF-16 text
            string password = lines.Single(l => l.StartsWith("password 51:b:")).Substring(14);
            // The password has 6 characters, so 12 UTF-16 bytes give 24 hex digits; the stored
            // value must still differ from the plain hex given next.
            Assert.Matches("^[0-9A-F]{24}$", password);
            Assert.NotEqual("730065006300720065007400", password);
        }

        [Fact]
        public void ProvidedGatewayLogonGoesToCmdkeyAndTheTimeoutUndoesTheFileAndTheWarningSetting()
        {
            Connector run = Connector.Run("RDPConnect.exe", @"/server srv02 /rdgatewaymode manual /rdgateway gw01:443 /rdlogon provide /rdgatewayUserLogin 'LAB\gw' /rdgatewayUserPassword pw /nowarning /timeout 0");

            Assert.Equal(0, run.ExitCode);
            // With /rdlogon provide, the gateway credentials go to cmdkey under the gateway host,
            // and the :443 port is not part of /add.
            Assert.Equal(new[] { @"/add:gw01 /user:LAB\gw /pass:pw" }, File.ReadAllLines(Path.Combine(run.Temp, "cmdkey.log")));
            Assert.Equal(new[] { Path.Combine(run.Temp, "srv02.rdp") }, run.Opened());
            // The file is still opened, then removed, because /cacherdpfile was not given.
            Assert.False(File.Exists(Path.Combine(run.Temp, "srv02.rdp")));
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Terminal Server Client\LocalDevices"))
            {
                // /nowarning sets a value named after the server under LocalDevices, and it is
                // gone again once the timeout has passed.
                Assert.Null(key.GetValue("srv02"));
            }

            // Without gateway credentials cmdkey gets empty ones.
            Connector bare = Connector.Run("RDPConnect.exe", "/server srv04 /rdgatewaymode manual /rdgateway gw01 /rdlogon provide /timeout 0");
            Assert.Equal(0, bare.ExitCode);
            Assert.Equal(new[] { "/add:gw01 /user: /pass:" }, File.ReadAllLines(Path.Combine(bare.Temp, "cmdkey.log")));
        }

        [Fact]
        public void AMissingTemplateOrGatewayIsAnArgumentError()
        {
            Connector template = Connector.Run("RDPConnect.exe", "/server srv03 /template /nonexistent/template.rdp /timeout 0");
            // Manual gateway mode without /rdgateway lacks a mandatory argument.
            Connector gateway = Connector.Run("RDPConnect.exe", "/server srv03 /rdgatewaymode manual /timeout 0");

            Assert.Equal(1, template.ExitCode);
            Assert.Contains("ERROR: specified file was not found", template.Output);
            Assert.Equal(1, gateway.ExitCode);
            Assert.Contains("ERROR: not all mandatory arguments defined", gateway.Output);
            // Argument errors end the run before any file is opened.
            Assert.Empty(template.Opened());
            Assert.Empty(gateway.Opened());
        }
    }
}
