using System;
using System.IO;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms.SubForms
{
    /// <summary>
    /// Edits one workload script file; Save writes the text back (creating a new file), Cancel
    /// leaves the file as it was.
    /// </summary>
    public class WorkloadEditor : Form
    {
        private readonly string scriptFile;
        private TextBox tbScript;
        private FlatButton btnSaveWorkload;
        private FlatButton btnCancelWorkload;

        public WorkloadEditor(string scriptFile)
        {
            this.scriptFile = scriptFile;
            tbScript = new TextBox { AcceptsReturn = true, AcceptsTab = true, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, Font = new System.Drawing.Font("Consolas", 9F), Location = new System.Drawing.Point(12, 12), Multiline = true, Name = "tbScript", ScrollBars = ScrollBars.Both, Size = new System.Drawing.Size(660, 390), WordWrap = false };
            btnSaveWorkload = new FlatButton { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new System.Drawing.Point(462, 410), Name = "btnSaveWorkload", Size = new System.Drawing.Size(102, 28), Text = "Save" };
            btnCancelWorkload = new FlatButton { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(570, 410), Name = "btnCancelWorkload", Size = new System.Drawing.Size(102, 28), Text = "Cancel" };
            btnSaveWorkload.Click += new EventHandler(btnSaveWorkload_Click);
            Controls.Add(tbScript);
            Controls.Add(btnSaveWorkload);
            Controls.Add(btnCancelWorkload);
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(684, 450);
            Name = "WorkloadEditor";
            Text = Path.GetFileName(scriptFile);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnSaveWorkload, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnCancelWorkload, this);

            if (File.Exists(scriptFile))
                tbScript.Text = File.ReadAllText(scriptFile);
        }

        private void btnSaveWorkload_Click(object sender, EventArgs e)
        {
            File.WriteAllText(scriptFile, tbScript.Text);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
