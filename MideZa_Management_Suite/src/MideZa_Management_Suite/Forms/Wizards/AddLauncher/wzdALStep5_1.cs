/*
 * Shows a read-only summary of the launchers in WizardAddLaunchers.batchEntry as built and edited
 * in the previous step. ActionPostChanging clears the grid and adds one row per entry, in list
 * order, with name, capacity and enabled state.
 */
using System;
using Login.Libraries.VSIRoamingData;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;

namespace MideZa_Management_Suite.Forms.Wizards.AddLauncher
{
    public partial class wzdALStep5_1 : WizardForm
    {
        public wzdALStep5_1()
        {
            InitializeComponent();
            //Controls updaten
            foreach (Control oControl in this.Controls)
                DataManager.Instance.ActiveDataSet.MLT.UpdateSmartControls(oControl);
            //Headers zichtbaar maken
             fgvReview.HeadersVisible = true;
             // Headers hidden by the designer are shown here with translated text.
             DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(clCapasityReview);
             DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(clEnabledReview);
             DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(clNameReview);
        }

        public override void ActionPostChanging()
        {
            fgvReview.Rows.Clear();
           // Values are copied into cells, so later launcher changes appear only after another
           // call; an empty batchEntry leaves the grid empty.
           for (int i = 0; i < DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchEntry.Count; i++)
            {
                //Rijtype bepalen
                int rowIndex = fgvReview.Rows.Add();
                fgvReview.Rows[rowIndex].Cells[0].Value = DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchEntry[i].Name;
                fgvReview.Rows[rowIndex].Cells[1].Value = DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchEntry[i].Capacity;
                ((fgvReview.Rows[rowIndex].Cells[2]) as DataGridViewCheckBoxCell).Value = DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchEntry[i].Enabled;
            }

        }

        private void wzdALStep5_1_Shown(object sender, EventArgs e)
        {
        }

    

    }
}
