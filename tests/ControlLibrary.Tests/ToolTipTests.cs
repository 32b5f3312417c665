using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Login.ControlLibrary;
using Xunit;

namespace ControlLibrary.Tests
{
    public class ToolTipTests
    {
        [Fact]
        public void TipShowsASecondAfterTheMouseEntersAndHidesWhenItLeaves()
        {
            Panel pnl = new Panel { Location = new Point(10, 30), Size = new Size(200, 60) };
            Label lblShare = new Label { Name = "lblShare", Text = "Share", Location = new Point(5, 20) };
            pnl.Controls.Add(lblShare);
            using (Form host = Ui.Show(new Size(300, 120), pnl))
            {
                // As MLT.UpdateElement attaches a tip to a translated control.
                ToolTipExtension tip = new ToolTipExtension(host, lblShare, true);
                tip.modifyToolTip(true, "Share", "The folder that holds the test data", "http://localhost/help");
                Assert.Equal("Share", tip.tooltip.ToolTipTitle);
                Assert.True(tip.tooltip.IsBalloon);

                Ui.Raise(lblShare, "OnMouseEnter", EventArgs.Empty);
                Ui.Pump();
                // Entering does not show the tip at once; it appears after a delay, so the loop
                // pumps messages for up to 3 s.
                Assert.False(tip.toolTipVisible);
                Stopwatch wait = Stopwatch.StartNew();
                while (!tip.toolTipVisible && wait.ElapsedMilliseconds < 3000)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.True(tip.toolTipVisible);
                // At least 500 ms must pass, so a tip shown at once would fail; 3000 ms bounds the
                // wait.
                Assert.InRange(wait.ElapsedMilliseconds, 500, 3000);

                Ui.Raise(lblShare, "OnMouseLeave", EventArgs.Empty);
                // Leaving hides the tip at once, without any pumping.
                Assert.False(tip.toolTipVisible);
            }
        }
    }
}
