/*
 * Final wizard step, which assembles the command line from the chosen definition file. It starts
 * from the template text read from the file and replaces each "{ID:n}" placeholder using the
 * settings collected on all XMLPage steps. Server, username, password and domain values are also
 * stored on the active data set's connection setup. ActionPostChanging does the work: it rereads
 * the file and finds the wizard through Parent.Parent, so the page must already be hosted in the
 * wizard.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Login.ControlLibrary.Controls;
using Login.Libraries.VSIRoamingData;
using Login.Libraries;
using Login.Libraries.DataTypes;

namespace MideZa_Management_Suite.Forms.Wizards.CLWizard
{
    public partial class frmCLWStepFinish : WizardForm
    {
        Dictionary<int, List<CLWizardSetting>> settings;
        CLXmlReader read;

        public frmWizard parentForm;
        string file;

        /// <summary>
        /// Holds the finished text shown in the text box, and stays empty until ActionPostChanging
        /// has run.
        /// </summary>
        public string commandLine = "";
        
        public frmCLWStepFinish(string file)
        {
            InitializeComponent();
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblCommandLineWizard, this);
            this.file = file;
        }

        private void drawPage()
        {
            // Starting from the template each time discards replacements made the last time the
            // step was entered.
            textBox1.Text = read.output;

            List<CLWizardSetting> allSettings = new List<CLWizardSetting>();
            // Gathers settings in step order from pages whose exact type is XMLPage.
            for (int i = 0; i < parentForm.WizardSteps.Count;i++)
            {
                if (parentForm.WizardSteps[i].LoadForm.GetType() == typeof(XMLPage))
                {
                    allSettings.AddRange((parentForm.WizardSteps[i].LoadForm as XMLPage).settings);
                }
            }

            foreach (CLWizardSetting set in allSettings)
            {
                // Mapped fields are matched case-insensitively. The placeholder becomes a marker
                // such as "{server}" followed by the CommandLineValue, while the raw value goes to
                // a temp field on the connection setup.
                if (set.ValueMapping.ToLower().Equals("server") && (set.Mandatory || set.used))
                {
                    textBox1.Text = textBox1.Text.Replace("{ID:" + set.ID + "}", "{server}" + set.CommandLineValue);
                    DataManager.Instance.ActiveDataSet.TestSetupConnection.sTempServer = set.setValue;
                }
                else if (set.ValueMapping.ToLower().Equals("username") && (set.Mandatory || set.used))
                {
                    textBox1.Text = textBox1.Text.Replace("{ID:" + set.ID + "}", "{username}" + set.CommandLineValue);
                    DataManager.Instance.ActiveDataSet.TestSetupConnection.sTempUserName = set.setValue;
                }
                else if (set.ValueMapping.ToLower().Equals("password") && (set.Mandatory || set.used))
                {
                    textBox1.Text = textBox1.Text.Replace("{ID:" + set.ID + "}", "{password}" + set.CommandLineValue);
                    DataManager.Instance.ActiveDataSet.TestSetupConnection.sTempPassword = set.setValue;
                }
                else if (set.ValueMapping.ToLower().Equals("domain") && (set.Mandatory || set.used))
                {
                    textBox1.Text = textBox1.Text.Replace("{ID:" + set.ID + "}", "{domain}" + set.CommandLineValue);
                    DataManager.Instance.ActiveDataSet.TestSetupConnection.sTempDomain = set.setValue;
                }
                else if (set.Mandatory)
                {
                    // Mandatory unmapped settings insert their value directly, and
                    // CommandLineValue is not used.
                    textBox1.Text = textBox1.Text.Replace("{ID:" + set.ID + "}", set.setValue);
                }
                else if (set.used)
                {
                    // Inserts the option text, then fills its "{FieldValue}". Example: "-port
                    // {FieldValue}" with value 8080 gives "-port 8080".
                    textBox1.Text = textBox1.Text.Replace("{ID:" + set.ID + "}", set.CommandLineValue);
                    // Replace works on the whole text, so this must directly follow the insertion
                    // above. Otherwise a later setting's "{FieldValue}" would take this value.
                    textBox1.Text = textBox1.Text.Replace("{FieldValue}", set.setValue);
                }
                else
                {
                    // Optional settings left unchecked drop their placeholder entirely.
                    textBox1.Text = textBox1.Text.Replace("{ID:" + set.ID + "}", "");
                }
            }
            commandLine = textBox1.Text;
        }

        public override void ActionPostChanging()
        {
            // The file is read again on each entry, so the template and settings come fresh from
            // disk.
            read = new CLXmlReader(file);
            settings = read.ReadCLWizardSetting();

            parentForm = (frmWizard)(Parent.Parent);

            drawPage();
        }

        private void frmCLWStepFinish_Shown(object sender, EventArgs e)
        {
        }
    }
}
