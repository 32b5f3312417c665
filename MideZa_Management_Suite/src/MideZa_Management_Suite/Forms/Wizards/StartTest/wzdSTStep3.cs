/*
 * A start-test wizard step for the launcher workflow settings. When the wizard raises
 * WizardStepLoaded, the step finds its host wizard, loads the launcher flow settings into the
 * active data set and copies them into the controls. Each change to the workflow checkbox, the
 * username, either password box or the resolution runs ValidateInput, which calls StepDone or
 * StepNotDone on the host wizard. On Next, ValidateOnNextPress writes the control values back to
 * the same WizardStartTest object and stores the disconnect flag in the ini file. It then backs up
 * the launcher settings file and saves the launcher flow settings.
 */
using Login.ControlLibrary.Controls;
using Login.Libraries.Management;
using Login.Libraries.Reader;
using Login.Libraries.VSIRoamingData;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MideZa_Management_Suite.Forms.Wizards.StartTest
{
    /// <summary>
    /// A borderless step form hosted inside a frmWizard two levels up its parent chain. All its
    /// data lives in DataManager.Instance.ActiveDataSet.WizardStartTest rather than in fields of
    /// its own.
    /// </summary>
    public class  wzdSTStep3 : WizardForm
    {
        #region Class variables

        /// <summary>
        /// Set when the step is loaded. ValidateInput calls StepDone or StepNotDone on it, so
        /// validation must not run before this is assigned.
        /// </summary>
        public frmWizard parentForm;

        #endregion

        #region Automatic generated

        private Label lblmaxConcurrent;
        /// <summary>
        /// Limited to whole numbers from 1 to 50, starting at 10. Its value goes to limitConcurrent
        /// as an int.
        /// </summary>
        private NumericUpDown nmMaxConcurrent;
        private TextBox txtLauncherPassword;
        private Label lblLauncherPassword;
        private TextBox txtLauncherUsername;
        private Label lblLauncherUsername;
        private CheckBox cbLauncherWorkflow;
        /// <summary>
        /// The repeat box, compared character for character with txtLauncherPassword in
        /// ValidateInput. Only the first box's text is saved.
        /// </summary>
        private TextBox txtLauncherPassword2;
        /// <summary>
        /// Written to the ini file as "1" only when it is both checked and enabled. Disabling the
        /// workflow therefore stores "0" even if the box is still ticked.
        /// </summary>
        private CheckBox cbDisconnect;
        private Label lblResolution;
        private Label label1;
        /// <summary>
        /// Its Text becomes launcherResolution, and it must be non-blank while the workflow is on.
        /// </summary>
        private ResolutionSelect resSelResolution;
        private IContainer components = null;

        #endregion

        #region Functions

        /// <summary>
        /// Builds the controls only; they get their data later, when the step-loaded event fires.
        /// </summary>
        public wzdSTStep3()
        {
            InitializeComponent();
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Step loaded: show the active data
        /// </summary>
        /// <param name="sender"></param>
        private void wzdSTStep3_WizardStepLoaded(object sender)
        {
            // Get parent
            parentForm = (frmWizard)Parent.Parent;

            // Make sure the settings are loaded
            DataManager.Instance.ActiveDataSet.WizardStartTest.LoadLauncherFlowSettings();

            // Fill data in form
            cbLauncherWorkflow.Checked = DataManager.Instance.ActiveDataSet.WizardStartTest.launcherWorkflow;
            // Both password boxes get the same stored value so that a saved password passes the
            // match check straight away.
            txtLauncherPassword.Text = DataManager.Instance.ActiveDataSet.WizardStartTest.launcherPassword;
            // Each Text assignment here raises TextChanged, which runs ValidateInput against
            // parentForm. That is why parentForm is assigned at the top of this handler.
            txtLauncherPassword2.Text = DataManager.Instance.ActiveDataSet.WizardStartTest.launcherPassword;
            // Loading a blank username leaves the step not done while the workflow box is checked.
            txtLauncherUsername.Text = DataManager.Instance.ActiveDataSet.WizardStartTest.launcherUsername;
            // The stored limit must lie within the spinner's range of 1 to 50. NumericUpDown
            // throws an ArgumentOutOfRangeException when given a value outside that range, for
            // example 0.
            nmMaxConcurrent.Value = (decimal)DataManager.Instance.ActiveDataSet.WizardStartTest.limitConcurrent;
            // The resolution selector's TextChanged is wired to the shared validation handler, so
            // this assignment can also validate again.
            resSelResolution.Text = DataManager.Instance.ActiveDataSet.WizardStartTest.launcherResolution;
            // cbDisconnect has no event handler, so loading it triggers no validation.
            cbDisconnect.Checked = DataManager.Instance.ActiveDataSet.WizardStartTest.launcherDisconnectAfterLaunch;

            // Fool validation
            ValidateInput();

            // Check if running mode is remote
            if (DataManager.Instance.ActiveDataSet.RunningMode == Login.Libraries.DataTypes.Enums.JALDANIXRunningMode.Remote)
            {
                // Suspend workflow
                cbLauncherWorkflow.Checked = false;
                // Disabling the checkbox in remote mode keeps the user from switching the workflow
                // back on. Setting Checked to false above fires CheckedChanged, which disables the
                // related fields and validates again.
                cbLauncherWorkflow.Enabled = false;
            }
        }

        /// <summary>
        /// Keeps every launcher field's Enabled state the same as the workflow checkbox. The
        /// designer disables all of them at start, and this handler is the only place they get
        /// enabled again.
        /// </summary>
        private void cbLauncherWorkflow_CheckedChanged(object sender, EventArgs e)
        {
            // Enable group box
            lblLauncherPassword.Enabled = cbLauncherWorkflow.Checked;
            // Every field and label follows the checkbox here, except label1, which keeps its
            // designer state.
            lblLauncherUsername.Enabled = cbLauncherWorkflow.Checked;
            lblmaxConcurrent.Enabled = cbLauncherWorkflow.Checked;
            lblResolution.Enabled = cbLauncherWorkflow.Checked;
            txtLauncherPassword.Enabled = cbLauncherWorkflow.Checked;
            txtLauncherPassword2.Enabled = cbLauncherWorkflow.Checked;
            txtLauncherUsername.Enabled = cbLauncherWorkflow.Checked;
            resSelResolution.Enabled = cbLauncherWorkflow.Checked;
            // Turning the workflow off disables cbDisconnect, and the ini write in
            // ValidateOnNextPress then stores "0" whatever the box shows.
            cbDisconnect.Enabled = cbLauncherWorkflow.Checked;
            nmMaxConcurrent.Enabled = cbLauncherWorkflow.Checked;

            // Change setting
            DataManager.Instance.ActiveDataSet.WizardStartTest.LauncherWorkflow = cbLauncherWorkflow.Checked;

            // Revalidate input
            ValidateInput();
        }

        /// <summary>
        /// Reads only the current control state and reports the result to the wizard; it stores
        /// nothing. Example: with the workflow unchecked the step is done even if every field is
        /// empty. With it checked, username "a", password "x", repeat "y" gives StepNotDone.
        /// </summary>
        private void ValidateInput()
        {
            // Make sure step is valid
            if (cbLauncherWorkflow.Checked == true)
            {
                // Launcher suite active
                if (txtLauncherUsername.Text.Trim() != "" && txtLauncherPassword.Text.Trim() != "" && resSelResolution.Text.Trim() != "")
                {
                    // Check passwords
                    if (txtLauncherPassword.Text == txtLauncherPassword2.Text)
                    {
                        // The step is done only when username, password and resolution are
                        // non-blank after trimming and both password boxes match exactly. The
                        // match check does not trim, so "abc" and "abc " count as different.
                        parentForm.StepDone();
                    }
                    else
                    {
                        // Passwords are not the same
                        parentForm.StepNotDone();
                    }
                }
                else
                {
                    // A required field is blank, so Next stays blocked.
                    parentForm.StepNotDone();
                }
            }
            else
            {
                // Launcher suite in active
                parentForm.StepDone();
            }
        }

        /// <summary>
        /// Both password boxes and the resolution selector share this handler, so any edit to one
        /// of them validates the step again.
        /// </summary>
        private void txtLauncherUsername_TextChanged(object sender, EventArgs e)
        {
            // Revalidate input
            ValidateInput();
        }

        /// <summary>
        /// Runs when Next is pressed and always returns true. The settings are saved, the
        /// disconnect flag is written, the launcher settings file is backed up and then the
        /// launcher flow settings are persisted, in that order.
        /// </summary>
        public override bool ValidateOnNextPress()
        {
            // Save data to singleton
            DataManager.Instance.ActiveDataSet.WizardStartTest.launcherWorkflow = cbLauncherWorkflow.Checked;
            // Saved exactly as typed. Trimming is used only for the blank check in ValidateInput,
            // so surrounding spaces are kept.
            DataManager.Instance.ActiveDataSet.WizardStartTest.launcherPassword = txtLauncherPassword.Text;
            DataManager.Instance.ActiveDataSet.WizardStartTest.launcherUsername = txtLauncherUsername.Text;
            // The cast drops no information because the spinner holds whole numbers, for example
            // 10 becomes 10.
            DataManager.Instance.ActiveDataSet.WizardStartTest.limitConcurrent = (int)nmMaxConcurrent.Value;
            DataManager.Instance.ActiveDataSet.WizardStartTest.launcherResolution = resSelResolution.Text;
            // Stored even when the checkbox is disabled. Only the ini value below takes the
            // Enabled state into account.
            DataManager.Instance.ActiveDataSet.WizardStartTest.launcherDisconnectAfterLaunch = cbDisconnect.Checked;

            // Save Disconnection Setting to JALDANIX.ini
            JALDANIXIniReader.WriteValue("Launcher", "TSDiscon", (cbDisconnect.Checked == true) && (cbDisconnect.Enabled == true)? "1" : "0", DataManager.Instance.ActiveDataSet.IniFile);

            // Copy the VSIlauncher.ini file to backup location for future reference
            FileRegistry registry = FileRegistry.Instance;
            // Yields the per-test record for the current test name; its LauncherIni path is where
            // the launcher settings file gets backed up.
            CurrentTest test = registry.CurrentTestLog(DataManager.Instance.ActiveDataSet.WizardStartTest.testName);

            // Copy the file
            if (File.Exists(registry.CurrentTest.LauncherIni) == true)
            {
                // Copy the file as well
                File.Copy(registry.CurrentTest.LauncherIni, test.LauncherIni, true);
            }

            // Save the settings
            DataManager.Instance.ActiveDataSet.WizardStartTest.SaveLauncherFlowSettings();

            // Nothing here rejects the step. Blocking Next is left to StepNotDone in
            // ValidateInput.
            return true;
        }

        #endregion

        /// <summary>
        /// components stays null because InitializeComponent adds nothing to it, so in practice
        /// only the base disposal runs.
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
        /// All launcher inputs and labels start disabled, leaving the workflow checkbox as the only
        /// active input until its handler runs. The spinner's Minimum, Maximum and Value are set
        /// between BeginInit and EndInit so they are applied as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblmaxConcurrent = new System.Windows.Forms.Label();
            this.nmMaxConcurrent = new System.Windows.Forms.NumericUpDown();
            this.txtLauncherPassword = new System.Windows.Forms.TextBox();
            this.lblLauncherPassword = new System.Windows.Forms.Label();
            this.txtLauncherUsername = new System.Windows.Forms.TextBox();
            this.lblLauncherUsername = new System.Windows.Forms.Label();
            this.cbLauncherWorkflow = new System.Windows.Forms.CheckBox();
            this.txtLauncherPassword2 = new System.Windows.Forms.TextBox();
            this.cbDisconnect = new System.Windows.Forms.CheckBox();
            this.lblResolution = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.resSelResolution = new Login.ControlLibrary.Controls.ResolutionSelect();
            ((System.ComponentModel.ISupportInitialize)(this.nmMaxConcurrent)).BeginInit();
            this.SuspendLayout();
            // 
            // lblmaxConcurrent
            // 
            this.lblmaxConcurrent.AutoSize = true;
            this.lblmaxConcurrent.Enabled = false;
            this.lblmaxConcurrent.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblmaxConcurrent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblmaxConcurrent.Location = new System.Drawing.Point(28, 149);
            this.lblmaxConcurrent.Name = "lblmaxConcurrent";
            this.lblmaxConcurrent.Size = new System.Drawing.Size(174, 13);
            this.lblmaxConcurrent.TabIndex = 8;
            this.lblmaxConcurrent.Text = "Maximum concurrent operations";
            // 
            // nmMaxConcurrent
            // 
            this.nmMaxConcurrent.Enabled = false;
            this.nmMaxConcurrent.Location = new System.Drawing.Point(218, 147);
            this.nmMaxConcurrent.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nmMaxConcurrent.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmMaxConcurrent.Name = "nmMaxConcurrent";
            this.nmMaxConcurrent.Size = new System.Drawing.Size(97, 20);
            this.nmMaxConcurrent.TabIndex = 9;
            this.nmMaxConcurrent.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // txtLauncherPassword
            // 
            this.txtLauncherPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLauncherPassword.Enabled = false;
            this.txtLauncherPassword.Location = new System.Drawing.Point(218, 75);
            this.txtLauncherPassword.Name = "txtLauncherPassword";
            this.txtLauncherPassword.Size = new System.Drawing.Size(259, 20);
            this.txtLauncherPassword.TabIndex = 5;
            this.txtLauncherPassword.UseSystemPasswordChar = true;
            this.txtLauncherPassword.TextChanged += new System.EventHandler(this.txtLauncherUsername_TextChanged);
            // 
            // lblLauncherPassword
            // 
            this.lblLauncherPassword.AutoSize = true;
            this.lblLauncherPassword.Enabled = false;
            this.lblLauncherPassword.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLauncherPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblLauncherPassword.Location = new System.Drawing.Point(28, 78);
            this.lblLauncherPassword.Name = "lblLauncherPassword";
            this.lblLauncherPassword.Size = new System.Drawing.Size(107, 13);
            this.lblLauncherPassword.TabIndex = 4;
            this.lblLauncherPassword.Text = "Launcher password";
            // 
            // txtLauncherUsername
            // 
            this.txtLauncherUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLauncherUsername.Enabled = false;
            this.txtLauncherUsername.Location = new System.Drawing.Point(218, 39);
            this.txtLauncherUsername.Name = "txtLauncherUsername";
            this.txtLauncherUsername.Size = new System.Drawing.Size(259, 20);
            this.txtLauncherUsername.TabIndex = 3;
            this.txtLauncherUsername.TextChanged += new System.EventHandler(this.txtLauncherUsername_TextChanged);
            // 
            // lblLauncherUsername
            // 
            this.lblLauncherUsername.AutoSize = true;
            this.lblLauncherUsername.Enabled = false;
            this.lblLauncherUsername.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLauncherUsername.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblLauncherUsername.Location = new System.Drawing.Point(28, 42);
            this.lblLauncherUsername.Name = "lblLauncherUsername";
            this.lblLauncherUsername.Size = new System.Drawing.Size(107, 13);
            this.lblLauncherUsername.TabIndex = 2;
            this.lblLauncherUsername.Text = "Launcher username";
            // 
            // cbLauncherWorkflow
            // 
            this.cbLauncherWorkflow.AutoSize = true;
            this.cbLauncherWorkflow.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbLauncherWorkflow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.cbLauncherWorkflow.Location = new System.Drawing.Point(12, 12);
            this.cbLauncherWorkflow.Name = "cbLauncherWorkflow";
            this.cbLauncherWorkflow.Size = new System.Drawing.Size(145, 17);
            this.cbLauncherWorkflow.TabIndex = 1;
            this.cbLauncherWorkflow.Text = "Use launcher workflow";
            this.cbLauncherWorkflow.UseVisualStyleBackColor = true;
            this.cbLauncherWorkflow.CheckedChanged += new System.EventHandler(this.cbLauncherWorkflow_CheckedChanged);
            // 
            // txtLauncherPassword2
            // 
            this.txtLauncherPassword2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLauncherPassword2.Enabled = false;
            this.txtLauncherPassword2.Location = new System.Drawing.Point(218, 111);
            this.txtLauncherPassword2.Name = "txtLauncherPassword2";
            this.txtLauncherPassword2.Size = new System.Drawing.Size(259, 20);
            this.txtLauncherPassword2.TabIndex = 7;
            this.txtLauncherPassword2.UseSystemPasswordChar = true;
            this.txtLauncherPassword2.TextChanged += new System.EventHandler(this.txtLauncherUsername_TextChanged);
            // 
            // cbDisconnect
            // 
            this.cbDisconnect.AutoSize = true;
            this.cbDisconnect.Enabled = false;
            this.cbDisconnect.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDisconnect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.cbDisconnect.Location = new System.Drawing.Point(31, 219);
            this.cbDisconnect.Name = "cbDisconnect";
            this.cbDisconnect.Size = new System.Drawing.Size(226, 17);
            this.cbDisconnect.TabIndex = 12;
            this.cbDisconnect.Text = "Disconnect from launcher after success";
            this.cbDisconnect.UseVisualStyleBackColor = true;
            // 
            // lblResolution
            // 
            this.lblResolution.AutoSize = true;
            this.lblResolution.Enabled = false;
            this.lblResolution.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResolution.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblResolution.Location = new System.Drawing.Point(28, 186);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(123, 13);
            this.lblResolution.TabIndex = 10;
            this.lblResolution.Text = "Connection resolution";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label1.Location = new System.Drawing.Point(28, 114);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Launcher password repeat";
            // 
            // resSelResolution
            // 
            this.resSelResolution.Enabled = false;
            this.resSelResolution.Location = new System.Drawing.Point(218, 183);
            this.resSelResolution.Name = "resSelResolution";
            this.resSelResolution.Size = new System.Drawing.Size(140, 22);
            this.resSelResolution.TabIndex = 11;
            this.resSelResolution.TextChanged += new System.EventHandler(this.txtLauncherUsername_TextChanged);
            // 
            // wzdSTStep3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(489, 314);
            this.Controls.Add(this.resSelResolution);
            this.Controls.Add(this.lblResolution);
            this.Controls.Add(this.cbDisconnect);
            this.Controls.Add(this.txtLauncherPassword2);
            this.Controls.Add(this.lblmaxConcurrent);
            this.Controls.Add(this.nmMaxConcurrent);
            this.Controls.Add(this.txtLauncherPassword);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblLauncherPassword);
            this.Controls.Add(this.txtLauncherUsername);
            this.Controls.Add(this.lblLauncherUsername);
            this.Controls.Add(this.cbLauncherWorkflow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "wzdSTStep3";
            this.Text = "wzdSTStep3";
            this.WizardStepLoaded += new Login.ControlLibrary.Controls.WizardForm.WizardStepLoadedHandler(this.wzdSTStep3_WizardStepLoaded);
            ((System.ComponentModel.ISupportInitialize)(this.nmMaxConcurrent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
