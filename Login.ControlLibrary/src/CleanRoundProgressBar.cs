/*
 * Draws a circular progress ring as a UserControl: a foreground slice starts at twelve o'clock and
 * sweeps clockwise in proportion to Value, the rest of the ring is drawn in a background color,
 * and an optional percentage label rides just outside the end of the foreground slice. The
 * Minimum, Maximum and Value setters keep the three numbers ordered and repaint the whole control.
 * OnPaint derives the ring rectangles, sweep angles and label position from those numbers and the
 * client size on every paint. The measured label size is cached in rTextBox; its size is reused
 * across paints while its location is recomputed each time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace Login.ControlLibrary
{
    [ToolboxBitmap(typeof(ProgressBar))]
    public class CleanRoundProgressBar : UserControl
    {
        #region ======== Member variables ========

        /// <summary>
        /// Size of the measured "%100%" string in the current font; OnPaint also moves this box to
        /// the label position before drawing into it.
        /// </summary>
        private Rectangle rTextBox = new Rectangle();

        private int iMaximum = 100;

        /// <summary>
        /// Margin between the ring and the label area; its value 10 is also reused as the reset
        /// default for BarSize.
        /// </summary>
        private const int iTextSpace = 10;

        private const int iRedrawBorder = 5;

        private bool bHasTextSize = false;

        private bool bShowPercentage = false;

        /// <summary>
        /// Ring thickness in pixels: the inner ellipse is inset this much from the outer one on
        /// every side.
        /// </summary>
        private int iBarSize = 10;

        private int iMinimum = 0;

        private int iValue = 0;

        private Color cProgressbarBackColor = Color.FromArgb(199, 199, 199);

        private Color cProgressbarForeColor = Color.FromArgb(2, 69, 99);

        /// <summary>
        /// Angular gap in degrees between the foreground and background slices.
        /// </summary>
        private int iProgressBarInnerSpace = 2;

        private IContainer components;

        #endregion

        #region ======== Setters & Getters ========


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
        }

        public void ResetShowPercentage()
        {
            ShowPercentage = false;
        }

        public bool ShouldSerializeShowPercentage()
        {
            return (ShowPercentage);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(100)]
        public int Maximum
        {
            get { return iMaximum; }
            set
            {
                // Lowering Maximum below Minimum drags Minimum down with it, and Value is clamped
                // to the new Maximum.
                if (value < iMinimum)
                {
                    iMinimum = value;
                }
                iMaximum = value;
                if (iValue > value)
                {
                    iValue = value;
                }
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
            // Minimum is raised to it.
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
                // Out-of-range values are clamped to Minimum or Maximum.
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

                // Both branches repaint the whole control; moving the arc end also moves the
                // label.
                if (bHasTextSize)
                {
                    Invalidate();
                }
                else
                {
                    Invalidate();
                }
            }

        } //Value

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(10)]
        public int BarSize
        {
            get { return iBarSize; }
            set
            {
                iBarSize = value;
                Invalidate();
            }
        } //BarSize

        /// <summary>
        /// Resets to iTextSpace, whose value 10 matches the initial iBarSize and its DefaultValue.
        /// </summary>
        public void ResetBarSize()
        {
            BarSize = iTextSpace;
        }

        public bool ShouldSerializeBarSize()
        {
            return !(BarSize == iTextSpace);
        }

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

        public CleanRoundProgressBar()
        {

            InitializeComponent();
        }

        #endregion

        #region ======== Override methods ========

        /// <summary>
        /// Re-measures the label box for the new font and marks it valid before repainting.
        /// </summary>
        protected override void OnFontChanged(System.EventArgs e)
        {
            // If font has changed, recalculate textsize
            Graphics g = CreateGraphics();
            SizeF newTSize = g.MeasureString("%100%", Font);
            rTextBox.Width = (int)newTSize.Width;
            rTextBox.Height = (int)newTSize.Height;
            bHasTextSize = true;
            Invalidate();
        }

        protected override void OnResize(System.EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// GDI+ arc angles are measured clockwise from the positive x axis, so a start angle of 270
        /// degrees is the top of the ellipse.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            float fPos = ((float)(iValue - iMinimum)) / ((float)(iMaximum - iMinimum));

            Graphics gObj = e.Graphics;
            gObj.SmoothingMode = SmoothingMode.AntiAlias;
            gObj.PixelOffsetMode = PixelOffsetMode.HighQuality;

            // When the percentage is shown, the ring shrinks by the label width plus iTextSpace on
            // every side so the label can sit outside it.
            int iAddSize = 0;

            if (bShowPercentage)
            {
                if (!bHasTextSize)
                {
                    SizeF newTSize = gObj.MeasureString("%100%", Font);
                    rTextBox.Width = (int)newTSize.Width;
                    rTextBox.Height = (int)newTSize.Height;
                }
                iAddSize = rTextBox.Width + iTextSpace;
            }
            bHasTextSize = true;

            // Outer ellipse bounds, with r2 inset by BarSize more to form the ring's inner edge;
            // e.g. a 100×92 control with no label and BarSize 10 gives r = 0,0,100,92 and r2 =
            // 10,10,80,72.
            Rectangle r = new Rectangle(
                    iAddSize,
                    iAddSize,
                    this.ClientRectangle.Width - iAddSize * 2,
                    this.ClientRectangle.Height - iAddSize * 2
                    );

            Rectangle r2 = new Rectangle(
                        iBarSize + iAddSize,
                        iBarSize + iAddSize,
                        this.ClientRectangle.Width - ((iBarSize + iAddSize) * 2),
                        this.ClientRectangle.Height - ((iBarSize + iAddSize) * 2)
                        );

            // Sweep of the foreground slice in whole degrees; fPos 0.25 gives 90.
            int iValueAngle = (int)(360 * fPos);

            GraphicsPath r1Path = new GraphicsPath();
            // The slice is the outer arc clockwise from the top, then the inner arc traced back
            // counter-clockwise to the top, closed into a ring segment.
            r1Path.AddArc(r, 270, iValueAngle);
            r1Path.AddArc(r2, 270 + iValueAngle, iValueAngle * -1);
            r1Path.CloseFigure();

            gObj.FillPath(new SolidBrush(ProgressbarForeColor), r1Path);

            // The background slice is drawn only when more than the gap remains; with a gap of 2,
            // a sweep of 358 or more leaves none.
            if (iValueAngle < 360 - (iProgressBarInnerSpace))
            {
                int iSpaceValue = 0;
                // No gap at zero progress, so an empty ring shows the full background circle.
                if (iValueAngle > 0)
                {
                    iSpaceValue = iProgressBarInnerSpace;
                }

                GraphicsPath r2Path = new GraphicsPath();
                // The background starts one gap after the foreground end and sweeps the remainder
                // less two gaps; e.g. sweep 90 and gap 2 give start 362 and sweep 266, ending at
                // 268, two degrees short of the top, and the inner arc then runs back from 268.
                r2Path.AddArc(r, 270 + iValueAngle + iSpaceValue, 360 - iValueAngle - (iSpaceValue * 2));
                r2Path.AddArc(r2, 270 - iSpaceValue, (360 - iValueAngle - (iSpaceValue * 2)) * -1);
                r2Path.CloseFigure();

                gObj.FillPath(new SolidBrush(ProgressbarBackColor), r2Path);

                r2Path.Dispose();
            }

            if (bShowPercentage)
            {
                // The label centre lies on an ellipse half the outer size plus half the label
                // width, at the angle where the foreground ends; at 0% the angle is 270, cos is 0
                // and sin is -1, so the label sits straight above the ring.
                int iAngle2 = iValueAngle + 270;
                int r3r = rTextBox.Width / 2;


                // Integer division halves the client size before the offset is added.
                double xStart = this.ClientRectangle.Width / 2 + (r.Width / 2 + r3r) * Math.Cos(DegreeToRadian(iAngle2));
                double yStart = this.ClientRectangle.Height / 2 + (r.Height / 2 + r3r) * Math.Sin(DegreeToRadian(iAngle2));

                // Shifts from the label's centre to its top-left corner.
                xStart = xStart - (rTextBox.Width / 2);
                yStart = yStart - (rTextBox.Height / 2);

                rTextBox.Location = new Point((int)xStart, (int)yStart);

                // The percentage is truncated to a whole number and centred in the box.
                TextRenderer.DrawText(gObj, ((int)(fPos * 100)).ToString() + "%", this.Font, rTextBox, this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            r1Path.Dispose();
        }

        private double DegreeToRadian(int Angle)
        {
            return Math.PI * (double)Angle / 180.0;
        }

        /// <summary>
        /// Converts radians to whole degrees, truncating toward zero.
        /// </summary>
        private int RadianToDegree(double Angle)
        {
            return (int)(Angle * (180.0 / Math.PI));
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
        /// Designer defaults: transparent background, dim grey text and a 100×92 size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Font = new Font("Segoe UI", 7.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.DimGray;
            this.Name = "CleanRoundProgressBar";
            this.Size = new Size(100, 92);
            this.ResumeLayout(false);
        }
    }
}
