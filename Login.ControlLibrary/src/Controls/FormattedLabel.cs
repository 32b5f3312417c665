using System.Drawing;
using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    /// <summary>
    /// Label with the suite's text font and colour (Segoe UI 8, dark grey), sized to its text.
    /// </summary>
    public class FormattedLabel : Label
    {
        public FormattedLabel()
        {
            this.AutoSize = true;
            this.Font = new Font("Segoe UI", 8F);
            this.ForeColor = Color.FromArgb(51, 51, 51);
        }
    }
}
