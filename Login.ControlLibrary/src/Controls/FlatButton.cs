/*
 * Paints a flat-styled button entirely in its own OnPaint, which never calls the base painter. The
 * mouse, focus and Space-key overrides each set one of three private flags through a property
 * whose setter calls Invalidate, so every state change queues a repaint. OnPaint then reads those
 * flags to choose its layers: face fill, border, pressed shading, text, hover outline and dotted
 * focus box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Timers;
using System.ServiceProcess;
using System.Net.NetworkInformation;
using System.Security.Principal;

namespace Login.ControlLibrary.Controls {
  public class FlatButton : Button {
    public FlatButton() {
      // ForeColor serves as the face fill colour in OnPaint, not the text colour, so this light
      // grey is the default face.
      ForeColor = Color.FromArgb(204, 204, 204);
    }
    protected override void OnPaint(PaintEventArgs pevent) {
      Graphics g = pevent.Graphics;
      RectangleF rect = new RectangleF(ClientRectangle.Location.X, ClientRectangle.Location.Y, ClientRectangle.Size.Width, ClientRectangle.Size.Height);
      StringFormat format = new StringFormat();
      format.Alignment = StringAlignment.Center;
      format.LineAlignment = StringAlignment.Center;

      if (Enabled) {
        Pen p = new Pen(Color.FromArgb(100, 0, 0, 0));
        // The released and pressed branches share the face fill and border. Only pressed adds the
        // darkening overlay and the inner frame.
        if (!_Clicked) {
          g.FillRectangle(new SolidBrush(ForeColor), ClientRectangle);
          // Subtracting the pen width keeps the one-pixel border's right and bottom edges inside
          // the client area. A 75x23 button gets a 74x22 rectangle whose stroke covers pixels 0
          // through 74.
          g.DrawRectangle(p, new Rectangle(0, 0, ClientRectangle.Width - (int)p.Width, ClientRectangle.Height - (int)p.Width));
        } else {
          g.FillRectangle(new SolidBrush(ForeColor), ClientRectangle);
          // A black fill at alpha 10 over the face darkens it slightly to show the pressed state.
          g.FillRectangle(new SolidBrush(Color.FromArgb(10, 0, 0, 0)), ClientRectangle);
          g.DrawRectangle(p, new Rectangle(0, 0, ClientRectangle.Width - (int)p.Width, ClientRectangle.Height - (int)p.Width));
          Pen p2 = new Pen(Color.FromArgb(50, 0, 0, 0));
          // These four lines trace a second frame one pen width inside the border. With a pen
          // width of 1, they run from x=1 to Width-2 and from y=1 to Height-2.
          g.DrawLine(p2, p.Width, p.Width, ClientRectangle.Width - p.Width * 2, p.Width);
          g.DrawLine(p2, ClientRectangle.Width - p.Width * 2, p.Width, ClientRectangle.Width - p.Width * 2, ClientRectangle.Height - p.Width * 2);
          g.DrawLine(p2, ClientRectangle.Width - p.Width * 2, ClientRectangle.Height - p.Width * 2, p.Width, ClientRectangle.Height - p.Width * 2);
          g.DrawLine(p2, p.Width, ClientRectangle.Height - p.Width * 2, p.Width, p.Width);
        }
        // Text uses a fixed dark grey because ForeColor is already taken as the face colour.
        g.DrawString(this.Text, new Font("Segoe UI", 9f), new SolidBrush(Color.FromArgb(51, 51, 51)), rect, format);
        // Hover redraws the same rectangle as the border, so its alpha-100 stroke stacks on the
        // existing one and darkens the edge.
        if (_MouseOver) {
          Rectangle tmpRect = new Rectangle();
          tmpRect.X = ClientRectangle.Location.X;
          tmpRect.Y = ClientRectangle.Location.Y;
          tmpRect.Width = ClientRectangle.Width - (int)p.Width;
          tmpRect.Height = ClientRectangle.Height - (int)p.Width;
          g.DrawRectangle(new Pen(Color.FromArgb(100, 0, 0, 0)), tmpRect);
        }
        if (_Focus) {
          Pen dashPen = new Pen(Color.FromArgb(51, 51, 51));
          dashPen.DashStyle = DashStyle.Dot;
          int pad = 2;
          // The dotted box is inset 2 pixels, and the extra -1 keeps its far edges inside. A width
          // of 75 gives 75-4-1=70, spanning x 2 to 72.
          Rectangle dashRect = new Rectangle(pad, pad, ClientRectangle.Width - pad * 2 - 1, ClientRectangle.Height - pad * 2 - 1);
          g.DrawRectangle(dashPen, dashRect);
        }
      } else {
        // Disabled drawing ignores all three flags and ForeColor, using fixed greys only.
        g.FillRectangle(new SolidBrush(Color.FromArgb(230, 230, 230)), ClientRectangle);
        g.DrawRectangle(new Pen(Color.FromArgb(50, 0, 0, 0)), new Rectangle(0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1));
        g.DrawString(this.Text, new Font("Segoe UI", 9f), new SolidBrush(Color.FromArgb(50, 0, 0, 0)), rect, format);
      }
    }

    /// <summary>
    /// Only OnPaint reads these fields. The handlers below change them through the properties so a
    /// repaint follows.
    /// </summary>
    bool _Clicked = false;
    bool _MouseOver = false;
    bool _Focus = false;

    bool Clicked {
      get {
        return _Clicked;
      }
      set {
        _Clicked = value;
        Invalidate();
      }
    }
    bool MouseOver {
      get {
        return _MouseOver;
      }
      set {
        _MouseOver = value;
        Invalidate();
      }
    }
    bool hasFocus {
      get {
        return _Focus;
      }
      set {
        _Focus = value;
        Invalidate();
      }
    }

    protected override void OnMouseEnter(EventArgs e) {
      MouseOver = true;
      base.OnMouseEnter(e);
    }
    protected override void OnMouseLeave(EventArgs e) {
      MouseOver = false;
      base.OnMouseLeave(e);
    }

    protected override void OnMouseDown(MouseEventArgs mevent) {
      Clicked = true;
      base.OnMouseDown(mevent);
    }

    protected override void OnMouseUp(MouseEventArgs mevent) {
      Clicked = false;
      base.OnMouseUp(mevent);
    }
    protected override void OnGotFocus(EventArgs e) {
      hasFocus = true;
      base.OnGotFocus(e);
    }
    protected override void OnLostFocus(EventArgs e) {
      hasFocus = false;
      base.OnLostFocus(e);
    }

    protected override void OnKeyDown(KeyEventArgs kevent) {
      // Space shows the pressed look only while the button has focus. The base handler still
      // performs the click.
      if (hasFocus) {
        if (kevent.KeyCode == Keys.Space) {
          Clicked = true;
        }
      }
      base.OnKeyDown(kevent);
    }
    protected override void OnKeyUp(KeyEventArgs kevent) {
      if (hasFocus) {
        if (kevent.KeyCode == Keys.Space) {
          Clicked = false;
        }
      }
      base.OnKeyUp(kevent);
    }
  }
}
