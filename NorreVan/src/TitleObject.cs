/*
 * Checkable list item whose ToString returns Text, so a list control shows Text, which starts
 * empty.
 */
using System.Windows.Forms;

namespace NorreVan
{
    public class TitleObject
    {
        public bool Enabled = true;
        public CheckState Checked;
        public string Text = "";
        public override string ToString()
        {
            return Text;
        }
    }
}
