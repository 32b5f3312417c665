using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The controls share one WinForms message loop per thread; the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ControlLibrary.Tests
{
    /// <summary>
    /// Hosts controls in a shown form the way the suite's forms do, and reads back what they paint.
    /// </summary>
    internal static class Ui
    {
        public static Form Show(Size size, params Control[] controls)
        {
            Form form = new Form { ClientSize = size, StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            form.Controls.AddRange(controls);
            form.Show();
            Pump();
            return form;
        }

        public static void Pump()
        {
            for (int i = 0; i < 5; i++)
                Application.DoEvents();
        }

        public static Bitmap Paint(Control c)
        {
            Bitmap b = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
            return b;
        }

        /// <summary>Raises a protected On... event method, as a mouse action on the control would.</summary>
        public static void Raise(Control c, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        public static bool Same(Color a, Color b)
        {
            return a.R == b.R && a.G == b.G && a.B == b.B;
        }
    }
}
