/*
 * Builds the batch of launchers from the wizard's batch settings, shows them in an editable grid
 * and writes grid edits back to the launcher objects. ActionPostChanging calls generateLaunchers,
 * which replaces WizardAddLaunchers.batchEntry with a new list, adds one grid row per launcher,
 * sets toAddBatchEntry and calls StepDone on the hosting wizard. The grid rows and batchEntry hold
 * the same VSILauncher objects, so edits made here are what later steps read from
 * DataManager.Instance.ActiveDataSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Login.Libraries.VSIRoamingData;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.DataTypes;

namespace MideZa_Management_Suite.Forms.Wizards.AddLauncher
{
    public partial class wzdALStep4_1 : WizardForm
    {
        /// <summary>
        /// Null until generateLaunchers assigns it from the control two levels up.
        /// </summary>
        public frmWizard parentForm;
 
        public wzdALStep4_1()
        {
            InitializeComponent();
            //Controls updaten
            foreach (Control oControl in this.Controls)
                DataManager.Instance.ActiveDataSet.MLT.UpdateSmartControls(oControl);
            //Headers zichtbaar maken
            fgvLauncherEdit.HeadersVisible = true;
            // The designer hides the headers; they are shown here and given translated text.
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(clLauncherCapacity);
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(clLauncherEnabled);
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(clLauncherName);
        }

        /// <summary>
        /// Left-pads with zeros until the length reaches batchFormating, e.g. "7" with
        /// batchFormating 3 becomes "007"; a string already that long, or a batchFormating of zero
        /// or less, comes back unchanged.
        /// </summary>
        private string format(string sFormat)
        {
            while (sFormat.Length < DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchFormating) sFormat = "0" + sFormat;
            return sFormat;
        }

        /// <summary>
        /// Each call rebuilds the whole batch, so grid edits from an earlier pass are discarded.
        /// </summary>
        public override void ActionPostChanging()
        {
            //Genereren van de te genereren launchers
            generateLaunchers();
        }

        /// <summary>
        /// Wired to Shown by the designer; does nothing.
        /// </summary>
        private void wzdALStep4_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With a batchCount of zero or less, batchEntry and the grid stay empty, but
        /// toAddBatchEntry is still set and StepDone still called.
        /// </summary>
        void generateLaunchers()
        {
             // The step sits inside a container on the wizard form, so Parent.Parent is cast to
             // frmWizard; the cast throws if the form is hosted any other way.
             parentForm = (frmWizard)this.Parent.Parent;
            //Launchers maken
            DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchEntry = new List<VSILauncher>();
            //Grid clearen
            fgvLauncherEdit.Rows.Clear();
            //Elk te maken element af lopen
            for (int i = 0; i < DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchCount; i++)
            {
                //Nieuwe launcher aanmaken
                VSILauncher oLauncher = new VSILauncher();

                //Volgnr bepalen
                string sNumber = (DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchStart + (DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchIncreastment * (i))).ToString();
                // Number is batchStart + batchIncreastment * i, e.g. start 10, increment 5, i 2
                // gives "20", and batchFormating 4 pads it to "0020"; then every '#' in batchName
                // is replaced by it ("A#B#" gives "A0020B0020"), or it is appended when there is
                // no '#'.
                sNumber = format(sNumber);
                //Naam bepalen
                 if(DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchName.Contains('#'))
                 oLauncher.Name =  DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchName.Replace("#",sNumber);
                 else
                 oLauncher.Name = DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchName + sNumber;
                //Eigenschappen instellen
                oLauncher.Capacity = DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchCapacity;
                // CSM is fixed to false for batch-created launchers rather than taken from the
                // batch settings.
                oLauncher.CSM = false;
                oLauncher.Enabled = DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchEnabled;

                //Toevoegen aan te maken launchers
                DataManager.Instance.ActiveDataSet.WizardAddLaunchers.batchEntry.Add(oLauncher);

                //Toevoegen aan grid
                int rowIndex = fgvLauncherEdit.Rows.Add();
                // Tag is set before the cells because filling later rows raises CellValueChanged
                // once the handler is attached, and the handler reads the launcher from Tag.
                fgvLauncherEdit.Rows[rowIndex].Tag = oLauncher;
                fgvLauncherEdit.Rows[rowIndex].Cells[0].Value = oLauncher.Name;
                fgvLauncherEdit.Rows[rowIndex].Cells[1].Value = oLauncher.Capacity;
                ((fgvLauncherEdit.Rows[rowIndex].Cells[2]) as DataGridViewCheckBoxCell).Value = oLauncher.Enabled;

                //Eventhandler toevoegen
                fgvLauncherEdit.CellValueChanged -= new DataGridViewCellEventHandler(fgvLauncherEdit_CellValueChanged);
                // Removing before adding keeps a single subscription however often the loop or
                // generateLaunchers runs.
                fgvLauncherEdit.CellValueChanged += new DataGridViewCellEventHandler(fgvLauncherEdit_CellValueChanged);
            }
            //Aanmaken volgens de gemaakte launchers
            DataManager.Instance.ActiveDataSet.WizardAddLaunchers.toAddBatchEntry = true;

            parentForm.StepDone();
        }
         
        private void fgvLauncherEdit_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Each grid row carries its batchEntry launcher in its Tag, so sorting the grid keeps
            // rows linked to the right launcher.
            VSILauncher oLauncher = (VSILauncher)fgvLauncherEdit.Rows[e.RowIndex].Tag;
            // Column indices follow the designer order: name, capacity, enabled.
            switch (e.ColumnIndex)
            {
                case 0: //Name
                    //Naam uit de lijst halen en opslaan
                    oLauncher.Name = fgvLauncherEdit[e.ColumnIndex, e.RowIndex].Value.ToString();
                    break;
                case 1: //Capacity
                    int iTmp;
                    // Text such as "abc" fails to parse; the launcher keeps its old capacity and
                    // the cell is put back to it.
                    if (int.TryParse(fgvLauncherEdit[e.ColumnIndex, e.RowIndex].Value.ToString(), out iTmp))
                        oLauncher.Capacity = iTmp;
                    else
                    {
                        //Alleen nummers
                        MessageBox.Show(DataManager.Instance.ActiveDataSet.MLT.UpdateText("popOnlyNumberAlowedText"), DataManager.Instance.ActiveDataSet.MLT.UpdateText("popOnlyNumberAlowedTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // This write raises CellValueChanged again, but the old value parses, so
                        // the second pass just stores the same capacity.
                        fgvLauncherEdit[e.ColumnIndex, e.RowIndex].Value = oLauncher.Capacity;
                    }
                    break;
                case 2: //Enabled
                    oLauncher.Enabled = (bool)fgvLauncherEdit[e.ColumnIndex, e.RowIndex].Value;
                    break;
            }
        }

    }
}
