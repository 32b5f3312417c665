/*
 * Edits three workload settings of the active data set in a fixed dialog: an Office version number
 * and the Office and system language strings. The constructor scans WorkloadSettings and copies
 * each matching setting's DefaultValue into its control, and the OK handler scans the same list
 * and writes the controls back into Value. A setting missing from the list leaves its control at
 * the designer value.
 */
using Login.Libraries.VSIRoamingData;
using Login.ControlLibrary.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MideZa_Management_Suite.Forms.PopUps
{
    /// <summary>
    /// Pop Ups.
    /// </summary>
    public class popMandatory : Form
    {
        private Label lblPopOfficeVersion;
        private Label lblPopOfficeLanguage;
        private TextBox tbPopOfficeLanguage;
        private Label lblPopSystemLanguage;
        private TextBox tbPopSystemLanguage;
        private NumericUpDown numericUpDown1;
        private FlatButton btnPopMandatoryOk;
        private FlatButton btnPopMandatoryCancel;
        private IContainer components = null;

        public popMandatory()
        {
            InitializeComponent();

            foreach (Libraries.DataTypes.JALDANIXSetting vs in DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings)
            {
                if (vs.ID.Equals("Office_version"))
                {
                    // int.Parse throws on non-numeric text, and NumericUpDown rejects values
                    // outside its 11 to 14 range, so a stored default of 15 throws here.
                    numericUpDown1.Value = int.Parse(vs.DefaultValue);
                }

                if (vs.ID.Equals("System_Language"))
                {
                    tbPopSystemLanguage.Text = vs.DefaultValue;
                }
                if (vs.ID.Equals("Office_Language"))
                {
                    tbPopOfficeLanguage.Text = vs.DefaultValue;
                }
            }
            // The title comes from the active data set's MLT lookup by key, not from the designer.
            this.Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("PopMandatoryTitle");
        }

        private void btnPopMandatoryOk_Click(object sender, EventArgs e)
        {
            foreach (Libraries.DataTypes.JALDANIXSetting vs in DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings)
            {
                if (vs.ID.Equals("Office_version"))
                {
                    // The cast stores a plain int rather than the control's decimal, so 13m is
                    // stored as 13.
                    vs.Value = (int)numericUpDown1.Value;
                }
                if (vs.ID.Equals("System_Language"))
                {
                    vs.Value = tbPopSystemLanguage.Text;
                }
                if (vs.ID.Equals("Office_Language"))
                {
                    vs.Value = tbPopOfficeLanguage.Text;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblPopOfficeVersion = new Label();
            this.lblPopOfficeLanguage = new Label();
            this.tbPopOfficeLanguage = new TextBox();
            this.lblPopSystemLanguage = new Label();
            this.tbPopSystemLanguage = new TextBox();
            this.numericUpDown1 = new NumericUpDown();
            this.btnPopMandatoryOk = new FlatButton();
            this.btnPopMandatoryCancel = new FlatButton();
            ((ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPopOfficeVersion
            // 
            this.lblPopOfficeVersion.AutoSize = true;
            this.lblPopOfficeVersion.Location = new Point(12, 15);
            this.lblPopOfficeVersion.Name = "lblPopOfficeVersion";
            this.lblPopOfficeVersion.Size = new Size(99, 13);
            this.lblPopOfficeVersion.TabIndex = 1;
            this.lblPopOfficeVersion.Text = "lblPopOfficeVersion";
            // 
            // lblPopOfficeLanguage
            // 
            this.lblPopOfficeLanguage.AutoSize = true;
            this.lblPopOfficeLanguage.Location = new Point(12, 41);
            this.lblPopOfficeLanguage.Name = "lblPopOfficeLanguage";
            this.lblPopOfficeLanguage.Size = new Size(112, 13);
            this.lblPopOfficeLanguage.TabIndex = 3;
            this.lblPopOfficeLanguage.Text = "lblPopOfficeLanguage";
            // 
            // tbPopOfficeLanguage
            // 
            this.tbPopOfficeLanguage.Location = new Point(192, 38);
            this.tbPopOfficeLanguage.Name = "tbPopOfficeLanguage";
            this.tbPopOfficeLanguage.Size = new Size(189, 20);
            this.tbPopOfficeLanguage.TabIndex = 4;
            // 
            // lblPopSystemLanguage
            // 
            this.lblPopSystemLanguage.AutoSize = true;
            this.lblPopSystemLanguage.Location = new Point(12, 67);
            this.lblPopSystemLanguage.Name = "lblPopSystemLanguage";
            this.lblPopSystemLanguage.Size = new Size(118, 13);
            this.lblPopSystemLanguage.TabIndex = 5;
            this.lblPopSystemLanguage.Text = "lblPopSystemLanguage";
            // 
            // tbPopSystemLanguage
            // 
            this.tbPopSystemLanguage.Location = new Point(192, 64);
            this.tbPopSystemLanguage.Name = "tbPopSystemLanguage";
            this.tbPopSystemLanguage.Size = new Size(189, 20);
            this.tbPopSystemLanguage.TabIndex = 6;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new Point(192, 12);
            this.numericUpDown1.Maximum = new decimal(new int[] { 14, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 11, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new Size(189, 20);
            this.numericUpDown1.TabIndex = 2;
            this.numericUpDown1.Value = new decimal(new int[] { 11, 0, 0, 0 });
            // 
            // btnPopMandatoryOk
            // 
            this.btnPopMandatoryOk.ForeColor = Color.FromArgb(204, 204, 204);
            this.btnPopMandatoryOk.Location = new Point(192, 106);
            this.btnPopMandatoryOk.Name = "btnPopMandatoryOk";
            this.btnPopMandatoryOk.Size = new Size(75, 23);
            this.btnPopMandatoryOk.TabIndex = 7;
            this.btnPopMandatoryOk.Text = "btnPopMandatoryOk";
            this.btnPopMandatoryOk.UseVisualStyleBackColor = true;
            this.btnPopMandatoryOk.Click += new EventHandler(this.btnPopMandatoryOk_Click);
            // 
            // btnPopMandatoryCancel
            // 
            this.btnPopMandatoryCancel.ForeColor = Color.FromArgb(204, 204, 204);
            this.btnPopMandatoryCancel.Location = new Point(306, 106);
            this.btnPopMandatoryCancel.Name = "btnPopMandatoryCancel";
            this.btnPopMandatoryCancel.Size = new Size(75, 23);
            this.btnPopMandatoryCancel.TabIndex = 8;
            this.btnPopMandatoryCancel.Text = "btnPopMandatoryCancel";
            this.btnPopMandatoryCancel.UseVisualStyleBackColor = true;
            // 
            // popMandatory
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(393, 141);
            this.Controls.Add(this.btnPopMandatoryCancel);
            this.Controls.Add(this.btnPopMandatoryOk);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.tbPopSystemLanguage);
            this.Controls.Add(this.tbPopOfficeLanguage);
            this.Controls.Add(this.lblPopSystemLanguage);
            this.Controls.Add(this.lblPopOfficeLanguage);
            this.Controls.Add(this.lblPopOfficeVersion);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "popMandatory";
            this.StartPosition = FormStartPosition.CenterParent;
            ((ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
