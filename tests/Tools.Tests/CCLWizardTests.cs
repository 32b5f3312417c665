using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tools.Tests
{
    /// <summary>
    /// Drives the CCL wizard on the UI thread through its private handlers and checks the command
    /// line each environment builds.
    /// </summary>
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
                // Read straight after the first Next, before any box is filled, so it shows
                // whether an empty page lets the user go on.
                enabled = Programs.Get<Button>(wizard, "btnNext").Enabled;
                foreach (string field in fields.Split(';'))
                    Programs.Get<TextBox>(wizard, field.Split('=')[0]).Text = field.Split('=')[1];
                // At most three more presses, stopping once Output is set; a wizard that never
                // finishes gives null instead of looping.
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

            // The expected line ends with a space after the resource name.
            Assert.Equal("\"IcaConnectPlaceholder\" /server srv1 /user bob /password pw /application Notepad ", output);
            Assert.False(nextEnabledWhileEmpty);
        }

        [Fact]
        public void CancelThenNoReturnsToTheWizardAndFinishEndsIt()
        {
            CCLWizard.CCLWizard wizard = null;
            bool backInWizard = false;
            var asked = new HashSet<Form>();
            Programs.OnUiThread(() =>
            {
                // answers each "Are you sure?" with No, while the wizard runs from its Main
                var answer = new Timer { Interval = 100 };
                // The UI-thread timer also ticks inside a modal box's message loop. asked.Add runs
                // only for a matching box and returns false for one already answered, so each box
                // gets No once.
                answer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Are you sure?" && asked.Add(f));
                    box?.Controls.OfType<Button>().Single(b => b.Text == "No").PerformClick();
                };
                var drive = new Timer { Interval = 500 };
                // Stops itself first so the steps run once, half a second after Main has shown the
                // wizard.
                drive.Tick += (s, e) =>
                {
                    drive.Stop();
                    wizard = Application.OpenForms.OfType<CCLWizard.CCLWizard>().Single();
                    Programs.Get<RadioButton>(wizard, "rdoXenApp").Checked = true;
                    Programs.Call(wizard, "btnNext_Click", null, null);
                    // PerformClick returns only after the "Are you sure?" box is closed by the
                    // answer timer, so Visible is read after the No.
                    Programs.Get<Button>(wizard, "btnCancel").PerformClick();
                    backInWizard = wizard.Visible;
                    foreach (string field in "xentxtServerName=srv1;xentxtUserName=bob;xentxtPassword=pw;xentxtResource=Notepad".Split(';'))
                        Programs.Get<TextBox>(wizard, field.Split('=')[0]).Text = field.Split('=')[1];
                    // With the boxes filled this Next finishes the wizard, and Main returns.
                    Programs.Call(wizard, "btnNext_Click", null, null);
                };
                answer.Start();
                drive.Start();
                // Main is private and static; Invoke blocks here until the wizard closes.
                typeof(CCLWizard.CCLWizard).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                answer.Stop();
            });

            // Exactly one confirmation box appeared and was answered.
            Assert.Single(asked);
            Assert.True(backInWizard);
            Assert.NotNull(wizard.Output);
            // disposed by Main: its finalizer would lay out the "Are you sure?" box it owns with finalized fonts
            Assert.True(wizard.IsDisposed);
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
