/*
 * Shows the steps of a wizard as a vertical column of clickable labels and tracks which step is
 * active. ActiveStep is a 1-based index into WizardSteps, with 0 meaning none. Setting it raises
 * WizardBeforeStepChanged with the old and new index, stores the value, recolours the old and new
 * labels, then raises WizardStepChanged. OnLayout discards and recreates one label per step, named
 * Label plus its index and tagged with it, which is how ChangeStep and the click handler find
 * them. WizardStep pairs display text with a WizardForm page, whose virtual hooks and load/unload
 * events pages override or subscribe to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Login.ControlLibrary.Controls;

namespace Login.ControlLibrary.Controls
{
    public class WizardControl : UserControl
    {
        #region Declarations
        /// <summary>
        /// Backing delegates for the two events, combined and removed manually in the accessors.
        /// </summary>
        WzrdEventHandler _OnWizardStepChanged;
        WzrdEventHandlerID _OnWizardBeforeStepChanged;
        private IContainer components;

        public event WzrdEventHandler WizardStepChanged
        {
            add { _OnWizardStepChanged = (WzrdEventHandler)Delegate.Combine(_OnWizardStepChanged, value); }
            remove { _OnWizardStepChanged = (WzrdEventHandler)Delegate.Remove(_OnWizardStepChanged, value); }
        }
        public event WzrdEventHandlerID WizardBeforeStepChanged
        {
            add { _OnWizardBeforeStepChanged = (WzrdEventHandlerID)Delegate.Combine(_OnWizardBeforeStepChanged, value); }
            remove { _OnWizardBeforeStepChanged = (WzrdEventHandlerID)Delegate.Remove(_OnWizardBeforeStepChanged, value); }
        }

        /// <summary>
        /// The live list; steps added to it get labels on the next layout pass.
        /// </summary>
        public List<WizardStep> WizardSteps
        {
            get { return lWizardSteps; }
        }
        int iActiveStep;
        public int ActiveStep
        {
            get { return iActiveStep; }
            set
            {
                // Runs while iActiveStep still holds the old value. The new value is then stored
                // as given. Next, Previous and label clicks keep it within 1..Count, and assigning
                // the current value again still fires both events.
                if (_OnWizardBeforeStepChanged != null)
                    _OnWizardBeforeStepChanged(this, iActiveStep, value);

                int PreviousStep = iActiveStep;
                iActiveStep = value;
                // The old index is passed so ChangeStep can find and reset that step's label.
                ChangeStep(PreviousStep);
            }
        }

        /// <summary>
        /// Blue marks the active label and the right border, dark grey marks enabled steps, and
        /// light grey marks disabled ones.
        /// </summary>
        Color colorBlue = Color.FromArgb(0, 116, 169),
            colorActiveText = Color.FromArgb(51, 51, 51),
            colorInactiveText = Color.FromArgb(204, 204, 204);

        /// <summary>
        /// Only its height, 25, is read: it sets each label's row height and the spacing between
        /// rows.
        /// </summary>
        Rectangle rectItem = new Rectangle();
        List<WizardStep> lWizardSteps = new List<WizardStep>();

        #endregion
        public WizardControl()
        {
            rectItem = new Rectangle(0, 0, this.Width - 1, 25); 
            InitializeComponent();
        }
        #region Method

        /// <summary>
        /// Changes the color of active and inactive labels
        /// </summary>
        /// <param name="PreviousStep">Index of the previous active label</param>
        void ChangeStep(int PreviousStep)
        {
            //set previous label controls
            if (Controls["Label" + PreviousStep.ToString()] != null)
            {
                (Controls["Label" + PreviousStep.ToString()] as Label).BackColor = Color.Transparent;
                (Controls["Label" + PreviousStep.ToString()] as Label).ForeColor = colorActiveText;
                // Leaving a step marks it Enabled, so any step visited once can be clicked again.
                // When PreviousStep is 0 there is no Label0, the lookup returns null, and this
                // block with its PreviousStep - 1 index is skipped.
                WizardSteps[PreviousStep - 1].Enabled = true;
            }

            //set currently selected tablabel
            if (Controls["Label" + ActiveStep.ToString()] != null)
            {
                (Controls["Label" + ActiveStep.ToString()] as Label).BackColor = colorBlue;
                (Controls["Label" + ActiveStep.ToString()] as Label).ForeColor = Color.White;
            }
                        
            //throws event to load next form on the tabcontrol i.e panel
            if(_OnWizardStepChanged !=null)
                _OnWizardStepChanged(this);

        }

        #endregion

        #region Layout
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Pen p = new Pen(colorBlue);

            // The pen is 1 pixel wide, so the line sits on the last pixel column: x 207 in a
            // 208-wide control.
            g.DrawLine(p, ClientRectangle.Width - p.Width, 0, ClientRectangle.Width - p.Width, ClientRectangle.Height);
            base.OnPaint(e);
        }
        protected override void OnLayout(LayoutEventArgs e)
        {
            // Every layout pass rebuilds the labels. All children are removed; the labels are
            // disposed along with the Font each was given, and other removed controls are not
            // added back.
            List<Control> oldControls = new List<Control>();
            foreach (Control c in this.Controls)
                oldControls.Add(c);
            this.Controls.Clear();
            foreach (Control c in oldControls)
            {
                if (c is Label)
                {
                    Font oldFont = c.Font;
                    c.Dispose();
                    oldFont.Dispose();
                }
            }
            // Rows start at (10,10) and stack 25 pixels apart. In a 208-wide control each label is
            // 208 - 10 - 1 = 197 wide, ending one pixel before the blue line, and the third
            // label's top is 10 + 2 * 25 = 60.
            int ypos = 10;
            int xPos = 10;
            int counter = 1;

            foreach (WizardStep step in WizardSteps)
            {
                // The first Default step becomes active only while nothing is active. This goes
                // through the setter, so both events fire during layout. The old labels are
                // already gone, so ChangeStep finds none and only raises WizardStepChanged; the
                // new label gets active colours below.
                if (step.Default && ActiveStep == 0)
                    ActiveStep = counter;

                Label lNew = new Label();
                lNew.Name = "Label" + counter.ToString();
                lNew.AutoSize = false;
                lNew.Width = ClientRectangle.Width - xPos - 1;
                lNew.Height = rectItem.Height;
                lNew.Location = new Point(xPos, ypos);
                lNew.Text = step.Display;
                lNew.Font = new System.Drawing.Font("Segoe UI", 8, FontStyle.Regular, GraphicsUnit.Point);
                lNew.Padding = new Padding(10, 0, 0, 0);
                lNew.TextAlign = ContentAlignment.MiddleLeft;

                if (counter == ActiveStep)
                {
                    lNew.ForeColor = Color.White;
                    lNew.BackColor = colorBlue;

                }
                else if (step.Enabled)
                    lNew.ForeColor = colorActiveText;
                else
                    lNew.ForeColor = colorInactiveText;

                // The tag holds the 1-based step index that the click handler reads back.
                lNew.Tag = counter;
                lNew.Click += new EventHandler(lblNew_Click);
                this.Controls.Add(lNew);

                ypos += rectItem.Height;
                counter += 1;
            }
            base.OnLayout(e);
        }

        void lblNew_Click(object sender, EventArgs e)
        {
            Label samba = sender as Label;
            // The tag is the 1-based index, so the step is WizardSteps[index - 1]; clicks on
            // disabled steps are ignored.
            int nanny = (int)samba.Tag;

            if (WizardSteps[nanny - 1].Enabled)
                ActiveStep = nanny;
        }
        #endregion

        #region Go to next and previous Functions

        public bool Next()
        {
            // Moves forward only below the last step and returns false at the end; from 0 it moves
            // to step 1.
            if (ActiveStep < WizardSteps.Count)
            {
                ActiveStep += 1;
                return true;
            }
            return false;
        }

        public bool Previous()
        {
            // Never goes below 1, so from step 0 or 1 it returns false and changes nothing.
            if (ActiveStep > 1)
            {
                ActiveStep -= 1;
                return true;
            }
            return false;
        }

        #endregion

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
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Name = "WizardControl";
            this.Size = new Size(208, 325);
            this.ResumeLayout(false);
        }
    }

    [Serializable]
    [DesignTimeVisible(false)]
    public class WizardStep
    {
        #region Declarations
        string sHeader = "", sDisplay = "";

        public string Header
        {
            get { return sHeader; }
            set { sHeader = value; }
        }
        public string Display
        {
            get { return sDisplay; }
            set { sDisplay = value; }
        }
        WizardForm fLoadForm;
        public WizardForm LoadForm
        {
            get { return fLoadForm; }
            set { fLoadForm = value; }
        }
        bool bDone;
        bool bDefault;
        bool bEnabled;
        public bool Done
        {
            get { return bDone; }
            set { bDone = value; }
        }
        public bool Default
        {
            get { return bDefault; }
            set { bDefault = value; }
        }
        public bool Enabled
        {
            get { return bEnabled; }
            set { bEnabled = value; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Leaves Enabled and Default false, so the step shows in the inactive colour and ignores
        /// clicks until the control has left it once.
        /// </summary>
        public WizardStep(string Header, string Display, WizardForm LoadForm)
        {
            sHeader = Header;
            sDisplay = Display;
            fLoadForm = LoadForm;
            bDone = false;
        }

        /// <summary>
        /// Default stays false, so OnLayout never activates this step on its own.
        /// </summary>
        public WizardStep(string Header, string Display, WizardForm LoadForm, bool Enabled)
        {
            sHeader = Header;
            sDisplay = Display;
            fLoadForm = LoadForm;
            bEnabled = Enabled;
        }

        public WizardStep(string Header, string Display, WizardForm LoadForm, bool Enabled, bool Default)
        {
            sHeader = Header;
            sDisplay = Display;
            fLoadForm = LoadForm;
            bEnabled = Enabled;
            bDefault = Default;
        }
        #endregion

        public bool Next()
        {
            // Requires LoadForm to be set; the result comes entirely from the page's
            // ValidateOnNextPress.
            return fLoadForm.ValidateOnNextPress();
        }

        public void ActionPostChanging()
        {
            fLoadForm.ActionPostChanging();
        }
    }
    /// <summary>
    /// Base class for step pages: override the virtual hooks, and call LoadStep or UnloadStep to
    /// notify subscribers, who receive the form as sender.
    /// </summary>
    public class WizardForm : Form
    {
        public delegate void WizardStepLoadedHandler(object sender);
        public delegate void WizardStepUnLoadedHandler(object sender);        

        WizardStepLoadedHandler _WizardStepLoaded;
        WizardStepUnLoadedHandler _WizardStepUnloaded;

        public event WizardStepLoadedHandler WizardStepLoaded
        {
            add { _WizardStepLoaded = (WizardStepLoadedHandler)Delegate.Combine(_WizardStepLoaded, value); }
            remove { _WizardStepLoaded = (WizardStepLoadedHandler)Delegate.Remove(_WizardStepLoaded, value); }
        }

        public event WizardStepUnLoadedHandler WizardStepUnloaded
        {
            add { _WizardStepUnloaded = (WizardStepUnLoadedHandler)Delegate.Combine(_WizardStepUnloaded, value); }
            remove { _WizardStepUnloaded = (WizardStepUnLoadedHandler)Delegate.Remove(_WizardStepUnloaded, value); }
        }

        /// <summary>
        /// Method to Validate the data on this panel before it is committed
        /// Returns bool where true means that data is okay
        /// False means that data is not good and you need to retry data on this form/panel
        /// </summary>
        public virtual bool ValidateOnNextPress()
        {
            // By default a page accepts its data.
            return true;
        }

        /// <summary>
        /// Method for performing any additional task after the form has changed to the next
        /// Must be overloaded to work please see InstallLicensePanel
        /// </summary>
        public virtual void ActionPostChanging()
        {

        }

        /// <summary>
        /// Method to load AutoCompleteStringCollection for user entered form data if any
        /// </summary>
        public virtual void AutoCompleteStringCollection()
        {
            
        }

        public void LoadStep()
        {
            // Subscribers are optional, so nothing is raised when none are attached.
            if (_WizardStepLoaded != null)
                _WizardStepLoaded(this);
        }

        public void UnloadStep()
        {
            if (_WizardStepUnloaded != null)
                _WizardStepUnloaded(this);
        }
    }
}
