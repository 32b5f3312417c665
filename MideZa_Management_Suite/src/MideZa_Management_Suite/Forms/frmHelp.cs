using System;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms
{
    /// <summary>
    /// The Help dialog: the product name and version, and where the share and licence are set.
    /// </summary>
    public class frmHelp : Form
    {
        private FormattedLabel lblHelpTitle;
        private FormattedLabel lblHelpText;
        private FlatButton btnHelpOk;

        public frmHelp()
        {
            lblHelpTitle = new FormattedLabel { AutoSize = true, Font = new System.Drawing.Font("Segoe UI", 12F), Location = new System.Drawing.Point(12, 12), Name = "lblHelpTitle", Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("mainTitle") + " " + Application.ProductVersion };
            lblHelpText = new FormattedLabel { AutoSize = false, Font = new System.Drawing.Font("Segoe UI", 8F), Location = new System.Drawing.Point(12, 45), Name = "lblHelpText", Size = new System.Drawing.Size(400, 90), Text = "Work through the menu from top to bottom: set up the infrastructure, the workload and the test, then start the test and watch it on the dashboard. The share and the licence are set under Settings." };
            btnHelpOk = new FlatButton { DialogResult = DialogResult.OK, Location = new System.Drawing.Point(310, 145), Name = "btnHelpOk", Size = new System.Drawing.Size(102, 28), Text = "OK" };
            Controls.Add(lblHelpTitle);
            Controls.Add(lblHelpText);
            Controls.Add(btnHelpOk);
            AcceptButton = btnHelpOk;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(425, 185);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmHelp";
            Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("smiHelp");
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblHelpText);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnHelpOk, this);
        }
    }
}
