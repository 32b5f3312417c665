/*
 * Lists workload text files from an official and a custom folder under the VSIShare setting in one
 * grid, and lets the user create, copy, edit, rename and delete them. loadWorkloads fills the grid
 * with three cells per row: display name, full path, and an "Official" or "Custom" tag. Every
 * handler reads the selected row's path from cell 1 and its tag from cell 2. New, copy and edit
 * target paths in the custom folder; editing an official row first copies it there and opens the
 * copy. Client-based running mode disables the buttons and the context-menu Edit item, and
 * EditWorkLoad acts only in server-based mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Login.Libraries.VSIRoamingData;


namespace MideZa_Management_Suite.Forms.SubForms
{

    /// <summary>
    /// The constructor fills the grid right away, so both workload folders are read while the form
    /// is being built.
    /// </summary>
    public class subWorkloadCustomization : Login.ControlLibrary.Controls.AbstractSubForm
    {
        #region Fields

        /// <summary>
        /// Both folder paths are built from the "VSIShare" setting when the form is created.
        /// The copy, edit and rename handlers rebuild the custom path from the same setting instead
        /// of using this field.
        /// </summary>
        private string customWorkloadFolder = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString()
        + Path.DirectorySeparatorChar + "_VSI_Workloads" + Path.DirectorySeparatorChar + "Custom Workloads";

        /// <summary>
        /// Only loadWorkloads reads this folder, and no handler writes files into it.
        /// </summary>
        private string officialWorkloadFolder = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString()
            + Path.DirectorySeparatorChar + "_VSI_Workloads" + Path.DirectorySeparatorChar + "Official Workloads";

        private Login.ControlLibrary.Controls.FlatButton btnEditWorkload;
        /// <summary>
        /// Cells 0, 1 and 2 of each row hold the name, the full path and the Official/Custom tag.
        /// The columns are read-only and selection covers whole rows.
        /// </summary>
        private Login.ControlLibrary.Controls.FormattedGridView formattedGridView1;
        private DataGridViewTextBoxColumn colNameCustomGrid;
        private DataGridViewTextBoxColumn colDescriptionCustomGrid;
        private DataGridViewTextBoxColumn colCustomCustomGrid;
        private Login.ControlLibrary.Controls.FlatButton btnCopyWorkload;
        private Login.ControlLibrary.Controls.FlatButton btnDeleteWorkload;
        private Login.ControlLibrary.Controls.FlatButton btnRenameWorkload;
        private Login.ControlLibrary.Controls.FlatButton btnNewWorkload;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem editToolStripMenuItem;
        /// <summary>
        /// Owns the context menu, which is created with it and released in Dispose.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Constructors

        public subWorkloadCustomization()
        {
            // Must run before loadWorkloads, which writes into the grid created here.
            InitializeComponent();

            loadWorkloads();
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnCopyWorkload,this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnDeleteWorkload,this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnEditWorkload,this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnNewWorkload,this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnRenameWorkload,this);

            // In client-based mode the five buttons are disabled here, once. Double-click still
            // calls EditWorkLoad, which does nothing outside server-based mode.
            if (DataManager.Instance.ActiveDataSet.RunningMode == Libraries.DataTypes.Enums.JALDANIXRunningMode.ClientBased)
            {
                btnNewWorkload.Enabled = false;
                btnCopyWorkload.Enabled = false;
                btnEditWorkload.Enabled = false;
                btnRenameWorkload.Enabled = false;
                btnDeleteWorkload.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the grid from disk: it clears all rows, then adds the official files ahead of
        /// the custom ones, each in Directory.GetFiles order.
        /// </summary>
        public void loadWorkloads()
        {
            try
            {
                formattedGridView1.Rows.Clear();
                
                // If the official folder is missing, the exception also skips the custom folder
                // and shows a localized error box. The grid is left empty.
                string[] officialWorkloadArray=Directory.GetFiles(officialWorkloadFolder);
                foreach (string workload in officialWorkloadArray)
                {
                    int rowIndex=formattedGridView1.Rows.Add();
                    // The display name is the last path segment cut at its first dot, so
                    // "...\Official Workloads\Office.v2.txt" gives "Office".
                    formattedGridView1.Rows[rowIndex].Cells[0].Value = workload.Split(Path.DirectorySeparatorChar)[workload.Split(Path.DirectorySeparatorChar).Length - 1].Split('.')[0];
                    formattedGridView1.Rows[rowIndex].Cells[1].Value = workload;
                    formattedGridView1.Rows[rowIndex].Cells[2].Value = "Official";
                }

                string[] customWorkloadArray = Directory.GetFiles(customWorkloadFolder);
                foreach (string workload in customWorkloadArray)
                {
                    int rowIndex = formattedGridView1.Rows.Add();
                    formattedGridView1.Rows[rowIndex].Cells[0].Value = workload.Split(Path.DirectorySeparatorChar)[workload.Split(Path.DirectorySeparatorChar).Length - 1].Split('.')[0];
                    formattedGridView1.Rows[rowIndex].Cells[1].Value = workload;
                    formattedGridView1.Rows[rowIndex].Cells[2].Value = "Custom";
                }

                formattedGridView1.MouseEnter += new EventHandler(formattedGridView1_MouseEnter);

            }
            catch (DirectoryNotFoundException)
            {
                MessageBox.Show(DataManager.Instance.ActiveDataSet.MLT.UpdateText("connectionDefinitionsNotFoundText"),
                                DataManager.Instance.ActiveDataSet.MLT.UpdateText("connectionDefinitionsNotFoundTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks for a name, adds ".txt" when it is absent, and opens WorkloadEditor on that path in
        /// the custom folder. For example, "Stress" becomes "...\Custom Workloads\Stress.txt".
        /// </summary>
        private void btnNewWorkload_Click(object sender, EventArgs e)
        {
            WorkloadName frmName = new WorkloadName();
            frmName.StartPosition = FormStartPosition.CenterParent;
            frmName.ShowDialog();
            if (frmName.DialogResult == System.Windows.Forms.DialogResult.OK)
            {

                string filename = customWorkloadFolder + Path.DirectorySeparatorChar + frmName.textBox1.Text;
                if (!filename.EndsWith(".txt")) filename = filename + ".txt";


                WorkloadEditor wkle= new WorkloadEditor(filename);
                wkle.StartPosition = FormStartPosition.CenterParent;
                wkle.ShowDialog();


            }
            // The grid is reloaded from disk whether or not the name dialog returned OK.
            loadWorkloads();

        }

        private void btnCopyWorkload_Click(object sender, EventArgs e)
        {
            if (formattedGridView1.SelectedRows.Count > 0)
            {
         
           
                // The name is cut at its first dot, then " - Copy.." and ".txt" are added, so a
                // row named "Office" gives "Office - Copy...txt".
                string fileToCreate = formattedGridView1.SelectedRows[0].Cells[0].Value.ToString().Split(new char[]{'.'})[0]+" - Copy.." + ".txt";
                string relatedPath = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString()
+ Path.DirectorySeparatorChar + "_VSI_Workloads" + Path.DirectorySeparatorChar + "Custom Workloads" + Path.DirectorySeparatorChar + fileToCreate;
                int i = 1;
                string ind = "(" + i + ")";
                string oldind = "";
                // While the target exists, the last suffix after "Copy" is swapped for the next
                // one. The first pass turns "Copy" into "Copy(1)", the second turns "Copy(1)" into
                // "Copy(2)", and the path is rebuilt each time.
                while (File.Exists(relatedPath))
                {

                    fileToCreate = fileToCreate.Replace("Copy"+oldind,"Copy"+ind);
                    relatedPath = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString()
    + Path.DirectorySeparatorChar + "_VSI_Workloads" + Path.DirectorySeparatorChar + "Custom Workloads" + Path.DirectorySeparatorChar + fileToCreate;

                    
                       
                    oldind = ind;
                    i += 1;
                    ind = "(" + i + ")";
                }
                // Copies the text of the file in cell 1. The new row is added without a reload,
                // and its cell 0 keeps the full file name with ".txt".
                File.WriteAllText(relatedPath, File.ReadAllText(formattedGridView1.SelectedRows[0].Cells[1].Value.ToString()));

                int rowIndex =  formattedGridView1.Rows.Add();
                formattedGridView1.Rows[rowIndex].Cells[0].Value = fileToCreate;
                formattedGridView1.Rows[rowIndex].Cells[1].Value = relatedPath;
                formattedGridView1.Rows[rowIndex].Cells[2].Value = "Custom";
                
            }
        }

        private void btnEditWorkload_Click(object sender, EventArgs e)
        {
            EditWorkLoad();
        }

        /// <summary>
        /// Shared by the Edit button, the context-menu item and double-click. It works only on the
        /// first selected row.
        /// </summary>
        private void EditWorkLoad()
        {
            if (DataManager.Instance.ActiveDataSet.RunningMode == Libraries.DataTypes.Enums.JALDANIXRunningMode.ServerBased)
            {
                if (formattedGridView1.SelectedRows.Count > 0)
                {
                    if (formattedGridView1.SelectedRows[0].Cells[2].Value.ToString().Equals("Official"))
                    {

                        // Official rows are never opened directly. The copy is named "<name> -
                        // Copy.txt", then "<name> - Copy(1).txt" and so on, using the same suffix
                        // loop as the copy button.
                        string fileToCreate = formattedGridView1.SelectedRows[0].Cells[0].Value.ToString() + " - Copy" + ".txt";
                        string relatedPath = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString()
        + Path.DirectorySeparatorChar + "_VSI_Workloads" + Path.DirectorySeparatorChar + "Custom Workloads" + Path.DirectorySeparatorChar + fileToCreate;
                        int i = 1;
                        string ind = "(" + i + ")";
                        string oldind = "";
                        while (File.Exists(relatedPath))
                        {

                            fileToCreate = fileToCreate.Replace("Copy" + oldind, "Copy" + ind);
                            relatedPath = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString()
                                + Path.DirectorySeparatorChar + "_VSI_Workloads" + Path.DirectorySeparatorChar + "Custom Workloads" + Path.DirectorySeparatorChar + fileToCreate;



                            oldind = ind;
                            i += 1;
                            ind = "(" + i + ")";
                        }
                        File.WriteAllText(relatedPath, File.ReadAllText(formattedGridView1.SelectedRows[0].Cells[1].Value.ToString()));

                        int rowIndex = formattedGridView1.Rows.Add();
                        // Unlike the copy button, the row name is cut at the first dot, so "Office
                        // - Copy(1).txt" shows as "Office - Copy(1)".
                        formattedGridView1.Rows[rowIndex].Cells[0].Value = fileToCreate.Split('.')[0];
                        formattedGridView1.Rows[rowIndex].Cells[1].Value = relatedPath;
                        formattedGridView1.Rows[rowIndex].Cells[2].Value = "Custom";

                        // The editor gets the copy's path, so the official file is only read,
                        // never opened for editing.
                        WorkloadEditor frmEditor = new WorkloadEditor(formattedGridView1.Rows[rowIndex].Cells[1].Value.ToString());
                        frmEditor.StartPosition = FormStartPosition.CenterParent;
                        frmEditor.ShowDialog();
                    }
                    else
                    {
                        // Custom rows open in the editor on their own file.
                        WorkloadEditor frmEditor = new WorkloadEditor(formattedGridView1.SelectedRows[0].Cells[1].Value.ToString());
                        frmEditor.StartPosition = FormStartPosition.CenterParent;
                        frmEditor.ShowDialog();

                    }
                }
            }
        }

        /// <summary>
        /// If the first selected row is official, nothing happens. Otherwise each selected custom
        /// row has its file deleted and its row removed, and official rows in the selection are
        /// skipped.
        /// </summary>
        private void btnDeleteWorkload_Click(object sender, EventArgs e)
        {
            if (formattedGridView1.SelectedRows.Count > 0)
            {
                if (formattedGridView1.SelectedRows[0].Cells[2].Value.ToString().Equals("Official"))
                {

                }
                else
                {
                    foreach (DataGridViewRow row in formattedGridView1.SelectedRows)
                    {
                        if (row.Cells[2].Value.ToString().Equals("Official")) continue;
                        File.Delete(row.Cells[1].Value.ToString());
                        formattedGridView1.Rows.Remove(row);

                    }
                }
            
            }
        }

        private void btnRenameWorkload_Click(object sender, EventArgs e)
        {
            if (formattedGridView1.SelectedRows.Count > 0)
            {
                if (formattedGridView1.SelectedRows[0].Cells[2].Value.ToString().Equals("Official"))
                {

                }
                else
                {
                    // Renaming applies only when the first selected row is custom, and only that
                    // row is renamed.
                    frmWorkloadNameRem frmName = new frmWorkloadNameRem();
                    frmName.StartPosition = FormStartPosition.CenterParent;
                    // The dialog is filled with the current name, cut at its first dot.
                    frmName.textBox1.Text = formattedGridView1.SelectedRows[0].Cells[0].Value.ToString().Split(new char[]{'.'})[0];
                    frmName.ShowDialog();
                    if (frmName.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        // Every ".txt" in the typed name is removed and ".txt" is added once, so
                        // "Run.txt" moves to "Run.txt" and the row shows "Run".
                        if (frmName.textBox1.Text.EndsWith(".txt")) frmName.textBox1.Text=frmName.textBox1.Text.Replace(".txt","");

                        string filename = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString()
            + Path.DirectorySeparatorChar + "_VSI_Workloads" + Path.DirectorySeparatorChar + "Custom Workloads" + Path.DirectorySeparatorChar + frmName.textBox1.Text+".txt";
                        try
                        {
                            // File.Move raises IOException when the target already exists. The
                            // message is shown and the row keeps its old values.
                            File.Move(formattedGridView1.SelectedRows[0].Cells[1].Value.ToString(), filename);
                        }
                        catch (IOException ex)
                        {
                            MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        formattedGridView1.SelectedRows[0].Cells[0].Value = frmName.textBox1.Text;
                        formattedGridView1.SelectedRows[0].Cells[1].Value = filename;
                        formattedGridView1.SelectedRows[0].Cells[2].Value = "Custom";
                    }

                }
            }
        }

        /// <summary>
        /// Gives the grid focus whenever the pointer enters it.
        /// </summary>
        private void formattedGridView1_MouseEnter(object sender, EventArgs e)
        {
            formattedGridView1.Focus();
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditWorkLoad();
        }

        private void formattedGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EditWorkLoad();
        }

        /// <summary>
        /// The running mode is checked each time the menu opens, so Edit is enabled only outside
        /// client-based mode.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (DataManager.Instance.ActiveDataSet.RunningMode == Libraries.DataTypes.Enums.JALDANIXRunningMode.ClientBased)
            {
                editToolStripMenuItem.Enabled = false;
            }
            else
            {
                editToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Empty handler, attached to the Load event in InitializeComponent.
        /// </summary>
        private void subConfigTargets_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// components holds the context menu created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid fills the top with headers hidden, and five buttons sit along
        /// the bottom right. The column order in AddRange fixes cell indexes 0 to 2, which every
        /// handler relies on.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            btnEditWorkload = new Login.ControlLibrary.Controls.FlatButton();
            formattedGridView1 = new Login.ControlLibrary.Controls.FormattedGridView();
            colNameCustomGrid = new DataGridViewTextBoxColumn();
            colDescriptionCustomGrid = new DataGridViewTextBoxColumn();
            colCustomCustomGrid = new DataGridViewTextBoxColumn();
            contextMenuStrip1 = new ContextMenuStrip(components);
            editToolStripMenuItem = new ToolStripMenuItem();
            btnCopyWorkload = new Login.ControlLibrary.Controls.FlatButton();
            btnDeleteWorkload = new Login.ControlLibrary.Controls.FlatButton();
            btnRenameWorkload = new Login.ControlLibrary.Controls.FlatButton();
            btnNewWorkload = new Login.ControlLibrary.Controls.FlatButton();
            ((ISupportInitialize)formattedGridView1).BeginInit();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // btnEditWorkload
            // 
            btnEditWorkload.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnEditWorkload.ForeColor = Color.FromArgb(204, 204, 204);
            btnEditWorkload.Location = new Point(288, 585);
            btnEditWorkload.Name = "btnEditWorkload";
            btnEditWorkload.Size = new Size(102, 28);
            btnEditWorkload.TabIndex = 0;
            btnEditWorkload.Text = "btnEditWorkload";
            btnEditWorkload.UseVisualStyleBackColor = true;
            btnEditWorkload.Click += new EventHandler(btnEditWorkload_Click);
            // 
            // formattedGridView1
            // 
            formattedGridView1.AllowUserToAddRows = false;
            formattedGridView1.AllowUserToDeleteRows = false;
            formattedGridView1.AllowUserToResizeColumns = false;
            formattedGridView1.AllowUserToResizeRows = false;
            formattedGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            formattedGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            formattedGridView1.BackgroundColor = Color.White;
            formattedGridView1.BorderStyle = BorderStyle.None;
            formattedGridView1.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            formattedGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            formattedGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            formattedGridView1.Columns.AddRange(new DataGridViewColumn[] { colNameCustomGrid, colDescriptionCustomGrid, colCustomCustomGrid });
            formattedGridView1.ContextMenuStrip = contextMenuStrip1;
            formattedGridView1.Font = new Font("Segoe UI", 8F);
            formattedGridView1.GridColor = Color.FromArgb(204, 204, 204);
            formattedGridView1.HeadersVisible = false;
            formattedGridView1.Location = new Point(0, 0);
            formattedGridView1.Name = "formattedGridView1";
            formattedGridView1.RowHeadersVisible = false;
            formattedGridView1.RowTemplate.Height = 28;
            formattedGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            formattedGridView1.Size = new Size(606, 575);
            formattedGridView1.TabIndex = 1;
            formattedGridView1.CellDoubleClick += new DataGridViewCellEventHandler(formattedGridView1_CellDoubleClick);
            // 
            // colNameCustomGrid
            // 
            colNameCustomGrid.HeaderText = "colNameCustomGrid";
            colNameCustomGrid.Name = "colNameCustomGrid";
            colNameCustomGrid.ReadOnly = true;
            // 
            // colDescriptionCustomGrid
            // 
            colDescriptionCustomGrid.HeaderText = "colDescriptionCustomGrid";
            colDescriptionCustomGrid.Name = "colDescriptionCustomGrid";
            colDescriptionCustomGrid.ReadOnly = true;
            // 
            // colCustomCustomGrid
            // 
            colCustomCustomGrid.HeaderText = "colCustomCustomGrid";
            colCustomCustomGrid.Name = "colCustomCustomGrid";
            colCustomCustomGrid.ReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { editToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(95, 26);
            contextMenuStrip1.Opening += new CancelEventHandler(contextMenuStrip1_Opening);
            // 
            // editToolStripMenuItem
            // 
            editToolStripMenuItem.Name = "editToolStripMenuItem";
            editToolStripMenuItem.Size = new Size(94, 22);
            editToolStripMenuItem.Text = "Edit";
            editToolStripMenuItem.Click += new EventHandler(editToolStripMenuItem_Click);
            // 
            // btnCopyWorkload
            // 
            btnCopyWorkload.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCopyWorkload.ForeColor = Color.FromArgb(204, 204, 204);
            btnCopyWorkload.Location = new Point(180, 585);
            btnCopyWorkload.Name = "btnCopyWorkload";
            btnCopyWorkload.Size = new Size(102, 28);
            btnCopyWorkload.TabIndex = 0;
            btnCopyWorkload.Text = "btnCopyWorkload";
            btnCopyWorkload.UseVisualStyleBackColor = true;
            btnCopyWorkload.Click += new EventHandler(btnCopyWorkload_Click);
            // 
            // btnDeleteWorkload
            // 
            btnDeleteWorkload.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnDeleteWorkload.ForeColor = Color.FromArgb(204, 204, 204);
            btnDeleteWorkload.Location = new Point(504, 585);
            btnDeleteWorkload.Name = "btnDeleteWorkload";
            btnDeleteWorkload.Size = new Size(102, 28);
            btnDeleteWorkload.TabIndex = 0;
            btnDeleteWorkload.Text = "btnDeleteWorkload";
            btnDeleteWorkload.UseVisualStyleBackColor = true;
            btnDeleteWorkload.Click += new EventHandler(btnDeleteWorkload_Click);
            // 
            // btnRenameWorkload
            // 
            btnRenameWorkload.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnRenameWorkload.ForeColor = Color.FromArgb(204, 204, 204);
            btnRenameWorkload.Location = new Point(396, 585);
            btnRenameWorkload.Name = "btnRenameWorkload";
            btnRenameWorkload.Size = new Size(102, 28);
            btnRenameWorkload.TabIndex = 0;
            btnRenameWorkload.Text = "btnRenameWorkload";
            btnRenameWorkload.UseVisualStyleBackColor = true;
            btnRenameWorkload.Click += new EventHandler(btnRenameWorkload_Click);
            // 
            // btnNewWorkload
            // 
            btnNewWorkload.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnNewWorkload.ForeColor = Color.FromArgb(204, 204, 204);
            btnNewWorkload.Location = new Point(72, 585);
            btnNewWorkload.Name = "btnNewWorkload";
            btnNewWorkload.Size = new Size(102, 28);
            btnNewWorkload.TabIndex = 0;
            btnNewWorkload.Text = "btnNewWorkload";
            btnNewWorkload.UseVisualStyleBackColor = true;
            btnNewWorkload.Click += new EventHandler(btnNewWorkload_Click);
            // 
            // subWorkloadCustomization
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = Color.White;
            ClientSize = new Size(661, 620);
            Controls.Add(formattedGridView1);
            Controls.Add(btnRenameWorkload);
            Controls.Add(btnDeleteWorkload);
            Controls.Add(btnNewWorkload);
            Controls.Add(btnCopyWorkload);
            Controls.Add(btnEditWorkload);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "subWorkloadCustomization";
            Text = "subConfigTargets";
            Load += new EventHandler(subConfigTargets_Load);
            ((ISupportInitialize)formattedGridView1).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion 
    }
}
