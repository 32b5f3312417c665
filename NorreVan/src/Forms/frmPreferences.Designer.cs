using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorreVan.Forms
{
    public partial class frmPreferences
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dgPrefPages = new DataGridView();
            this.PrefPage = new DataGridViewTextBoxColumn();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnApply = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgPrefPages)).BeginInit();
            this.SuspendLayout();
            // 
            // dgPrefPages
            // 
            this.dgPrefPages.AllowUserToAddRows = false;
            this.dgPrefPages.AllowUserToDeleteRows = false;
            this.dgPrefPages.AllowUserToResizeRows = false;
            this.dgPrefPages.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgPrefPages.BackgroundColor = SystemColors.Window;
            this.dgPrefPages.Columns.AddRange(new DataGridViewColumn[] { this.PrefPage });
            this.dgPrefPages.Location = new Point(12, 12);
            this.dgPrefPages.MultiSelect = false;
            this.dgPrefPages.Name = "dgPrefPages";
            this.dgPrefPages.ReadOnly = true;
            this.dgPrefPages.RowHeadersVisible = false;
            this.dgPrefPages.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgPrefPages.Size = new Size(176, 560);
            this.dgPrefPages.TabIndex = 0;
            this.dgPrefPages.SelectionChanged += new EventHandler(this.dgPrefPages_SelectionChanged);
            // 
            // PrefPage
            // 
            this.PrefPage.HeaderText = "Page";
            this.PrefPage.Name = "PrefPage";
            this.PrefPage.ReadOnly = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(449, 580);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(530, 580);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.Location = new Point(611, 580);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(75, 23);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "&Apply";
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // frmPreferences
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(698, 615);
            this.Controls.Add(this.dgPrefPages);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPreferences";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.Load += new EventHandler(this.frmPreferences_Load);
            this.Paint += new PaintEventHandler(this.frmPreferences_Paint);
            this.Shown += new EventHandler(this.frmPreferences_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgPrefPages)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
