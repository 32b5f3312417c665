using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorreVan.Controls;

namespace NorreVan.Forms
{
    /// <summary>
    /// The sliders behind a chart's Move button: one slider per data source whose series may be
    /// moved, shifting those series along the X axis. Linked sliders move together.
    /// </summary>
    public class frmGraphSlider : Form
    {
        public ChartClass SenderChartClass;
        private List<GraphSlider> sliders = new List<GraphSlider>();
        private Panel pnlSliders;
        private CheckBox cbLinkSliders;
        private Button btnClose;

        public frmGraphSlider()
        {
            InitializeComponent();
        }

        public bool CbLinkSlidersChecked
        {
            get { return cbLinkSliders.Checked; }
            set { cbLinkSliders.Checked = value; }
        }

        /// <summary>
        /// Builds one slider per source of the series that have EnableSlider set; the range is the
        /// largest X value on the chart.
        /// </summary>
        public void InitializeSliders()
        {
            int maximum = 0;
            foreach (SerieClass serie in SenderChartClass.SeriesList)
            {
                if (serie.Series.Points.Count > 0)
                {
                    maximum = Math.Max(maximum, (int)serie.Series.Points.Max(p => p.XValue));
                }
            }
            foreach (var source in SenderChartClass.SeriesList.Where(s => s.EnableSlider).GroupBy(s => s.Title != null ? s.SourceName : s.Series.Name))
            {
                GraphSlider slider = new GraphSlider();
                slider.Series = source.ToList();
                slider.MaximumValue = maximum;
                slider.FrmGraphSliderParent = this;
                slider.Dock = DockStyle.Top;
                slider.InitializeSlider();
                sliders.Add(slider);
                pnlSliders.Controls.Add(slider);
                slider.BringToFront();
            }
        }

        /// <summary>
        /// Moves every other linked slider to the same value. Their own ValueChanged calls back
        /// here, which stops once all hold the value.
        /// </summary>
        public void updateOtherSliders(int value, object sender)
        {
            foreach (GraphSlider slider in sliders)
            {
                if (slider.TrackBar != sender && slider.CbLinkSliderChecked && slider.TrackBar.Value != value)
                {
                    slider.TrackBar.Value = Math.Max(slider.TrackBar.Minimum, Math.Min(slider.TrackBar.Maximum, value));
                }
            }
        }

        private void cbLinkSliders_CheckedChanged(object sender, EventArgs e)
        {
            if (cbLinkSliders.Checked)
            {
                foreach (GraphSlider slider in sliders)
                {
                    slider.CbLinkSliderChecked = true;
                }
            }
        }

        private void InitializeComponent()
        {
            this.pnlSliders = new Panel();
            this.cbLinkSliders = new CheckBox();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // pnlSliders
            // 
            this.pnlSliders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlSliders.AutoScroll = true;
            this.pnlSliders.Location = new Point(0, 0);
            this.pnlSliders.Name = "pnlSliders";
            this.pnlSliders.Size = new Size(660, 220);
            // 
            // cbLinkSliders
            // 
            this.cbLinkSliders.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cbLinkSliders.AutoSize = true;
            this.cbLinkSliders.Location = new Point(12, 232);
            this.cbLinkSliders.Name = "cbLinkSliders";
            this.cbLinkSliders.Text = "&Link all sliders";
            this.cbLinkSliders.CheckedChanged += new EventHandler(this.cbLinkSliders_CheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Location = new Point(573, 228);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "&Close";
            // 
            // frmGraphSlider
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(660, 260);
            this.Controls.Add(this.pnlSliders);
            this.Controls.Add(this.cbLinkSliders);
            this.Controls.Add(this.btnClose);
            this.Name = "frmGraphSlider";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Move your graphs";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
