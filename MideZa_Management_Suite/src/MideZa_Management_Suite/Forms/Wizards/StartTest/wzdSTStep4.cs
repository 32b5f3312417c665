using System;
using System.IO;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.Management;
using Login.Libraries.Reader;
using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms.Wizards.StartTest
{
    /// <summary>
    /// Pre and post scripts: a script run before the test starts (by the launcher check step) and
    /// one for after it, kept in [Launcher] PreTestScript/PostTestScript of the current test's
    /// launcher ini and its copy in the test's log folder.
    /// </summary>
    public class wzdSTStep4 : WizardForm
    {
        public frmWizard parentForm;
        private CheckBox cbPreScript;
        private TextBox tbPreScript;
        private CheckBox cbPostScript;
        private TextBox tbPostScript;

        public wzdSTStep4()
        {
            cbPreScript = new CheckBox { AutoSize = true, Location = new System.Drawing.Point(12, 12), Name = "cbPreScript", Text = "Run a script before the test starts" };
            tbPreScript = new TextBox { Location = new System.Drawing.Point(28, 37), Name = "tbPreScript", Size = new System.Drawing.Size(460, 20) };
            cbPostScript = new CheckBox { AutoSize = true, Location = new System.Drawing.Point(12, 72), Name = "cbPostScript", Text = "Run a script after the test" };
            tbPostScript = new TextBox { Location = new System.Drawing.Point(28, 97), Name = "tbPostScript", Size = new System.Drawing.Size(460, 20) };
            cbPreScript.CheckedChanged += new EventHandler(cbScript_CheckedChanged);
            cbPostScript.CheckedChanged += new EventHandler(cbScript_CheckedChanged);
            Controls.Add(cbPreScript);
            Controls.Add(tbPreScript);
            Controls.Add(cbPostScript);
            Controls.Add(tbPostScript);
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(513, 355);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(cbPreScript);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(cbPostScript);
            WizardStepLoaded += new WizardStepLoadedHandler(wzdSTStep4_WizardStepLoaded);
        }

        private void wzdSTStep4_WizardStepLoaded(object sender)
        {
            parentForm = (frmWizard)Parent.Parent;
            tbPreScript.Text = DataManager.Instance.ActiveDataSet.TestSettings.ReadCurrentTest().PreTestScript;
            tbPostScript.Text = DataManager.Instance.ActiveDataSet.TestSettings.Settings.PostTestScript;
            cbPreScript.Checked = tbPreScript.Text.Trim() != "";
            cbPostScript.Checked = tbPostScript.Text.Trim() != "";
            cbScript_CheckedChanged(this, EventArgs.Empty);
            parentForm.StepDone();
        }

        private void cbScript_CheckedChanged(object sender, EventArgs e)
        {
            tbPreScript.Enabled = cbPreScript.Checked;
            tbPostScript.Enabled = cbPostScript.Checked;
        }

        public override bool ValidateOnNextPress()
        {
            WizardStartTest wizard = DataManager.Instance.ActiveDataSet.WizardStartTest;
            wizard.preScripts = cbPreScript.Checked && tbPreScript.Text.Trim() != "";
            wizard.postScripts = cbPostScript.Checked && tbPostScript.Text.Trim() != "";
            wizard.preScrtip = wizard.preScripts ? tbPreScript.Text.Trim() : "";
            wizard.postScrtip = wizard.postScripts ? tbPostScript.Text.Trim() : "";

            FileRegistry registry = FileRegistry.Instance;
            VSIIniReader.WriteValue("Launcher", "PreTestScript", wizard.preScrtip, registry.CurrentTest.LauncherIni);
            VSIIniReader.WriteValue("Launcher", "PostTestScript", wizard.postScrtip, registry.CurrentTest.LauncherIni);
            // The test's log folder keeps a copy of the launcher ini, as the launcher workflow step
            // made it.
            CurrentTest test = registry.CurrentTestLog(wizard.testName);
            if (File.Exists(registry.CurrentTest.LauncherIni) && Directory.Exists(Path.GetDirectoryName(test.LauncherIni)))
                File.Copy(registry.CurrentTest.LauncherIni, test.LauncherIni, true);

            // The launcher check step runs the pre-test script from the reread settings.
            DataManager.Instance.ActiveDataSet.TestSettings.ReadCurrentTest();
            return true;
        }
    }
}
