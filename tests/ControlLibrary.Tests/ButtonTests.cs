using System.Drawing;
using System.Windows.Forms;
using Login.ControlLibrary;
using Login.ControlLibrary.Controls;
using Xunit;

namespace ControlLibrary.Tests
{
    public class ButtonTests
    {
        [Fact]
        public void ActionButtonTurnsGreyWithTheDoneIconOnceDone()
        {
            ActionButton btn = new ActionButton { Text = "Start test", ButtonNumber = 2, Size = new Size(150, 120) };
            using (Form host = Ui.Show(new Size(200, 150), btn))
            {
                // The pixel at (140, 5) is blue before Done is set and grey after.
                Assert.True(Ui.Same(Color.FromArgb(0, 116, 169), Ui.Paint(btn).GetPixel(140, 5)));
                btn.Done = true;
                // Painting the done state draws ICON_Done from the library's resources.
                Assert.True(Ui.Same(Color.FromArgb(204, 204, 204), Ui.Paint(btn).GetPixel(140, 5)));
            }
        }

        [Fact]
        public void ProgressBarsKeepTheirValueInRangeAndDrawTheFilledPart()
        {
            CleanProgressBar pbActive = new CleanProgressBar { Size = new Size(200, 20), ShowPercentage = false, ShowValue = false, ShowAbsoluteValues = false };
            CleanRoundProgressBar round = new CleanRoundProgressBar { Size = new Size(100, 100) };
            using (Form host = Ui.Show(new Size(300, 150), pbActive, round))
            {
                pbActive.Maximum = 50;
                // 25 of 50 fills half the bar: x 50 of 200 lies in the filled part and x 150 in
                // the empty part.
                pbActive.Value = 25;
                Bitmap b = Ui.Paint(pbActive);
                Assert.True(Ui.Same(pbActive.ProgressbarForeColor, b.GetPixel(50, 10)));
                Assert.True(Ui.Same(pbActive.ProgressbarBackColor, b.GetPixel(150, 10)));

                // Values outside 0..Maximum are clamped rather than refused: 80 becomes 50 and -3
                // becomes 0.
                pbActive.Value = 80;
                Assert.Equal(50, pbActive.Value);
                pbActive.Value = -3;
                Assert.Equal(0, pbActive.Value);

                round.Maximum = 10;
                // The round bar clamps the same way: 12 against a maximum of 10 is stored as 10.
                round.Value = 12;
                Assert.Equal(10, round.Value);
                round.Value = 5;
                // Half of the ring, clockwise from the top: the right side is filled, the left is not.
                Bitmap r = Ui.Paint(round);
                Assert.True(Ui.Same(round.ProgressbarForeColor, r.GetPixel(95, 50)));
                Assert.True(Ui.Same(round.ProgressbarBackColor, r.GetPixel(5, 50)));
            }
        }
    }
}
