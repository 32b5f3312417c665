using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Xunit;

namespace ControlLibrary.Tests
{
    public class DashboardTests
    {
        /// <summary>
        /// BeginInvoke needs a delegate type; the lambda below is posted through this one with both
        /// of its arguments.
        /// </summary>
        private delegate void UpdateHeaderDelegate(int Index, string Value);

        /// <summary>
        /// Counts the pixels of b that match c; it is used to tell whether a colour was drawn at
        /// all.
        /// </summary>
        private static int Count(Bitmap b, Color c)
        {
            int n = 0;
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                    if (Ui.Same(b.GetPixel(x, y), c)) n++;
            return n;
        }

        [Fact]
        public void HeaderValuesUpdateFromAWorkerThreadAndShownColumnsArePainted()
        {
            Color blue = Color.FromArgb(0, 120, 169);
            // As subDashboardActive's designer builds hdrStatus.
            DashboardStatusHeader hdrStatus = new DashboardStatusHeader { HeaderFont = new Font("Segoe UI", 8F), LineSpace = 10, ValueFont = new Font("Segoe UI", 24F), Size = new Size(816, 86), BackColor = Color.White };
            hdrStatus.StatusHeaders.Add(new StatusHeader { Name = "shElapsed", Text = "Elapsed", Value = "00:00:00", ValueColor = blue, Show = true });
            hdrStatus.StatusHeaders.Add(new StatusHeader { Name = "shRemainingLogoff", Text = "Remaining", SubText = "Logoff", Value = "00:00:00", ValueColor = Color.Red, Show = true });

            using (Form host = Ui.Show(new Size(816, 86), hdrStatus))
            {
                int redBoth = Count(Ui.Paint(hdrStatus), Color.Red);
                Assert.True(redBoth > 0);

                // The dashboard's timer thread updates through BeginInvoke, as UpdateHeader does.
                UpdateHeaderDelegate update = null;
                // The lambda refers to itself, so the variable is declared as null first and
                // assigned here.
                update = (i, v) =>
                {
                    // On the worker thread InvokeRequired is true, so the call is posted to the UI
                    // thread and then runs there directly.
                    if (hdrStatus.InvokeRequired)
                        hdrStatus.BeginInvoke(update, new object[] { i, v });
                    else
                        hdrStatus.UpdateValue(i, v);
                };
                Thread worker = new Thread(() => update(0, "01:02:03"));
                worker.Start();
                worker.Join();
                // BeginInvoke only queues the call, so after Join the value is unchanged until
                // messages are pumped.
                Assert.Equal("00:00:00", hdrStatus.StatusHeaders[0].Value);
                Ui.Pump();
                Assert.Equal("01:02:03", hdrStatus.StatusHeaders[0].Value);

                // A column that is not shown is not drawn.
                hdrStatus.StatusHeaders[1].Show = false;
                // Red was used only by the Remaining column, so no red pixel means it was not
                // drawn, while the Elapsed blue still is.
                Assert.Equal(0, Count(Ui.Paint(hdrStatus), Color.Red));
                Assert.True(Count(Ui.Paint(hdrStatus), blue) > 0);
            }
        }

        [Fact]
        public void ChartPlotsEachAddedValue()
        {
            Color line = Color.FromArgb(0, 116, 169);
            DashboardChart chrtLogon = new DashboardChart { BackColor = Color.White, Size = new Size(756, 78) };
            using (Form host = Ui.Show(new Size(756, 78), chrtLogon))
            {
                // An empty chart draws no line pixels.
                Assert.Equal(0, Count(Ui.Paint(chrtLogon), line));
                chrtLogon.AddValue(4000);
                int one = Count(Ui.Paint(chrtLogon), line);
                Assert.True(one > 0);
                chrtLogon.AddValue(8000);
                chrtLogon.AddValue(2000);
                Bitmap b = Ui.Paint(chrtLogon);
                // Three values give line segments between them, which is far more ink than the
                // single first value.
                Assert.True(Count(b, line) > one * 10);
                // The axis runs up to the largest value: 8000 reaches the top of the plot, 2000 a
                // quarter of its height.
                int top = b.Height, bottom = 0;
                for (int x = 0; x < b.Width; x++)
                    for (int y = 0; y < b.Height; y++)
                        if (Ui.Same(b.GetPixel(x, y), line)) { top = System.Math.Min(top, y); bottom = System.Math.Max(bottom, y); }
                // If the plot spans y 0 to about 75 of the 78 rows, 8000 sits near y 0, and 2000,
                // a quarter of the height, sits near y 56, inside 50..62.
                Assert.InRange(top, 0, 8);
                Assert.InRange(bottom, 50, 62);
            }
        }
    }
}
