/*
 * A Button drawn entirely by OnPaint as a numbered tile. It paints a colored background that
 * switches when Done is set, ButtonNumber with a trailing period at the top left, Text broken at
 * spaces into one word per line below the number, a done icon in the bottom-right corner, and a
 * dotted focus rectangle. Mouse, focus and Space-key overrides update private state flags whose
 * setters invalidate the control, so each change of pressed, hover or focus state triggers a
 * repaint that reads those flags. Each override still calls its base handler after updating the
 * flag, so normal Button events keep firing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace Login.ControlLibrary.Controls
{
    public class ActionButton : Button
    {
        #region ======== Member variables ========
        /// <summary>
        /// Holds information about whether the mouse has clicked down on the button/has released up
        /// </summary>
        private bool _Clicked = false;

        /// <summary>
        /// Holds information about whether the mouse has moved over the control
        /// </summary>
        private bool _MouseOver = false;

        /// <summary>
        /// Tracks keyboard focus, both for the dotted focus rectangle and for Space-key press
        /// shading.
        /// </summary>
        private bool _Focus = false;

        /// <summary>
        /// Number painted as "N." in the top-left corner.
        /// </summary>
        private int iButtonNumber = 1;
        /// <summary>
        /// When true, the tile is painted in its done color with the done icon.
        /// </summary>
        private bool bDone = false;

        private IContainer components;

        #endregion
        #region ======== Getters & Setters ========
        public int ButtonNumber
        {
            get { return iButtonNumber; }
            set
            {
                iButtonNumber = value;
                Invalidate();
            }
        }
        public bool Done
        {
            get { return bDone; }
            set
            {
                bDone = value;
                Invalidate();
            }
        }
        private bool Clicked
        {
            get { return _Clicked; }
            set
            {
                _Clicked = value;
                Invalidate();
            }
        }

        private bool MouseOver
        {
            get { return _MouseOver; }
            set
            {
                _MouseOver = value;
                Invalidate();
            }
        }

        private bool hasFocus
        {
            get { return _Focus; }
            set
            {
                _Focus = value;
                Invalidate();
            }
        }
        #endregion

        #region ======== Constructors ========
        public ActionButton()
        {
            // Font is set before InitializeComponent; OnPaint derives a second font, 5 points
            // smaller, from it for the words.
            Font = new Font("Segoe UI", 20F, FontStyle.Regular, GraphicsUnit.Point);
            InitializeComponent();
        }

        #endregion
        #region ======== Override methods ========

        /// <summary>
        /// Layers are drawn in order, each over the previous: base fill, translucent pressed
        /// overlay, hover border, text, done icon, then the focus rectangle.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;

            //Fill the background
            if (!bDone)
                g.FillRectangle(new SolidBrush( Color.FromArgb(0, 116, 169)),  ClientRectangle);
            else
                g.FillRectangle(new SolidBrush(Color.FromArgb(204, 204, 204)), ClientRectangle);

            //If the state is Pressed, slightly darken the background
            if (Clicked)
                g.FillRectangle(new SolidBrush(Color.FromArgb(30, 0, 0, 0)), ClientRectangle);

            //If the mouse is over, put a little indicator on the control
            if (MouseOver)
                g.DrawRectangle(new Pen(Color.FromArgb(120, 0, 0, 0)), new Rectangle(0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1));

            Brush tBrush = new SolidBrush(Color.White);

            int iLetterTop = 8;
            int iLetterLeft = 12;

            g.DrawString(iButtonNumber.ToString() + ".", Font, tBrush, iLetterLeft, iLetterTop);

            // Words start below the number, using the measured height of the number text in the
            // large font.
            SizeF sLetterSize = g.MeasureString(iButtonNumber.ToString(), Font);
            // Each space starts a new line; consecutive spaces give empty entries that still
            // advance the position.
            string[] sSplit = Text.Split(' ');
            // The word font is Font.Size minus 5 points, e.g. 20 gives 15, so Font must be larger
            // than 5 points.
            Font FontSmaller = new Font(Font.FontFamily, Font.Size - 5, FontStyle.Regular, GraphicsUnit.Point);
            // The line step is the height of "Hg" in the word font minus 5 pixels, so words sit
            // closer together than the font's full line height.
            SizeF sLineSize = g.MeasureString("Hg", FontSmaller);

            int iTop = iLetterTop + (int)sLetterSize.Height;
            foreach (string sOutputtxt in sSplit)
            {
                g.DrawString(sOutputtxt, FontSmaller, tBrush, iLetterLeft, iTop);
                iTop += (int)sLineSize.Height - 5;
            }

            if (bDone)
            {
                // The icon's top-left corner is placed 30 pixels in from the bottom-right corner.
                g.DrawImage(global::Login.ControlLibrary.Properties.Resources.ICON_Done, new Point(ClientRectangle.Width - 30, ClientRectangle.Height - 30 ));
            }

            
            if (_Focus)
            {
                Pen pTemp = new Pen(Color.FromArgb(51, 51, 51));
                pTemp.DashStyle = DashStyle.Dot;
                int ioffset = 2;
                // The dotted rectangle is inset 2 pixels on each side; the extra -1 keeps its
                // right and bottom edges inside the client area.
                Rectangle FocusRect = new Rectangle(ioffset, ioffset, ClientRectangle.Width - ioffset * 2 - 1, ClientRectangle.Height - ioffset * 2 - 1);
                g.DrawRectangle(pTemp, FocusRect);
    

            }



        }

             

        protected override void OnMouseEnter(EventArgs e)
        {
            MouseOver = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            MouseOver = false;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            Clicked = true;
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            Clicked = false;
            base.OnMouseUp(mevent);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            hasFocus = true;
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            hasFocus = false;
            base.OnLostFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            // Space shades the tile only while it has focus; the matching release in OnKeyUp
            // clears the shading.
            if (hasFocus && kevent.KeyCode == Keys.Space)
            {
                Clicked = true;
            }
            base.OnKeyDown(kevent);
        }

        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            if (hasFocus && kevent.KeyCode == Keys.Space)
            {
                Clicked = false;
            }
            base.OnKeyUp(kevent);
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
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
