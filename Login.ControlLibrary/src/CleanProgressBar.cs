/*
 * Draws a flat horizontal progress bar as a UserControl: a filled segment for the current value,
 * the remaining track in a second color, optional percentage text on the right and optional
 * value/range text along the bottom. The Minimum, Maximum and Value setters adjust one another so
 * that Minimum ≤ Value ≤ Maximum, then request a repaint. OnPaint recomputes all geometry from
 * those three numbers and the client size on every paint. Text sizes measured during painting or
 * on a font change are cached in fields. The Value setter reuses them to invalidate only the strip
 * that changed, and falls back to a full repaint whenever the cache is flagged stale.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace Login.ControlLibrary
{
    [ToolboxBitmap(typeof(ProgressBar))]
    public class CleanProgressBar : UserControl
    {
        #region ======== Member variables ========

        /// <summary>
        /// Measured size of the widest percentage label, "100%", in the current Font; OnPaint uses
        /// its width to reserve the right-hand text column and its height to centre the label.
        /// </summary>
        private SizeF sTextSize = new SizeF(0f, 0f);

        /// <summary>
        /// Measured size of the bottom text line as last laid out by OnPaint; it stays 0×0 until a
        /// paint has shown absolute values or the value, and the Value setter checks this before
        /// invalidating that strip.
        /// </summary>
        private SizeF sAbsTextSize = new SizeF(0f, 0f);

        /// <summary>
        /// Gap in pixels between the bar and the percentage column, added to the measured text
        /// width.
        /// </summary>
        private const int iTextSpace = 5;

        /// <summary>
        /// Pixels by which the Value setter widens the invalidated strip beyond the computed old
        /// and new bar ends.
        /// </summary>
        private const int iRedrawBorder = 5;

        private int iMaximum = 100;

        /// <summary>
        /// True once sTextSize holds a measurement for the current font; setters that change the
        /// text layout clear it, so the next Value change repaints everything and the next paint
        /// that shows the percentage re-measures.
        /// </summary>
        private bool bHasTextSize = false;

        private bool bShowAbsoluteValues = false;

        private bool bShowPercentage = false;

        private bool bShowValue = false;

        private int iMinimum = 0;

        private int iValue = 0;

        private Color cProgressbarBackColor = Color.FromArgb(199, 199, 199);

        private Color cProgressbarForeColor = Color.FromArgb(2, 69, 99);

        /// <summary>
        /// Pixel gap left between the filled segment and the remaining track, applied only when
        /// some progress is shown.
        /// </summary>
        private int iProgressBarInnerSpace = 2;

        private IContainer components;

        #endregion



        #region ======== Setters & Getters ========

        /// <summary>
        /// Shows Minimum at the bottom left and Maximum at the bottom right; clearing bHasTextSize
        /// makes the next Value change invalidate the whole control, because a bottom strip now
        /// changes the layout.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
        public bool ShowAbsoluteValues
        {
            get { return bShowAbsoluteValues; }
            set
            {
                bShowAbsoluteValues = value;
                bHasTextSize = false;
                Invalidate();
            }
        }

        /// <summary>
        /// Reset/ShouldSerialize pairs follow the Windows Forms designer naming convention: the
        /// designer calls ResetX for its Reset command and writes X into generated code only when
        /// ShouldSerializeX returns true.
        /// </summary>
        public void ResetShowAbsoluteValues()
        {
            ShowAbsoluteValues = false;
        }

        public bool ShouldSerializeShowAbsoluteValues()
        {
            return (ShowAbsoluteValues);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
        public bool ShowPercentage
        {
            get { return bShowPercentage; }
            set
            {
                bShowPercentage = value;
                Invalidate();
            }
        } //ShowPercentage

        public void ResetShowPercentage()
        {
            ShowPercentage = false;
        }

        public bool ShouldSerializeShowPercentage()
        {
            return (ShowPercentage);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
        public bool ShowValue
        {
            get { return bShowValue; }
            set
            {
                bShowValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Sets the field directly, so unlike the other reset methods it does not request a
        /// repaint.
        /// </summary>
        public void ResetShowValue()
        {
            bShowValue = false;
        }

        public bool ShouldSerializeShowValue()
        {
            return (bShowValue);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(100)]
        public int Maximum
        {
            get { return iMaximum; }
            // Lowering Maximum below Minimum drags Minimum down with it, and a Value above the new
            // Maximum is clamped to it; e.g. Min 10, Value 50, Maximum = 5 gives Min 5, Value 5.
            set
            {
                if (value < iMinimum)
                {
                    iMinimum = value;
                }
                iMaximum = value;
                if (iValue > value)
                {
                    iValue = value;
                }
                bHasTextSize = false;
                Invalidate();
            }
        } //Maximum

        public void ResetMaximum()
        {
            Maximum = 100;
        }

        public bool ShouldSerializeMaximum()
        {
            return (Maximum != 100);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(0)]
        public int Minimum
        {
            get { return iMinimum; }
            // Raising Minimum above Maximum pushes Maximum up to it, and a Value below the new
            // Minimum is raised to it; e.g. Max 100, Value 20, Minimum = 150 gives Max 150, Value
            // 150.
            set
            {
                if (value < 0)
                {
                    iMinimum = 0;
                }
                if (value > iMaximum)
                {
                    iMaximum = value;
                }
                iMinimum = value;
                if (iValue < iMinimum)
                {
                    iValue = value;
                }
                bHasTextSize = false;
                Invalidate();
            }
        } //Minimum

        public void ResetMinimum()
        {
            Minimum = 0;
        }

        public bool ShouldSerializeMinimum()
        {
            return (Minimum != 0);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(0)]
        public int Value
        {
            get { return iValue; }
            set
            {
                // Out-of-range values are clamped rather than rejected, e.g. Value = 120 with
                // Maximum 100 stores 100.
                int iOldValue = iValue;

                if (value < Minimum)
                {
                    iValue = Minimum;
                }
                else if (value > Maximum)
                {
                    iValue = Maximum;
                }
                else
                {
                    iValue = value;
                }

                // With cached text sizes the setter invalidates only the band between the old and
                // new bar ends, plus the text areas whose content changed; otherwise it repaints
                // the whole control.
                if (bHasTextSize)
                {
                    // Fractions of the range filled before and after the change; e.g. Min 0, Max
                    // 100, old 20, new 50 give 0.2 and 0.5.
                    float fOldPos = ((float)(iOldValue - iMinimum)) / ((float)(iMaximum - iMinimum));
                    float fNewPos = ((float)(iValue - iMinimum)) / ((float)(iMaximum - iMinimum));
                    int iWidth = ClientRectangle.Width;

                    // Removes the percentage column width from the span the bar can fill.
                    if (bShowPercentage)
                        iWidth -= (int)sTextSize.Width;

                    // With a 200-pixel control and no percentage, the example gives 40 and 100.
                    int iRedrawFrom = (int)(iWidth * fOldPos);
                    int iRedrawTo = (int)(iWidth * fNewPos);

                    // For a rising value the band grows by iRedrawBorder on both sides (40..100
                    // becomes 35..105); for a falling value the start lies right of the end, so
                    // the border is applied with the opposite signs.
                    if (iValue < iOldValue)
                    {
                        iRedrawFrom += iRedrawBorder;
                        iRedrawTo -= iRedrawBorder;
                    }
                    else
                    {
                        iRedrawFrom -= iRedrawBorder;
                        iRedrawTo += iRedrawBorder;
                    }

                    // Full-height strip from iRedrawFrom to iRedrawTo; in the rising example this
                    // is x 35, width 70.
                    Rectangle rInvalid = new Rectangle(iRedrawFrom, 0, iRedrawTo - iRedrawFrom, ClientRectangle.Height);
                    Invalidate(rInvalid);

                    // The percentage text changes with the value, so its right-hand column is
                    // invalidated too.
                    if (bShowPercentage)
                    {
                        Rectangle rTemp = ClientRectangle;
                        Rectangle rInvalidtxt = new Rectangle(rTemp.Width - (int)sTextSize.Width, 0, (int)sTextSize.Width, ClientRectangle.Height);
                        Invalidate(rInvalidtxt);
                    }

                    // The bottom line contains the value only when ShowValue is set; the width
                    // check skips it until OnPaint has measured that line once.
                    if (bShowValue && sAbsTextSize.Width > 0)
                    {
                        Rectangle rValueText = ClientRectangle;
                        Rectangle rInvalidAbstxt = new Rectangle(0, ClientRectangle.Height - (int)sAbsTextSize.Height, rValueText.Width, (int)sAbsTextSize.Height);
                        Invalidate(rInvalidAbstxt);

                    }


                }
                else
                {
                    Invalidate();
                }
            }

        } //Value

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ProgressbarBackColor
        {
            get { return cProgressbarBackColor; }
            set
            {
                cProgressbarBackColor = value;
                Invalidate();
            }
        }

        public void ResetProgressbarBackColor()
        {
            ProgressbarBackColor = Color.FromArgb(199, 199, 199);
        }

        public bool ShouldSerializeProgressbarBackColor()
        {
            return !(ProgressbarBackColor.Equals(Color.FromArgb(199, 199, 199)));
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ProgressbarForeColor
        {
            get { return cProgressbarForeColor; }
            set
            {
                cProgressbarForeColor = value;
                Invalidate();
            }
        }

        public void ResetProgressbarForeColor()
        {
            ProgressbarForeColor = Color.FromArgb(2, 69, 99);
        }

        public bool ShouldSerializeProgressbarForeColor()
        {
            return !(ProgressbarForeColor.Equals(Color.FromArgb(2, 69, 99)));
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(2)]
        public int ProgressBarInnerSpace
        {
            get { return iProgressBarInnerSpace; }
            set
            {
                iProgressBarInnerSpace = value;
                Invalidate();
            }
        }

        public void ResetProgressBarInnerSpace()
        {
            ProgressBarInnerSpace = 2;
        }

        public bool ShouldSerializeProgressBarInnerSpace()
        {
            return (ProgressBarInnerSpace != 2);
        }

        #endregion

        #region ======== Constructors ========

        public CleanProgressBar()
        {
            InitializeComponent();
        }

        #endregion

        #region ======== Override methods ========

        /// <summary>
        /// Re-measures the percentage label for the new font and marks the cache valid, then
        /// repaints everything.
        /// </summary>
        protected override void OnFontChanged(System.EventArgs e)
        {
            Graphics g = CreateGraphics();
            sTextSize = g.MeasureString("100%", Font);
            bHasTextSize = true;
            Invalidate();
        }

        /// <summary>
        /// All geometry depends on ClientRectangle, so any resize repaints the whole control.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// The bar occupies the area left of the percentage column (if shown) and above the bottom
        /// text line (if shown); the filled segment takes fPos of that width and the track fills
        /// the rest after the inner gap.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics gObj = e.Graphics;

            // Fraction of the range reached, 0 at Minimum and 1 at Maximum; e.g. Min 0, Max 200,
            // Value 50 gives 0.25.
            float fPos = ((float)(iValue - iMinimum)) / ((float)(iMaximum - iMinimum));
            int iperWidthMinus = 0;
            int imaxTextHeight = 0;
            int iabsMaxTextHeight = 0;

            if (bShowPercentage)
            {
                if (!bHasTextSize)
                {
                    sTextSize = gObj.MeasureString("100%", Font);
                }
                // Width reserved on the right for the percentage label: the measured "100%" width
                // plus iTextSpace.
                iperWidthMinus = (int)sTextSize.Width + iTextSpace;
                imaxTextHeight = (int)sTextSize.Height;
            }
            // Set even when the percentage is hidden, so the Value setter can invalidate partial
            // strips after the first paint.
            bHasTextSize = true;

            if (bShowAbsoluteValues || bShowValue)
            {
                // Measures the longest text the bottom line shows, "Value / Maximum" when
                // ShowValue is set and otherwise Maximum alone; its height becomes the strip
                // reserved under the bar.
                string sAbsValue = iMaximum.ToString();

                if (bShowValue)
                {
                    sAbsValue = iValue.ToString() + " / " + sAbsValue;
                }

                sAbsTextSize = gObj.MeasureString(sAbsValue, Font);
                iabsMaxTextHeight = (int)sAbsTextSize.Height;
            }

            Rectangle rValueBar = ClientRectangle;
            // Example: 200 pixels wide, a percentage column of 30 and fPos 0.5 give a filled width
            // of 85.
            rValueBar.Width = (int)((rValueBar.Width - iperWidthMinus) * fPos);

            rValueBar.Height = rValueBar.Height - iabsMaxTextHeight;
            int iBorderSpace = 0;
            // The inner gap is skipped at zero progress, so an empty bar shows the track across
            // the full width.
            if (fPos > 0)
            {
                iBorderSpace = iProgressBarInnerSpace;
            }
            // The track starts after the filled width plus the gap and runs to the percentage
            // column; in the example x is 87 and the width is 200 - 85 - 2 - 30 = 83.
            Rectangle rUnitBar = new Rectangle(rValueBar.Width + iBorderSpace, 0, ClientRectangle.Width - rValueBar.Width - iBorderSpace - iperWidthMinus, ClientRectangle.Height - iabsMaxTextHeight);

            // One brush is reused for both fills by changing its color between them.
            SolidBrush brush = new SolidBrush(cProgressbarForeColor);

            gObj.FillRectangle(brush, rValueBar);

            brush.Color = cProgressbarBackColor;
            gObj.FillRectangle(brush, rUnitBar);

            gObj.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            if (bShowPercentage)
            {

                TextFormatFlags stringFormatPercentage = TextFormatFlags.Right;
                stringFormatPercentage |= TextFormatFlags.VerticalCenter;

                // The label is right-aligned and vertically centred in the reserved column; the
                // percentage is truncated, so 0.999 shows 99%.
                TextRenderer.DrawText(gObj, ((int)(fPos * 100)).ToString() + "%", this.Font, new Rectangle(new Point(this.ClientRectangle.Width - iperWidthMinus, (int)(((this.ClientRectangle.Height - iabsMaxTextHeight) / 2f) - imaxTextHeight / 2f)), new Size(iperWidthMinus, (this.ClientRectangle.Height - iabsMaxTextHeight))), this.ForeColor, stringFormatPercentage);

            }

            if (bShowAbsoluteValues || bShowValue)
            {
                // Minimum is drawn at the bottom left, and the Maximum (or "Value / Maximum") text
                // is placed so that its measured width ends at the percentage column.
                if (bShowAbsoluteValues)
                {
                    TextRenderer.DrawText(gObj, iMinimum.ToString(), this.Font, new Point(0, this.ClientRectangle.Height - iabsMaxTextHeight), this.ForeColor);

                    string sAbsValue = iMaximum.ToString();

                    if (bShowValue)
                    {
                        sAbsValue = iValue.ToString() + " / " + sAbsValue;
                    }

                    TextRenderer.DrawText(gObj, sAbsValue, this.Font, new Point(this.ClientRectangle.Width - iperWidthMinus - (int)sAbsTextSize.Width, this.ClientRectangle.Height - iabsMaxTextHeight), this.ForeColor);
                }
                else
                {
                    // With only ShowValue set, the value alone is drawn starting at the x computed
                    // from the measured "Value / Maximum" string.
                    TextRenderer.DrawText(gObj, iValue.ToString(), this.Font, new Point(this.ClientRectangle.Width - iperWidthMinus - (int)sAbsTextSize.Width, this.ClientRectangle.Height - iabsMaxTextHeight), this.ForeColor);
                }
            }



            brush.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Designer defaults: transparent back color, dim grey text and a 200×9 size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Font = new Font("Segoe UI", 7.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.DimGray;
            this.Name = "CleanProgressBar";
            this.Size = new Size(200, 9);
            this.ResumeLayout(false);
        }
    }
}
