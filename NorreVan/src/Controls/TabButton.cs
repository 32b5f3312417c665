using System.Windows.Forms;

namespace NorreVan.Controls
{
    /// <summary>
    /// A button standing for one chart tab; its Tag holds the TabPageControl.
    /// </summary>
    public class TabButton : Button
    {
    }
}
