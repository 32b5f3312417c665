using System;
using System.IO;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms.PopUps
{
    /// <summary>
    /// Asks for the name of the profile to save; the caller reads ProfileName after OK. The name
    /// becomes a folder under _VSI_Profiles, so it must be a valid folder name.
    /// </summary>
    public class SaveProfile : Form
    {
        private FormattedLabel lblProfileName;
        private TextBox tbProfileName;
        private FlatButton btnSaveProfileOk;
        private FlatButton btnSaveProfileCancel;

        public string ProfileName
        {
            get { return tbProfileName.Text.Trim(); }
        }

        public SaveProfile()
        {
            lblProfileName = new FormattedLabel { AutoSize = true, Font = new System.Drawing.Font("Segoe UI", 8F), Location = new System.Drawing.Point(12, 15), Name = "lblProfileName", Text = "Profile name" };
            tbProfileName = new TextBox { Location = new System.Drawing.Point(110, 12), Name = "tbProfileName", Size = new System.Drawing.Size(210, 20) };
            btnSaveProfileOk = new FlatButton { Enabled = false, Location = new System.Drawing.Point(110, 45), Name = "btnSaveProfileOk", Size = new System.Drawing.Size(102, 28), Text = "Save" };
            btnSaveProfileCancel = new FlatButton { DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(218, 45), Name = "btnSaveProfileCancel", Size = new System.Drawing.Size(102, 28), Text = "Cancel" };
            tbProfileName.TextChanged += new EventHandler(tbProfileName_TextChanged);
            btnSaveProfileOk.Click += new EventHandler(btnSaveProfileOk_Click);
            Controls.Add(lblProfileName);
            Controls.Add(tbProfileName);
            Controls.Add(btnSaveProfileOk);
            Controls.Add(btnSaveProfileCancel);
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(335, 85);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SaveProfile";
            Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("smiSaveProfile");
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblProfileName);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnSaveProfileOk, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnSaveProfileCancel, this);
        }

        private void tbProfileName_TextChanged(object sender, EventArgs e)
        {
            btnSaveProfileOk.Enabled = ProfileName != "" && ProfileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && ProfileName.IndexOfAny(new char[] { '\\', '/', ':' }) < 0;
        }

        private void btnSaveProfileOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
