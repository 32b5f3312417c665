/*
 * Edits the test setup connection (launcher command line, optional CSV file, server, user name,
 * password and domain) held in DataManager.Instance.ActiveDataSet.TestSetupConnection. On Load,
 * the form relabels its controls through MLT, copies the stored values into them and refreshes the
 * "based on" label from the command line. Most edit handlers write their value straight back and
 * call saveConfiguration, so the data file follows each keystroke. The command line can also be
 * built by a wizard, whose result overwrites the stored command line and credentials. CSV paths
 * that are not network shares draw a warning but are still accepted.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows.Forms;

using Login.ControlLibrary.Controls;
using Login.Libraries.VSIRoamingData;
using Login.Libraries.Reader;
using MideZa_Management_Suite.Forms.Wizards.CLWizard;

namespace MideZa_Management_Suite.Forms.SubForms {
    public partial class subTestSetupConnection : AbstractSubForm {

        public subTestSetupConnection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the password dialog; on OK it stores the new password and the dialog's CommandLine
        /// flag, then saves. On cancel nothing changes.
        /// </summary>
        private void btnPassword_Click(object sender, EventArgs e)
        {
            popPasswordInputWindow frmPasswordWindow = new popPasswordInputWindow();
            frmPasswordWindow.StartPosition = FormStartPosition.CenterParent;
            frmPasswordWindow.ShowDialog();
            if (frmPasswordWindow.DialogResult == DialogResult.OK)
            {
                // Update password textbox
                Controls["mtbPassword"].Text = "Encoded";
                // Set new password
                DataManager.Instance.ActiveDataSet.TestSetupConnection.sPassword =
                    frmPasswordWindow.Password;
                // Set new "Credentials in commandline"
                DataManager.Instance.ActiveDataSet.TestSetupConnection.bCommandLineShow =
                    frmPasswordWindow.CommandLine;
                // Write these value to the data file
                DataManager.Instance.ActiveDataSet.TestSetupConnection.saveConfiguration();
            }
        }

        /// <summary>
        /// Runs the command line wizard with three steps; on OK it copies the wizard's temporary
        /// credentials and command line into the stored connection. Afterwards it stores the
        /// welcome-screen choice, refreshes the label and saves whatever the dialog result was.
        /// </summary>
        private void startWizard_Click(object sender, EventArgs e)
        {
            frmWizard frmWizard = new frmWizard("wizardThisCommandLine");
            // True when either this wizard's own skip flag or the global skip-all flag is set.
            bool bSkipIntroDesktop = DataManager.Instance.ActiveDataSet.WizardCommandLine.skipWelcomeScreen ||
                                     DataManager.Instance.ActiveDataSet.SkipAllWelcomeScreens;

            // The first two steps get opposite values of the skip flag as their last argument.
            frmWizard.WizardSteps.Add(
                new WizardStep(DataManager.Instance.ActiveDataSet.MLT.UpdateText("WizardCLWStep1Text"),
                               DataManager.Instance.ActiveDataSet.MLT.UpdateText("WizardCLWStep1Title"),
                               new frmCLWStep1(), true, !bSkipIntroDesktop));
            frmWizard.WizardSteps.Add(
                new WizardStep(DataManager.Instance.ActiveDataSet.MLT.UpdateText("WizardCLWStep2Text"),
                               DataManager.Instance.ActiveDataSet.MLT.UpdateText("WizardCLWStep2Title"),
                               new frmCLWStep2(), true, bSkipIntroDesktop));
            frmWizard.WizardSteps.Add(
                new WizardStep(DataManager.Instance.ActiveDataSet.MLT.UpdateText("WizardCLWStepFinishText"),
                               DataManager.Instance.ActiveDataSet.MLT.UpdateText("WizardCLWStepFinishTitle"),
                               new frmCLWStepFinish("")));

            //Start the CLWizard
            if (frmWizard.ShowDialog() == DialogResult.OK)
            {
                // The cast works only while the finish step stays the last one added to
                // WizardSteps.
                DataManager.Instance.ActiveDataSet.TestSetupConnection.sCommandline = ((frmCLWStepFinish)frmWizard.WizardSteps[frmWizard.WizardSteps.Count - 1].LoadForm).commandLine;
                // Setting Text fires tbCCL_TextChanged, which strips line breaks and writes
                // sCommandline again.
                tbCCL.Text = DataManager.Instance.ActiveDataSet.TestSetupConnection.sCommandline;
                DataManager.Instance.ActiveDataSet.TestSetupConnection.sUserName = DataManager.Instance.ActiveDataSet.TestSetupConnection.sTempUserName;
                DataManager.Instance.ActiveDataSet.TestSetupConnection.sPassword = DataManager.Instance.ActiveDataSet.TestSetupConnection.sTempPassword;
                DataManager.Instance.ActiveDataSet.TestSetupConnection.sDomain = DataManager.Instance.ActiveDataSet.TestSetupConnection.sTempDomain;
                DataManager.Instance.ActiveDataSet.TestSetupConnection.sServer = DataManager.Instance.ActiveDataSet.TestSetupConnection.sTempServer;

                // These assignments fire the TextChanged handlers of the boxes, each of which
                // writes the same value back and saves.
                Controls["mtbPassword"].Text = "Encoded";
                Controls["tbUsername"].Text = DataManager.Instance.ActiveDataSet.TestSetupConnection.sUserName;
                Controls["tbDomain"].Text = DataManager.Instance.ActiveDataSet.TestSetupConnection.sDomain;
                Controls["tbServer"].Text = DataManager.Instance.ActiveDataSet.TestSetupConnection.sServer;
            }

            //check if the user wants to see the welcome screen
            if ((frmWizard.CheckBoxStatus.Count>1)&&(frmWizard.CheckBoxStatus.ContainsKey(1)))
            {
                // Needs more than one entry and an entry with key 1. The value is written to the
                // VSI section of the INI file as "1" or "0".
                DataManager.Instance.ActiveDataSet.WizardCommandLine.skipWelcomeScreen = frmWizard.CheckBoxStatus[1].Checked;
                //Save this setting
                JALDANIXIniReader.WriteValue("VSI", "SkipCommandLineScreen", DataManager.Instance.ActiveDataSet.WizardCommandLine.skipWelcomeScreen ? "1" : "0", DataManager.Instance.ActiveDataSet.IniFile);
            }

            currentConnectionBasedOn();
            DataManager.Instance.ActiveDataSet.TestSetupConnection.saveConfiguration();
        }

        /// <summary>
        /// Each of these handlers stores the new text and saves at once, so every keystroke
        /// rewrites the data file.
        /// </summary>
        private void tbServer_TextChanged(object sender, EventArgs e)
        {
            DataManager.Instance.ActiveDataSet.TestSetupConnection.sServer = ((TextBox)sender).Text;
            DataManager.Instance.ActiveDataSet.TestSetupConnection.saveConfiguration();
        }

        private void tbUsername_TextChanged(object sender, EventArgs e)
        {
            DataManager.Instance.ActiveDataSet.TestSetupConnection.sUserName = ((TextBox)sender).Text;
            DataManager.Instance.ActiveDataSet.TestSetupConnection.saveConfiguration();
        }

        private void tbDomain_TextChanged(object sender, EventArgs e)
        {
            DataManager.Instance.ActiveDataSet.TestSetupConnection.sDomain = ((TextBox)sender).Text;
            DataManager.Instance.ActiveDataSet.TestSetupConnection.saveConfiguration();
        }

        /// <summary>
        /// Keeps the CSV path box and browse button usable only while CSV is enabled; the designer
        /// starts both disabled.
        /// </summary>
        private void cbEnableCSV_CheckedChanged(object sender, EventArgs e)
        {
            DataManager.Instance.ActiveDataSet.TestSetupConnection.bUseCSV = cbEnableCSV.Checked;
            tbCSVFile.Enabled = cbEnableCSV.Checked;
            btnBrowseCSVFile.Enabled = cbEnableCSV.Checked;
            DataManager.Instance.ActiveDataSet.TestSetupConnection.saveConfiguration();
        }

        /// <summary>
        /// The warning does not block the choice; the chosen file is stored either way.
        /// </summary>
        private void btnBrowseCSVFile_Click(object sender, EventArgs e)
        {
            // Create openFileDialog
            OpenFileDialog ofd = new OpenFileDialog();
            
            //Just CSV files
            ofd.Filter = "CSV files|*.csv";

            // Show dialog and process response on ok
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Warn when the file is not on a network share
                if (!verifyPath(ofd.FileName))
                {
                    MessageBox.Show(DataManager.Instance.ActiveDataSet.MLT.UpdateText("warningLocalPathNotRecomended"), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                DataManager.Instance.ActiveDataSet.TestSetupConnection.sCSVFile = ofd.FileName;
                // Setting Text also fires tbCSVFile_TextChanged, which stores and saves the same
                // path again.
                tbCSVFile.Text = DataManager.Instance.ActiveDataSet.TestSetupConnection.sCSVFile;
                DataManager.Instance.ActiveDataSet.TestSetupConnection.saveConfiguration();
            }
        }

        /// <summary>
        /// Returns true only for a UNC path that does not start with \\localhost. For example
        /// "\\srv\share\a.csv" gives true, while "C:\a.csv", "\\localhost\a.csv", null and "" give
        /// false.
        /// </summary>
        private Boolean verifyPath(String ValueToCheck)
        {
            Boolean bRetVal = false;
            if (!string.IsNullOrEmpty(ValueToCheck))
            {
                if(ValueToCheck.StartsWith(@"\\"))
                {
                    if (!ValueToCheck.StartsWith(@"\\localhost"))
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        bRetVal = false;
                    }
                }
                else{
                    bRetVal = false;
                }
            }
            else
            {
                bRetVal = false;;
            }

            return bRetVal;
        }

        private void subTestSetupConnection_Shown(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Fires for typing and for programmatic assignment alike, including during Load and
        /// browsing.
        /// </summary>
        private void tbCSVFile_TextChanged(object sender, EventArgs e)
        {
            DataManager.Instance.ActiveDataSet.TestSetupConnection.sCSVFile = ((TextBox)sender).Text;
            DataManager.Instance.ActiveDataSet.TestSetupConnection.saveConfiguration();
        }

        /// <summary>
        /// Names the launcher the command line calls. It shows "None" for empty text and "Custom"
        /// when no known executable name occurs.
        /// </summary>
        private void currentConnectionBasedOn()
        {
            if(!string.IsNullOrEmpty(tbCCL.Text))
            {
                lblStartTestText.Text = "Custom";
                Dictionary<string, string> dictLauncher = new Dictionary<string, string>();
                dictLauncher.Add("ICAConnect.exe", "Citrix XenApp");
                dictLauncher.Add("wswc.exe", "VMware View");
                dictLauncher.Add("SFConnect.exe", "Citrix StoreFront");
                dictLauncher.Add("RDPConnect.exe", "Microsoft RDP Connection");
                dictLauncher.Add("DDC.exe", "Direct Desktop");
                dictLauncher.Add("CTXConnector.exe", "Citrix Web Interface");

                // Matching is a substring test. If several names occur, each later match in the
                // loop overwrites the label. For example "C:\x\SFConnect.exe /s srv" shows "Citrix
                // StoreFront".
                foreach(string key in dictLauncher.Keys)
                {
                    if(tbCCL.Text.Contains(key))
                    {
                        lblStartTestText.Text = dictLauncher[key];
                    }
                }
            }
            else
            {
                lblStartTestText.Text = "None";
            }
        }

        /// <summary>
        /// Translation must run before values are loaded; the values then go in through the
        /// controls, which fires their change handlers.
        /// </summary>
        private void subTestSetupConnection_Load(object sender, EventArgs e)
        {
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblHdrCLBasedOn, this, false);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnStartWizard, this, false);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblHdrCLConfig, this, false);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblCommandline, this, false);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblCSVFile, this, false);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(cbEnableCSV, this, false);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnBrowseCSVFile, this, false);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblHdrCLDetails, this, false);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblServer, this, false);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblUsername, this, false);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblPassword, this, false);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDomain, this, false);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnPassword, this, false);

            tbCCL.Text = DataManager.Instance.ActiveDataSet.TestSetupConnection.sCommandline;
            // The box starts unchecked, so CheckedChanged fires only when bUseCSV is true, and
            // that is what enables the CSV box and button.
            cbEnableCSV.Checked = DataManager.Instance.ActiveDataSet.TestSetupConnection.bUseCSV;
            tbCSVFile.Text = DataManager.Instance.ActiveDataSet.TestSetupConnection.sCSVFile;
            tbServer.Text = DataManager.Instance.ActiveDataSet.TestSetupConnection.sServer;
            tbUsername.Text = DataManager.Instance.ActiveDataSet.TestSetupConnection.sUserName;
            // The password is never shown. A stored password that is empty or only whitespace
            // leaves the box empty; any other shows the placeholder.
            mtbPassword.Text = (DataManager.Instance.ActiveDataSet.TestSetupConnection.sPassword.Trim() == "") ? "" : "Encoded" ;
            tbDomain.Text = DataManager.Instance.ActiveDataSet.TestSetupConnection.sDomain;

            currentConnectionBasedOn();
        }

        /// <summary>
        /// Assigning Text inside its own TextChanged fires the handler again; the second pass finds
        /// no line break, so Text is unchanged and the recursion stops. For example pasted "a\r\nb"
        /// becomes "ab". This handler does not call saveConfiguration itself.
        /// </summary>
        private void tbCCL_TextChanged(object sender, EventArgs e)
        {
            //Remove line breaks, enters or whatever.
            ((TextBox)sender).Text = ((TextBox)sender).Text.Replace(Environment.NewLine, "");
            DataManager.Instance.ActiveDataSet.TestSetupConnection.sCommandline = ((TextBox)sender).Text;
            currentConnectionBasedOn();
        }

        /// <summary>
        /// The box is multiline with AcceptsReturn, so without this Enter would insert a line
        /// break.
        /// </summary>
        private void tbCCL_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
                e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Runs on focus loss, so leaving an empty box also warns, since verifyPath rejects empty
        /// text.
        /// </summary>
        private void tbCSVFile_Leave(object sender, EventArgs e)
        {
            if (!verifyPath(((TextBox)sender).Text))
            {
                MessageBox.Show(DataManager.Instance.ActiveDataSet.MLT.UpdateText("warningLocalPathNotRecomended"), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
