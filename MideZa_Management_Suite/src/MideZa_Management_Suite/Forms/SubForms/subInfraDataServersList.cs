/*
 * Shows the active data set's data servers in a grid, one row per entry with an icon, name, path
 * and enabled checkbox, and keeps that grid and DataServers.ServerList in step. Adding or removing
 * an entry changes the list and then rebuilds the whole grid through repopulate, which also saves
 * the list. Cell edits go the other way: the edit handler finds the entry through the first cell's
 * Tag, copies the changed value into it and saves. Path edits are checked in CellValidating. The
 * result is kept in saveDataServer and copied to DataServers.save before saving, while
 * removingDataServer turns the check off during removals.
 */
using Login.Libraries.VSIRoamingData;
using MideZa_Management_Suite.Properties;
using System;
using System.IO;
using System.Windows.Forms;
using AlriRo;

namespace MideZa_Management_Suite.Forms.SubForms;

public class subInfraDataServersList : Login.ControlLibrary.Controls.AbstractSubForm
{
    private Login.ControlLibrary.Controls.FlatButton btnAddDataServer;

    private Login.ControlLibrary.Controls.FlatButton btnRemoveDataServer;

    private Login.ControlLibrary.Controls.FormattedGridView dgDataServers;

    private DataGridViewImageColumn colStatus;

    private DataGridViewTextBoxColumn colName;

    private DataGridViewTextBoxColumn colCapacity;

    private DataGridViewCheckBoxColumn colEnabled;

    private DataGridViewTextBoxColumn colNotes;

    private DataGridViewTextBoxColumn colValue;

    private Login.ControlLibrary.Controls.FlatButton btnAddLaunchers;

    private Panel pnlText;

    private Login.ControlLibrary.Controls.FormattedLabel formattedLabel1;

    private Login.ControlLibrary.Controls.FormattedLabel formattedLabel2;

    private ContextMenuStrip cmsLaunchers;

    private ToolStripMenuItem removeDataServerToolStripMenuItem;

    private ToolStripMenuItem addDataServerToolStripMenuItem;

    /// <summary>
    /// This is grid column 1 and colDataServerValue is column 2. The rebuild and the edit handler
    /// reach cells by these indexes, so changing the column order in InitializeComponent changes
    /// which property a cell edit writes.
    /// </summary>
    public DataGridViewTextBoxColumn colDataServerName;

    public DataGridViewTextBoxColumn colDataServerValue;

    private ErrorProvider epUNC;

    /// <summary>
    /// This is true only while removeDataServer runs from one of the two removal handlers.
    /// Otherwise it stays false.
    /// </summary>
    private bool removingDataServer = false;

