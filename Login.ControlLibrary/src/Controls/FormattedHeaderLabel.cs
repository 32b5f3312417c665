using System.Drawing;
using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    /// <summary>
    /// Label with the suite's header font and colour (Segoe UI 9 bold, blue), sized to its text.
    /// </summary>
    public class FormattedHeaderLabel : Label
    {
        public FormattedHeaderLabel()
        {
            this.AutoSize = true;
            this.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.ForeColor = Color.FromArgb(0, 116, 169);
        }
    }
}
