/*
 * Shows a tooltip over one control of a form after the mouse rests on it for a second, and opens a
 * stored link when the visible tooltip is double-clicked. Mouse enter starts the timer, and its
 * tick calls ShowToolTip, which stops the timer. Mouse leave stops the timer and hides the
 * tooltip. Text, title and link come from modifyToolTip, and display goes through the public
 * tooltip field rather than the inherited ToolTip.
 */
using System;
using System.Windows.Forms;


namespace Login.ControlLibrary
{


    public class ToolTipExtension : ToolTip
    {

        public System.Windows.Forms.ToolTip tooltip = new ToolTip();
        /// <summary>
        /// Runs only between mouse enter and the first tick, since ShowToolTip stops it, so each
        /// hover shows the tooltip once.
        /// </summary>
        private Timer _timer = new Timer();
        /// <summary>
        /// Cleared only on mouse leave; HideToolTip alone leaves it true.
        /// </summary>
        private bool _toolTipVisible;
        private Form binding;
        private Control bindToControl;
        private string tooltipText = "This is generic text";
        private string target = "http://www.vendor.example/";

        private bool offset = true;

        public ToolTipExtension(Form to, Control where, bool offset)
        {
            binding = to;
            bindToControl = where;
            bindToControl.MouseEnter += bindToControl_MouseEnter;
            bindToControl.MouseLeave += bindToControl_MouseLeave;
            bindToControl.MouseDoubleClick += voidbindToControl_MouseDoubleClick;
            _timer.Interval = 1000;
            _timer.Tick += tooltipTimer_Tick;

            this.offset = offset;

        }

        public void modifyToolTip(bool baloon, string title, string text)
        {
            modifyToolTip(baloon, title, text, "http://www.vendor.example/");
        }

        /// <summary>
        /// Title and styling apply at once, but text and link are only stored for the next
        /// ShowToolTip and double-click.
        /// </summary>
        public void modifyToolTip(bool baloon, string title, string text, string link)
        {
            tooltip.ToolTipTitle = title;

            tooltip.UseFading = true;
            tooltip.UseAnimation = true;
            tooltip.IsBalloon = baloon;
            tooltip.ShowAlways = true;
            tooltip.AutoPopDelay = 5000;
            tooltip.InitialDelay = 1000;
            tooltip.ReshowDelay = 500;

            this.tooltipText = text;
            this.target = link;

        }

        public bool toolTipVisible
        {
            get { return _toolTipVisible; }
        }

        public void ShowToolTip()
        {
            int YOffset = 0;
            if (tooltip.IsBalloon)
                YOffset = -25; // Height of the small arrow which points to the control

            // Position is in form coordinates. For example, with a balloon, offset true, control Y
            // 40 and parent Y 100, the result is 40 - 25 + 100 - 20 = 95. This needs a non-null
            // Parent.
            tooltip.Show(tooltipText, binding, bindToControl.Location.X, bindToControl.Location.Y + YOffset + bindToControl.Parent.Location.Y - 20 + (offset ? 0 : -25));
            _toolTipVisible = true;
            _timer.Stop();
        }

        public void HideToolTip()
        {
            tooltip.Hide(binding);
        }

        private void tooltipTimer_Tick(object sender, EventArgs e)
        {
            ShowToolTip();
        }

        private void bindToControl_MouseLeave(object sender, EventArgs e)
        {
            _timer.Stop();
            HideToolTip();
            _toolTipVisible = false;
        }

        private void bindToControl_MouseEnter(object sender, EventArgs e)
        {
            _timer.Start();
        }

        void voidbindToControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (toolTipVisible)
            {
                try
                {
                    System.Diagnostics.Process.Start(this.target);

                }

                catch (System.ComponentModel.Win32Exception noBrowser)
                {
                    // Win32Exceptions with any other code are swallowed silently.
                    if (noBrowser.ErrorCode == -2147467259)
                        MessageBox.Show(noBrowser.Message);
                }
                catch (System.Exception other)
                {
                    MessageBox.Show(other.Message);
                }
                return;
            }
        }



    }


}
