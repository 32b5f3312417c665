using System;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms.Wizards.AddLauncher
{
    /// <summary>
    /// Welcome page of the add-launcher wizard, with the option to skip it next time.
    /// </summary>
    public class wzdALStep1 : WizardForm
    {
        public frmWizard parentForm;
        private FormattedLabel lblAddLaunchersWelcome;

        public wzdALStep1()
        {
            lblAddLaunchersWelcome = new FormattedLabel
            {
                AutoSize = false,
                Font = new System.Drawing.Font("Segoe UI", 8F),
                ForeColor = System.Drawing.Color.FromArgb(51, 51, 51),
                Location = new System.Drawing.Point(12, 12),
                Name = "lblAddLaunchersWelcome",
                Size = new System.Drawing.Size(480, 120),
                Text = "This wizard adds a batch of launchers: their names are built from a pattern and a sequence number."
            };
            Controls.Add(lblAddLaunchersWelcome);
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(513, 355);
            Shown += new EventHandler(wzdALStep1_Shown);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblAddLaunchersWelcome);
        }

        private void wzdALStep1_Shown(object sender, EventArgs e)
        {
            parentForm = (frmWizard)Parent.Parent;
            parentForm.EnableCheckbox(DataManager.Instance.ActiveDataSet.MLT.UpdateText("DontShowWelcomeScreen"), DataManager.Instance.ActiveDataSet.WizardAddLaunchers.skipWelcomeScreen);
            parentForm.StepDone();
        }
    }
}
