using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    /// <summary>
    /// Grid of the suite's pages; the pages set its look themselves and switch its column headers
    /// through HeadersVisible.
    /// </summary>
    public class FormattedGridView : DataGridView
    {
        public bool HeadersVisible
        {
            get { return this.ColumnHeadersVisible; }
            set { this.ColumnHeadersVisible = value; }
        }
    }
}
