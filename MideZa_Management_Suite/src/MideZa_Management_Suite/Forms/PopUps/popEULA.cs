using System;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms.PopUps
{
    /// <summary>
    /// The licence agreement, shown at start while VSI.ini holds EULAAgreed=0. Accepting stores
    /// EULAAgreed=1 (the console refuses to run without it); declining ends the program.
    /// </summary>
    public class popEULA : Form
    {
        private TextBox tbEULA;
        private FlatButton btnEULAAccept;
        private FlatButton btnEULADecline;

        public popEULA()
        {
            tbEULA = new TextBox { Location = new System.Drawing.Point(12, 12), Multiline = true, Name = "tbEULA", ReadOnly = true, ScrollBars = ScrollBars.Vertical, Size = new System.Drawing.Size(460, 260), Text = "End user licence agreement: use of this software is subject to the licence agreement supplied with your licence. Accept it to continue." };
            btnEULAAccept = new FlatButton { Location = new System.Drawing.Point(262, 285), Name = "btnEULAAccept", Size = new System.Drawing.Size(102, 28), Text = "Accept" };
            btnEULADecline = new FlatButton { Location = new System.Drawing.Point(370, 285), Name = "btnEULADecline", Size = new System.Drawing.Size(102, 28), Text = "Decline" };
            btnEULAAccept.Click += new EventHandler(btnEULAAccept_Click);
            btnEULADecline.Click += new EventHandler(btnEULADecline_Click);
            Controls.Add(tbEULA);
            Controls.Add(btnEULAAccept);
            Controls.Add(btnEULADecline);
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(484, 325);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "popEULA";
            Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("popEULATitle");
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(tbEULA);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnEULAAccept, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnEULADecline, this);
        }

        private void btnEULAAccept_Click(object sender, EventArgs e)
        {
            DataManager.Instance.ActiveDataSet.ApplicationSettings.SaveSettings("EULAAgreed", 1);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnEULADecline_Click(object sender, EventArgs e)
        {
            Environment.Exit(0);
        }
    }
}
