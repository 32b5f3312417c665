/*
 * A Label that sets a chosen text rendering hint on the Graphics before the base class paints.
 * This lets each label pick its own text anti-aliasing.
 */
using System.Windows.Forms;



namespace SessionMonitor
{
    public class ExtendedLabel : Label
    {
        System.Drawing.Text.TextRenderingHint _hint = System.Drawing.Text.TextRenderingHint.SystemDefault;

        public System.Drawing.Text.TextRenderingHint TextRenderingHint
        {
            get
            {
                return _hint;
            }
            set
            {
                _hint = value;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {

            // The hint must be set before base.OnPaint, because the base class draws the text.
            pe.Graphics.TextRenderingHint = TextRenderingHint;
            base.OnPaint(pe);
        }
    }

}
