/*
 * A Windows Forms sub-form that shows two name-to-number tables from the active data set's content
 * library and lets the user change the numbers. Content fills the upper grid and WebContent fills
 * the lower one. On load it asks the web servers to load their data, then repopulate fills both
 * grids while the cell-change handler is detached. Both grids share one begin-edit handler, which
 * locks the name column and, in standalone mode, every cell. They also share one value-changed
 * handler, which parses the edit as an int, writes it into the matching dictionary and saves the
 * library at once.
 */
namespace MideZa_Management_Suite.Forms.SubForms
{
    #region Packages

    using Login.ControlLibrary.Controls;
    using Login.Libraries.DataTypes.Enums;
    using Login.Libraries.VSIRoamingData;
    using System;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Grid cells are addressed by position, column 0 for the key and column 1 for the value, so
    /// the column order set in InitializeComponent must stay as it is.
    /// </summary>
    public class subInfraContentLibrary : AbstractSubForm
    {
        private FormattedGridView dgDataLibrary;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colCapacity;
        private DataGridViewCheckBoxColumn colEnabled;
        private DataGridViewTextBoxColumn colNotes;
        private DataGridViewTextBoxColumn colValue;
        private FlatButton btnAddLaunchers;
        private Panel pnlText;
        private FormattedLabel formattedLabel1;
        private FormattedLabel formattedLabel2;
        private DataGridViewTextBoxColumn colDataServerName;
        private DataGridViewTextBoxColumn colDataServerValue;
        /// <summary>
        /// Lower grid, filled from ContentLibrary.WebContent; its handlers are the same methods as
        /// the upper grid's and are told apart by the sender.
        /// </summary>
        private FormattedGridView dgWebLibrary;
        private DataGridViewTextBoxColumn colContentLibraryName;
        private DataGridViewTextBoxColumn colContentLibraryValue;
        private DataGridViewTextBoxColumn colWebContentLibraryName;
        private DataGridViewTextBoxColumn colWebContentLibraryValue;
        private System.ComponentModel.IContainer components = null;

