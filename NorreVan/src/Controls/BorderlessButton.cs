/*
 * A flat, zero-border button that turns off selectability and never draws focus cues, so clicking
 * it does not show a focus rectangle.
 */
using System.Windows.Forms;
using System.Security.Permissions;

namespace NorreVan.Controls
{
    public class BorderlessButton : Button
    {
        public BorderlessButton()
            : base()
        {
            SetStyle(ControlStyles.Selectable, false);
            FlatAppearance.BorderSize = 0;
            FlatStyle = FlatStyle.Flat;
        }

        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }
    }
}