    /// <summary>
    /// This holds the outcome of the last path check. It starts as true, so the first rebuild on
    /// load passes true on to DataServers.save.
    /// </summary>
    private bool saveDataServer = true;

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// If disposing is true, cleans up managed resources.
    /// </summary>
    /// <param name="disposing">true if disposing should occur, false otherwise.</param>
    protected override void Dispose(bool disposing)
    {
        // The context menu and the error provider were created with components as their container,
        // so disposing it releases them as well.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The grid columns are added as status, name, value and enabled, which gives indexes 0 to 3.
    /// Both CellValueChanged and CellEndEdit are routed to the same handler.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        pnlText = new Panel();
        formattedLabel1 = new Login.ControlLibrary.Controls.FormattedLabel();
        formattedLabel2 = new Login.ControlLibrary.Controls.FormattedLabel();
        btnAddLaunchers = new Login.ControlLibrary.Controls.FlatButton();
        dgDataServers = new Login.ControlLibrary.Controls.FormattedGridView();
        colStatus = new DataGridViewImageColumn();
        colDataServerName = new DataGridViewTextBoxColumn();
        colDataServerValue = new DataGridViewTextBoxColumn();
        colEnabled = new DataGridViewCheckBoxColumn();
        cmsLaunchers = new ContextMenuStrip(components);
        addDataServerToolStripMenuItem = new ToolStripMenuItem();
        removeDataServerToolStripMenuItem = new ToolStripMenuItem();
        colCapacity = new DataGridViewTextBoxColumn();
        colNotes = new DataGridViewTextBoxColumn();
        btnRemoveDataServer = new Login.ControlLibrary.Controls.FlatButton();
        btnAddDataServer = new Login.ControlLibrary.Controls.FlatButton();
        epUNC = new ErrorProvider(components);
        pnlText.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dgDataServers).BeginInit();
        cmsLaunchers.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)epUNC).BeginInit();
        SuspendLayout();
        this.pnlText.Controls.Add(this.formattedLabel1);
        this.pnlText.Controls.Add(this.formattedLabel2);
        this.pnlText.Location = new System.Drawing.Point(29, 25);
        this.pnlText.Name = "pnlText";
        this.pnlText.Size = new System.Drawing.Size(569, 62);
        this.pnlText.TabIndex = 1;
        this.formattedLabel1.AutoSize = true;
        this.formattedLabel1.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Italic);
        this.formattedLabel1.ForeColor = System.Drawing.Color.White;
        this.formattedLabel1.Location = new System.Drawing.Point(0, 0);
        this.formattedLabel1.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
        this.formattedLabel1.Name = "formattedLabel1";
        this.formattedLabel1.Size = new System.Drawing.Size(0, 28);
        this.formattedLabel1.TabIndex = 3;
        this.formattedLabel2.AutoSize = true;
        this.formattedLabel2.Font = new System.Drawing.Font("Segoe UI", 22F);
        this.formattedLabel2.ForeColor = System.Drawing.Color.White;
        this.formattedLabel2.Location = new System.Drawing.Point(-3, 22);
        this.formattedLabel2.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
        this.formattedLabel2.Name = "formattedLabel2";
        this.formattedLabel2.Size = new System.Drawing.Size(0, 41);
        this.formattedLabel2.TabIndex = 4;
        this.btnAddLaunchers.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnAddLaunchers.ForeColor = System.Drawing.Color.FromArgb(128, 186, 212);
        this.btnAddLaunchers.Location = new System.Drawing.Point(521, 94);
        this.btnAddLaunchers.Name = "btnAddLaunchers";
        this.btnAddLaunchers.Size = new System.Drawing.Size(102, 28);
        this.btnAddLaunchers.TabIndex = 0;
        this.btnAddLaunchers.Text = "btnLaunchersAddLaunchers";
        this.btnAddLaunchers.UseVisualStyleBackColor = false;
        this.dgDataServers.AllowUserToAddRows = false;
        this.dgDataServers.AllowUserToDeleteRows = false;
        this.dgDataServers.AllowUserToResizeColumns = false;
        this.dgDataServers.AllowUserToResizeRows = false;
        this.dgDataServers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.dgDataServers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dgDataServers.BackgroundColor = System.Drawing.Color.White;
        this.dgDataServers.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.dgDataServers.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
        this.dgDataServers.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
        this.dgDataServers.ColumnHeadersHeight = 26;
        this.dgDataServers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        this.dgDataServers.Columns.AddRange(this.colStatus, this.colDataServerName, this.colDataServerValue, this.colEnabled);
        this.dgDataServers.ContextMenuStrip = this.cmsLaunchers;
        this.dgDataServers.Font = new System.Drawing.Font("Segoe UI", 8F);
        this.dgDataServers.GridColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.dgDataServers.HeadersVisible = true;
        this.dgDataServers.Location = new System.Drawing.Point(0, 0);
        this.dgDataServers.Name = "dgDataServers";
        this.dgDataServers.RowHeadersVisible = false;
        this.dgDataServers.RowTemplate.Height = 28;
        this.dgDataServers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dgDataServers.Size = new System.Drawing.Size(649, 564);
        this.dgDataServers.TabIndex = 3;
        this.dgDataServers.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(dgDataServers_CellValidating);
        this.dgDataServers.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(dgDataServers_CellValueChanged);
        this.dgDataServers.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgDataServers_CellValueChanged);
        this.colStatus.FillWeight = 20F;
        this.colStatus.HeaderText = "";
        this.colStatus.Name = "colStatus";
        this.colDataServerName.FillWeight = 60F;
        this.colDataServerName.HeaderText = "colDataServerName";
        this.colDataServerName.Name = "colDataServerName";
        this.colDataServerValue.FillWeight = 60F;
        this.colDataServerValue.HeaderText = "colDataServerValue";
        this.colDataServerValue.Name = "colDataServerValue";
        this.colEnabled.FillWeight = 30F;
        this.colEnabled.HeaderText = "colEnabledDataServer";
        this.colEnabled.Name = "colEnabledDataServer";
        this.cmsLaunchers.Items.AddRange(new ToolStripItem[] { this.addDataServerToolStripMenuItem, this.removeDataServerToolStripMenuItem });
        this.cmsLaunchers.Name = "cmsLaunchers";
        this.cmsLaunchers.Size = new System.Drawing.Size(180, 48);
        this.addDataServerToolStripMenuItem.Name = "addDataServerToolStripMenuItem";
        this.addDataServerToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
        this.addDataServerToolStripMenuItem.Text = "Add Data Server";
        this.addDataServerToolStripMenuItem.Click += new System.EventHandler(addLauncherToolStripMenuItem_Click);
        this.removeDataServerToolStripMenuItem.Name = "removeDataServerToolStripMenuItem";
        this.removeDataServerToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
        this.removeDataServerToolStripMenuItem.Text = "Remove Data Server";
        this.removeDataServerToolStripMenuItem.Click += new System.EventHandler(removeLauncherToolStripMenuItem_Click);
        this.colCapacity.Name = "colCapacity";
        this.colNotes.HeaderText = "colNotes";
        this.colNotes.Name = "colNotes";
        this.btnRemoveDataServer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnRemoveDataServer.ForeColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.btnRemoveDataServer.Location = new System.Drawing.Point(547, 580);
        this.btnRemoveDataServer.Name = "btnRemoveDataServer";
        this.btnRemoveDataServer.Size = new System.Drawing.Size(102, 28);
        this.btnRemoveDataServer.TabIndex = 2;
        this.btnRemoveDataServer.Text = "btnRemoveDataServer";
        this.btnRemoveDataServer.UseVisualStyleBackColor = true;
        this.btnRemoveDataServer.Click += new System.EventHandler(btnRemoveDataServer_Click);
        this.btnAddDataServer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnAddDataServer.ForeColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.btnAddDataServer.Location = new System.Drawing.Point(439, 580);
        this.btnAddDataServer.Name = "btnAddDataServer";
        this.btnAddDataServer.Size = new System.Drawing.Size(102, 28);
        this.btnAddDataServer.TabIndex = 1;
        this.btnAddDataServer.Text = "btnAddDataServer";
        this.btnAddDataServer.UseVisualStyleBackColor = true;
        this.btnAddDataServer.Click += new System.EventHandler(btnAddDataServer_Click);
        this.epUNC.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
        this.epUNC.ContainerControl = this;
        base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        base.ClientSize = new System.Drawing.Size(661, 620);
        base.Controls.Add(this.dgDataServers);
        base.Controls.Add(this.btnRemoveDataServer);
        base.Controls.Add(this.btnAddDataServer);
        base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        base.Name = "subInfraDataServersList";
        this.Text = "subInfraLaunchers";
        base.Load += new System.EventHandler(subInfraDataServersList_Load);
        this.pnlText.ResumeLayout(false);
        this.pnlText.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.dgDataServers).EndInit();
        this.cmsLaunchers.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)this.epUNC).EndInit();
        ResumeLayout(false);
    }

    /// <summary>
    /// Header and button texts are replaced with localized ones after InitializeComponent has
    /// created the controls.
    /// </summary>
    public subInfraDataServersList()
    {
        InitializeComponent();
        // These calls must come after InitializeComponent, since the controls passed in are only
        // created there.
        DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnAddDataServer, this);
        DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnRemoveDataServer, this);
        DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colDataServerValue);
        DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colDataServerName);
        DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colEnabled);
    }

    /// <summary>
    /// Loads the stored list before the first rebuild. When nothing is stored, a default entry is
    /// added, which is then saved by repopulate.
    /// </summary>
    private void subInfraDataServersList_Load(object sender, EventArgs e)
    {
        // The following repopulate saves the list it just loaded straight back.
        DataManager.Instance.ActiveDataSet.DataServers.loadDataServers();
        repopulate();
        // With an empty list, the rebuild above has just saved it empty. addDataServer then adds
        // one entry and rebuilds and saves a second time.
        if (DataManager.Instance.ActiveDataSet.DataServers.ServerList.Count == 0)
        {
            addDataServer();
        }
    }

    private void btnAddDataServer_Click(object sender, EventArgs e)
    {
        addDataServer();
    }

    /// <summary>
    /// The callers set removingDataServer around this method, so validation that fires while rows
    /// change skips the path checks.
    /// </summary>
    private void removeDataServer()
    {
        foreach (DataGridViewRow selectedRow in dgDataServers.SelectedRows)
        {
            DataManager.Instance.ActiveDataSet.DataServers.ServerList.Remove(selectedRow.Cells[0].Tag as JALDANIXDataServer);
            repopulate();
        }
    }

    private void addDataServer()
    {
        // A new entry is enabled and points at the content folder under the configured share. For
        // example, "\\srv\share" becomes "\\srv\share\_VSI_Content".
        JALDANIXDataServer item = new JALDANIXDataServer
        {
            enabled = true,
            Name = "Default",
            Value = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + "\\_VSI_Content"
        };
        // The entry is appended, so after the rebuild it shows as the last grid row.
        DataManager.Instance.ActiveDataSet.DataServers.ServerList.Add(item);
        repopulate();
    }

    /// <summary>
    /// Rebuilds the grid from ServerList in list order, so grid row i initially maps to ServerList[i].
    /// The cell-edit handler looks entries up through the first cell's Tag, so sorting the grid does not break it.
    /// Every rebuild also saves the list.
    /// </summary>
    private void repopulate()
    {
        // Clearing first means no row survives from an earlier rebuild, and the grid holds exactly
        // the list's entries.
        dgDataServers.Rows.Clear();
        for (int i = 0; i < DataManager.Instance.ActiveDataSet.DataServers.ServerList.Count; i++)
        {
            // Rows.Add returns the index of the new row, and the cells below are set through that
            // index.
            int num = dgDataServers.Rows.Add();
            dgDataServers.Rows[num].Cells[0].Value = Resources.Icon_DataServer;
            dgDataServers.Rows[num].Cells[1].Value = DataManager.Instance.ActiveDataSet.DataServers.ServerList[i].Name;
            dgDataServers.Rows[num].Cells[2].Value = DataManager.Instance.ActiveDataSet.DataServers.ServerList[i].Value;
            // The enabled cell holds a bool, which case 3 of the edit handler casts straight back
            // with (bool).
            dgDataServers.Rows[num].Cells[3].Value = DataManager.Instance.ActiveDataSet.DataServers.ServerList[i].enabled;
            // The first cell's Tag keeps the server object itself, so removal looks the entry up
            // by reference rather than by row position.
            dgDataServers.Rows[num].Cells[0].Tag = DataManager.Instance.ActiveDataSet.DataServers.ServerList[i];
        }
        // The page's last path check decides, as when the grid's validation runs on losing the
        // focus to a button (Mono runs none then).
        DataManager.Instance.ActiveDataSet.DataServers.save = saveDataServer;
        DataManager.Instance.ActiveDataSet.DataServers.saveDataServers();
        dgDataServers.MouseEnter += dgDataServers_MouseEnter;
    }

    private void dgDataServers_MouseEnter(object sender, EventArgs e)
    {
        dgDataServers.Focus();
    }

    /// <summary>
    /// This handler is wired to both CellValueChanged and CellEndEdit, so it can run twice for one
    /// edit. Writing and saving only when the cell differs from the stored value keeps the second
    /// call from saving again.
    /// </summary>
    private void dgDataServers_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        DataGridView dataGridView = (DataGridView)sender;
        if (e.RowIndex >= 0)
        {
            // A row whose first cell carries no server object in its Tag is ignored.
            JALDANIXDataServer server = dataGridView.Rows[e.RowIndex].Cells[0].Tag as JALDANIXDataServer;
            if (server == null)
            {
                return;
            }
            // flag records whether the cell differs from the stored value. For column 0, or any
            // other index, it stays false and nothing is written or saved.
            bool flag = false;
            switch (e.ColumnIndex)
            {
                case 1:
                    // Convert.ToString turns a null cell into "". For example, clearing a cell
                    // whose stored Name is "Default" gives "Default" != "", so the flag is true
                    // and Name becomes "".
                    flag = server.Name != Convert.ToString(dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    break;
                case 2:
                    flag = server.Value != Convert.ToString(dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    break;
                case 3:
                    // This is true when the checkbox differs from the stored flag. For example,
                    // stored true and cell false gives !true == false, which is true.
                    flag = !server.enabled == (bool)dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    break;
            }
            if (!flag)
            {
                return;
            }
            switch (e.ColumnIndex)
            {
                case 1:
                    server.Name = Convert.ToString(dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    break;
                case 2:
                    server.Value = Convert.ToString(dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    break;
                case 3:
                    server.enabled = (bool)dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    break;
            }
            // No new save decision is made here. The save uses whatever DataServers.save was last
            // set to, and CellValidating sets that value before an edit is committed.
            DataManager.Instance.ActiveDataSet.DataServers.saveDataServers();
        }
    }

    private void addLauncherToolStripMenuItem_Click(object sender, EventArgs e)
    {
        addDataServer();
    }

    private void removeLauncherToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // The flag is raised only for the duration of the removal, so that CellValidating can tell
        // a removal apart from a user edit.
        removingDataServer = true;
        removeDataServer();
        removingDataServer = false;
    }

    private void btnRemoveDataServer_Click(object sender, EventArgs e)
    {
        // This follows the same flag pattern as the context-menu removal.
        removingDataServer = true;
        removeDataServer();
        removingDataServer = false;
    }

    /// <summary>
    /// The failure of either check is not cancelled here. The edit stays in the grid, and the
    /// outcome is passed on through DataServers.save instead.
    /// </summary>
    private void dgDataServers_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
        // While a removal is running, the path checks are skipped so that removing a row does not
        // raise error dialogs for the cell that loses focus.
        if (!removingDataServer)
        {
            saveDataServer = true;
            DataGridView dataGridView = (DataGridView)sender;
            if (dataGridView.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }
            // Only the path column is checked. Edits to the name or the checkbox reset
            // saveDataServer to true and pass that on.
            if (e.ColumnIndex == 2)
            {
                // FormattedValue is the text as typed, and it is checked before it is committed to
                // the cell.
                if (!verifyVSIshare((string)e.FormattedValue))
                {
                    MessageBox.Show(DataManager.Instance.ActiveDataSet.MLT.UpdateText("errorPathNotUNCOrNotLocalhost"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    saveDataServer = false;
                }
                else if (!Directory.Exists((string)e.FormattedValue))
                {
                    // This runs only when the form check has passed. For example, "\\srv\missing"
                    // reaches this message, while "C:\data" stops at the first one.
                    MessageBox.Show(DataManager.Instance.ActiveDataSet.MLT.UpdateText("errorDirectoryDoesNotExist"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    saveDataServer = false;
                }
            }
        }
        else
        {
            // During a removal, any error icons that epUNC shows are cleared instead of running
            // the path checks.
            epUNC.Clear();
        }
        // This runs on every validation, including during removal, when it passes on the value
        // left from the last edit check.
        DataManager.Instance.ActiveDataSet.DataServers.save = saveDataServer;
    }

    /// <summary>
    /// Accepts only paths that start with two backslashes and do not start with "\\localhost". For
    /// example, "\\srv\share" passes, while "C:\data", "\\localhost\share", null and "" fail.
    /// </summary>
    private bool verifyVSIshare(string ValueToCheck)
    {
        // Only the branch with a non-empty value that starts with two backslashes can set result
        // to true. Every other path returns false.
        bool result = false;
        if (!string.IsNullOrEmpty(ValueToCheck))
        {
            if (ValueToCheck.StartsWith("\\\\"))
            {
                result = !ValueToCheck.StartsWith("\\\\localhost");
            }
            else
            {
                result = false;
            }
        }
        else
        {
            result = false;
        }
        return result;
    }
}
