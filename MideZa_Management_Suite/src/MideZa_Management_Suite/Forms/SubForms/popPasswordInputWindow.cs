/*
 * A modal prompt that takes a password twice and returns it through Password with an OK result
 * only when both entries are equal; edits and leaving the retype box keep the Save button and the
 * red mismatch label in step with that comparison.
 */
using System;
using System.Windows.Forms;

namespace MideZa_Management_Suite.Forms.SubForms
{
    public partial class popPasswordInputWindow : Form
    {
        public popPasswordInputWindow()
        {
            InitializeComponent();
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        public bool CommandLine
        {
            get { return _cl; }
            set { _cl = value; }
        }

        private string _password;
        private bool _cl = false;

        private void button1_Click(object sender, EventArgs e)
        {
            // A mismatch leaves the dialog open with no result; two empty boxes count as equal.
            if (mtbPassword.Text.Equals(mtbRetype.Text))
            {
                Password = mtbPassword.Text;
                btnSave.Enabled = true;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void maskedTextBox2_Leave(object sender, EventArgs e)
        {
            if (mtbPassword.Text.Equals(mtbRetype.Text))
            {
                btnSave.Enabled = true;
                label1.Visible = false;
            }
            else
            {
                label1.Visible = true;
                btnSave.Enabled = false;
            }
        }

        private void cbCommandLine_CheckedChanged(object sender, EventArgs e)
        {
            // The cast assumes the sender is a CheckBox; here it is wired only to cbCommandLine.
            CheckBox cb = sender as CheckBox;
            CommandLine = cb.Checked;
        }

        private void mtbPassword_TextChanged(object sender, EventArgs e)
        {
            // Both text boxes raise this handler, so a keystroke in either one rechecks the pair.
            if (mtbPassword.Text.Equals(mtbRetype.Text))
            {
                btnSave.Enabled = true;
                label1.Visible = false;
            }
            else
            {
                label1.Visible = true;
                btnSave.Enabled = false;
            }
        }
    }
}
