using System;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms.Wizards.AddLauncher
{
    /// <summary>
    /// Capacity (sessions per launcher) and the enabled flag given to every launcher of the batch.
    /// </summary>
    public class wzdALStep3 : WizardForm
    {
        public frmWizard parentForm;
        private NumericUpDown nrBatchCapacity;
        private CheckBox cbBatchEnabled;

        public wzdALStep3()
        {
            WizardAddLaunchers batch = DataManager.Instance.ActiveDataSet.WizardAddLaunchers;
            FormattedLabel lblBatchCapacity = new FormattedLabel { AutoSize = true, Font = new System.Drawing.Font("Segoe UI", 8F), Location = new System.Drawing.Point(12, 15), Name = "lblBatchCapacity", Text = "Capacity (sessions per launcher)" };
            nrBatchCapacity = new NumericUpDown { Location = new System.Drawing.Point(200, 12), Name = "nrBatchCapacity", Size = new System.Drawing.Size(80, 20), Maximum = 9999, Value = batch.batchCapacity };
            cbBatchEnabled = new CheckBox { AutoSize = true, Location = new System.Drawing.Point(12, 45), Name = "cbBatchEnabled", Text = "Enabled", Checked = batch.batchEnabled };
            Controls.Add(lblBatchCapacity);
            Controls.Add(nrBatchCapacity);
            Controls.Add(cbBatchEnabled);
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(513, 355);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblBatchCapacity);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(cbBatchEnabled);
            WizardStepLoaded += new WizardStepLoadedHandler(wzdALStep3_WizardStepLoaded);
        }

        private void wzdALStep3_WizardStepLoaded(object sender)
        {
            parentForm = (frmWizard)Parent.Parent;
            parentForm.StepDone();
        }

        public override bool ValidateOnNextPress()
        {
            DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchCapacity = (int)nrBatchCapacity.Value;
            DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchEnabled = cbBatchEnabled.Checked;
            return true;
        }
    }
}
