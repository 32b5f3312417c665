/*
 * A small dialog that asks for a workload name: the caller reads the public textBox1 after an OK
 * result, and every edit is filtered so the box never holds dots, spaces or more than 256
 * characters.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms.SubForms
{
    public partial class WorkloadName : Form
    {
        public WorkloadName()
        {
            InitializeComponent();
            // The title and both button captions are passed through the active data set's MLT, the
            // title keyed by the fixed form name.
            this.Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("frmWorkloadName");
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnNoWorkloadName, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnOkWorkloadName, this);
        }

        private void btnOkWorkloadName_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnNoWorkloadName_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        string _filterRegexPattern = "\\.";

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            string text = textBox1.Text;
            // Forbid the workload name from containing dots or spaces
            string newText = Regex.Replace(textBox1.Text, _filterRegexPattern, "");
            newText = Regex.Replace(newText, " ", "");

            // Forbid the workload name from exceeding 256 characters
            if (newText.Length > 256)
            {
                newText = newText.Substring(0, 256);
            }
         
            // Carref keeps the cursor in place after an illegal character is filtered out.
            int carref = textBox1.SelectionStart;
            int carrlen = textBox1.SelectionLength;

            // Assigning Text resets the caret, so the saved position is restored below, stepped
            // back one when filtering shortened the text; e.g. typing a dot between a and b gives
            // "a.b" with caret 2, the result "ab" has length 2, and the caret becomes 1, between a
            // and b again.
            if ((text.Length != newText.Length) && (carref <= newText.Length) && (carref > 0))
            {
               
                carref--;

            }

            textBox1.Text = newText;

            textBox1.SelectionStart = carref;
            textBox1.SelectionLength = carrlen;
        }
    }
}
