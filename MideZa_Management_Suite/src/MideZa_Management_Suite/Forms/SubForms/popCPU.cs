/*
 * Collects a host count, a CPU count, a core count and a hyper-threading flag in a fixed dialog,
 * and exposes those four controls as public fields. The constructor builds the layout, replaces
 * placeholder texts through the active data set's MLT object and opens the hosts field. One
 * ValueChanged handler, wired to all three number boxes, re-checks the whole chain on every change
 * and disables and zeroes each field below a zero value. OK and Cancel only set DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Login.Libraries.VSIRoamingData;
using Login.ControlLibrary.Controls;

namespace MideZa_Management_Suite.Forms.SubForms
{
    /// <summary>
    /// Dialog for host, CPU and core counts plus hyper-threading; each field unlocks only once the
    /// one before it is above zero.
    /// </summary>
    public class popCPU : Form
    {
        private FlatButton btnPopUpCPU_OK;
        private FlatButton btnPopUpCPU_Cancel;
        /// <summary>
        /// Public, like the other number boxes and the checkbox, so the entered value can be read
        /// from outside the form.
        /// </summary>
        public NumericUpDown nudNumberOfCPU;
        private FormattedLabel lblPopUpCPUText;
        public NumericUpDown nudNumberOfCores;
        private FormattedLabel lblPopUpCoresText;
        public NumericUpDown nudNumberOfHosts;
        private FormattedLabel lblPopUpHostsText;
        public CheckBox cbHyperThreading;
        private IContainer components = null;

        public popCPU()
        {
            InitializeComponent();

            // Localised text is applied after InitializeComponent, so the designer placeholder
            // strings are overwritten here.
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnPopUpCPU_OK, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnPopUpCPU_Cancel, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblPopUpCPUText, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblPopUpCoresText, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblPopUpHostsText, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(cbHyperThreading, this);

            // The title is looked up by key, unlike the calls above, which pass a control.
            this.Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("popCPUTitle");
            // Hosts starts disabled in the designer and is enabled here, so it is the only field
            // usable when the dialog opens.
            this.nudNumberOfHosts.Enabled = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog and reports OK; no field
            // values are checked first.
            this.DialogResult = DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Shared ValueChanged handler for hosts, CPUs and cores. Zeroing a later field raises this
        /// handler again, which repeats the cascade harmlessly.
        /// </summary>
        private void nudNumberOfHosts_ValueChanged(object sender, EventArgs e)
        {
            // With hosts at 0, everything below is cleared so no CPU, core or hyper-threading
            // value survives without a host count.
            if (nudNumberOfHosts.Value > 0)
            {
                nudNumberOfCPU.Enabled = true;
            }
            else
            {
                nudNumberOfCPU.Enabled = false;
                // Example: hosts 3, CPUs 2, cores 4, box ticked; setting hosts to 0 disables and
                // zeroes CPUs and cores and unticks the box in this one pass.
                nudNumberOfCPU.Value = 0;
                nudNumberOfCores.Enabled = false;
                nudNumberOfCores.Value = 0;
                cbHyperThreading.Enabled = false;
                cbHyperThreading.Checked = false;
            }

            // Evaluated after the hosts step, so a CPU value just reset to 0 above also locks and
            // clears cores and hyper-threading.
            if (nudNumberOfCPU.Value > 0)
            {
                // Only enabled here, so a core value set earlier is kept while CPUs stay above 0.
                nudNumberOfCores.Enabled = true;
            }
            else
            {
                nudNumberOfCores.Enabled = false;
                nudNumberOfCores.Value = 0;
                cbHyperThreading.Enabled = false;
                cbHyperThreading.Checked = false;
            }

            // Hyper-threading can only be ticked while cores is above 0; otherwise it is unticked.
            if (nudNumberOfCores.Value > 0)
            {
                cbHyperThreading.Enabled = true;
            }
            else
            {
                cbHyperThreading.Enabled = false;
                cbHyperThreading.Checked = false;
            }
        }

        /// <summary>
        /// Releases the components container only on an explicit dispose, then lets the base Form
        /// dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each number box gets Maximum int.MaxValue, the decimal built from { int.MaxValue, 0, 0,
        /// 0 }, and keeps the default minimum of 0, so the handler's &gt; 0 tests mean at least 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPopUpCPU_OK = new FlatButton();
            this.btnPopUpCPU_Cancel = new FlatButton();
            this.nudNumberOfCPU = new NumericUpDown();
            this.lblPopUpCPUText = new FormattedLabel();
            this.nudNumberOfCores = new NumericUpDown();
            this.lblPopUpCoresText = new FormattedLabel();
            this.nudNumberOfHosts = new NumericUpDown();
            this.lblPopUpHostsText = new FormattedLabel();
            this.cbHyperThreading = new CheckBox();
            ((ISupportInitialize)(this.nudNumberOfCPU)).BeginInit();
            ((ISupportInitialize)(this.nudNumberOfCores)).BeginInit();
            ((ISupportInitialize)(this.nudNumberOfHosts)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPopUpCPU_OK
            // 
            this.btnPopUpCPU_OK.ForeColor = Color.FromArgb(204, 204, 204);
            this.btnPopUpCPU_OK.Location = new Point(190, 201);
            this.btnPopUpCPU_OK.Name = "btnPopUpCPU_OK";
            this.btnPopUpCPU_OK.Size = new Size(75, 23);
            this.btnPopUpCPU_OK.TabIndex = 8;
            this.btnPopUpCPU_OK.Text = "btnPopUpCPU_OK";
            this.btnPopUpCPU_OK.UseVisualStyleBackColor = true;
            this.btnPopUpCPU_OK.Click += new EventHandler(this.button1_Click);
            // 
            // btnPopUpCPU_Cancel
            // 
            this.btnPopUpCPU_Cancel.ForeColor = Color.FromArgb(204, 204, 204);
            this.btnPopUpCPU_Cancel.Location = new Point(271, 201);
            this.btnPopUpCPU_Cancel.Name = "btnPopUpCPU_Cancel";
            this.btnPopUpCPU_Cancel.Size = new Size(75, 23);
            this.btnPopUpCPU_Cancel.TabIndex = 9;
            this.btnPopUpCPU_Cancel.Text = "btnPopUpCPU_Cancel";
            this.btnPopUpCPU_Cancel.UseVisualStyleBackColor = true;
            this.btnPopUpCPU_Cancel.Click += new EventHandler(this.button2_Click);
            // 
            // nudNumberOfCPU
            // 
            this.nudNumberOfCPU.Enabled = false;
            this.nudNumberOfCPU.Location = new Point(12, 84);
            this.nudNumberOfCPU.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.nudNumberOfCPU.Name = "nudNumberOfCPU";
            this.nudNumberOfCPU.Size = new Size(211, 20);
            this.nudNumberOfCPU.TabIndex = 4;
            this.nudNumberOfCPU.ValueChanged += new EventHandler(this.nudNumberOfHosts_ValueChanged);
            // 
            // lblPopUpCPUText
            // 
            this.lblPopUpCPUText.AutoSize = true;
            this.lblPopUpCPUText.Font = new Font("Segoe UI", 8F);
            this.lblPopUpCPUText.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblPopUpCPUText.Location = new Point(9, 63);
            this.lblPopUpCPUText.Margin = new Padding(0, 5, 0, 5);
            this.lblPopUpCPUText.Name = "lblPopUpCPUText";
            this.lblPopUpCPUText.Size = new Size(96, 13);
            this.lblPopUpCPUText.TabIndex = 3;
            this.lblPopUpCPUText.Text = "lblPopUpCPUText";
            // 
            // nudNumberOfCores
            // 
            this.nudNumberOfCores.Enabled = false;
            this.nudNumberOfCores.Location = new Point(12, 133);
            this.nudNumberOfCores.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.nudNumberOfCores.Name = "nudNumberOfCores";
            this.nudNumberOfCores.Size = new Size(211, 20);
            this.nudNumberOfCores.TabIndex = 6;
            this.nudNumberOfCores.ValueChanged += new EventHandler(this.nudNumberOfHosts_ValueChanged);
            // 
            // lblPopUpCoresText
            // 
            this.lblPopUpCoresText.AutoSize = true;
            this.lblPopUpCoresText.Font = new Font("Segoe UI", 8F);
            this.lblPopUpCoresText.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblPopUpCoresText.Location = new Point(9, 112);
            this.lblPopUpCoresText.Margin = new Padding(0, 5, 0, 5);
            this.lblPopUpCoresText.Name = "lblPopUpCoresText";
            this.lblPopUpCoresText.Size = new Size(104, 13);
            this.lblPopUpCoresText.TabIndex = 5;
            this.lblPopUpCoresText.Text = "lblPopUpCoresText";
            // 
            // nudNumberOfHosts
            // 
            this.nudNumberOfHosts.Enabled = false;
            this.nudNumberOfHosts.Location = new Point(12, 35);
            this.nudNumberOfHosts.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.nudNumberOfHosts.Name = "nudNumberOfHosts";
            this.nudNumberOfHosts.Size = new Size(211, 20);
            this.nudNumberOfHosts.TabIndex = 2;
            this.nudNumberOfHosts.ValueChanged += new EventHandler(this.nudNumberOfHosts_ValueChanged);
            // 
            // lblPopUpHostsText
            // 
            this.lblPopUpHostsText.AutoSize = true;
            this.lblPopUpHostsText.Font = new Font("Segoe UI", 8F);
            this.lblPopUpHostsText.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblPopUpHostsText.Location = new Point(9, 14);
            this.lblPopUpHostsText.Margin = new Padding(0, 5, 0, 5);
            this.lblPopUpHostsText.Name = "lblPopUpHostsText";
            this.lblPopUpHostsText.Size = new Size(104, 13);
            this.lblPopUpHostsText.TabIndex = 1;
            this.lblPopUpHostsText.Text = "lblPopUpHostsText";
            // 
            // cbHyperThreading
            // 
            this.cbHyperThreading.AutoSize = true;
            this.cbHyperThreading.Enabled = false;
            this.cbHyperThreading.Location = new Point(12, 159);
            this.cbHyperThreading.Name = "cbHyperThreading";
            this.cbHyperThreading.Size = new Size(114, 17);
            this.cbHyperThreading.TabIndex = 7;
            this.cbHyperThreading.Text = "cbHyperThreading";
            this.cbHyperThreading.UseVisualStyleBackColor = true;
            // 
            // popCPU
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(354, 232);
            this.Controls.Add(this.cbHyperThreading);
            this.Controls.Add(this.lblPopUpHostsText);
            this.Controls.Add(this.lblPopUpCoresText);
            this.Controls.Add(this.lblPopUpCPUText);
            this.Controls.Add(this.nudNumberOfHosts);
            this.Controls.Add(this.nudNumberOfCores);
            this.Controls.Add(this.nudNumberOfCPU);
            this.Controls.Add(this.btnPopUpCPU_Cancel);
            this.Controls.Add(this.btnPopUpCPU_OK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "popCPU";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((ISupportInitialize)(this.nudNumberOfCPU)).EndInit();
            ((ISupportInitialize)(this.nudNumberOfCores)).EndInit();
            ((ISupportInitialize)(this.nudNumberOfHosts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
