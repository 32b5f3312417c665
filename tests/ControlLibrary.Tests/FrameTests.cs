using System.Drawing;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Xunit;

namespace ControlLibrary.Tests
{
    public class FrameTests
    {
        /// <summary>
        /// Counts the columns from fromX that hold at least one dark pixel (brightness below 0.5).
        /// The break stops at the first dark pixel, so each column counts once.
        /// </summary>
        private static int InkColumns(Bitmap b, int fromX)
        {
            int n = 0;
            for (int x = fromX; x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                    if (b.GetPixel(x, y).GetBrightness() < 0.5f) { n++; break; }
            return n;
        }

        [Fact]
        public void HeaderShowsTheMenuPathBesideItsTitleAndTheLineSitsInItsPadding()
        {
            FormHeader ctrHeader = new FormHeader { Header = "Suite", Height = 60, BackColor = Color.White };
            HorizontalLine line = new HorizontalLine { ForeColor = Color.Black, BackColor = Color.White, Top = 70, Width = 200 };
            using (Form host = Ui.Show(new Size(700, 100), ctrHeader, line))
            {
                // The header stretches to the host's full client width.
                Assert.Equal(host.ClientSize.Width, ctrHeader.Width);
                int titleOnly = InkColumns(Ui.Paint(ctrHeader), 0);

                // frmMain hands the menu path to the header after each menu change.
                ctrHeader.SetPath(new[] { "Infrastructure", "Launchers" });
                int withPath = InkColumns(Ui.Paint(ctrHeader), 0);
                // The path adds more than 50 inked columns beside the title; if the check fails,
                // the message shows both counts.
                Assert.True(withPath > titleOnly + 50, titleOnly + " -> " + withPath);

                Bitmap l = Ui.Paint(line);
                // The line is 5 pixels high: the dark stroke is at Padding.Top and the row two
                // pixels below it is background.
                Assert.Equal(5, line.Height);
                Assert.True(Ui.Same(Color.Black, l.GetPixel(line.Width / 2, line.Padding.Top)));
                Assert.True(Ui.Same(Color.White, l.GetPixel(line.Width / 2, line.Padding.Top + 2)));
            }
        }

        [Fact]
        public void FooterLaysItsMenuItemsOutInARowAndPassesTheirClicks()
        {
            // As frmMain's designer builds ctrFooter: items added to Controls and to MenuItems.
            FormFooter ctrFooter = new FormFooter { BackColor = Color.FromArgb(39, 155, 56), Size = new Size(700, 50) };
            SecondaryMenuItem smiAnalyzer = new SecondaryMenuItem { Text = "Analyzer", Name = "smiAnalyzer" };
            SecondaryMenuItem smiSettings = new SecondaryMenuItem { Text = "Settings", Name = "smiSettings" };
            SecondaryMenuItem smiExit = new SecondaryMenuItem { Text = "Exit", Name = "smiExit" };
            int clicks = 0;
            smiSettings.Click += (s, e) => clicks++;
            foreach (SecondaryMenuItem smi in new[] { smiAnalyzer, smiSettings, smiExit })
            {
                ctrFooter.Controls.Add(smi);
                ctrFooter.MenuItems.Add(smi);
            }
            using (Form host = Ui.Show(new Size(700, 50), ctrFooter))
            {
                // Translation changes an item's text and so its width: the row follows.
                smiAnalyzer.Text = "Analyzer with a much longer caption";
                // Refresh and a message pump give the footer the chance to lay its row out again
                // for the wider item.
                smiAnalyzer.Refresh();
                Ui.Pump();

                // The row starts at (15, 10) and leaves 25 pixels between items, and all items
                // share the same top.
                Assert.Equal(new Point(15, 10), smiAnalyzer.Location);
                Assert.Equal(smiAnalyzer.Right + 25, smiSettings.Left);
                Assert.Equal(smiSettings.Right + 25, smiExit.Left);
                Assert.Equal(10, smiExit.Top);

                // A click on the item must reach the handlers attached to it from outside the
                // footer.
                Ui.Raise(smiSettings, "OnClick", System.EventArgs.Empty);
                Assert.Equal(1, clicks);
            }
        }
    }
}
