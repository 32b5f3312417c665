/*
 * Draws a white header strip with a large title at x=65, an optional icon in a child picture box,
 * and a trail of smaller gray text segments, each preceded by a small filled triangle. The Header
 * and Icon setters only invalidate; OnLayout creates the picture box the first time an icon
 * exists, and OnPaint measures the title to find where the trail starts. That start x is stored so
 * SetPath can repaint only the trail region. The control keeps its width equal to its parent's
 * client width.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Login.ControlLibrary.Controls
{
    public partial class FormHeader : UserControl
    {
        /// <summary>
        /// Starts empty so MeasureString and DrawString get a non-null string before Header is ever
        /// set.
        /// </summary>
        private string _Header = "";
        /// <summary>
        /// Segments set by SetPath; while empty, only the title is painted.
        /// </summary>
        private string[] sPath = new string[0];

        /// <summary>
        /// Halved with integer division (10 / 2 = 5), so the arrow spans from 5 pixels above to 5
        /// below the vertical middle.
        /// </summary>
        private const int iArrowHeight = 10;
        /// <summary>
        /// The triangle's tip sits this many pixels right of its base.
        /// </summary>
        private const int iArrowWidth = 5;

        /// <summary>
        /// Space between the icon right border and header text left border
        /// </summary>
        private const int iTextSpace = 20;
        /// <summary>
        /// Right edge of the title from the last paint; -1 until the first OnPaint, which lets
        /// SetPath choose between a partial and a full repaint.
        /// </summary>
        private int iTextStartX = -1;

        private Image _Icon;
        /// <summary>
        /// Created on demand in OnLayout.
        /// </summary>
        private PictureBox m_Icon;

        public Image Icon
        {
            get { return _Icon; }
            // Only invalidates; creating the picture box and assigning the image happen in
            // OnLayout.
            set { _Icon = value;
                this.Invalidate();
            }
        }
        
        public string Header
        {
            get { return _Header; }
            set { _Header = value;
            this.Invalidate();
            }
        }

        public FormHeader()
        {
            InitializeComponent();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // Created once, and only after an icon exists; 35x60 at x=20 keeps it left of the
            // title at x=65 and fills the default 60-pixel height.
            if (_Icon != null && m_Icon == null)
            {
                m_Icon = new PictureBox();
                m_Icon.Size = new Size(35, 60);
                m_Icon.SizeMode = PictureBoxSizeMode.CenterImage;
                m_Icon.Location = new Point(20,0);

                this.Controls.Add(m_Icon);
            }
            // Runs on every layout so a later Icon change, including null, reaches the existing
            // picture box.
            if (m_Icon != null)
                m_Icon.Image = _Icon;

            base.OnLayout(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics grx = e.Graphics;

            Font f = new Font("Segoe UI", 18.0f, FontStyle.Regular);
            SizeF headerwidth = grx.MeasureString(_Header, f);
            // Example: a title 200 pixels wide gives iTextStartX = 265, where the trail begins.
            iTextStartX = 65 + (int)headerwidth.Width;

            SizeF size = grx.MeasureString(_Header, f);
            grx.TextRenderingHint = TextRenderingHint.AntiAlias;
            // Centered vertically by hand: for a 60-pixel control and 32-pixel text height the top
            // is 30 - 16 = 14.
            grx.DrawString(_Header, f, new SolidBrush(ColorTranslator.FromHtml("#000000")), new RectangleF(65, this.Height / 2 - size.Height / 2, size.Width, size.Height));

            if (sPath.Length > 0)
            {
                Font s = new Font("Segoe UI", 12.0f, FontStyle.Regular);
                
                // current x position
                int cx = iTextStartX;

                GraphicsPath gp;
                StringFormat sf;     
                
                // Each segment advances cx by gap, arrow, gap and text width. Example from 265:
                // base at 285, tip at 290, text at 310; text 50 wide leaves cx at 360.
                foreach (string path in sPath)
                {
                    // space between arrow and text
                    cx += iTextSpace;

                    gp = new GraphicsPath();
                    gp.StartFigure();
                    // Top-left to tip, tip to bottom-left; CloseFigure adds the vertical base,
                    // giving a right-pointing triangle.
                    gp.AddLine(cx, ClientRectangle.Height / 2 - iArrowHeight / 2, cx + iArrowWidth, ClientRectangle.Height / 2);
                    gp.AddLine(cx + iArrowWidth, ClientRectangle.Height / 2, cx, ClientRectangle.Height / 2 + iArrowHeight / 2);
                    gp.CloseFigure();

                    grx.FillPath(new SolidBrush(ColorTranslator.FromHtml("#000000")), gp);
                    gp.Dispose();

                    // add arrow width and text space
                    cx = cx + iArrowWidth + iTextSpace;

                    size = grx.MeasureString(path, s);
                    sf = new StringFormat();
                    sf.LineAlignment = StringAlignment.Center;
                    // The rectangle spans the full height and LineAlignment centers the text in
                    // it, unlike the title, whose top is computed.
                    grx.DrawString(path, s, new SolidBrush(ColorTranslator.FromHtml("#666666")), new RectangleF(cx, 0, size.Width, ClientRectangle.Height), sf);
                    
                    cx += (int)size.Width;
                }
            }
            base.OnPaint(e);
        }
       
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (this.Parent != null)
            {
                this.Width = this.Parent.ClientSize.Width;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (this.Parent != null)
            {
                this.Width = this.Parent.ClientSize.Width;
            }
        }

        /// <summary>
        /// Keeps the array reference as given; after a first paint only the strip right of the
        /// title is invalidated.
        /// </summary>
        public void SetPath(string[] Path)
        {
            this.sPath = Path;
            if (iTextStartX > -1)
                this.Invalidate(new Rectangle(iTextStartX, 0, ClientRectangle.Width - iTextStartX, ClientRectangle.Height));
            else
                this.Invalidate();
        }
    }
}
