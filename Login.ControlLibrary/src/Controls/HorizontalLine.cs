/*
 * Paints one thin line in ForeColor along the top padding of a transparent strip.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    public partial class HorizontalLine : UserControl
    {
        private int iLineSize = 1;

        public HorizontalLine()
        {
            // Set before InitializeComponent, which then applies the 2-pixel paddings and 200x5
            // size.
            this.Height = iLineSize + this.Padding.Bottom + this.Padding.Top;
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Pen pen = new Pen(new SolidBrush(this.ForeColor));
            pen.Width = iLineSize;
            // Runs from the left padding to width minus both paddings, at y equal to the top
            // padding.
            e.Graphics.DrawLine(pen, new Point(this.Padding.Left, this.Padding.Top), new Point(this.ClientRectangle.Width - this.Padding.Left - this.Padding.Right, this.Padding.Top));

            base.OnPaint(e);
        }
    }
}
