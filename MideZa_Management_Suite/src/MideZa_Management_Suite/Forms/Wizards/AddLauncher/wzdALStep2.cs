using System;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms.Wizards.AddLauncher
{
    /// <summary>
    /// Names of the batch: a pattern ('#' marks where the number goes, else it is appended), the
    /// first number, the step between numbers, how many launchers and the number's width.
    /// </summary>
    public class wzdALStep2 : WizardForm
    {
        public frmWizard parentForm;
        private TextBox tbBatchName;
        private NumericUpDown nrBatchStart;
        private NumericUpDown nrBatchIncrement;
        private NumericUpDown nrBatchCount;
        private NumericUpDown nrBatchFormating;

        public wzdALStep2()
        {
            WizardAddLaunchers batch = DataManager.Instance.ActiveDataSet.WizardAddLaunchers;
            tbBatchName = new TextBox { Location = new System.Drawing.Point(180, 12), Name = "tbBatchName", Size = new System.Drawing.Size(200, 20), Text = batch.batchName };
            nrBatchStart = AddNumber("nrBatchStart", "First number", 42, 0, batch.batchStart);
            nrBatchIncrement = AddNumber("nrBatchIncrement", "Step", 72, 1, batch.batchIncreastment);
            nrBatchCount = AddNumber("nrBatchCount", "Number of launchers", 102, 1, Math.Max(batch.batchCount, 1));
            nrBatchFormating = AddNumber("nrBatchFormating", "Digits of the number", 132, 0, batch.batchFormating);
            AddLabel("lblBatchName", "Name pattern (# = number)", 15);
            Controls.Add(tbBatchName);
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(513, 355);
            tbBatchName.TextChanged += new EventHandler(tbBatchName_TextChanged);
            WizardStepLoaded += new WizardStepLoadedHandler(wzdALStep2_WizardStepLoaded);
        }

        private NumericUpDown AddNumber(string name, string text, int y, int minimum, int value)
        {
            AddLabel("lbl" + name.Substring(2), text, y + 3);
            NumericUpDown nr = new NumericUpDown { Location = new System.Drawing.Point(180, y), Name = name, Size = new System.Drawing.Size(80, 20), Minimum = minimum, Maximum = 9999 };
            nr.Value = Math.Max(value, minimum);
            Controls.Add(nr);
            return nr;
        }

        private void AddLabel(string name, string text, int y)
        {
            FormattedLabel lbl = new FormattedLabel { AutoSize = true, Font = new System.Drawing.Font("Segoe UI", 8F), Location = new System.Drawing.Point(12, y), Name = name, Text = text };
            Controls.Add(lbl);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lbl);
        }

        private void wzdALStep2_WizardStepLoaded(object sender)
        {
            parentForm = (frmWizard)Parent.Parent;
            tbBatchName_TextChanged(tbBatchName, EventArgs.Empty);
        }

        private void tbBatchName_TextChanged(object sender, EventArgs e)
        {
            if (parentForm == null)
                return;
            if (tbBatchName.Text.Trim() != "")
                parentForm.StepDone();
            else
                parentForm.StepNotDone();
        }

        public override bool ValidateOnNextPress()
        {
            WizardAddLaunchers batch = DataManager.Instance.ActiveDataSet.WizardAddLaunchers;
            batch.batchName = tbBatchName.Text.Trim();
            batch.batchStart = (int)nrBatchStart.Value;
            batch.batchIncreastment = (int)nrBatchIncrement.Value;
            batch.batchCount = (int)nrBatchCount.Value;
            batch.batchFormating = (int)nrBatchFormating.Value;
            return true;
        }
    }
}
