/*
 * Shows a home page of six step buttons and three labels, centred inside the host page. The
 * constructor builds the controls first, then passes each of the nine to the active data set's
 * MLT.UpdateElement with this page. Load and Resize re-centre the button panel. Each step button
 * sends its designer ButtonNumber to pressedMiddleButton, which sets ActiveIndexHash on the
 * FormMain three parents up. The launcher button first runs the launcher wizard, updates its Done
 * mark and saves the launchers, then navigates like the others.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Login.ControlLibrary.Controls;

using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms.SubForms
{
    public class subHome : AbstractSubForm
    {

        #region Designer things
        private Panel pnlButtons;

        private FormattedHeaderLabel lblHomeWelcome;
        private FormattedLabel lblHomeVSI;
        private FormattedLabel lblHomeUseButtons;

        /// <summary>
        /// Designer ButtonNumber values: SetupAD 1, AddLaunchers 2, AddDataServer 3, ConfigScenario
        /// 4, ConfigConnection 5, StartTest 6.
        /// </summary>
        private ActionButton btnConfigScenarioHome;
        private ActionButton btnStartTestHome;
        private ActionButton btnSetupADHome;
        private ActionButton btnAddLaunchersHome;
        private ActionButton btnAddDataServerHome;
        private ActionButton btnConfigConnectionHome;

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors

        public subHome()
        {
            // Must run first: the MLT updates below need the controls that InitializeComponent
            // creates.
            InitializeComponent();

            // A control added in the designer is only passed through UpdateElement if it also gets
            // a line here.
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.btnAddDataServerHome, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.btnStartTestHome, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.btnConfigScenarioHome, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.btnConfigConnectionHome, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.btnSetupADHome, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.btnAddLaunchersHome, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.lblHomeUseButtons, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.lblHomeWelcome, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.lblHomeVSI, this);
        }
        #endregion

        /// <summary>
        /// Re-centres on every resize so the buttons stay in the middle when the host resizes this
        /// page.
        /// </summary>
        private void subHome_Resize(object sender, EventArgs e)
        {
            CenterPanel();            
        }

        private void subHome_Load(object sender, EventArgs e)
        {
            // Centres once on Load, so the designer position (184, 22) does not stay in place
            // until the first resize.
            CenterPanel();
        }

        private void CenterPanel()
        {
            // Integer halving centres the panel. With an 806x609 client area and a 499x461 panel,
            // the location is (403-249, 304-230) = (154, 74).
            pnlButtons.Location = new Point(this.ClientRectangle.Width / 2 - pnlButtons.ClientRectangle.Width / 2, this.ClientRectangle.Height / 2 - pnlButtons.ClientRectangle.Height / 2);
        }

        private void btnAddLaunchers_Click(object sender, EventArgs e)
        {
            // The wizard runs before the Done check, so Done reflects the launcher list as it
            // stands after the wizard.
            LauncherWizard.LauncherWizardLaunch();

            // Zero launchers leaves Done false; one or more sets it true. The launchers are saved
            // in both cases.
            this.btnAddLaunchersHome.Done = DataManager.Instance.ActiveDataSet.DataLaunchers.LaunchersList.Count > 0;
            DataManager.Instance.ActiveDataSet.DataLaunchers.SaveLaunchers();
            // Repaints this page after the Done change.
            this.Invalidate();
        }

        /// <summary>
        /// The code argument is a button's ButtonNumber.
        /// </summary>
        private void pressedMiddleButton(int code)
        {            
            // Expects this page to sit exactly three parents below a FormMain. Any other nesting
            // makes this cast or the parent chain fail.
            FormMain dlg = (FormMain)(this.Parent.Parent.Parent);

            // ButtonNumber values 1-6 from the designer select the pages: 1-3 give 201-203, 4 and
            // 5 give 401 and 402, and 6 gives 500. Any other number falls back to 100.
            switch (code)
            {
                case 1:
                    dlg.ActiveIndexHash = 201;
                    break;
                case 2:
                    dlg.ActiveIndexHash = 202;
                    break;
                case 3:
                    dlg.ActiveIndexHash = 203;
                    break;
                case 4:
                    dlg.ActiveIndexHash = 401;
                    break;
                case 5:
                    dlg.ActiveIndexHash = 402;
                    break;
                case 6:
                    dlg.ActiveIndexHash = 500;
                    break;
                default:
                    dlg.ActiveIndexHash = 100;
                    break;
            }
        }

        /// <summary>
        /// Shared by all six step buttons. The sender must be an ActionButton.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            // For btnAddLaunchersHome this runs after btnAddLaunchers_Click, because that handler
            // is subscribed first, so the wizard and save finish before ActiveIndexHash becomes
            // 202.
            pressedMiddleButton(((ActionButton)sender).ButtonNumber);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Only runs when disposing is true, not from a finalizer.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the panel and the page while controls are added, then resumed
        /// once, so layout is not recalculated after each control.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnAddDataServerHome = new Login.ControlLibrary.Controls.ActionButton();
            this.btnStartTestHome = new Login.ControlLibrary.Controls.ActionButton();
            this.btnConfigScenarioHome = new Login.ControlLibrary.Controls.ActionButton();
            this.btnConfigConnectionHome = new Login.ControlLibrary.Controls.ActionButton();
            this.btnSetupADHome = new Login.ControlLibrary.Controls.ActionButton();
            this.btnAddLaunchersHome = new Login.ControlLibrary.Controls.ActionButton();
            this.lblHomeUseButtons = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblHomeWelcome = new Login.ControlLibrary.Controls.FormattedHeaderLabel();
            this.lblHomeVSI = new Login.ControlLibrary.Controls.FormattedLabel();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnAddDataServerHome);
            this.pnlButtons.Controls.Add(this.btnStartTestHome);
            this.pnlButtons.Controls.Add(this.btnConfigScenarioHome);
            this.pnlButtons.Controls.Add(this.btnConfigConnectionHome);
            this.pnlButtons.Controls.Add(this.btnSetupADHome);
            this.pnlButtons.Controls.Add(this.btnAddLaunchersHome);
            this.pnlButtons.Controls.Add(this.lblHomeUseButtons);
            this.pnlButtons.Controls.Add(this.lblHomeWelcome);
            this.pnlButtons.Controls.Add(this.lblHomeVSI);
            this.pnlButtons.Location = new System.Drawing.Point(184, 22);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(499, 461);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnAddDataServerHome
            // 
            this.btnAddDataServerHome.ButtonNumber = 3;
            this.btnAddDataServerHome.Done = false;
            this.btnAddDataServerHome.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btnAddDataServerHome.Location = new System.Drawing.Point(321, 128);
            this.btnAddDataServerHome.Name = "btnAddDataServerHome";
            this.btnAddDataServerHome.Size = new System.Drawing.Size(126, 125);
            this.btnAddDataServerHome.TabIndex = 10;
            this.btnAddDataServerHome.Text = "btnAddDataServerHome";
            this.btnAddDataServerHome.UseVisualStyleBackColor = true;
            this.btnAddDataServerHome.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnStartTestHome
            // 
            this.btnStartTestHome.ButtonNumber = 6;
            this.btnStartTestHome.Done = false;
            this.btnStartTestHome.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btnStartTestHome.Location = new System.Drawing.Point(321, 270);
            this.btnStartTestHome.Name = "btnStartTestHome";
            this.btnStartTestHome.Size = new System.Drawing.Size(125, 125);
            this.btnStartTestHome.TabIndex = 7;
            this.btnStartTestHome.Text = "btnStartTestHome";
            this.btnStartTestHome.UseVisualStyleBackColor = true;
            this.btnStartTestHome.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnConfigScenarioHome
            // 
            this.btnConfigScenarioHome.ButtonNumber = 4;
            this.btnConfigScenarioHome.Done = false;
            this.btnConfigScenarioHome.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btnConfigScenarioHome.Location = new System.Drawing.Point(27, 270);
            this.btnConfigScenarioHome.Name = "btnConfigScenarioHome";
            this.btnConfigScenarioHome.Size = new System.Drawing.Size(126, 125);
            this.btnConfigScenarioHome.TabIndex = 8;
            this.btnConfigScenarioHome.Text = "btnConfigScenarioHome";
            this.btnConfigScenarioHome.UseVisualStyleBackColor = true;
            this.btnConfigScenarioHome.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnConfigConnectionHome
            // 
            this.btnConfigConnectionHome.ButtonNumber = 5;
            this.btnConfigConnectionHome.Done = false;
            this.btnConfigConnectionHome.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btnConfigConnectionHome.Location = new System.Drawing.Point(173, 270);
            this.btnConfigConnectionHome.Name = "btnConfigConnectionHome";
            this.btnConfigConnectionHome.Size = new System.Drawing.Size(125, 125);
            this.btnConfigConnectionHome.TabIndex = 9;
            this.btnConfigConnectionHome.Text = "btnConfigConnectionHome";
            this.btnConfigConnectionHome.UseVisualStyleBackColor = true;
            this.btnConfigConnectionHome.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnSetupADHome
            // 
            this.btnSetupADHome.ButtonNumber = 1;
            this.btnSetupADHome.Done = false;
            this.btnSetupADHome.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btnSetupADHome.Location = new System.Drawing.Point(27, 128);
            this.btnSetupADHome.Name = "btnSetupADHome";
            this.btnSetupADHome.Size = new System.Drawing.Size(126, 125);
            this.btnSetupADHome.TabIndex = 6;
            this.btnSetupADHome.Text = "btnSetupADHome";
            this.btnSetupADHome.UseVisualStyleBackColor = true;
            this.btnSetupADHome.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnAddLaunchersHome
            // 
            this.btnAddLaunchersHome.ButtonNumber = 2;
            this.btnAddLaunchersHome.Done = false;
            this.btnAddLaunchersHome.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btnAddLaunchersHome.Location = new System.Drawing.Point(173, 128);
            this.btnAddLaunchersHome.Name = "btnAddLaunchersHome";
            this.btnAddLaunchersHome.Size = new System.Drawing.Size(125, 125);
            this.btnAddLaunchersHome.TabIndex = 5;
            this.btnAddLaunchersHome.Text = "btnAddLaunchersHome";
            this.btnAddLaunchersHome.UseVisualStyleBackColor = true;
            this.btnAddLaunchersHome.Click += new System.EventHandler(this.btnAddLaunchers_Click);
            this.btnAddLaunchersHome.Click += new System.EventHandler(this.btn_Click);
            // 
            // lblHomeUseButtons
            // 
            this.lblHomeUseButtons.AutoSize = true;
            this.lblHomeUseButtons.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblHomeUseButtons.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblHomeUseButtons.Location = new System.Drawing.Point(4, 62);
            this.lblHomeUseButtons.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblHomeUseButtons.Name = "lblHomeUseButtons";
            this.lblHomeUseButtons.Size = new System.Drawing.Size(110, 13);
            this.lblHomeUseButtons.TabIndex = 4;
            this.lblHomeUseButtons.Text = "lblHomeUseButtons";
            // 
            // lblHomeWelcome
            // 
            this.lblHomeWelcome.AutoSize = true;
            this.lblHomeWelcome.BackColor = System.Drawing.Color.Transparent;
            this.lblHomeWelcome.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHomeWelcome.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(169)))));
            this.lblHomeWelcome.Location = new System.Drawing.Point(0, 0);
            this.lblHomeWelcome.Margin = new System.Windows.Forms.Padding(0, 20, 0, 5);
            this.lblHomeWelcome.Name = "lblHomeWelcome";
            this.lblHomeWelcome.Size = new System.Drawing.Size(199, 32);
            this.lblHomeWelcome.TabIndex = 3;
            this.lblHomeWelcome.Text = "lblHomeWelcome";
            // 
            // lblHomeVSI
            // 
            this.lblHomeVSI.AutoSize = true;
            this.lblHomeVSI.BackColor = System.Drawing.Color.Transparent;
            this.lblHomeVSI.Font = new System.Drawing.Font("Segoe UI", 20.25F);
            this.lblHomeVSI.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblHomeVSI.Location = new System.Drawing.Point(0, 24);
            this.lblHomeVSI.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblHomeVSI.Name = "lblHomeVSI";
            this.lblHomeVSI.Size = new System.Drawing.Size(157, 37);
            this.lblHomeVSI.TabIndex = 2;
            this.lblHomeVSI.Text = "lblHomeVSI";
            // 
            // subHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(806, 609);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "subHome";
            this.Text = "subHome";
            this.Load += new System.EventHandler(this.subHome_Load);
            this.Resize += new System.EventHandler(this.subHome_Resize);
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
