/*
 * Lists every file in the connection definitions folder in the combo box. For each file it keeps
 * the description, page list and path in lists that share the combo box's item index. Choosing an
 * entry replaces the wizard's later steps with one XMLPage for each page of that file plus a
 * finish step, then marks this step done. parentForm is taken from the hosting wizard when the
 * form is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using Login.ControlLibrary.Controls;
using Login.Libraries;
using Login.Libraries.DataTypes;
using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms.Wizards.CLWizard
{
    public partial class frmCLWStep2 : WizardForm
    {
        /// <summary>
        /// These three lists are filled together in the constructor and are indexed by the combo
        /// box's SelectedIndex.
        /// </summary>
        private List<string> descriptions = new List<string>();
        private List<string> fileName = new List<string>();
        private List<List<CLWizardPage>> PageNames = new List<List<CLWizardPage>>(); 
        public frmWizard parentForm;
        public frmCLWStep2()
        {
            InitializeComponent();

            try
            {
                // Takes every file in the folder regardless of extension. A missing folder shows a
                // localized error and leaves the list empty.
                string[] files = System.IO.Directory.GetFiles(Application.StartupPath + Path.DirectorySeparatorChar + "DataFiles" + Path.DirectorySeparatorChar + "en" + Path.DirectorySeparatorChar + "ConnectionDefinitions");
                foreach (string file in files)
                {
                    CLXmlReader read = new CLXmlReader(file);

                    comboBox1.Items.Add(read.readName());  
                    descriptions.Add(read.descrition);
                    PageNames.Add(read.pageNames);
                    fileName.Add(file);
                }
            }
            catch (DirectoryNotFoundException)
            {
                MessageBox.Show(DataManager.Instance.ActiveDataSet.MLT.UpdateText("connectionDefinitionsNotFoundText"), DataManager.Instance.ActiveDataSet.MLT.UpdateText("connectionDefinitionsNotFoundTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the chosen file's description, or clears it when nothing is selected.
            lblCLWizardCTDescription.Text = (sender as ComboBox).SelectedIndex != -1 ? descriptions[(sender as ComboBox).SelectedIndex] : ""; 

            //remove old steps
            int l = parentForm.GetStepCount();
            // Removes steps from GetStepCount() down to 3 in descending order, keeping the
            // wizard's leading steps.
            for (int i = l; i >= 3; i--)
            {
                parentForm.RemoveStep(i);
            }

            // add new steps
            for (int i = 0; i < PageNames[(sender as ComboBox).SelectedIndex].Count; i++)
            {
                // The page ID is parsed as an int to pick that page's settings. Each XMLPage reads
                // the file again itself.
                XMLPage frm = new XMLPage(int.Parse(PageNames[(sender as ComboBox).SelectedIndex][i].ID), fileName[(sender as ComboBox).SelectedIndex]);
                parentForm.AddStep(PageNames[(sender as ComboBox).SelectedIndex][i].name, PageNames[(sender as ComboBox).SelectedIndex][i].name, frm, false, false);
            }
            // The finish step gets the file path and rebuilds the command line from it when
            // entered.
            parentForm.AddStep("Insert new comand line", "Insert new comand line", new frmCLWStepFinish(fileName[(sender as ComboBox).SelectedIndex]), false, false);
            parentForm.StepDone();
        }

        private void frmCLWStep2_Shown(object sender, EventArgs e)
        {
            parentForm = ((frmWizard)Parent.Parent);
        }
    }
}
