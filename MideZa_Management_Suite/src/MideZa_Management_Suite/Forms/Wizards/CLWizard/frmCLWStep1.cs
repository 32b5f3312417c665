/*
 * Welcome step of the command-line wizard: shows translated header and body text, and once shown
 * asks the hosting wizard for a skip-welcome check box and marks the step done.
 */
using System;
using System.Windows.Forms;
using Login.Libraries.VSIRoamingData;
using Login.ControlLibrary.Controls;

namespace MideZa_Management_Suite.Forms.Wizards.CLWizard
{
    public partial class frmCLWStep1 : WizardForm
    {
        public frmWizard parentForm;
        public frmCLWStep1()
        {
            InitializeComponent();

            // update alle text naar de laatst bekende taal.
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblCommandLineWizardSet1Header, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblCommandLineWizardSet1Text, this);
        }

        private void frmCLWStep1_Shown(object sender, EventArgs e)
        {
            parentForm = (frmWizard)this.Parent.Parent;
            // The check box starts from skipWelcomeScreen, captioned by the translated
            // "DontShowWelcomeScreen" text.
            parentForm.EnableCheckbox(DataManager.Instance.ActiveDataSet.MLT.UpdateText("DontShowWelcomeScreen"), DataManager.Instance.ActiveDataSet.WizardCommandLine.skipWelcomeScreen);
            // The step needs no input, so it is done as soon as it is shown.
            parentForm.StepDone();
        }





    }
}
