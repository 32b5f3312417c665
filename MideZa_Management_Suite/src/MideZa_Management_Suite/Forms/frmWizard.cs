using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms
{
    /// <summary>
    /// Hosts a wizard: the step list (WizardControl) on the left and the active step's page in
    /// pnlStep, so a page finds this form as Parent.Parent. Step numbers are 1-based, as in
    /// WizardControl.ActiveStep. Ends with OK from Finish on the last step.
    /// </summary>
    public class frmWizard : Form
    {
        private WizardControl wcSteps;
        private Panel pnlStep;
        private Label lblHeader;
        private FlatButton btnBack;
        private FlatButton btnNext;
        private FlatButton btnFinish;
        private FlatButton btnCancel;

        /// <summary>
        /// The check box shown under each visited step, keyed by step number; a step shows its own
        /// only after EnableCheckbox.
        /// </summary>
        public Dictionary<int, CheckBox> CheckBoxStatus = new Dictionary<int, CheckBox>();

        public List<WizardStep> WizardSteps
        {
            get { return wcSteps.WizardSteps; }
        }

        public frmWizard(string mltKey)
        {
            InitializeComponent();
            this.Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText(mltKey);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnBack, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnNext, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnFinish, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnCancel, this);
        }

        private WizardStep ActiveWizardStep
        {
            get { return WizardSteps[wcSteps.ActiveStep - 1]; }
        }

        public void StepDone()
        {
            ActiveWizardStep.Done = true;
            EnableNext();
        }

        public void StepNotDone()
        {
            ActiveWizardStep.Done = false;
            DisableNext();
        }

        public void EnableNext()
        {
            btnNext.Enabled = wcSteps.ActiveStep < WizardSteps.Count;
        }

        public void DisableNext()
        {
            btnNext.Enabled = false;
        }

        public void EnableCheckbox(string text, bool check)
        {
            CheckBox cb = CheckBoxStatus[wcSteps.ActiveStep];
            cb.Text = text;
            cb.Checked = check;
            cb.Visible = true;
        }

        public int GetStepCount()
        {
            return WizardSteps.Count;
        }

        /// <summary>
        /// Removes step number <paramref name="step"/>; a number past the last step is ignored.
        /// </summary>
        public void RemoveStep(int step)
        {
            if (step < 1 || step > WizardSteps.Count)
                return;

            WizardForm page = WizardSteps[step - 1].LoadForm;
            if (page.Parent == pnlStep)
                pnlStep.Controls.Remove(page);
            WizardSteps.RemoveAt(step - 1);
            wcSteps.PerformLayout();
            btnFinish.Enabled = wcSteps.ActiveStep == WizardSteps.Count;
        }

        public void AddStep(string header, string display, WizardForm page, bool enabled, bool isDefault)
        {
            WizardSteps.Add(new WizardStep(header, display, page, enabled, isDefault));
            wcSteps.PerformLayout();
            btnFinish.Enabled = wcSteps.ActiveStep == WizardSteps.Count;
        }

        private void frmWizard_Load(object sender, EventArgs e)
        {
            // The step list picks its default step while laying out; without one the wizard
            // starts at the first step.
            wcSteps.PerformLayout();
            if (wcSteps.ActiveStep == 0 && WizardSteps.Count > 0)
                wcSteps.ActiveStep = 1;
        }

        private void wcSteps_WizardBeforeStepChanged(object sender, int CurrentStep, int NewStep)
        {
            if (CurrentStep > 0 && CurrentStep <= WizardSteps.Count)
            {
                WizardForm page = WizardSteps[CurrentStep - 1].LoadForm;
                page.UnloadStep();
                page.Hide();
            }
        }

        private void wcSteps_WizardStepChanged(object sender)
        {
            int step = wcSteps.ActiveStep;
            WizardStep wizardStep = ActiveWizardStep;

            lblHeader.Text = wizardStep.Header;
            btnBack.Enabled = step > 1;
            btnFinish.Enabled = step == WizardSteps.Count;
            if (wizardStep.Done)
                EnableNext();
            else
                DisableNext();

            foreach (CheckBox cb in CheckBoxStatus.Values)
                cb.Visible = false;
            if (!CheckBoxStatus.ContainsKey(step))
            {
                CheckBox cb = new CheckBox();
                cb.AutoSize = true;
                cb.Font = new System.Drawing.Font("Segoe UI", 8F);
                cb.Location = new System.Drawing.Point(12, 418);
                cb.Name = "cbWizardStep" + step;
                cb.Visible = false;
                Controls.Add(cb);
                CheckBoxStatus.Add(step, cb);
            }
            else if (CheckBoxStatus[step].Text != "")
            {
                CheckBoxStatus[step].Visible = true;
            }

            // Embeds the page the same way FormMain embeds a sub page.
            WizardForm page = wizardStep.LoadForm;
            if (page.Parent != pnlStep)
            {
                page.TopLevel = false;
                page.FormBorderStyle = FormBorderStyle.None;
                page.Dock = DockStyle.Fill;
                pnlStep.Controls.Add(page);
            }
            page.Show();
            page.BringToFront();
            page.LoadStep();
            wizardStep.ActionPostChanging();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (ActiveWizardStep.Next())
                wcSteps.Next();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            wcSteps.Previous();
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            if (ActiveWizardStep.Next())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void frmWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (wcSteps.ActiveStep > 0 && wcSteps.ActiveStep <= WizardSteps.Count)
                ActiveWizardStep.LoadForm.UnloadStep();
        }

        private void InitializeComponent()
        {
            this.wcSteps = new Login.ControlLibrary.Controls.WizardControl();
            this.pnlStep = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.btnBack = new Login.ControlLibrary.Controls.FlatButton();
            this.btnNext = new Login.ControlLibrary.Controls.FlatButton();
            this.btnFinish = new Login.ControlLibrary.Controls.FlatButton();
            this.btnCancel = new Login.ControlLibrary.Controls.FlatButton();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblHeader.ForeColor = System.Drawing.Color.FromArgb(0, 116, 169);
            this.lblHeader.Location = new System.Drawing.Point(220, 10);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(513, 25);
            // 
            // wcSteps
            // 
            this.wcSteps.Location = new System.Drawing.Point(0, 40);
            this.wcSteps.Name = "wcSteps";
            this.wcSteps.Size = new System.Drawing.Size(208, 355);
            this.wcSteps.WizardStepChanged += new Login.ControlLibrary.Controls.WzrdEventHandler(this.wcSteps_WizardStepChanged);
            this.wcSteps.WizardBeforeStepChanged += new Login.ControlLibrary.Controls.WzrdEventHandlerID(this.wcSteps_WizardBeforeStepChanged);
            // 
            // pnlStep
            // 
            this.pnlStep.Location = new System.Drawing.Point(220, 40);
            this.pnlStep.Name = "pnlStep";
            this.pnlStep.Size = new System.Drawing.Size(513, 355);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(304, 410);
            this.btnBack.Name = "btnWizardBack";
            this.btnBack.Size = new System.Drawing.Size(102, 28);
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(412, 410);
            this.btnNext.Name = "btnWizardNext";
            this.btnNext.Size = new System.Drawing.Size(102, 28);
            this.btnNext.Text = "Next";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(520, 410);
            this.btnFinish.Name = "btnWizardFinish";
            this.btnFinish.Size = new System.Drawing.Size(102, 28);
            this.btnFinish.Text = "Finish";
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(628, 410);
            this.btnCancel.Name = "btnWizardCancel";
            this.btnCancel.Size = new System.Drawing.Size(102, 28);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(745, 450);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.wcSteps);
            this.Controls.Add(this.pnlStep);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmWizard_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWizard_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
