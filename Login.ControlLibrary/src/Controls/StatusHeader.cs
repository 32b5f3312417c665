using System.Drawing;

namespace Login.ControlLibrary.Controls
{
    /// <summary>
    /// One column of a DashboardStatusHeader: a caption (Text, with an optional second line
    /// SubText) above a large value. Columns with Show false are not drawn.
    /// </summary>
    public class StatusHeader
    {
        public StatusHeader()
        {
            this.Show = true;
            this.ValueColor = Color.FromArgb(0, 120, 169);
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public string SubText { get; set; }
        public string Value { get; set; }
        public bool Show { get; set; }
        public Color ValueColor { get; set; }
    }
}
