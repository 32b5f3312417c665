using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    /// <summary>
    /// Bar at the bottom of the main form that lays its secondary menu items out in one row, left
    /// to right in the order of MenuItems.
    /// </summary>
    public class FormFooter : UserControl
    {
        /// <summary>
        /// Left margin and space between two items; items sit 10 px below the top.
        /// </summary>
        private const int iItemSpace = 25;
        private const int iItemTop = 10;

        private List<SecondaryMenuItem> lMenuItems = new List<SecondaryMenuItem>();

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public List<SecondaryMenuItem> MenuItems
        {
            get { return this.lMenuItems; }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // Example: a first item 100 px wide at x 15 puts the second one at 15 + 100 + 25 = 140.
            int iXPosition = 15;
            foreach (SecondaryMenuItem m in lMenuItems)
            {
                if (!this.Controls.Contains(m))
                    this.Controls.Add(m);
                m.Location = new Point(iXPosition, iItemTop);
                // An item takes its size in its own OnPaint; the size change lays the row out
                // again, and the item is painted once more at its new size.
                m.Invalidate();
                iXPosition += m.Width + iItemSpace;
            }

            base.OnLayout(e);
        }
    }
}
