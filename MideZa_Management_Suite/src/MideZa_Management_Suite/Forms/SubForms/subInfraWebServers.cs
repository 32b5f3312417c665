/*
 * Shows the web server entries of the active dataset in a four-column grid, and keeps that list
 * and its saved copy in step with the grid. On load the list is read and the grid is built. If the
 * list is empty, a default entry is added. Adding or removing, from the buttons or the context
 * menu, changes the list and then rebuilds the grid, and each rebuild saves. Each row's first cell
 * Tag holds its list entry, and cell edits are written back to that entry and then saved. Value
 * text is checked during validation, and the result travels through saveWebServer into the
 * dataset's save flag, while removingWebServer turns that check off during button removals.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Login.Libraries.VSIRoamingData;
using Login.ControlLibrary.Controls;

namespace MideZa_Management_Suite.Forms.SubForms
{
    /// <summary>
    /// This panel lists the webservers configured in the active dataset. It also allows you to add, 
    /// edit, enable and remove webservers.
    /// </summary>
    public class subInfraWebServers : AbstractSubForm
    {
        private FlatButton btnAddWebServer;
        private FlatButton btnRemoveWebServer;
        /// <summary>
        /// Columns by index are icon (0), name (1), value (2) and enabled check box (3). repopulate
        /// and both cell handlers depend on this order.
        /// </summary>
        private FormattedGridView dgDataServers;
        private DataGridViewImageColumn colStatus;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colCapacity;
        private DataGridViewCheckBoxColumn colEnabled;
        private DataGridViewTextBoxColumn colNotes;
        private DataGridViewTextBoxColumn colValue;
        private FlatButton btnAddLaunchers;
        private Panel pnlText;
        private FormattedLabel formattedLabel1;
        private FormattedLabel formattedLabel2;
        private ContextMenuStrip cmsLaunchers;
        private ToolStripMenuItem removeLauncherToolStripMenuItem;
        private ToolStripMenuItem addLauncherToolStripMenuItem;
        private DataGridViewTextBoxColumn colDataServerName;
        private DataGridViewTextBoxColumn colDataServerValue;
        /// <summary>
        /// Cleared when a Value passes the check or while rows are being removed. A failing Value
        /// shows a message box rather than an error on this provider.
        /// </summary>
        private ErrorProvider epUNC;

        /// <summary>
        /// Do not validate cells when currently removing a row.
        /// </summary>
        private bool removingWebServer = false;
        /// <summary>
        /// Holds the result of the latest Value check. It is set true at the start of each
        /// validation of an existing row and false when a Value cell fails verifyVSIshare, and both
        /// CellValidating and repopulate copy it into WebServers.save.
        /// </summary>
        private bool saveWebServer = true;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        
        /// <summary>
        /// Creates a new instance of subInfraWebServers.cs which contains the list of webservers.
        /// </summary>
        public subInfraWebServers()
        {
            // Must run first so that the buttons and columns passed to MLT below exist.
            InitializeComponent();
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnAddWebServer, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnRemoveWebServer, this);
            // Update the header description for some of the columns in the grid containing the webservers
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colDataServerValue);
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colDataServerName);
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colEnabled);
        }
        
        /// <summary>
        /// Loads the different webservers, and populates the cell collection with these values.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">arguments</param>
        private void subInfraDataServersList_Load(object sender, EventArgs e)
        {
            // The list is loaded before repopulate, which reads it and saves it back at its end.
            DataManager.Instance.ActiveDataSet.WebServers.loadDataServers();

            repopulate();

            // If there are no webservers configured add one default entry
            if (DataManager.Instance.ActiveDataSet.WebServers.WebServerList.Count == 0)
            {
                // addWebServer rebuilds the grid again, so the default row shows and is saved at
                // once.
                addWebServer();
            }
        }
        
        #region Buttons
        /// <summary>
        /// Adds a new default webserver entry to the list.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">arguments</param>
        private void btnAddDataServer_Click(object sender, EventArgs e)
        {
            addWebServer();
        }
        /// <summary>
        /// Populate the grid with cached webserver data.
        /// </summary>
        private void repopulate()
        {
            // Rows are rebuilt from scratch on every call, so grid order follows list order and no
            // entry shows twice.
            dgDataServers.Rows.Clear();

            for (int i = 0; i < DataManager.Instance.ActiveDataSet.WebServers.WebServerList.Count; i++)
			{
                int RowToAdd = dgDataServers.Rows.Add();
                // Every row gets the same icon, and only the Tag set below tells rows apart.
                dgDataServers.Rows[RowToAdd].Cells[0].Value = global::MideZa_Management_Suite.Properties.Resources.Icon_WebServer;
                dgDataServers.Rows[RowToAdd].Cells[1].Value = DataManager.Instance.ActiveDataSet.WebServers.WebServerList[i].Name;
                dgDataServers.Rows[RowToAdd].Cells[2].Value = DataManager.Instance.ActiveDataSet.WebServers.WebServerList[i].Value;
                dgDataServers.Rows[RowToAdd].Cells[3].Value = DataManager.Instance.ActiveDataSet.WebServers.WebServerList[i].enabled;
                // Keeping the entry object lets the remove code find it by reference instead of by
                // row index.
                dgDataServers.Rows[RowToAdd].Cells[0].Tag = DataManager.Instance.ActiveDataSet.WebServers.WebServerList[i];
            }
            // Each rebuild also saves the list, so adding and removing entries are written out
            // immediately. The page's last path check decides, as when the grid's validation runs
            // on losing the focus to a button (Mono runs none then).
            DataManager.Instance.ActiveDataSet.WebServers.save = saveWebServer;
            DataManager.Instance.ActiveDataSet.WebServers.saveDataServers();
            // Prevent the double mousewheel bug you get when scrolling the grid.
            dgDataServers.MouseEnter += new EventHandler(dgDataServers_MouseEnter);
        }
        /// <summary>
        /// Prevent the double mousewheel bug you get when scrolling the grid.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">arguments</param>
        private void dgDataServers_MouseEnter(object sender,EventArgs e)
        {
            dgDataServers.Focus();
        }
        /// <summary>
        /// Runs when the value of any cell is changed in the datagrid. This will update the list of webservers.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">arguments</param>
        private void dgDataServers_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Also wired to CellEndEdit, so one edit can arrive twice. The comparison below turns
            // the second call into a no-op with no extra save.
            DataGridView dgv = (DataGridView)sender;

            // Make sure it's not the header
            if (e.RowIndex >= 0)
            {
                // The first cell's Tag holds the row's entry, so a sorted grid edits the entry shown.
                AlriRo.JALDANIXWebServer server = dgv.Rows[e.RowIndex].Cells[0].Tag as AlriRo.JALDANIXWebServer;
                // Rows with no tagged entry are ignored.
                if (server == null)
                {
                    return;
                }
                bool valueHasChanged = false;

                // Only columns 1 to 3 are compared. Any other column leaves valueHasChanged false,
                // so nothing is saved.
                switch (e.ColumnIndex)
                {
                    case 1:
                        // Needs a non-null cell value, since ToString is called on it directly.
                        valueHasChanged = server.Name != dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                        break;
                    case 2:
                        valueHasChanged = server.Value!= dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                        break;
                    case 3:
                        // The enabled cell holds a boxed bool. For example, unticking an entry
                        // whose enabled is true compares true != false and counts as a change.
                        valueHasChanged = server.enabled != (bool)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                        break;
                }

                // An edit that restores the same text, such as retyping Default over Default,
                // causes no write.
                if (valueHasChanged)
                {
                    switch (e.ColumnIndex)
                    {
                        case 1:
                            server.Name = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                            break;
                        case 2:
                            server.Value = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                            break;
                        case 3:
                            server.enabled = (bool)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                            break;
                    }

                    // The entry is changed in place in the shared list, so saving the list is
                    // enough and the grid is not rebuilt.
                    DataManager.Instance.ActiveDataSet.WebServers.saveDataServers();
                }
            }
        }
        #endregion

        #region Context menu
        /// <summary>
        /// Context menu on the grid; does the same as the add button.
        /// </summary>
        private void addLauncherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addWebServer();
        }
        
        /// <summary>
        /// Unlike btnRemoveWebServer_Click, this leaves removingWebServer false, so validation
        /// raised during this removal still checks paths.
        /// </summary>
        private void removeLauncherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            removeWebServer();
        }

        private void removeWebServer()
        {
            // Each selected row's tagged entry is removed from the list by reference.
            foreach (DataGridViewRow row in dgDataServers.SelectedRows)
            {
                DataManager.Instance.ActiveDataSet.WebServers.WebServerList.Remove(row.Cells[0].Tag as AlriRo.JALDANIXWebServer);
                // Rebuilds the grid and saves the shortened list.
                repopulate();
            }
        }

        private void addWebServer()
        {
            // The new entry never passes through verifyVSIshare, because it goes straight into the
            // list.
            AlriRo.JALDANIXWebServer newEntry = new AlriRo.JALDANIXWebServer();
            newEntry.enabled = true;
            newEntry.Name = "Default";
            // Built from the registry VSIShare setting. For example, a share of \\host\share gives
            // \\host\share\_VSI_Websites.
            newEntry.Value = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + "\\_VSI_Websites";
            // Appended, so after repopulate it is the last grid row.
            DataManager.Instance.ActiveDataSet.WebServers.WebServerList.Add(newEntry);

            repopulate();
        }

        #endregion
        /// <summary>
        /// Remove selected webservers
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">arguments</param>
        private void btnRemoveWebServer_Click(object sender, EventArgs e)
        {
            // Raised only for the length of the call, so any CellValidating raised while rows go
            // away skips the path check and just clears epUNC.
            removingWebServer = true;
            removeWebServer();
            removingWebServer = false;
        }

        private void dgDataServers_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // During a button removal the check is skipped, but the current saveWebServer is still
            // copied into the save flag at the end.
            if (!removingWebServer)
            {
                // Reset on each validation, so one failed check does not block saving after a
                // later valid edit or a validation of another cell.
                saveWebServer = true;

                DataGridView dgv = (DataGridView)sender;
                // Returns before the save flag is copied to the dataset.
                if (dgv.Rows[e.RowIndex].IsNewRow)
                {
                    return;
                }
                else
                {
                    // Only the Value column (index 2) is checked, so name and enabled edits leave
                    // saveWebServer true.
                    if (e.ColumnIndex == 2)
                    {
                        // FormattedValue is the text being committed. e.Cancel is never set, so a
                        // failing value still enters the cell, and CellValueChanged then writes it
                        // to the entry with the save flag false.
                        if (!verifyVSIshare((string)e.FormattedValue))
                        {
                            if (epUNC != null)
                            {
                                // The message text comes from MLT.UpdateText using the given key.
                                MessageBox.Show(DataManager.Instance.ActiveDataSet.MLT.UpdateText("errorPathNotUNCOrNotWebServer"), "Error",
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            // This false reaches WebServers.save below and again in the next
                            // repopulate.
                            saveWebServer = false;
                        }
                        else
                        {
                            epUNC.Clear();
                        }
                    }
                }
            }
            else
            {
                epUNC.Clear();
            }
            // Runs on every path except the new-row return.
            DataManager.Instance.ActiveDataSet.WebServers.save = saveWebServer;
        }

        private bool verifyVSIshare(string ValueToCheck)
        {
            // Only valid if it's not empty AND starts with a web address or a UNC path
            bool returnValue = false;
            if (!String.IsNullOrEmpty(ValueToCheck))
            {
                if (ValueToCheck.StartsWith("http://") || ValueToCheck.StartsWith("https://"))
                {
                    returnValue = true;
                }
                else
                {
                    if (ValueToCheck.StartsWith(@"\\"))
                    {
                        returnValue = true;
                    }
                    else
                    {
                        returnValue = false;
                    }
                }
            }
            else
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The context menu and the error provider were created with components as their
            // container, so disposing it disposes them too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlText = new System.Windows.Forms.Panel();
            this.formattedLabel1 = new Login.ControlLibrary.Controls.FormattedLabel();
            this.formattedLabel2 = new Login.ControlLibrary.Controls.FormattedLabel();
            this.btnAddLaunchers = new Login.ControlLibrary.Controls.FlatButton();
            this.dgDataServers = new Login.ControlLibrary.Controls.FormattedGridView();
            this.colStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDataServerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDataServerValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cmsLaunchers = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addLauncherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeLauncherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colCapacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRemoveWebServer = new Login.ControlLibrary.Controls.FlatButton();
            this.btnAddWebServer = new Login.ControlLibrary.Controls.FlatButton();
            this.pnlText.SuspendLayout();
            this.epUNC = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgDataServers)).BeginInit();
            this.cmsLaunchers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epUNC)).BeginInit();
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
            // dgDataServers
            // 
            this.dgDataServers.AllowUserToAddRows = false;
            this.dgDataServers.AllowUserToDeleteRows = false;
            this.dgDataServers.AllowUserToResizeColumns = false;
            this.dgDataServers.AllowUserToResizeRows = false;
            this.dgDataServers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgDataServers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgDataServers.BackgroundColor = System.Drawing.Color.White;
            this.dgDataServers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgDataServers.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgDataServers.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgDataServers.ColumnHeadersHeight = 26;
            this.dgDataServers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgDataServers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStatus,
            this.colDataServerName,
            this.colDataServerValue,
            this.colEnabled});
            this.dgDataServers.ContextMenuStrip = this.cmsLaunchers;
            this.dgDataServers.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.dgDataServers.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dgDataServers.HeadersVisible = true;
            this.dgDataServers.Location = new System.Drawing.Point(0, 0);
            this.dgDataServers.Name = "dgDataServers";
            this.dgDataServers.RowHeadersVisible = false;
            this.dgDataServers.RowTemplate.Height = 28;
            this.dgDataServers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDataServers.Size = new System.Drawing.Size(649, 564);
            this.dgDataServers.TabIndex = 3;
            this.dgDataServers.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgDataServers_CellValidating);
            this.dgDataServers.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDataServers_CellValueChanged);
            this.dgDataServers.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDataServers_CellValueChanged);
            // 
            // colStatus
            // 
            this.colStatus.FillWeight = 20F;
            this.colStatus.HeaderText = "";
            this.colStatus.Name = "colStatus";
            // 
            // colDataServerName
            // 
            this.colDataServerName.FillWeight = 60F;
            this.colDataServerName.HeaderText = "colWebServerName";
            this.colDataServerName.Name = "colWebServerName";
            // 
            // colDataServerValue
            // 
            this.colDataServerValue.FillWeight = 60F;
            this.colDataServerValue.HeaderText = "colWebServerValue";
            this.colDataServerValue.Name = "colWebServerValue";
            // 
            // colEnabled
            // 
            this.colEnabled.FillWeight = 30F;
            this.colEnabled.HeaderText = "colEnabledWebServer";
            this.colEnabled.Name = "colEnabledWebServer";
            // 
            // cmsLaunchers
            // 
            this.cmsLaunchers.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addLauncherToolStripMenuItem,
            this.removeLauncherToolStripMenuItem});
            this.cmsLaunchers.Name = "cmsLaunchers";
            this.cmsLaunchers.Size = new System.Drawing.Size(176, 48);
            // 
            // addLauncherToolStripMenuItem
            // 
            this.addLauncherToolStripMenuItem.Name = "addLauncherToolStripMenuItem";
            this.addLauncherToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.addLauncherToolStripMenuItem.Text = "Add Webserver";
            this.addLauncherToolStripMenuItem.Click += new System.EventHandler(this.addLauncherToolStripMenuItem_Click);
            // 
            // removeLauncherToolStripMenuItem
            // 
            this.removeLauncherToolStripMenuItem.Name = "removeLauncherToolStripMenuItem";
            this.removeLauncherToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.removeLauncherToolStripMenuItem.Text = "Remove Webserver";
            this.removeLauncherToolStripMenuItem.Click += new System.EventHandler(this.removeLauncherToolStripMenuItem_Click);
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
            // epUNC
            // 
            this.epUNC.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.epUNC.ContainerControl = this;
            // 
            // btnRemoveWebServer
            // 
            this.btnRemoveWebServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveWebServer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnRemoveWebServer.Location = new System.Drawing.Point(547, 580);
            this.btnRemoveWebServer.Name = "btnRemoveWebServer";
            this.btnRemoveWebServer.Size = new System.Drawing.Size(102, 28);
            this.btnRemoveWebServer.TabIndex = 2;
            this.btnRemoveWebServer.Text = "btnRemoveWebServer";
            this.btnRemoveWebServer.UseVisualStyleBackColor = true;
            this.btnRemoveWebServer.Click += new System.EventHandler(this.btnRemoveWebServer_Click);
            // 
            // btnAddWebServer
            // 
            this.btnAddWebServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddWebServer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnAddWebServer.Location = new System.Drawing.Point(439, 580);
            this.btnAddWebServer.Name = "btnAddWebServer";
            this.btnAddWebServer.Size = new System.Drawing.Size(102, 28);
            this.btnAddWebServer.TabIndex = 1;
            this.btnAddWebServer.Text = "btnAddWebServer";
            this.btnAddWebServer.UseVisualStyleBackColor = true;
            this.btnAddWebServer.Click += new System.EventHandler(this.btnAddDataServer_Click);
            // 
            // subInfraWebServers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(661, 620);
            this.Controls.Add(this.dgDataServers);
            this.Controls.Add(this.btnRemoveWebServer);
            this.Controls.Add(this.btnAddWebServer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "subInfraWebServers";
            this.Text = "subInfraLaunchers";
            this.Load += new System.EventHandler(this.subInfraDataServersList_Load);
            this.pnlText.ResumeLayout(false);
            this.pnlText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDataServers)).EndInit();
            this.cmsLaunchers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.epUNC)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
