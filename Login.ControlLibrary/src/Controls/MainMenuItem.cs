/*
 * Draws a top-level side-menu entry entirely by hand and tracks its hover state. Paint output
 * depends on Active. An active item fills its width with grey and adds a pointer arrow on the
 * right. An inactive one shows a grey square behind the icon, plus a light highlight while
 * hovered. Mouse moves are tested against a path that covers the client area minus the arrow
 * strip, and hover changes swap the cursor and trigger a repaint through the property setters. The
 * path is rebuilt whenever the size changes, while the SubMenu list is only stored and exposed
 * here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    [DesignTimeVisible(false)]
    public class MainMenuItem : UserControl
    {
        //Custom Parameters
        const int iTextSpace = 10;
        const int iArrowWidth = 5;
        const int iArrowHeight = 10;
        Image iIcon;
        bool bMouseOver = false;
        bool bClicked = false;
        bool bActive = false;
        /// <summary>
        /// Hit area for hover: the client rectangle minus the 5-pixel arrow strip on the right.
        /// </summary>
        GraphicsPath rMouseTest;
        private IContainer components;
        List<SubMenuItem> lSubMenu = new List<SubMenuItem>();


        public MainMenuItem()
        {
            Font = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Point);
            TabStop = true;

            //Define what parts of the Main Menu Item actually show the hand indicator
            rMouseTest = new GraphicsPath();
            // Built from the client size at this moment. InitializeComponent then sets the size to
            // 162x25, and OnSizeChanged rebuilds the path as a 157x25 rectangle.
            rMouseTest.AddRectangle(new Rectangle(0, 0, this.ClientRectangle.Width - MainMenuItem.iArrowWidth, this.ClientRectangle.Height));

            // Double buffering and painting only in WM_PAINT keep the frequent Invalidate calls
            // from hover changes from flickering.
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

        /// <summary>List of sub menu buttons</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<SubMenuItem> SubMenu
        {
            get
            {
                // Returns the live list with no setter, so callers and the designer (Content
                // serialization) add items to it in place.
                return lSubMenu;
            }
        }

        /// <summary>Cursor is on top of the main menu item.</summary>
        private bool MouseOver
        {
            get { return bMouseOver; }
            set
            {
                bMouseOver = value;
                this.Invalidate();
            }
        }

        private bool Clicked
        {
            get { return bClicked; }
            set
            {
                bClicked = value;
                this.Invalidate();
            }
        }

        /// <summary>Indicates whether or not this item is the section currently opened</summary>
        public bool Active
        {
            get { return bActive; }
            set
            {
                // The cursor is reset here because OnMouseMove ignores active items, so a hand
                // cursor set before activation would otherwise stay.
                Cursor = Cursors.Default;
                bActive = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Paint order is background, then icon, then text. The text box starts at height + 10 and
        /// is width - (height + 10) - 5 wide, so for 162x25 it runs from x 35 and is 122 wide,
        /// vertically centred.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Color cText;
            // Active: grey fill up to the arrow strip, white text, and a triangle in the strip.
            if (bActive)
            {
                cText = Color.White;

                //Sidebar
                g.FillRectangle(
                  new SolidBrush(Color.FromArgb(102, 102, 102)),
                  new Rectangle(0, 0, this.ClientRectangle.Width - iArrowWidth, this.ClientRectangle.Height)
                  );

                //Arrow
                GraphicsPath pndr = new GraphicsPath();
                pndr.StartFigure();
                // With 162x25, Height / 2 is 12 by integer division, so the triangle runs from
                // (157,7) to the tip (162,12) and back to (157,17).
                pndr.AddLine(ClientRectangle.Width - iArrowWidth, ClientRectangle.Height / 2 - 5, ClientRectangle.Width, ClientRectangle.Height / 2);
                pndr.AddLine(ClientRectangle.Width, ClientRectangle.Height / 2, ClientRectangle.Width - iArrowWidth, ClientRectangle.Height / 2 + 5);
                pndr.CloseFigure();                
                g.FillPath(new SolidBrush(Color.FromArgb(102, 102, 102)), pndr);
            }
            else
            {
                // Inactive: grey text and a grey height-by-height square at the left as the icon
                // background.
                cText = Color.FromArgb(102, 102, 102);
                g.FillRectangle(
                  new SolidBrush(Color.FromArgb(102, 102, 102)),
                  new Rectangle(0, 0, this.ClientRectangle.Height, this.ClientRectangle.Height)
                  );

                if (MouseOver)
                {
                    // Highlight starts 3 pixels right of the square and stops at the arrow strip:
                    // for 162x25 it is x 28, 129 wide.
                    g.FillRectangle(
                    new SolidBrush(Color.FromArgb(217, 237, 242)),
                    new Rectangle(this.ClientRectangle.Height + 3, 0, this.ClientRectangle.Width - this.ClientRectangle.Height - 3 - iArrowWidth, this.ClientRectangle.Height)
                    );
                }
            }

            //Icon
            if (iIcon != null)
            {
                // Drawn unscaled at the top-left after the backgrounds, so it sits on the grey
                // area in both states.
                g.DrawImage(iIcon, new Point(0, 0));
            }

            //Header
            g.DrawString(Text, Font, new SolidBrush(cText), new RectangleF(ClientRectangle.Height + iTextSpace, 0, ClientRectangle.Width - (ClientRectangle.Height + iTextSpace) - iArrowWidth, ClientRectangle.Height), new StringFormat { LineAlignment = StringAlignment.Center });
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Only inactive items react to hover.
            if (!bActive)
            {
                if (rMouseTest.IsVisible(e.X, e.Y))
                {
                    // The cursor and flag change only on a transition, so a repaint happens once
                    // per enter or exit, not on every move.
                    if (!MouseOver)
                    {
                        this.Cursor = Cursors.Hand;
                        this.MouseOver = true;
                    }
                }
                else if (MouseOver)
                {
                    this.Cursor = Cursors.Default;
                    this.MouseOver = false;
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Always clears the hover state on leave, whether or not it was set.
            this.Cursor = Cursors.Default;
            this.MouseOver = false;

            base.OnMouseLeave(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The size can change before the constructor body has created the path, so the rebuild
            // is skipped until then.
            if (rMouseTest != null)
            {
                // Reset drops the previous rectangle; without it, the path would keep the old area
                // alongside the new one.
                rMouseTest.Reset();
                rMouseTest.AddRectangle(new Rectangle(0, 0, this.ClientRectangle.Width - MainMenuItem.iArrowWidth, this.ClientRectangle.Height));
            }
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "MainMenuItem";
            this.Size = new Size(162, 25);
            this.ResumeLayout(false);
        }
    }
}
