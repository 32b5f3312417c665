using System.Windows.Forms;
using Xunit;

namespace Tools.Tests
{
    public class CCLWizardTests
    {
        /// <summary>Picks the environment, presses Next, fills the boxes ("box=text;...") and presses Next until the wizard gives its Output.</summary>
        static string Build(string environment, string fields, out bool nextEnabledWhileEmpty)
        {
            string output = null;
            bool enabled = true;
            Programs.OnUiThread(() =>
            {
                var wizard = new CCLWizard.CCLWizard();
                Programs.Get<RadioButton>(wizard, environment).Checked = true;
                Programs.Call(wizard, "btnNext_Click", null, null);
                enabled = Programs.Get<Button>(wizard, "btnNext").Enabled;
                foreach (string field in fields.Split(';'))
                    Programs.Get<TextBox>(wizard, field.Split('=')[0]).Text = field.Split('=')[1];
                for (int page = 0; page < 3 && wizard.Output == null; page++)
                    Programs.Call(wizard, "btnNext_Click", null, null);
                output = wizard.Output;
                wizard.Dispose();
            });
            nextEnabledWhileEmpty = enabled;
            return output;
        }

        [Fact]
        public void XenAppGivesTheIcaConnectCommandLine()
        {
            bool nextEnabledWhileEmpty;
            string output = Build("rdoXenApp", "xentxtServerName=srv1;xentxtUserName=bob;xentxtPassword=pw;xentxtResource=Notepad", out nextEnabledWhileEmpty);

            Assert.Equal("\"IcaConnectPlaceholder\" /server srv1 /user bob /password pw /application Notepad ", output);
            Assert.False(nextEnabledWhileEmpty);
        }

        [Theory]
        [InlineData("rdoRDS", "rdsTxtServerName=srv1;rdstxtUserName=bob;rdstxtDomain=corp;rdstxtPassword=pw",
            "\"RDSPlaceholder\" srv1 3389 bob corp pw 0 0 0")]
        [InlineData("rdoView", "viewtxtBrokerName=broker;viewtxtUserName=bob;viewtxtPassword=pw;viewtxtDomain=corp;viewtxtDesktop=pool",
            "\"c:\\program files\\VMware\\VMWare View\\Client\\bin\\wswc.exe\" -serverurl broker -username bob -password pw -domainname corp -desktopname pool -Standalone -logInAsCurrentUser = False -connectUSBOnStartup False -nonInteractive ")]
        [InlineData("rdoXenDesktop", "xentxtServerName=ddc1;xentxtUserName=bob;xentxtPassword=pw;xentxtResource=Pool1",
            "\"IcaConnectPlaceholder\" /server ddc1 /user bob /password pw /application Pool1 ")]
        public void EachEnvironmentHasItsCommandLineFormat(string environment, string fields, string expected)
        {
            bool nextEnabledWhileEmpty;
            Assert.Equal(expected, Build(environment, fields, out nextEnabledWhileEmpty));
        }
    }
}
