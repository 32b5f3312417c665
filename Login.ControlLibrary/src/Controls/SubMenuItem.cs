/*
 * Draws a second-level menu row by hand. It shows a light highlight over the hit area when hovered
 * or active, an optional icon on the left, and the header text, in bold when active. The hit area
 * is a path that OnSizeChanged rebuilds from the client size, and OnMouseMove tests the cursor
 * against it to switch between the hand and default cursors. The hover and Active setters
 * invalidate, so each state change leads to a repaint through OnPaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    [DesignTimeVisible(false)]
    public class SubMenuItem : UserControl
    {
        //Constants
        const int iArrowHeight = 10;
        const int iArrowWidth = 5;
        const int iTextX = 30;
        bool bMouseOver = false;
        bool bActive = false;
        Image iIcon;
        int iParentIndex;
        private IContainer components;
        /// <summary>
        /// Field initializers run before the base constructor, so the path already exists when the
        /// size assignments in the constructor raise OnSizeChanged.
        /// </summary>
        GraphicsPath pMouseArea = new GraphicsPath(); //Used to determine wether the cursor is within the permitted area for mouse actions

        public SubMenuItem()
        {
            // These assignments build the hit area: 155x25 gives a 150x25 rectangle.
            this.Width = 155;
            this.Height = 25;
            this.Font = new Font("Segoe UI", 8, FontStyle.Regular, GraphicsUnit.Point);

            // Double buffering and painting only in WM_PAINT avoid flicker from the Invalidate
            // calls on each hover change.
            SetStyle(
              ControlStyles.UserPaint |
              ControlStyles.AllPaintingInWmPaint |
              ControlStyles.OptimizedDoubleBuffer
              , true);
            InitializeComponent();
        }

        /// <summary>The header text of the Item</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [Browsable(true)]        
        public override string Text { get; set; }

        private bool MouseOver
        {
            get { return bMouseOver; }
            set
            {
                bMouseOver = value;
                this.Invalidate();
            }
        }

        /// <summary>Indicates whether or not this item is the section currently open</summary>
        public bool Active
        {
            get { return bActive; }
            set
            {
                bActive = value;
                this.Invalidate();
            }
        }

        /// <summary>The small icon shown before the header text</summary>
        public Image Icon
        {
            get { return iIcon; }
            set
            {
                iIcon = value;
                this.Invalidate();
            }
        }

        /// <summary>The Index of the parent item of this button</summary>
        public int ParentIndex
        {
            get { return iParentIndex; }
            set { iParentIndex = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color cText;
            Graphics g = e.Graphics;

            cText = Color.FromArgb(102, 102, 102);

            //Highlight when mouse is over
            if (bMouseOver || bActive)
            {
                // Fills only the hit path, so the rightmost 5 pixels stay unpainted, and an active
                // row stays highlighted without hover.
                g.FillPath(
                new SolidBrush(Color.FromArgb(217, 237, 242)),
                pMouseArea
                );
            }

            //Draw icon
            if (iIcon != null)
            {
                // The icon is unscaled at x 10 and centred vertically: a 16-pixel icon in a
                // 25-pixel row lands at y (25 - 16) / 2 = 4.
                g.DrawImage(iIcon, new Point(iArrowHeight, (Height - iIcon.Size.Height) / 2));
            }

            //Draw Text
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            Font f;
            // Active rows use a bold copy of the control font, created anew on each paint.
            if (bActive) 
                f = new Font(Font, FontStyle.Bold);
            else
                f = Font;

            // The text box runs from x 30 to the right edge and is centred vertically.
            g.DrawString(Text, f, new SolidBrush(cText), new RectangleF(iTextX, 0, ClientRectangle.Width - iTextX, ClientRectangle.Height), sf);
            // Called after the custom drawing, so Paint event handlers draw on top of it.
            base.OnPaint(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The cursor and flag change only on a transition, giving one repaint per enter or
            // exit.
            if (pMouseArea.IsVisible(e.X, e.Y))
            {
                if (!MouseOver)
                {
                    Cursor = Cursors.Hand;
                    MouseOver = true;
                }
            }
            else if (MouseOver)
            {
                Cursor = Cursors.Default;
                MouseOver = false;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Clears only when set, so leaving an unhovered row causes no repaint.
            if (MouseOver)
            {
                Cursor = Cursors.Default;
                MouseOver = false;
            }
            base.OnMouseLeave(e);
        }

        // The area follows the size and leaves out the arrow strip on the right.
        protected override void OnSizeChanged(EventArgs e)
        {
            // Reset discards the old rectangle; otherwise each resize would add another to the
            // path.
            pMouseArea.Reset();
            pMouseArea.AddRectangle(new Rectangle(0, 0, this.ClientRectangle.Width - iArrowWidth, this.ClientRectangle.Height));
            base.OnSizeChanged(e);
        }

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
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
