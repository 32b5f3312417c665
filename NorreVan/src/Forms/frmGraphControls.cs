/*
 * Edits the X and Y axis ranges of the first chart area of a given chart. The constructor copies
 * the four current limits into the text boxes and keeps them as originals. The check box switches
 * between auto-detect (boxes locked, originals restored) and manual editing. Apply parses and
 * validates all four boxes before writing any of them to the chart. Two text-box handlers limit
 * what can be typed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Globalization;
using System.Text.RegularExpressions;

namespace NorreVan.Forms
{
    /// <summary>
    /// Dialog that edits the axis ranges of the first chart area of the chart it was given. The
    /// ranges read at construction are kept, so ticking "Automatically detect" can put them back.
    /// </summary>
    public class frmGraphControls : Form
    {
        /// <summary>
        /// The constructor and every handler index ChartAreas[0], so the chart passed in needs at
        /// least one chart area.
        /// </summary>
        private Chart _chart;
        private double _origXMinValue;
        private double _origXMaxValue;
        private double _origYMinValue;
        private double _origYMaxValue;
        public bool ClickAgain;

        private IContainer components;
        private SplitContainer splitContainer1;
        private CheckBox cbAutomaticallyDetect;
        private Button btnClose;
        private Label lblXMin;
        private Label lblXAxis;
        private TextBox tbYMax;
        private Label lblYMax;
        private TextBox tbYMin;
        private Label lblYMin;
        private Label lblYAxis;
        private TextBox tbXMax;
        private Label lblXMax;
        private TextBox tbXMin;
        public Button btnApply;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The check box starts checked and the boxes and Apply start disabled, so the two agree
        /// from the start. CheckedChanged is attached after Checked is set, so it does not fire
        /// here. With Apply as AcceptButton, Enter in a box runs Apply.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmGraphControls));
            this.splitContainer1 = new SplitContainer();
            this.tbYMax = new TextBox();
            this.lblYMax = new Label();
            this.tbYMin = new TextBox();
            this.lblYMin = new Label();
            this.lblYAxis = new Label();
            this.tbXMax = new TextBox();
            this.lblXMax = new Label();
            this.tbXMin = new TextBox();
            this.lblXMin = new Label();
            this.lblXAxis = new Label();
            this.cbAutomaticallyDetect = new CheckBox();
            this.btnApply = new Button();
            this.btnClose = new Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = SystemColors.Window;
            this.splitContainer1.Panel1.Controls.Add(this.tbYMax);
            this.splitContainer1.Panel1.Controls.Add(this.lblYMax);
            this.splitContainer1.Panel1.Controls.Add(this.tbYMin);
            this.splitContainer1.Panel1.Controls.Add(this.lblYMin);
            this.splitContainer1.Panel1.Controls.Add(this.lblYAxis);
            this.splitContainer1.Panel1.Controls.Add(this.tbXMax);
            this.splitContainer1.Panel1.Controls.Add(this.lblXMax);
            this.splitContainer1.Panel1.Controls.Add(this.tbXMin);
            this.splitContainer1.Panel1.Controls.Add(this.lblXMin);
            this.splitContainer1.Panel1.Controls.Add(this.lblXAxis);
            this.splitContainer1.Panel1.Controls.Add(this.cbAutomaticallyDetect);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.btnApply);
            this.splitContainer1.Panel2.Controls.Add(this.btnClose);
            this.splitContainer1.Size = new Size(364, 192);
            this.splitContainer1.SplitterDistance = 163;
            this.splitContainer1.TabIndex = 0;
            // 
            // tbYMax
            // 
            this.tbYMax.Enabled = false;
            this.tbYMax.Location = new Point(245, 123);
            this.tbYMax.Name = "tbYMax";
            this.tbYMax.Size = new Size(100, 20);
            this.tbYMax.TabIndex = 10;
            this.tbYMax.KeyPress += new KeyPressEventHandler(this.tbCustomAxisValues_KeyPress);
            // 
            // lblYMax
            // 
            this.lblYMax.AutoSize = true;
            this.lblYMax.Location = new Point(187, 126);
            this.lblYMax.Name = "lblYMax";
            this.lblYMax.Size = new Size(51, 13);
            this.lblYMax.TabIndex = 9;
            this.lblYMax.Text = "Maximum";
            // 
            // tbYMin
            // 
            this.tbYMin.Enabled = false;
            this.tbYMin.Location = new Point(66, 123);
            this.tbYMin.Name = "tbYMin";
            this.tbYMin.Size = new Size(100, 20);
            this.tbYMin.TabIndex = 8;
            this.tbYMin.KeyPress += new KeyPressEventHandler(this.tbCustomAxisValues_KeyPress);
            // 
            // lblYMin
            // 
            this.lblYMin.AutoSize = true;
            this.lblYMin.Location = new Point(15, 126);
            this.lblYMin.Name = "lblYMin";
            this.lblYMin.Size = new Size(48, 13);
            this.lblYMin.TabIndex = 7;
            this.lblYMin.Text = "Minimum";
            // 
            // lblYAxis
            // 
            this.lblYAxis.AutoSize = true;
            this.lblYAxis.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblYAxis.Location = new Point(12, 109);
            this.lblYAxis.Name = "lblYAxis";
            this.lblYAxis.Size = new Size(42, 13);
            this.lblYAxis.TabIndex = 6;
            this.lblYAxis.Text = "Y-Axis";
            // 
            // tbXMax
            // 
            this.tbXMax.Enabled = false;
            this.tbXMax.Location = new Point(245, 68);
            this.tbXMax.Name = "tbXMax";
            this.tbXMax.Size = new Size(100, 20);
            this.tbXMax.TabIndex = 5;
            this.tbXMax.TextChanged += new EventHandler(this.tbCustomAxisValues_TextChanged);
            this.tbXMax.KeyPress += new KeyPressEventHandler(this.tbCustomAxisValues_KeyPress);
            // 
            // lblXMax
            // 
            this.lblXMax.AutoSize = true;
            this.lblXMax.Location = new Point(187, 68);
            this.lblXMax.Name = "lblXMax";
            this.lblXMax.Size = new Size(51, 13);
            this.lblXMax.TabIndex = 4;
            this.lblXMax.Text = "Maximum";
            // 
            // tbXMin
            // 
            this.tbXMin.Enabled = false;
            this.tbXMin.Location = new Point(66, 65);
            this.tbXMin.Name = "tbXMin";
            this.tbXMin.Size = new Size(100, 20);
            this.tbXMin.TabIndex = 3;
            this.tbXMin.KeyPress += new KeyPressEventHandler(this.tbCustomAxisValues_KeyPress);
            // 
            // lblXMin
            // 
            this.lblXMin.AutoSize = true;
            this.lblXMin.Location = new Point(12, 68);
            this.lblXMin.Name = "lblXMin";
            this.lblXMin.Size = new Size(48, 13);
            this.lblXMin.TabIndex = 2;
            this.lblXMin.Text = "Minimum";
            // 
            // lblXAxis
            // 
            this.lblXAxis.AutoSize = true;
            this.lblXAxis.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblXAxis.Location = new Point(12, 51);
            this.lblXAxis.Name = "lblXAxis";
            this.lblXAxis.Size = new Size(42, 13);
            this.lblXAxis.TabIndex = 1;
            this.lblXAxis.Text = "X-Axis";
            // 
            // cbAutomaticallyDetect
            // 
            this.cbAutomaticallyDetect.AutoSize = true;
            this.cbAutomaticallyDetect.Checked = true;
            this.cbAutomaticallyDetect.CheckState = CheckState.Checked;
            this.cbAutomaticallyDetect.Location = new Point(15, 12);
            this.cbAutomaticallyDetect.Name = "cbAutomaticallyDetect";
            this.cbAutomaticallyDetect.Size = new Size(121, 17);
            this.cbAutomaticallyDetect.TabIndex = 0;
            this.cbAutomaticallyDetect.Text = "Automatically &detect";
            this.cbAutomaticallyDetect.UseVisualStyleBackColor = true;
            this.cbAutomaticallyDetect.CheckedChanged += new EventHandler(this.cbAutomaticallyDetect_CheckedChanged);
            // 
            // btnApply
            // 
            this.btnApply.Dock = DockStyle.Right;
            this.btnApply.Enabled = false;
            this.btnApply.Location = new Point(214, 0);
            this.btnApply.Margin = new Padding(3, 3, 13, 3);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(75, 25);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Dock = DockStyle.Right;
            this.btnClose.Location = new Point(289, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 25);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // frmGraphControls
            // 
            this.AcceptButton = this.btnApply;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(364, 192);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmGraphControls";
            this.Text = "GraphControls";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public frmGraphControls(Chart chart)
        {
            InitializeComponent();
            this._chart = chart;
            // Formatting with the invariant culture matches the parse in Apply, so 1.5 shows as
            // "1.5" and reads back unchanged under any system culture.
            tbXMin.Text = _chart.ChartAreas[0].AxisX.Minimum.ToString(CultureInfo.InvariantCulture);
            tbXMax.Text = _chart.ChartAreas[0].AxisX.Maximum.ToString(CultureInfo.InvariantCulture);
            tbYMin.Text = _chart.ChartAreas[0].AxisY.Minimum.ToString(CultureInfo.InvariantCulture);
            tbYMax.Text = _chart.ChartAreas[0].AxisY.Maximum.ToString(CultureInfo.InvariantCulture);
            // These originals are captured once. Later applies never change them, so a reset
            // always returns to the ranges the chart had when the dialog opened.
            _origXMinValue = _chart.ChartAreas[0].AxisX.Minimum;
            _origXMaxValue = _chart.ChartAreas[0].AxisX.Maximum;
            _origYMinValue = _chart.ChartAreas[0].AxisY.Minimum;
            _origYMaxValue = _chart.ChartAreas[0].AxisY.Maximum;
        }
        /// <summary>
        /// The sender is always cbAutomaticallyDetect, the only control wired to this handler.
        /// </summary>
        private void cbAutomaticallyDetect_CheckedChanged(object sender, EventArgs e)
        {
            // The text boxes and Apply are editable only while auto-detect is unchecked.
            var controlsstate = !((CheckBox)sender).Checked;

            tbXMin.Enabled = controlsstate;
            tbXMax.Enabled = controlsstate;
            tbYMin.Enabled = controlsstate;
            tbYMax.Enabled = controlsstate;
            btnApply.Enabled = controlsstate;

            // Default settings
            if (!controlsstate)
            {
                // Re-checking discards any applied custom range and writes the captured originals
                // back to both the chart and the text boxes.
                _chart.ChartAreas[0].AxisX.Minimum = _origXMinValue;
                _chart.ChartAreas[0].AxisX.Maximum = _origXMaxValue;
                _chart.ChartAreas[0].AxisY.Minimum = _origYMinValue;
                _chart.ChartAreas[0].AxisY.Maximum = _origYMaxValue;
                // Invalidate makes the chart repaint with the restored ranges.
                _chart.Invalidate();

                tbXMin.Text = _origXMinValue.ToString(CultureInfo.InvariantCulture);
                tbXMax.Text = _origXMaxValue.ToString(CultureInfo.InvariantCulture);
                tbYMin.Text = _origYMinValue.ToString(CultureInfo.InvariantCulture);
                tbYMax.Text = _origYMaxValue.ToString(CultureInfo.InvariantCulture);
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Text that cannot be read as a number, such as empty text or a lone "-", is reported
            // and nothing is applied.
            const NumberStyles styles = NumberStyles.Float | NumberStyles.AllowThousands;
            double minX, maxX, minY, maxY;
            // The checks short-circuit, so a bad X minimum stops the parse before the other boxes
            // are read. With AllowThousands, "1,000" parses as 1000.
            if (!double.TryParse(tbXMin.Text, styles, CultureInfo.InvariantCulture, out minX)
                || !double.TryParse(tbXMax.Text, styles, CultureInfo.InvariantCulture, out maxX)
                || !double.TryParse(tbYMin.Text, styles, CultureInfo.InvariantCulture, out minY)
                || !double.TryParse(tbYMax.Text, styles, CultureInfo.InvariantCulture, out maxY))
            {
                MessageBox.Show(this, "Every axis box must contain a number. Check your values.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Equal minimum and maximum pass this check; only a strictly greater minimum is
            // rejected.
            if(minX > maxX || minY > maxY)
            {
                // For example, X minimum 10 with X maximum 5 is rejected here.
                MessageBox.Show(this, "Minimum cannot exceed maximum. Check your values.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The values reach the chart only after both checks pass, so a rejected apply leaves
            // all four axes as they were.
            _chart.ChartAreas[0].AxisX.Minimum = minX;
            _chart.ChartAreas[0].AxisX.Maximum = maxX;
            _chart.ChartAreas[0].AxisY.Minimum = minY;
            _chart.ChartAreas[0].AxisY.Maximum = maxY;
            _chart.Invalidate(); 
            // This flips on every accepted apply and not on rejected ones, so a caller comparing
            // it before and after can tell an apply happened.
            ClickAgain = !ClickAgain;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // btnClose also has DialogResult Cancel, which closes the form on its own when it is
            // shown with ShowDialog. Close covers the case where it is shown without it.
            Close();
        }

        private void tbCustomAxisValues_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only backspace, Enter, minus and digits get through. A decimal point cannot be
            // typed, although the text filled in from the chart may already contain one.
            if (e.KeyChar == '\b' || e.KeyChar == '\r' || Regex.IsMatch(e.KeyChar.ToString(), @"-|\d"))
            {
                return;
            }
            // Marking the key handled keeps the character out of the text box.
            e.Handled = true;
        }

        private void tbCustomAxisValues_TextChanged(object sender, EventArgs e)
        {
            // Only tbXMax is wired to this handler. It collapses runs of minus signs, e.g. "---5"
            // becomes "--5" and then "-5". Setting Text raises this handler again, and each pass
            // stops once no "--" remains.
            while(((TextBox)sender).Text.Contains("--"))
            {
                ((TextBox)sender).Text = ((TextBox)sender).Text.Replace("--", "-");
            }
        }
    }
}
