using System;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.DataTypes;
using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms.SubForms
{
    /// <summary>
    /// The launcher list: add (through the add-launcher wizard), edit name, capacity and notes in
    /// the grid, enable and remove. Grid row i is DataLaunchers.LaunchersList[i]; every change is
    /// written to Launchers.ini.
    /// </summary>
    public class subInfraLaunchers : AbstractSubForm
    {
        private FormattedGridView dgLaunchers;
        private DataGridViewTextBoxColumn colLauncherName;
        private DataGridViewTextBoxColumn colLauncherCapacity;
        private DataGridViewCheckBoxColumn colLauncherEnabled;
        private DataGridViewTextBoxColumn colLauncherNotes;
        private FlatButton btnAddLaunchers;
        private FlatButton btnRemoveLauncher;
        private bool bFilling = false;

        public subInfraLaunchers()
        {
            InitializeComponent();
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnAddLaunchers, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnRemoveLauncher, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colLauncherName);
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colLauncherCapacity);
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colLauncherEnabled);
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colLauncherNotes);
            repopulate();
        }

        private void repopulate()
        {
            bFilling = true;
            dgLaunchers.Rows.Clear();
            foreach (VSILauncher launcher in DataManager.Instance.ActiveDataSet.DataLaunchers.LaunchersList)
            {
                // The row's Tag holds its launcher, so a sorted grid edits and removes the launcher shown.
                dgLaunchers.Rows[dgLaunchers.Rows.Add(launcher.Name, launcher.Capacity.ToString(), launcher.Enabled, launcher.Notes)].Tag = launcher;
            }
            bFilling = false;
        }

        private void btnAddLaunchers_Click(object sender, EventArgs e)
        {
            LauncherWizard.LauncherWizardLaunch();
            repopulate();
        }

        private void btnRemoveLauncher_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgLaunchers.SelectedRows)
            {
                DataManager.Instance.ActiveDataSet.DataLaunchers.LaunchersList.Remove((VSILauncher)row.Tag);
                // Rows go one by one, so the indexes of the rows still selected stay valid.
                dgLaunchers.Rows.RemoveAt(row.Index);
            }
            DataManager.Instance.ActiveDataSet.DataLaunchers.SaveLaunchers();
        }

        private void dgLaunchers_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a check box click at once, so enabling does not wait for the cell to lose focus.
            if (dgLaunchers.CurrentCell is DataGridViewCheckBoxCell)
                dgLaunchers.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgLaunchers_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (bFilling || e.RowIndex < 0)
                return;

            VSILauncher launcher = (VSILauncher)dgLaunchers.Rows[e.RowIndex].Tag;
            object value = dgLaunchers[e.ColumnIndex, e.RowIndex].Value;
            switch (e.ColumnIndex)
            {
                case 0:
                    launcher.Name = Convert.ToString(value).Trim();
                    break;
                case 1:
                    int capacity;
                    if (int.TryParse(Convert.ToString(value), out capacity))
                        launcher.Capacity = capacity;
                    else
                    {
                        MessageBox.Show(DataManager.Instance.ActiveDataSet.MLT.UpdateText("popOnlyNumberAlowedText"), DataManager.Instance.ActiveDataSet.MLT.UpdateText("popOnlyNumberAlowedTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dgLaunchers[e.ColumnIndex, e.RowIndex].Value = launcher.Capacity.ToString();
                        return;
                    }
                    break;
                case 2:
                    launcher.Enabled = (bool)value;
                    break;
                case 3:
                    launcher.Notes = Convert.ToString(value);
                    break;
            }
            DataManager.Instance.ActiveDataSet.DataLaunchers.SaveLaunchers();
        }

        private void InitializeComponent()
        {
            this.dgLaunchers = new Login.ControlLibrary.Controls.FormattedGridView();
            this.colLauncherName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLauncherCapacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLauncherEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colLauncherNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAddLaunchers = new Login.ControlLibrary.Controls.FlatButton();
            this.btnRemoveLauncher = new Login.ControlLibrary.Controls.FlatButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgLaunchers)).BeginInit();
            this.SuspendLayout();
            this.dgLaunchers.AllowUserToAddRows = false;
            this.dgLaunchers.AllowUserToDeleteRows = false;
            this.dgLaunchers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgLaunchers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgLaunchers.BackgroundColor = System.Drawing.Color.White;
            this.dgLaunchers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgLaunchers.Columns.AddRange(this.colLauncherName, this.colLauncherCapacity, this.colLauncherEnabled, this.colLauncherNotes);
            this.dgLaunchers.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.dgLaunchers.HeadersVisible = true;
            this.dgLaunchers.Location = new System.Drawing.Point(0, 0);
            this.dgLaunchers.Name = "dgLaunchers";
            this.dgLaunchers.RowHeadersVisible = false;
            this.dgLaunchers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgLaunchers.Size = new System.Drawing.Size(649, 564);
            this.dgLaunchers.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgLaunchers_CellValueChanged);
            this.dgLaunchers.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgLaunchers_CurrentCellDirtyStateChanged);
            this.colLauncherName.FillWeight = 60F;
            this.colLauncherName.HeaderText = "Name";
            this.colLauncherName.Name = "clLauncherName";
            this.colLauncherCapacity.FillWeight = 30F;
            this.colLauncherCapacity.HeaderText = "Capacity";
            this.colLauncherCapacity.Name = "clLauncherCapacity";
            this.colLauncherEnabled.FillWeight = 30F;
            this.colLauncherEnabled.HeaderText = "Enabled";
            this.colLauncherEnabled.Name = "clLauncherEnabled";
            this.colLauncherNotes.FillWeight = 80F;
            this.colLauncherNotes.HeaderText = "Notes";
            this.colLauncherNotes.Name = "colNotes";
            this.btnAddLaunchers.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnAddLaunchers.Location = new System.Drawing.Point(439, 580);
            this.btnAddLaunchers.Name = "btnLaunchersAddLaunchers";
            this.btnAddLaunchers.Size = new System.Drawing.Size(102, 28);
            this.btnAddLaunchers.Text = "Add launchers";
            this.btnAddLaunchers.Click += new System.EventHandler(this.btnAddLaunchers_Click);
            this.btnRemoveLauncher.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnRemoveLauncher.Location = new System.Drawing.Point(547, 580);
            this.btnRemoveLauncher.Name = "btnRemoveLauncher";
            this.btnRemoveLauncher.Size = new System.Drawing.Size(102, 28);
            this.btnRemoveLauncher.Text = "Remove";
            this.btnRemoveLauncher.Click += new System.EventHandler(this.btnRemoveLauncher_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(661, 620);
            this.Controls.Add(this.dgLaunchers);
            this.Controls.Add(this.btnAddLaunchers);
            this.Controls.Add(this.btnRemoveLauncher);
            this.Name = "subInfraLaunchers";
            this.Text = "subInfraLaunchers";
            ((System.ComponentModel.ISupportInitialize)(this.dgLaunchers)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
