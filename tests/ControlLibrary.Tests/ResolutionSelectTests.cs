using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Xunit;

namespace ControlLibrary.Tests
{
    public class ResolutionSelectTests
    {
        [Fact]
        public void ListsTheDisplayModesAndReadsAChosenResolutionBack()
        {
            ResolutionSelect select = new ResolutionSelect();
            ComboBox list = (ComboBox)select.Controls["cbResolutions"];
            string screen = Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height;

            // The display's own mode (user32 EnumDisplaySettings) and the fixed 1024x768.
            Assert.Contains(screen, list.Items.Cast<object>().Select(o => o.ToString()));
            Assert.Contains("1024x768", list.Items.Cast<object>().Select(o => o.ToString()));

            int raised = 0;
            select.TextChanged += (s, e) => raised++;
            using (Form host = Ui.Show(new Size(300, 100), select))
            {
                select.Text = "1024x768";
                Assert.Equal("1024x768", select.Text);
                // A value the display does not list is added so it can be selected.
                select.Text = "1366x700";
                Assert.Equal("1366x700", select.Text);
                Assert.Equal(2, raised);
            }
        }
    }
}
