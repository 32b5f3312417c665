using System;
using System.IO;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms.PopUps
{
    /// <summary>
    /// Lists the profiles saved on the share (the folders under _VSI_Profiles); the caller reads
    /// SelectedProfile after OK.
    /// </summary>
    public class LoadProfile : Form
    {
        private ListBox lbProfiles;
        private FlatButton btnLoadProfileOk;
        private FlatButton btnLoadProfileCancel;

        public string SelectedProfile
        {
            get { return lbProfiles.SelectedItem == null ? "" : lbProfiles.SelectedItem.ToString(); }
        }

        public LoadProfile()
        {
            lbProfiles = new ListBox { Location = new System.Drawing.Point(12, 12), Name = "lbProfiles", Size = new System.Drawing.Size(310, 160) };
            btnLoadProfileOk = new FlatButton { Enabled = false, Location = new System.Drawing.Point(112, 180), Name = "btnLoadProfileOk", Size = new System.Drawing.Size(102, 28), Text = "Load" };
            btnLoadProfileCancel = new FlatButton { DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(220, 180), Name = "btnLoadProfileCancel", Size = new System.Drawing.Size(102, 28), Text = "Cancel" };
            lbProfiles.SelectedIndexChanged += new EventHandler(lbProfiles_SelectedIndexChanged);
            lbProfiles.DoubleClick += new EventHandler(btnLoadProfileOk_Click);
            btnLoadProfileOk.Click += new EventHandler(btnLoadProfileOk_Click);
            Controls.Add(lbProfiles);
            Controls.Add(btnLoadProfileOk);
            Controls.Add(btnLoadProfileCancel);
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(335, 220);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LoadProfile";
            Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("smiLoadProfile");
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnLoadProfileOk, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnLoadProfileCancel, this);

            string profiles = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles";
            if (Directory.Exists(profiles))
            {
                foreach (string dir in Directory.GetDirectories(profiles))
                    lbProfiles.Items.Add(Path.GetFileName(dir));
            }
        }

        private void lbProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnLoadProfileOk.Enabled = lbProfiles.SelectedIndex >= 0;
        }

        private void btnLoadProfileOk_Click(object sender, EventArgs e)
        {
            if (lbProfiles.SelectedIndex < 0)
                return;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
