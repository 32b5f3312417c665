/*
 * Shifts a group of series horizontally by an integer amount chosen with a track bar, a text box
 * or +/- buttons. Every route ends by setting trackBar.Value; its ValueChanged handler mirrors the
 * value into the text box, moves each series and, when the link box is checked, passes the value
 * to the parent form. Series, MaximumValue and FrmGraphSliderParent must be set before
 * InitializeSlider, which sizes the range and wires the track bar events. Holding a button repeats
 * steps on a timer with a growing step size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NorreVan.Forms;

namespace NorreVan.Controls
{
    public partial class GraphSlider : UserControl
    {
        /// <summary>
        /// Added to the magnitude of the first series' currentDeltaX to give the track bar's range.
        /// </summary>
        public int MaximumValue = 0;
        public frmGraphSlider FrmGraphSliderParent = null;

        private List<SerieClass> _serie;

        public List<SerieClass> Series
        {
            get { return _serie; }
            set { _serie = value; }
        }

        public TrackBar TrackBar
        {
            get { return trackBar; }
        }

        public bool CbLinkSliderChecked
        {
            get { return cbLinkSlider.Checked; }
            set { cbLinkSlider.Checked = value; }
        }

        private int _delta = 1;

        /// <summary>
        /// Ticks every 100 ms while a +/- button is held with the left mouse button.
        /// </summary>
        private Timer mouseDownTimer = new Timer();

        private void tbValue_TextChanged(object sender, EventArgs e)
        {
            if (Regex.IsMatch(((TextBox)sender).Text, @"-?|\d"))
            {
                // Empty, "00" and "0-" are reset to "0"; assigning Text raises this handler again
                // with the new text.
                if (((TextBox)sender).Text == "" || ((TextBox)sender).Text == "00" || ((TextBox)sender).Text == "0-")
                {
                    if (((TextBox)sender).Text != "-")
                    {
                        ((TextBox)sender).Text = "0";
                    }
                }
                // A second minus, or a minus after 0, collapses to a lone "-", which returns below
                // so the user can keep typing.
                if (((TextBox)sender).Text == "--" || ((TextBox)sender).Text == "-0")
                {
                    ((TextBox)sender).Text = "-";
                }
                if (((TextBox)sender).Text == "-")
                {
                    return;
                }

                int x;
                // Text that is not an integer, such as "5-", is ignored without a message.
                if (!int.TryParse(((TextBox)sender).Text, out x))
                {
                    return;
                }

                // Out-of-range values only warn; the track bar keeps its old value and the typed
                // text stays.
                if (x > trackBar.Maximum)
                {
                    MessageBox.Show(this, string.Format("This value cannot be more than {0}", trackBar.Maximum), "Maximum reached", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (x < trackBar.Minimum)
                {
                    MessageBox.Show(this, string.Format("This value cannot be less than {0}", trackBar.Minimum), "Minimum reached", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Setting Value raises ValueChanged when it differs, and updateValue writes
                    // the number back, so "007" becomes "7".
                    trackBar.Value = int.Parse(((TextBox)sender).Text);
                }
            }
        }

        private void trackBar_Scroll(object sender, EventArgs e)
        {
            updateValue(sender, e);
        }

        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            updateValue(sender, e);
        }

        private void updateValue(object sender, EventArgs e)
        {
            // The local trackBar hides the field; it is whichever track bar raised the event.
            TrackBar trackBar = (TrackBar)sender;
            int x = trackBar.Value;
            tbValue.Text = x.ToString();

            // FrmGraphSliderParent must be set whenever the link box is checked.
            if (cbLinkSlider.Checked)
            {
                FrmGraphSliderParent.updateOtherSliders(x, sender);
            }

            // Each series receives the slider's current value x itself, not the change from the
            // previous value.
            foreach (SerieClass serie in _serie)
            {
                serie.moveSerieOfOriginalPointHorizontal(x);
            }
        }

        public GraphSlider()
        {
            InitializeComponent();

            mouseDownTimer.Tick += IncreaseDecrease_TimerTick;
            mouseDownTimer.Interval = 100;
        }

        public void InitializeSlider()
        {
            // Needs at least one series; the first one alone sets range, name and start text.
            // Example: MaximumValue 100 and currentDeltaX -30 give Maximum 130 and Minimum -130,
            // so the current shift fits.
            trackBar.Maximum = MaximumValue + Math.Abs(_serie[0].currentDeltaX);
            trackBar.Minimum = -trackBar.Maximum;
            // Integer maths: Maximum 130 gives 260 / 10 = 26 between ticks.
            trackBar.TickFrequency = trackBar.Maximum * 2 / 10;
            trackBar.Name = "trackbar-" + _serie[0].SourceName;
            trackBar.TickStyle = TickStyle.TopLeft;
            // Handlers are added on every call, so each extra call makes a value change run
            // updateValue once more.
            trackBar.Scroll += new System.EventHandler(trackBar_Scroll);
            trackBar.ValueChanged += new System.EventHandler(trackBar_ValueChanged);
            trackBar.Dock = DockStyle.Top;
            // Routes through tbValue_TextChanged to trackBar.Value, which, when that differs from
            // the current value, fires ValueChanged and moves the series to currentDeltaX.
            tbValue.Text = _serie[0].currentDeltaX.ToString();
            lblSliderName.Text = _serie[0].SourceName;
        }

        /// <summary>
        /// Click fires after MouseUp has reset _delta, so a plain click moves exactly one step,
        /// clamped to the range.
        /// </summary>
        private void IncreaseDecreaseButton_click(object sender, EventArgs e)
        {
            if (((Button)sender).Name.Equals("btnIncrease"))
            {
                trackBar.Value = Math.Min(trackBar.Value + _delta, trackBar.Maximum);
            }
            else
            {
                trackBar.Value = Math.Max(trackBar.Value - _delta, trackBar.Minimum);
            }
        }

        /// <summary>
        /// Direction for timer steps, set by the button last pressed.
        /// </summary>
        bool up;
        private void IncreaseDecrease_mouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            
            if (((Button)sender).Name.Equals("btnIncrease"))
            {
                up = true;
            }
            else
            {
                up = false;
            }
            mouseDownTimer.Start();
        }

        private void IncreaseDecrease_mouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
 
            mouseDownTimer.Stop();
            _delta = 1;
        }

        private void IncreaseDecrease_TimerTick(object sender, EventArgs e)
        {
            // The step grows by one per tick: three ticks move 2, 3 and 4, so 9 in about 0.3 s,
            // stopping at the range ends.
            _delta++;
            if (up)
            {
                trackBar.Value = Math.Min(trackBar.Value + _delta, trackBar.Maximum);
            }
            else
            {
                trackBar.Value = Math.Max(trackBar.Value - _delta, trackBar.Minimum);
            }
        }

        private void cbLinkSlider_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking any slider clears the parent's link-all flag; checking one changes
            // nothing here.
            if (!((CheckBox)sender).Checked)
            {
                FrmGraphSliderParent.CbLinkSlidersChecked = false;
            }
        }
    }
}