        public subInfraContentLibrary()
        {
            // InitializeComponent must run first, since the header updates below work on the
            // columns it creates.
            this.InitializeComponent();
            // Headers are replaced with localized text after the designer has set the column names
            // as placeholders.
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colWebContentLibraryName);
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colWebContentLibraryValue);
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colContentLibraryName);
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colContentLibraryValue);
        }

        private void subInfraDataServersList_Load(object sender, EventArgs e)
        {
            // The server data is loaded before the grids are filled from the active data set.
            DataManager.Instance.ActiveDataSet.WebServers.loadDataServers();
            this.repopulate();
        }

        private void repopulate()
        {
            // The handler is detached while rows are filled; otherwise every cell assigned below
            // would raise CellValueChanged and trigger a parse and a save for each row.
            dgDataLibrary.CellValueChanged -= new DataGridViewCellEventHandler(dgDataLibrary_CellValueChanged);
            // Clearing first lets repopulate run again without doubling rows; rows follow the
            // order in which the dictionary enumerates its keys.
            dgDataLibrary.Rows.Clear();
            string name;
            int index;
            foreach (string key in DataManager.Instance.ActiveDataSet.ContentLibrary.Content.Keys)
            {
                name = key;
                // Rows.Add() returns the index of the new row, which is then used to set its two
                // cells.
                index = dgDataLibrary.Rows.Add();
                dgDataLibrary.Rows[index].Cells[0].Value = name;
                dgDataLibrary.Rows[index].Cells[1].Value = DataManager.Instance.ActiveDataSet.ContentLibrary.Content[name];
            }
            dgDataLibrary.CellValueChanged += new DataGridViewCellEventHandler(dgDataLibrary_CellValueChanged);

            // The web grid only gets this handler here, after the first fill, because the designer
            // wires CellValueChanged on the data grid alone.
            dgWebLibrary.CellValueChanged -= new DataGridViewCellEventHandler(dgDataLibrary_CellValueChanged);
            dgWebLibrary.Rows.Clear();
            foreach (string key in DataManager.Instance.ActiveDataSet.ContentLibrary.WebContent.Keys)
            {
                name = key;
                index = dgWebLibrary.Rows.Add();
                dgWebLibrary.Rows[index].Cells[0].Value = name;
                dgWebLibrary.Rows[index].Cells[1].Value = DataManager.Instance.ActiveDataSet.ContentLibrary.WebContent[name];
            }
            dgWebLibrary.CellValueChanged += new DataGridViewCellEventHandler(dgDataLibrary_CellValueChanged);
        }

        private void dgDataLibrary_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Names are keys into the library dictionaries, so they stay read-only; in standalone
            // mode every cell is read-only.
            if (e.ColumnIndex == 0 || DataManager.Instance.ActiveDataSet.RunningMode.Equals(JALDANIXRunningMode.Stand_Alone))
            {
                // Cancelling here keeps the edit control from opening, so typing never changes
                // these cells and CellValueChanged is not raised for them.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Example: typing 250 next to a name in the lower grid parses to 250, stores
        /// WebContent[name] = 250 and calls saveContents.
        /// </summary>
        private void dgDataLibrary_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 holds the key and cannot be edited, so only value-column changes are
            // stored. RowIndex is -1 for header events.
            if (e.RowIndex >= 0 && e.ColumnIndex > 0)
            {
                // An empty, non-numeric or out-of-range entry (for example "12a" or "3000000000")
                // is refused, and the library's value is put back in the cell.
                int value;
                // Convert.ToString turns a cleared (null) cell into an empty string, which
                // TryParse rejects instead of throwing; cell 1 is read directly because, with two
                // columns, it is the only column that passes the check above.
                if (!int.TryParse(Convert.ToString((sender as FormattedGridView).Rows[e.RowIndex].Cells[1].Value), out value))
                {
                    MessageBox.Show(DataManager.Instance.ActiveDataSet.MLT.UpdateText("popOnlyNumberAlowedText"), DataManager.Instance.ActiveDataSet.MLT.UpdateText("popOnlyNumberAlowedTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    (sender as FormattedGridView).Rows[e.RowIndex].Cells[1].Value = (sender == dgWebLibrary ? DataManager.Instance.ActiveDataSet.ContentLibrary.WebContent : DataManager.Instance.ActiveDataSet.ContentLibrary.Content)[(sender as FormattedGridView).Rows[e.RowIndex].Cells[0].Value.ToString()];
                    // Putting the old value back raised CellValueChanged again before this return,
                    // and that nested call finds a number and saves it.
                    return;
                }

                // Both grids share this handler, so the library is the one of the grid that was
                // edited. A name in neither library writes nothing but is still saved.
                if (sender == dgDataLibrary && DataManager.Instance.ActiveDataSet.ContentLibrary.Content.ContainsKey((sender as FormattedGridView).Rows[e.RowIndex].Cells[0].Value.ToString()))
                {
                    DataManager.Instance.ActiveDataSet.ContentLibrary.Content[(sender as FormattedGridView).Rows[e.RowIndex].Cells[0].Value.ToString()] = value;
                }
                else if (DataManager.Instance.ActiveDataSet.ContentLibrary.WebContent.ContainsKey((sender as FormattedGridView).Rows[e.RowIndex].Cells[0].Value.ToString()))
                {
                    DataManager.Instance.ActiveDataSet.ContentLibrary.WebContent[(sender as FormattedGridView).Rows[e.RowIndex].Cells[0].Value.ToString()] = value;
                }

                // Each accepted edit is persisted at once, with no batching or undo.
                DataManager.Instance.ActiveDataSet.ContentLibrary.saveContents();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose (disposing true); the base
            // class then releases the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The upper grid sits at the top with height 384 and the lower grid at y 390 with height
        /// 218, inside a 661 by 620 client area; both are anchored top, left and right so they
        /// widen with the form. Users cannot add or delete rows, so the set of names is fixed by
        /// the library, and only the upper grid gets CellValueChanged here.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlText = new System.Windows.Forms.Panel();
            this.formattedLabel1 = new Login.ControlLibrary.Controls.FormattedLabel();
            this.formattedLabel2 = new Login.ControlLibrary.Controls.FormattedLabel();
            this.btnAddLaunchers = new Login.ControlLibrary.Controls.FlatButton();
            this.dgDataLibrary = new Login.ControlLibrary.Controls.FormattedGridView();
            this.colCapacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgWebLibrary = new Login.ControlLibrary.Controls.FormattedGridView();
            this.colWebContentLibraryName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWebContentLibraryValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContentLibraryName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContentLibraryValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDataLibrary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgWebLibrary)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlText
            // 
            this.pnlText.Controls.Add(this.formattedLabel1);
            this.pnlText.Controls.Add(this.formattedLabel2);
            this.pnlText.Location = new System.Drawing.Point(29, 25);
            this.pnlText.Name = "pnlText";
            this.pnlText.Size = new System.Drawing.Size(569, 62);
            this.pnlText.TabIndex = 1;
            // 
            // formattedLabel1
            // 
            this.formattedLabel1.AutoSize = true;
            this.formattedLabel1.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Italic);
            this.formattedLabel1.ForeColor = System.Drawing.Color.White;
            this.formattedLabel1.Location = new System.Drawing.Point(0, 0);
            this.formattedLabel1.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.formattedLabel1.Name = "formattedLabel1";
            this.formattedLabel1.Size = new System.Drawing.Size(0, 28);
            this.formattedLabel1.TabIndex = 3;
            // 
            // formattedLabel2
            // 
            this.formattedLabel2.AutoSize = true;
            this.formattedLabel2.Font = new System.Drawing.Font("Segoe UI", 22F);
            this.formattedLabel2.ForeColor = System.Drawing.Color.White;
            this.formattedLabel2.Location = new System.Drawing.Point(-3, 22);
            this.formattedLabel2.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.formattedLabel2.Name = "formattedLabel2";
            this.formattedLabel2.Size = new System.Drawing.Size(0, 41);
            this.formattedLabel2.TabIndex = 4;
            // 
            // btnAddLaunchers
            // 
            this.btnAddLaunchers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddLaunchers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(186)))), ((int)(((byte)(212)))));
            this.btnAddLaunchers.Location = new System.Drawing.Point(521, 94);
            this.btnAddLaunchers.Name = "btnAddLaunchers";
            this.btnAddLaunchers.Size = new System.Drawing.Size(102, 28);
            this.btnAddLaunchers.TabIndex = 0;
            this.btnAddLaunchers.Text = "btnLaunchersAddLaunchers";
            this.btnAddLaunchers.UseVisualStyleBackColor = false;
            // 
            // dgDataLibrary
            // 
            this.dgDataLibrary.AllowUserToAddRows = false;
            this.dgDataLibrary.AllowUserToDeleteRows = false;
            this.dgDataLibrary.AllowUserToResizeColumns = false;
            this.dgDataLibrary.AllowUserToResizeRows = false;
            this.dgDataLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgDataLibrary.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgDataLibrary.BackgroundColor = System.Drawing.Color.White;
            this.dgDataLibrary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgDataLibrary.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgDataLibrary.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgDataLibrary.ColumnHeadersHeight = 26;
            this.dgDataLibrary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgDataLibrary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colContentLibraryName,
            this.colContentLibraryValue});
            this.dgDataLibrary.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.dgDataLibrary.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dgDataLibrary.HeadersVisible = true;
            this.dgDataLibrary.Location = new System.Drawing.Point(0, 0);
            this.dgDataLibrary.Name = "dgDataLibrary";
            this.dgDataLibrary.RowHeadersVisible = false;
            this.dgDataLibrary.RowTemplate.Height = 28;
            this.dgDataLibrary.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDataLibrary.Size = new System.Drawing.Size(649, 384);
            this.dgDataLibrary.TabIndex = 3;
            this.dgDataLibrary.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgDataLibrary_CellBeginEdit);
            this.dgDataLibrary.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDataLibrary_CellValueChanged);
            // 
            // colCapacity
            // 
            this.colCapacity.Name = "colCapacity";
            // 
            // colNotes
            // 
            this.colNotes.HeaderText = "colNotes";
            this.colNotes.Name = "colNotes";
            // 
            // dgWebLibrary
            // 
            this.dgWebLibrary.AllowUserToAddRows = false;
            this.dgWebLibrary.AllowUserToDeleteRows = false;
            this.dgWebLibrary.AllowUserToResizeColumns = false;
            this.dgWebLibrary.AllowUserToResizeRows = false;
            this.dgWebLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgWebLibrary.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgWebLibrary.BackgroundColor = System.Drawing.Color.White;
            this.dgWebLibrary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgWebLibrary.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgWebLibrary.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgWebLibrary.ColumnHeadersHeight = 26;
            this.dgWebLibrary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgWebLibrary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colWebContentLibraryName,
            this.colWebContentLibraryValue});
            this.dgWebLibrary.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.dgWebLibrary.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dgWebLibrary.HeadersVisible = true;
            this.dgWebLibrary.Location = new System.Drawing.Point(0, 390);
            this.dgWebLibrary.Name = "dgWebLibrary";
            this.dgWebLibrary.RowHeadersVisible = false;
            this.dgWebLibrary.RowTemplate.Height = 28;
            this.dgWebLibrary.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgWebLibrary.Size = new System.Drawing.Size(649, 218);
            this.dgWebLibrary.TabIndex = 3;
            this.dgWebLibrary.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgDataLibrary_CellBeginEdit);
            // 
            // colWebContentLibraryName
            // 
            this.colWebContentLibraryName.FillWeight = 60F;
            this.colWebContentLibraryName.HeaderText = "colWebContentLibraryName";
            this.colWebContentLibraryName.Name = "colWebContentLibraryName";
            // 
            // colWebContentLibraryValue
            // 
            this.colWebContentLibraryValue.FillWeight = 60F;
            this.colWebContentLibraryValue.HeaderText = "colWebContentLibraryValue";
            this.colWebContentLibraryValue.Name = "colWebContentLibraryValue";
            // 
            // colContentLibraryName
            // 
            this.colContentLibraryName.FillWeight = 60F;
            this.colContentLibraryName.HeaderText = "colContentLibraryName";
            this.colContentLibraryName.Name = "colContentLibraryName";
            // 
            // colContentLibraryValue
            // 
            this.colContentLibraryValue.FillWeight = 60F;
            this.colContentLibraryValue.HeaderText = "colContentLibraryValue";
            this.colContentLibraryValue.Name = "colContentLibraryValue";
            // 
            // subInfraContentLibrary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(661, 620);
            this.Controls.Add(this.dgDataLibrary);
            this.Controls.Add(this.dgWebLibrary);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "subInfraContentLibrary";
            this.Text = "subInfraContentLibrary";
            this.Load += new System.EventHandler(this.subInfraDataServersList_Load);
            this.pnlText.ResumeLayout(false);
            this.pnlText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDataLibrary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgWebLibrary)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
