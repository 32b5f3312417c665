using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace NorreVan.Forms
{
    /// <summary>
    /// Small progress dialog. Subclasses do their work from OnShown, advance progressBar1 and close
    /// themselves when done.
    /// </summary>
    public class frmProgress : Form
    {
        protected Thread ProgressThread;
        /// <summary>
        /// Public so the caller can set Maximum before showing the dialog, such as the number of
        /// titles.
        /// </summary>
        public ProgressBar progressBar1;
        private Label lblWait;

        public frmProgress()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.progressBar1 = new ProgressBar();
            this.lblWait = new Label();
            this.SuspendLayout();
            // 
            // lblWait
            // 
            this.lblWait.AutoSize = true;
            this.lblWait.Location = new Point(12, 12);
            this.lblWait.Name = "lblWait";
            this.lblWait.Text = "Please wait...";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(12, 32);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(360, 23);
            // 
            // frmProgress
            // 
            this.ClientSize = new Size(384, 70);
            this.Controls.Add(this.lblWait);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Progress";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
