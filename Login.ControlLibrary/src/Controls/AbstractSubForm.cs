/*
 * Base form whose IsFormValid check returns true unless a derived form overrides it.
 */
using System.Windows.Forms;
namespace Login.ControlLibrary.Controls
{
    public class AbstractSubForm : Form
    {
        public AbstractSubForm()
        {
        }

        public virtual bool IsFormValid()
        {
            return true;
        }
    }
}
