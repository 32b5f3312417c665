/*
 * Wizard page for the launcher's auto-logoff and profile-creation options. On load it marks the
 * step done, fills the controls from the current test settings, and forces auto logoff with a
 * 300-second timeout in OfficeWorker mode. The checkbox handlers keep the dependent controls'
 * enabled state in step; the profile checkbox also writes CreateProfiles to the active data set at
 * once. On Next, the three values go to the Launcher section of the current test's launcher ini
 * file, and the page never blocks.
 */
using Login.Libraries.Management;
using Login.Libraries.Reader;
using Login.Libraries.VSIRoamingData;
using Login.Libraries.DataTypes;
using Login.Libraries.DataTypes.Enums;
using System;

namespace MideZa_Management_Suite.Forms.Wizards.StartTest
{
    public partial class wzdSTStep1 : Login.ControlLibrary.Controls.WizardForm
    {
        public frmWizard parentForm;

        public wzdSTStep1()
        {
            InitializeComponent();
            // The designer leaves these four controls' Text as their own names; each is passed
            // with this form to MLT.UpdateElement.
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.lblLogoffStart, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.cbAutoLogoff, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.cbProfileCreate, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.lblSeconds, this);
        }

        private void cbAutoLogoff_CheckedChanged(object sender, EventArgs e)
        {
            // The timeout box and its two labels start disabled in the designer and follow this
            // checkbox from then on.
            nrAutlogoffTimeout.Enabled = cbAutoLogoff.Checked;
            lblLogoffStart.Enabled = cbAutoLogoff.Checked;
            lblSeconds.Enabled = cbAutoLogoff.Checked;
        }

        private void cbProfileCreate_CheckedChanged(object sender, EventArgs e)
        {
            // Checking profile creation greys out the whole auto-logoff group; unchecking it
            // re-enables all four controls and also resets the stored test name to empty.
            if (cbProfileCreate.Checked)
            {
                cbAutoLogoff.Enabled = false;
                nrAutlogoffTimeout.Enabled = false;
                lblLogoffStart.Enabled = false;
                lblSeconds.Enabled = false;
                DataManager.Instance.ActiveDataSet.TestSettings.Settings.CreateProfiles = true;
            }
            else
            {
                cbAutoLogoff.Enabled = true;
                nrAutlogoffTimeout.Enabled = true;
                lblLogoffStart.Enabled = true;
                lblSeconds.Enabled = true;
                DataManager.Instance.ActiveDataSet.TestSettings.Settings.CreateProfiles = false;
                DataManager.Instance.ActiveDataSet.WizardStartTest.testName = "";
            }
        }

        public override bool ValidateOnNextPress()
        {
            FileRegistry registry = FileRegistry.Instance;
            DataManager.Instance.ActiveDataSet.AutoLoggOff = cbAutoLogoff.Checked;

            // Flags are written as "1" or "0"; the timeout is the NumericUpDown value as text,
            // e.g. 300 gives "300".
            JALDANIXIniReader.WriteValue("Launcher", "AutoLogoff", (cbAutoLogoff.Checked ? "1" : "0"), registry.CurrentTest.LauncherIni);
            JALDANIXIniReader.WriteValue("Launcher", "LogoffTimeOut", nrAutlogoffTimeout.Value.ToString(), registry.CurrentTest.LauncherIni);
            JALDANIXIniReader.WriteValue("Launcher", "CreateProfile", (cbProfileCreate.Checked ? "1" : "0"), registry.CurrentTest.LauncherIni);
            // Always true, so this page never stops the wizard from advancing.
            return true;
        }

        private void wzdSTStep1_WizardStepLoaded(object sender)
        {
            parentForm = (frmWizard)Parent.Parent;
            parentForm.StepDone();
            JALDANIXTestSettings oTestSettings = DataManager.Instance.ActiveDataSet.TestSettings.ReadCurrentTest();
            // Setting Checked raises the CheckedChanged handlers, so enabled states follow.
            // Profile creation is applied last, so when it is true it disables the group even if
            // auto logoff was just checked.
            cbAutoLogoff.Checked = oTestSettings.AutoLogoff;
            // NumericUpDown throws if the stored timeout is outside its 0 to 999999 range.
            nrAutlogoffTimeout.Value = (decimal)oTestSettings.AutoLogoffTimeout;
            cbProfileCreate.Checked = oTestSettings.CreateProfiles;
            // OfficeWorker mode overrides whatever was just loaded.
            if (DataManager.Instance.ActiveDataSet.RunningMode == JALDANIXRunningMode.OfficeWorker)
            {
                cbAutoLogoff.Checked = true;
                nrAutlogoffTimeout.Value = 300;
            }
        }
    }
}
