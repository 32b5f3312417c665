/*
 * A fixed-size sub form that shows only a bold "Analyze" header label on a white background. Its
 * constructor builds that label through InitializeComponent, and Dispose releases the container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MideZa_Management_Suite.Forms.SubForms
{
    public class subAnalyze : Login.ControlLibrary.Controls.AbstractSubForm
    {
        public subAnalyze()
        {
            InitializeComponent();
        }
        private Login.ControlLibrary.Controls.FormattedHeaderLabel formattedHeaderLabel1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Nothing is added to components here, so it stays null; the guard skips it, and the
            // base cleanup still runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.formattedHeaderLabel1 = new Login.ControlLibrary.Controls.FormattedHeaderLabel();
            this.SuspendLayout();
            // 
            // formattedHeaderLabel1
            // 
            this.formattedHeaderLabel1.AutoSize = true;
            this.formattedHeaderLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.formattedHeaderLabel1.ForeColor = System.Drawing.Color.FromArgb(0, 116, 169);
            this.formattedHeaderLabel1.Location = new System.Drawing.Point(9, 29);
            this.formattedHeaderLabel1.Margin = new System.Windows.Forms.Padding(0, 20, 0, 5);
            this.formattedHeaderLabel1.Name = "formattedHeaderLabel1";
            this.formattedHeaderLabel1.Size = new System.Drawing.Size(50, 15);
            this.formattedHeaderLabel1.TabIndex = 0;
            this.formattedHeaderLabel1.Text = "Analyze";
            // 
            // subAnalyze
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(816, 619);
            this.Controls.Add(this.formattedHeaderLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "subAnalyze";
            this.Text = "subAnalyze";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
