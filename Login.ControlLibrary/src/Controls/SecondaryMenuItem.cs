/*
 * A clickable menu button that sizes itself and draws its whole face in OnPaint on a green
 * background: an optional icon at the left and white text, switching to IconOver and light gray
 * text while the pointer is over it. Each paint measures the text, sums icon width, spacing and
 * text width, and sets Size to match. Mouse enter and leave swap the cursor and set MouseOver,
 * whose setter invalidates so the hover look is redrawn.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    /// <summary>
    /// Marked as not visible to a visual designer.
    /// </summary>
    [DesignTimeVisible(false)]
    public class SecondaryMenuItem : UserControl
    {
        private const int iTextSpace = 5;
        private const int iControlSpace = 3;
        private const int iControlSpaceRight = 3;
        private const int iControlHeight = 25;

        private Image iIcon;
        private Image iIconOver;

        private bool bMouseOver = false;

        public SecondaryMenuItem()
            :base()
        {
            this.TabStop = true;
            this.AutoSize = true;
            this.Font = new Font("Segoe UI", 8.0f);
            // User painting, painting only in WM_PAINT and double buffering let OnPaint draw the
            // whole face in one buffered pass.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region Public Properties

        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public override string Text
        {
            // Plain auto-property over the base Text: setting it does not invalidate, so a new
            // value shows at the next repaint.
            get; set;
        }

        public Image Icon
        {
            get { return this.iIcon; }
            set { this.iIcon = value; this.Invalidate(); }
        }

        public Image IconOver
        {
            get { return this.iIconOver; }
            set { this.iIconOver = value; this.Invalidate(); }
        }

        #endregion

        private bool MouseOver
        {
            get{return this.bMouseOver;}
            set{ this.bMouseOver = value; this.Invalidate();}
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics grx = e.Graphics;
            SizeF sizetext = grx.MeasureString(Text, this.Font);
            int iLayoutWidth = 0;
            int iTextLeft = 0;

            //calc width
            if (iIcon != null)
            {
                // Example: a 16-pixel icon gives 16 + 5 + 3 = 24, also the text's left edge; text
                // 40 wide adds 40 + 3 + 3 for a total width of 70, and the height is 25 + 6 = 31.
                iLayoutWidth = iIcon.Size.Width + SecondaryMenuItem.iTextSpace + SecondaryMenuItem.iControlSpace;
                iTextLeft = iLayoutWidth;
            }
            
            iLayoutWidth += (int)sizetext.Width + SecondaryMenuItem.iControlSpace + SecondaryMenuItem.iControlSpaceRight;
            // Setting Size here resizes the control on each paint.
            this.Size = new Size(iLayoutWidth, SecondaryMenuItem.iControlHeight + 2 * SecondaryMenuItem.iControlSpace);

            //drawing
            grx.Clear(Color.FromArgb(39, 155, 56));
            // Text is centered in a rectangle exactly as wide as the measured text, starting at
            // iTextLeft, which is 0 without an icon.
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            if (MouseOver)
            {
                // While hovered only IconOver is drawn; the text still starts after the normal
                // icon's width.
                if (iIconOver != null)
                    grx.DrawImage(iIconOver, new Point(SecondaryMenuItem.iControlSpace, SecondaryMenuItem.iControlSpace));
                grx.DrawString(Text, Font, new SolidBrush(Color.FromArgb(204, 204, 204)), new RectangleF(iTextLeft, SecondaryMenuItem.iControlSpace, sizetext.Width, Height), sf);
            }
            else
            {
                if (iIcon != null)
                    grx.DrawImage(iIcon, new Point(SecondaryMenuItem.iControlSpace, SecondaryMenuItem.iControlSpace));
                grx.DrawString(Text, Font, new SolidBrush(Color.White), new RectangleF(iTextLeft, SecondaryMenuItem.iControlSpace, sizetext.Width, Height), sf);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            MouseOver = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.Cursor = Cursors.Default;
            MouseOver = false;
            base.OnMouseLeave(e);
        }
    }
}
