/*
 * Builds, in code, a screen for editing a test's scenario: the workload choice, a comma-joined
 * workload mashup list, and an ordered grid of load phases with a one-row totals grid beneath it.
 * Controls are created in the constructor and found again by Name through Controls[...], so those
 * names and the handlers that look them up must stay in step. A phase edit flows from
 * fgvPhases_CellValueChanged into updateCalculations, which derives the per-launcher, per-host,
 * per-CPU, per-core and per-logical-processor columns, then into recalculate, which rebuilds the
 * phases and totals; saveData finally writes the scenario and the phase sections of the launcher
 * ini. Every method reads and writes the shared
 * DataManager.Instance.ActiveDataSet.TestSetupScenario object. Code that writes grid cells
 * detaches CellValueChanged first, so its own writes do not re-enter the edit path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.DataTypes;
using Login.Libraries.DataTypes.Enums;
using Login.Libraries.LicenseHandler.Enums;
using Login.Libraries.Management;
using Login.Libraries.Reader;
using Login.Libraries.VSIRoamingData;
using MideZa_Management_Suite.Forms.PopUps;
using System.Net;
using System.IO;
using System.Drawing;
using MideZa_Management_Suite.Properties;
using AlriRo;
using JALDANIXVersion = Login.Libraries.LicenseHandler.Enums.VSIVersion;

namespace MideZa_Management_Suite.Forms.SubForms
{
    public partial class subTestSetupScenario : AbstractSubForm
    {
        /// <summary>
        /// Added as the last workload combo item outside planning mode, and compared against the
        /// selected item in IsFormValid. cbWorkload_SelectedIndexChanged matches a lowercase
        /// literal of this same text, so a change here must be made there too.
        /// </summary>
        private const string textMashup = "Workload mashup";

        /// <summary>
        /// Launcher ini path, read once when the form is created. clearOldPhases and savePhases
        /// write the Phase sections and the Launcher keys into this file.
        /// </summary>
        private string inifile = FileRegistry.Instance.CurrentTest.LauncherIni;
        private string iniGlobalfile = FileRegistry.Instance.CurrentTest.GlobalIni;
        /// <summary>
        /// Holds the fileName of the last workload chosen in the combo, or the last workload added
        /// to the mashup. btnMashupAdd_Click passes it to the mashup dialog as the preselected
        /// entry.
        /// </summary>
        private string LastSelectedWorkloadMashup = "";

        /// <summary>
        /// Order matters here: workloads are loaded before the combo is filled, the grids exist
        /// before any phase row is added, phases are loaded before rows are built, and the combo
        /// selection is set last because setting it fires its handler, which reads other controls
        /// by name and saves.
        /// </summary>
        public subTestSetupScenario()
        {
            // Fills the scenario's workloads list that populateWorkloads reads a few lines below;
            // the combo would be empty without it.
            DataManager.Instance.ActiveDataSet.TestSetupScenario.loadWorkloads();

            #region Designer

            // Creates cntxMenu and its items, which the phase grid takes as its context menu
            // further down, so this call must come before that assignment.
            InitializeComponent();

            // Vertical gap placed between the workload label and the mashup label.
            int topOffsetY = 15;
            // X position shared by the workload combo and the mashup list box, so that both line
            // up in one column to the right of their labels.
            int columnOfsetX = 125;

            // The Text is a placeholder; this label is later passed to mlt.UpdateElement along
            // with the other labels and buttons.
            FormattedLabel lbl =
                new FormattedLabel {AutoSize = true, Text = "lblWorkloadHdr:", Name = "lblWorkloadHdr"};
            lbl.Location = new System.Drawing.Point(0, 5);

            // The label, like the combo, is enabled only in the DEFAULT and PlanningModule running
            // modes.
            lbl.Enabled = DataManager.Instance.ActiveDataSet.RunningMode == JALDANIXRunningMode.DEFAULT ||
                          DataManager.Instance.ActiveDataSet.RunningMode == JALDANIXRunningMode.PlanningModule;
            Controls.Add(lbl);

            // Named "cbWorkload" because IsFormValid looks the combo up by that name.
            ComboBox cb = new ComboBox();
            cb.Location = new System.Drawing.Point(columnOfsetX, lbl.Location.Y - 4);
            cb.Name = "cbWorkload";
            cb.Width = 250;
            cb.DropDownStyle = ComboBoxStyle.DropDownList;

            // Workloads go in first so that the mashup entry, when added, is always the last item;
            // findSelecrtedIndex treats the last item differently for that reason.
            populateWorkloads(cb);

            // Planning mode offers no mashup entry, so there the last combo item is a real
            // workload.
            if (DataManager.Instance.ActiveDataSet.RunningMode != JALDANIXRunningMode.PlanningModule)
            {
                cb.Items.Add(textMashup);
            }
            // The handler is attached before the combo is added and before its index is set, so
            // the assignment at the end of the constructor runs it once.
            cb.SelectedIndexChanged += cbWorkload_SelectedIndexChanged;
            cb.Enabled = DataManager.Instance.ActiveDataSet.RunningMode == JALDANIXRunningMode.DEFAULT ||
                         DataManager.Instance.ActiveDataSet.RunningMode == JALDANIXRunningMode.PlanningModule;
            Controls.Add(cb);

            // Sits one label height plus 15 pixels below the workload label. It starts disabled,
            // and the workload handler enables it.
            Label lblMashup = new Label {AutoSize = true, Text = "lblWorkloadMashup"};
            lblMashup.Location = new System.Drawing.Point(0, lbl.Location.Y + lbl.Height + topOffsetY);
            lblMashup.Enabled = false;
            lblMashup.Name = "lblWorkloadMashup";
            Controls.Add(lblMashup);

            // The mashup list is enabled here only in DEFAULT mode;
            // cbWorkload_SelectedIndexChanged later turns it on or off depending on whether the
            // mashup entry is selected.
            ListBox lbMashup = new ListBox {Name = "lbMashup"};
            lbMashup.Location = new System.Drawing.Point(columnOfsetX, lblMashup.Location.Y - 4);
            lbMashup.Width = 250;
            lbMashup.Height = 100;
            lbMashup.SelectionMode = SelectionMode.One;
            // Selection changes in the list decide which of the up, down and delete buttons next
            // to it are enabled.
            lbMashup.SelectedIndexChanged += lbMashup_SelectedIndexChanged;
            lbMashup.Enabled = DataManager.Instance.ActiveDataSet.RunningMode == JALDANIXRunningMode.DEFAULT;
            Controls.Add(lbMashup);

            //             
            // btnMashupUp
            //             
            int buttonSize = 22;
            // Spreads the four small buttons down the right edge of the list box. With height 100
            // and button size 22, offSet is (100 - 22) / 3 = 26 by integer division, so the
            // buttons sit at Y, Y+26, Y+52 and Y+78; the last is Y + 100 - 22.
            int offSet = (lbMashup.Height - buttonSize) / 3;

            Button btnMashupUp = new Button();
            btnMashupUp.Size = new System.Drawing.Size(buttonSize, buttonSize);
            btnMashupUp.Image = Resources.IconUp;
            btnMashupUp.Location = new System.Drawing.Point(lbMashup.Location.X + lbMashup.Width + 5,
                                                            lbMashup.Location.Y);
            // Every mashup button starts disabled; the list selection handler and the workload
            // handler decide when each one becomes usable.
            btnMashupUp.Enabled = false;
            btnMashupUp.Name = "btnMashupUp";
            btnMashupUp.Click += btnMashupUp_Click;
            Controls.Add(btnMashupUp);

            //             
            // btnMashupAdd
            //             
            Button btnMashupAdd = new Button();
            btnMashupAdd.Size = new System.Drawing.Size(buttonSize, buttonSize);
            btnMashupAdd.Image = Resources.IconAdd;
            btnMashupAdd.Location = new System.Drawing.Point(lbMashup.Location.X + lbMashup.Width + 5,
                                                             lbMashup.Location.Y + offSet);
            btnMashupAdd.Enabled = false;
            btnMashupAdd.Name = "btnMashupAdd";
            btnMashupAdd.Click += btnMashupAdd_Click;
            Controls.Add(btnMashupAdd);

            //             
            // btnMashupDel
            //             
            Button btnMashupDel = new Button();
            btnMashupDel.Size = new System.Drawing.Size(buttonSize, buttonSize);
            btnMashupDel.Image = Resources.IconDelete;
            btnMashupDel.Location = new System.Drawing.Point(lbMashup.Location.X + lbMashup.Width + 5,
                                                             lbMashup.Location.Y + offSet*2);
            btnMashupDel.Enabled = false;
            btnMashupDel.Name = "btnMashupDel";
            btnMashupDel.Click += btnMashupDel_Click;
            Controls.Add(btnMashupDel);

            //             
            // btnMashupDown
            //             
            Button btnMashupDown = new Button();
            btnMashupDown.Size = new System.Drawing.Size(buttonSize, buttonSize);
            btnMashupDown.Image = Resources.IconDown;
            btnMashupDown.Location = new System.Drawing.Point(lbMashup.Location.X + lbMashup.Width + 5,
                                                              lbMashup.Location.Y + lbMashup.Height - btnMashupDown.Height);
            btnMashupDown.Enabled = false;
            btnMashupDown.Name = "btnMashupDown";
            btnMashupDown.Click += btnMashupDown_Click;
            Controls.Add(btnMashupDown);


            // The scenario label and combo are built, positioned and tooltipped but kept hidden.
            Label lblScenario = new Label {AutoSize = true, Text = "lblScenario", Name = "lblScenario"};
            lblScenario.Location = new System.Drawing.Point(0, 5);
            // Gives the scenario label its tooltip through the data set's MLT object.
            DataManager.Instance.ActiveDataSet.MLT.SetTestTooltip(lblScenario);
            lblScenario.Visible = false;


            Controls.Add(lblScenario);

            ComboBox cbScenario = new ComboBox();
            cbScenario.Name = "cbScenario";
            cbScenario.Width = 200;
            cbScenario.DropDownStyle = ComboBoxStyle.DropDownList;
            cbScenario.Location = new System.Drawing.Point(125, 1);
            // The scenario combo holds a single "Test" entry and is enabled only for the
            // JALDANIXEnterPrise license version, though it stays invisible.
            cbScenario.Items.Add("Test");
            cbScenario.Enabled = DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version ==
                                 JALDANIXVersion.JALDANIXEnterPrise;
            cbScenario.Visible = false;

            Controls.Add(cbScenario);

            // Phase grid column order fixes the cell indexes used everywhere below: 0 name, 1
            // sessions, 2 time, 3 overall logon rate, 4 sessions per launcher, 5 launcher logon
            // rate, 6 and 7 host, 8 and 9 CPU, 10 and 11 core, 12 and 13 logical processor.
            // updateCalculations, recalculate, savePhases and the insert handlers address cells by
            // these numbers.
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            colName.Name = "colName";
            colName.HeaderText = "colName";
            colName.Visible = true;
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colName);

            DataGridViewTextBoxColumn colSessions = new DataGridViewTextBoxColumn();
            colSessions.Name = "colSessions";
            colSessions.HeaderText = "colSessions";
            colSessions.Visible = true;
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colSessions);

            DataGridViewTextBoxColumn colTime = new DataGridViewTextBoxColumn();
            colTime.Name = "colTime";
            colTime.HeaderText = "colTime";
            colTime.Visible = true;
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colTime);

            DataGridViewTextBoxColumn colOverallLogonRate = new DataGridViewTextBoxColumn();
            colOverallLogonRate.Name = "colOverallLogonRate";
            colOverallLogonRate.HeaderText = "colOverallLogonRate";
            colOverallLogonRate.Visible = true;
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colOverallLogonRate);

            DataGridViewTextBoxColumn colTotalSessionsPerLauncher = new DataGridViewTextBoxColumn();
            colTotalSessionsPerLauncher.Name = "colTotalSessionsPerLauncher";
            colTotalSessionsPerLauncher.HeaderText = "colTotalSessionsPerLauncher";
            colTotalSessionsPerLauncher.Visible = true;
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colTotalSessionsPerLauncher);

            DataGridViewTextBoxColumn colLauncherLogonRate = new DataGridViewTextBoxColumn();
            colLauncherLogonRate.Name = "colLauncherLogonRate";
            colLauncherLogonRate.HeaderText = "colLauncherLogonRate";
            colLauncherLogonRate.Visible = true;
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colLauncherLogonRate);

            // The host, CPU, core and logical-processor columns are fields, not locals, because
            // btnAdditionalInfo_Click toggles their visibility later. They start hidden and are
            // shown from the scenario flags at the end of the constructor.
            colTotalSessionPerHost = new DataGridViewTextBoxColumn();
            colTotalSessionPerHost.Name = "colTotalSessionPerHost";
            colTotalSessionPerHost.HeaderText = "colTotalSessionPerHost";
            colTotalSessionPerHost.Visible = false;
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colTotalSessionPerHost);

            colHostLogonRate = new DataGridViewTextBoxColumn();
            colHostLogonRate.Name = "colHostLogonRate";
            colHostLogonRate.HeaderText = "colHostLogonRate";
            colHostLogonRate.Visible = false;
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colHostLogonRate);

            colTotalSessionPerCPU = new DataGridViewTextBoxColumn();
            colTotalSessionPerCPU.Name = "colTotalSessionPerCPU";
            colTotalSessionPerCPU.HeaderText = "colTotalSessionPerCPU";
            colTotalSessionPerCPU.Visible = false;
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colTotalSessionPerCPU);

            colCPULogonRate = new DataGridViewTextBoxColumn();
            colCPULogonRate.Name = "colCPULogonRate";
            colCPULogonRate.HeaderText = "colCPULogonRate";
            colCPULogonRate.Visible = false;
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colCPULogonRate);

            colTotalSessionPerCore = new DataGridViewTextBoxColumn();
            colTotalSessionPerCore.Name = "colTotalSessionPerCore";
            colTotalSessionPerCore.HeaderText = "colTotalSessionPerCore";
            colTotalSessionPerCore.Visible = false;
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colTotalSessionPerCore);

            colCoreLogonRate = new DataGridViewTextBoxColumn();
            colCoreLogonRate.Name = "colCoreLogonRate";
            colCoreLogonRate.HeaderText = "colCoreLogonRate";
            colCoreLogonRate.Visible = false;
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colCoreLogonRate);

            colTotalSessionPerLogProc = new DataGridViewTextBoxColumn();
            colTotalSessionPerLogProc.Name = "colTotalSessionPerLogProc";
            colTotalSessionPerLogProc.HeaderText = "colTotalSessionPerLogProc";
            colTotalSessionPerLogProc.Visible = false;
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colTotalSessionPerLogProc);

            colLogProcLogonRate = new DataGridViewTextBoxColumn();
            colLogProcLogonRate.Name = "colLogProcLogonRate";
            colLogProcLogonRate.HeaderText = "colLogProcLogonRate";
            colLogProcLogonRate.Visible = false;
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(colLogProcLogonRate);

            /* Create grid */
            FormattedGridView fgvPhases = new FormattedGridView();
            // Users cannot add or delete rows in the grid itself; rows change only through the
            // buttons, the context menu and addNewPhase.
            fgvPhases.AllowUserToAddRows = false;
            fgvPhases.AllowUserToDeleteRows = false;
            fgvPhases.AllowUserToResizeColumns = false;
            fgvPhases.AllowUserToResizeRows = false;
            fgvPhases.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            fgvPhases.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            fgvPhases.BackgroundColor = System.Drawing.Color.White;
            fgvPhases.BorderStyle = BorderStyle.None;
            fgvPhases.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            fgvPhases.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            fgvPhases.ColumnHeadersHeight = 26;
            fgvPhases.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // The AddRange order is what makes the cell indexes listed above true; reordering this
            // array would shift every calculation onto the wrong cells.
            fgvPhases.Columns.AddRange(new DataGridViewColumn[]
                                           {
                                               colName,
                                               colSessions,
                                               colTime,
                                               colOverallLogonRate,
                                               colTotalSessionsPerLauncher,
                                               colLauncherLogonRate,
                                               colTotalSessionPerHost,
                                               colHostLogonRate,
                                               colTotalSessionPerCPU,
                                               colCPULogonRate,
                                               colTotalSessionPerCore,
                                               colCoreLogonRate,
                                               colTotalSessionPerLogProc,
                                               colLogProcLogonRate
                                           });
            // The context menu built by InitializeComponent offers move, new, insert and delete
            // actions that reuse the same methods as the buttons.
            fgvPhases.ContextMenuStrip = this.cntxMenu;
            fgvPhases.Font = new System.Drawing.Font("Segoe UI", 8F);
            // A light grey of 204 for each of red, green and blue; the totals grid uses the same
            // colour so the two grids look like one.
            fgvPhases.GridColor = System.Drawing.Color.FromArgb(((System.Int32) (((System.Byte) (204)))),
                                                                ((System.Int32) (((System.Byte) (204)))),
                                                                ((System.Int32) (((System.Byte) (204)))));
            fgvPhases.Name = "fgvPhases";
            fgvPhases.RowHeadersVisible = false;
            fgvPhases.RowTemplate.Height = 28;
            fgvPhases.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            fgvPhases.Size = new System.Drawing.Size(649, 350);
            fgvPhases.TabIndex = 3;
            // Starts at y = 130, below the workload and mashup area. At height 350 its bottom edge
            // is at y = 480, where the totals grid begins.
            fgvPhases.Location = new System.Drawing.Point(0, 130);
            // This handler is the single entry point for user edits. Methods that write cells
            // themselves detach it first and attach it again afterwards.
            fgvPhases.CellValueChanged += fgvPhases_CellValueChanged;
            // Focuses the grid whenever the mouse enters it.
            fgvPhases.MouseEnter += fgvPhases_MouseEnter;
            fgvPhases.HeadersVisible = true;
            Controls.Add(fgvPhases);


            // In planning mode the name, time and every logon-rate column are read-only, which
            // leaves only the session-count columns (1, 4, 6, 8, 10 and 12) editable.
            if (DataManager.Instance.ActiveDataSet.RunningMode == JALDANIXRunningMode.PlanningModule)
            {
                colName.ReadOnly = true;
                colTime.ReadOnly = true;
                colOverallLogonRate.ReadOnly = true;
                colLauncherLogonRate.ReadOnly = true;
                colHostLogonRate.ReadOnly = true;
                colCPULogonRate.ReadOnly = true;
                colCoreLogonRate.ReadOnly = true;
                colLogProcLogonRate.ReadOnly = true;
            }
            /* Create grid */
            DataGridViewTextBoxColumn colDummy1 = new DataGridViewTextBoxColumn();
            // The totals grid mirrors the phase grid with 14 columns. The first six are always
            // shown, and the last eight follow the same host, CPU, core and hyper-threading flags,
            // so its cells stay aligned under the matching phase columns.
            colDummy1.Name = "colDummy1";

            DataGridViewTextBoxColumn colDummy2 = new DataGridViewTextBoxColumn();
            colDummy2.Name = "colDummy2";

            DataGridViewTextBoxColumn colDummy3 = new DataGridViewTextBoxColumn();
            colDummy3.Name = "colDummy3";

            DataGridViewTextBoxColumn colDummy4 = new DataGridViewTextBoxColumn();
            colDummy4.Name = "colDummy4";

            DataGridViewTextBoxColumn colDummy5 = new DataGridViewTextBoxColumn();
            colDummy5.Name = "colDummy5";

            DataGridViewTextBoxColumn colDummy6 = new DataGridViewTextBoxColumn();
            colDummy6.Name = "colDummy6";

            colDTotalSessionPerHost = new DataGridViewTextBoxColumn();
            colDTotalSessionPerHost.Name = "colDTotalSessionPerHost";
            colDTotalSessionPerHost.Visible = false;

            colDHostLogonRate = new DataGridViewTextBoxColumn();
            colDHostLogonRate.Name = "colDHostLogonRate";
            colDHostLogonRate.Visible = false;

            colDTotalSessionPerCPU = new DataGridViewTextBoxColumn();
            colDTotalSessionPerCPU.Name = "colDTotalSessionPerCPU";
            colDTotalSessionPerCPU.Visible = false;

            colDCPULogonRate = new DataGridViewTextBoxColumn();
            colDCPULogonRate.Name = "colDCPULogonRate";
            colDCPULogonRate.Visible = false;

            colDTotalSessionPerCore = new DataGridViewTextBoxColumn();
            colDTotalSessionPerCore.Name = "colDTotalSessionPerCore";
            colDTotalSessionPerCore.Visible = false;

            colDCoreLogonRate = new DataGridViewTextBoxColumn();
            colDCoreLogonRate.Name = "colDCoreLogonRate";
            colDCoreLogonRate.Visible = false;

            colDTotalSessionPerLogProc = new DataGridViewTextBoxColumn();
            colDTotalSessionPerLogProc.Name = "colDTotalSessionPerLogProc";
            colDTotalSessionPerLogProc.Visible = false;

            colDLogProcLogonRate = new DataGridViewTextBoxColumn();
            colDLogProcLogonRate.Name = "colDLogProcLogonRate";
            colDLogProcLogonRate.Visible = false;

            // The totals grid anchors only to the bottom, left and right, so it stays under the
            // phase grid while the phase grid stretches when the form is resized.
            FormattedGridView fgvTotals = new FormattedGridView();
            fgvTotals.AllowUserToAddRows = false;
            fgvTotals.AllowUserToDeleteRows = false;
            fgvTotals.AllowUserToResizeColumns = false;
            fgvTotals.AllowUserToResizeRows = false;
            fgvTotals.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            fgvTotals.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            fgvTotals.BackgroundColor = System.Drawing.Color.White;
            fgvTotals.BorderStyle = BorderStyle.None;
            fgvTotals.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            fgvTotals.Columns.AddRange(new DataGridViewColumn[]
                                           {
                                               colDummy1,
                                               colDummy2,
                                               colDummy3,
                                               colDummy4,
                                               colDummy5,
                                               colDummy6,
                                               colDTotalSessionPerHost,
                                               colDHostLogonRate,
                                               colDTotalSessionPerCPU,
                                               colDCPULogonRate,
                                               colDTotalSessionPerCore,
                                               colDCoreLogonRate,
                                               colDTotalSessionPerLogProc,
                                               colDLogProcLogonRate
                                           });
            fgvTotals.Font = new System.Drawing.Font("Segoe UI", 8F);
            fgvTotals.GridColor = System.Drawing.Color.FromArgb(((System.Int32) (((System.Byte) (204)))),
                                                                ((System.Int32) (((System.Byte) (204)))),
                                                                ((System.Int32) (((System.Byte) (204)))));
            fgvTotals.Name = "fgvTotals";
            fgvTotals.RowHeadersVisible = false;
            fgvTotals.RowTemplate.Height = 28;
            // Any selection made in the totals grid is cleared at once, so its single row never
            // shows as selected.
            fgvTotals.SelectionChanged += fgvTotals_SelectionChanged;
            fgvTotals.Size = new System.Drawing.Size(649, 32);
            fgvTotals.TabIndex = 3;
            // Placed at y = 480, directly under the phase grid (130 + 350). Headers are hidden, so
            // the row reads as a continuation of the phase grid.
            fgvTotals.Location = new System.Drawing.Point(0, 480);
            fgvTotals.HeadersVisible = false;

            fgvTotals.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // The grid has exactly one row: the "Totals:" caption, the session total and the time
            // total. recalculate rewrites cells 1 and 2 of row 0.
            int rowNr = fgvTotals.Rows.Add();
            fgvTotals.Rows[rowNr].Cells[0].Value = "Totals:";
            fgvTotals.Rows[rowNr].Cells[1].Value = "0";
            fgvTotals.Rows[rowNr].Cells[2].Value = "0";
            fgvTotals.Rows[rowNr].ReadOnly = true;
            // The totals font is rebuilt in bold from the family and size set above.
            fgvTotals.Font = new Font(fgvTotals.Font.FontFamily, fgvTotals.Font.Size, FontStyle.Bold);

            Controls.Add(fgvTotals);


            // Every row of buttons under the grid uses this 92 by 28 size, and their X positions
            // are computed from these widths.
            Size btnSize = new Size(92, 28);

            FlatButton btnDelete = new FlatButton();
            btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnDelete.Name = "btnDelete";
            btnDelete.Text = "btnDelete";
            btnDelete.Size = btnSize;
            // Buttons are laid out from right to left starting at the form's Width, with a 10
            // pixel gap each: Delete is 92 + 10 from the right edge, Insert 92 + 92 + 20, and so
            // on. All of them sit at y = 130 + 350 + 75 = 555.
            btnDelete.Location = new System.Drawing.Point(Width - btnDelete.Width - 10, fgvPhases.Location.Y + fgvPhases.Height + 75);
            btnDelete.Click += btnDelete_Click;
            Controls.Add(btnDelete);

            FlatButton btnInsert = new FlatButton();
            btnInsert.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnInsert.Name = "btnInsert";
            btnInsert.Text = "btnInsert";
            btnInsert.Size = btnSize;
            btnInsert.Location = new System.Drawing.Point(Width - btnDelete.Width - btnInsert.Width - 20, fgvPhases.Location.Y + fgvPhases.Height + 75);
            btnInsert.Click += btnInsert_Click;
            Controls.Add(btnInsert);

            FlatButton btnNew = new FlatButton();
            btnNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnNew.Name = "btnNew";
            btnNew.Text = "btnNew";
            btnNew.Size = btnSize;
            btnNew.Location = new System.Drawing.Point(Width - btnDelete.Width - btnInsert.Width - btnNew.Width - 30, fgvPhases.Location.Y + fgvPhases.Height + 75);
            btnNew.Click += btnNew_Click;
            Controls.Add(btnNew);

            FlatButton btnDown = new FlatButton();
            btnDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnDown.Name = "btnDown";
            btnDown.Text = "btnDown";
            btnDown.Size = btnSize;
            btnDown.Location = new System.Drawing.Point(Width - btnDelete.Width - btnInsert.Width - btnNew.Width - btnDown.Width - 40, fgvPhases.Location.Y + fgvPhases.Height + 75);
            btnDown.Click += btnDown_Click;
            Controls.Add(btnDown);

            FlatButton btnUp = new FlatButton();
            btnUp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnUp.Name = "btnUp";
            btnUp.Text = "btnUp";
            btnUp.Size = btnSize;
            btnUp.Location = new System.Drawing.Point(Width - btnDelete.Width - btnInsert.Width - btnNew.Width - btnDown.Width - btnUp.Width - 50, fgvPhases.Location.Y + fgvPhases.Height + 75);
            btnUp.Click += btnUp_Click;
            Controls.Add(btnUp);

            FlatButton btnAdditionalInfo = new FlatButton();
            btnAdditionalInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnAdditionalInfo.Name = "btnAdditionalInfo";
            btnAdditionalInfo.Location = new System.Drawing.Point(Width - btnDelete.Width - btnInsert.Width - btnNew.Width - btnDown.Width - btnUp.Width - btnUp.Width - 60, fgvPhases.Location.Y + fgvPhases.Height + 75);
            // The additional-info button, which opens the host and CPU dialog, is disabled in
            // planning mode.
            btnAdditionalInfo.Enabled = DataManager.Instance.ActiveDataSet.RunningMode != JALDANIXRunningMode.PlanningModule;
            btnAdditionalInfo.Click += btnAdditionalInfo_Click;
            btnAdditionalInfo.Text = "btnAdditionalInfo";
            btnAdditionalInfo.Size = btnSize;
            Controls.Add(btnAdditionalInfo);

            FlatButton btnBaseLinePhaseConfiguration = new FlatButton();
            btnBaseLinePhaseConfiguration.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnBaseLinePhaseConfiguration.Name = "btnBaseLinePhaseConfiguration";
            btnBaseLinePhaseConfiguration.Location =
                new System.Drawing.Point(Width - btnDelete.Width - btnInsert.Width - btnNew.Width - btnDown.Width - btnUp.Width - btnUp.Width - btnAdditionalInfo.Width - 70,
                                         fgvPhases.Location.Y + fgvPhases.Height + 75);
            // The baseline configuration button starts enabled only outside planning mode; the
            // block after the checkbox narrows this further.
            btnBaseLinePhaseConfiguration.Enabled = DataManager.Instance.ActiveDataSet.RunningMode != JALDANIXRunningMode.PlanningModule;
            btnBaseLinePhaseConfiguration.Click += btnBaseLinePhaseConfiguration_Click;
            btnBaseLinePhaseConfiguration.Text = "btnBaseLinePhaseConfiguration";
            btnBaseLinePhaseConfiguration.Size = btnSize;
            Controls.Add(btnBaseLinePhaseConfiguration);

            CheckBox cbEnableBaseLinePhase = new CheckBox();
            cbEnableBaseLinePhase.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cbEnableBaseLinePhase.Name = "cbEnableBaseLinePhase";
            // The baseline checkbox is placed left of the baseline configuration button, 10 pixels
            // beyond the widths of the buttons to its right.
            cbEnableBaseLinePhase.Location =
                new System.Drawing.Point(Width - btnDelete.Width - btnInsert.Width - btnNew.Width - btnDown.Width - btnUp.Width - btnUp.Width - btnAdditionalInfo.Width - btnBaseLinePhaseConfiguration.Width -
                                         10, fgvPhases.Location.Y + fgvPhases.Height + 75);
            cbEnableBaseLinePhase.Enabled = DataManager.Instance.ActiveDataSet.RunningMode != JALDANIXRunningMode.PlanningModule;
            // Checked is set before the CheckedChanged handler is attached, so loading the stored
            // flag does not trigger a save.
            cbEnableBaseLinePhase.Checked = DataManager.Instance.ActiveDataSet.TestSetupScenario.bBaseLinePhase;
            cbEnableBaseLinePhase.CheckedChanged += cbEnableBaseLinePhase_CheckedChanged;
            Controls.Add(cbEnableBaseLinePhase);

            
            // In planning mode the configuration button keeps the disabled state set above; in
            // DEFAULT and in every other mode it follows the checkbox.
            if(DataManager.Instance.ActiveDataSet.RunningMode == JALDANIXRunningMode.PlanningModule)
            {
            } else if(DataManager.Instance.ActiveDataSet.RunningMode == JALDANIXRunningMode.DEFAULT) {
                btnBaseLinePhaseConfiguration.Enabled = cbEnableBaseLinePhase.Checked;
            } else {
                btnBaseLinePhaseConfiguration.Enabled = cbEnableBaseLinePhase.Checked;
            }


            #endregion

            // Fills lPhasing from the stored test data before the loop turns each phase into a
            // grid row.
            DataManager.Instance.ActiveDataSet.TestSetupScenario.loadPhases();

            // Each stored phase becomes a row through addNewPhase(phase). The row keeps the phase
            // in its Tag so that its Pause flag survives.
            for (int i = 0; i < DataManager.Instance.ActiveDataSet.TestSetupScenario.lPhasing.Count; i++)
            {
                addNewPhase(DataManager.Instance.ActiveDataSet.TestSetupScenario.lPhasing[i]);

            }
            // With no stored phases, one default row is shown: "Phase 1" with 10 sessions, time
            // 2880, not paused. recalculate below then stores it through savePhase.
            if (DataManager.Instance.ActiveDataSet.TestSetupScenario.lPhasing.Count == 0)
            {
                JALDANIXPhase startPhase = new JALDANIXPhase();
                startPhase.Name = "Phase 1";
                startPhase.Pause = false;
                startPhase.SessionCount = 10;
                startPhase.Time = 2880;
                addNewPhase(startPhase);
            }
            



            // One pass after all rows exist: it rounds session and time cells to whole numbers,
            // stores every phase and fills the totals row.
            recalculate();

            // Passes each visible label, button and checkbox to mlt.UpdateElement with this form.
            MLT mlt = DataManager.Instance.ActiveDataSet.MLT;
            mlt.UpdateElement(lblScenario, this);
            mlt.UpdateElement(lbl, this);
            mlt.UpdateElement(lblMashup, this);

            mlt.UpdateElement(btnAdditionalInfo, this);
            mlt.UpdateElement(btnUp, this);
            mlt.UpdateElement(btnDown, this);
            mlt.UpdateElement(btnInsert, this);
            mlt.UpdateElement(btnNew, this);
            mlt.UpdateElement(btnDelete, this);
            mlt.UpdateElement(cbEnableBaseLinePhase, this);
            mlt.UpdateElement(btnBaseLinePhaseConfiguration, this);

            // Shows the extra phase columns only for the hardware levels enabled in the scenario.
            // btnAdditionalInfo_Click repeats this after the dialog changes the flags.
            colTotalSessionPerHost.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHostsEnabled;
            colHostLogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHostsEnabled;
            colTotalSessionPerCPU.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCPUEnabled;
            colCPULogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCPUEnabled;
            colTotalSessionPerCore.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCoresEnabled;
            colCoreLogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCoresEnabled;
            colTotalSessionPerLogProc.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.
                    bHyperThreadingEnabled;
            colLogProcLogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHyperThreadingEnabled;


            // The totals grid's matching columns follow the same flags so that the two grids keep
            // the same visible column layout.
            colDTotalSessionPerHost.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHostsEnabled;
            colDHostLogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHostsEnabled;
            colDTotalSessionPerCPU.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCPUEnabled;
            colDCPULogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCPUEnabled;
            colDTotalSessionPerCore.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCoresEnabled;
            colDCoreLogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCoresEnabled;
            colDTotalSessionPerLogProc.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.
                    bHyperThreadingEnabled;
            colDLogProcLogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHyperThreadingEnabled;

            // Restores the stored workload. Since the combo starts with no selection, this
            // assignment raises cbWorkload_SelectedIndexChanged, which records the choice, sets up
            // the baseline and mashup controls, and saves.
            cb.SelectedIndex = findSelecrtedIndex(cb,
                                                  DataManager.Instance.ActiveDataSet.TestSetupScenario
                                                             .sSelectedWorkload);

            // Holds the Workload object, or null when the mashup entry is selected, because the as
            // cast on a string item yields null.
            DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload =
                cb.Items[cb.SelectedIndex] as Workload;
        }

        /// <summary>
        /// Matching is by workload fileName on every item except the last, which is compared by
        /// display text, case-insensitively, or by fileName when it is a workload. The last item
        /// is the mashup entry when it has been added. If nothing matches, the index of a
        /// workload named "knowledgeworker" is used, and
        /// failing that, index 0.
        /// </summary>
        private Int32 findSelecrtedIndex(ComboBox cb, string name)
        {
            // Fallback index. Example: items [taskworker "a", knowledgeworker "b", mashup] and
            // name "zzz": no fileName matches, i = 1 sets metIndex to 1, the mashup text does not
            // match, so 1 is returned. With no knowledgeworker present the result stays 0.
            Int32 metIndex = 0;
            for (int i = 0; i < cb.Items.Count; i++)
            {
                // The last item is usually the mashup string. In planning mode the mashup entry is
                // never added, so the last real workload is also matched here by its fileName.
                if (i == cb.Items.Count - 1)
                {
                    if (cb.Items[i].ToString().ToLower().Equals(name.ToLower()) ||
                        (cb.Items[i] is Workload && (cb.Items[i] as Workload).fileName.Equals(name)))
                    {
                        return i;
                    }
                }
                else
                {
                    // On non-last items the match is an exact, case-sensitive fileName comparison,
                    // unlike the last item, whose text is compared case-insensitively.
                    if ((cb.Items[i] as Workload).fileName.Equals(name))
                    {
                        return i;
                    }
                    else if ((cb.Items[i] as Workload).name.ToLower().Equals("knowledgeworker"))
                    {
                        // If several workloads are named knowledgeworker, the last one seen before
                        // a match wins, since each hit overwrites metIndex.
                        metIndex = i;
                    }
                }
            }
            return metIndex;
        }

        /// <summary>
        /// Opens the baseline dialog modally. Only an OK result copies its interval, sample count,
        /// session count and sample interval into the scenario; the baseline values are saved
        /// first, then the whole scenario and the phases.
        /// </summary>
        private void btnBaseLinePhaseConfiguration_Click(object sender, EventArgs e)
        {
            popBaseLinePhase pbsp = new popBaseLinePhase();
            pbsp.StartPosition = FormStartPosition.CenterParent;
            pbsp.ShowDialog();
            if (pbsp.DialogResult == DialogResult.OK)
            {
                DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineInterval = pbsp.baseLineInterval;
                DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineSamples = pbsp.baseLineSamples;
                DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineSessions = pbsp.baseLineSessions;
                DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaselineSampleInterval = pbsp.baselineSampleInterval;

                DataManager.Instance.ActiveDataSet.TestSetupScenario.saveDataBaseLine();
                saveData();
            }
        }

        private void cbEnableBaseLinePhase_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is stored in every mode, but only outside planning mode does the
            // configuration button follow the checkbox. Each toggle saves at once.
            DataManager.Instance.ActiveDataSet.TestSetupScenario.bBaseLinePhase = ((CheckBox) sender).Checked;
            if (DataManager.Instance.ActiveDataSet.RunningMode == JALDANIXRunningMode.PlanningModule) {
            } else {
                Controls["btnBaseLinePhaseConfiguration"].Enabled =((CheckBox) sender).Checked;
            }
            saveData();
        }

        /// <summary>
        /// Edits the host, CPU and core counts and the hyper-threading flag. The dialog is
        /// prefilled from the scenario, and any result other than Cancel writes them back. Column
        /// visibility is refreshed and the data saved whatever the result.
        /// </summary>
        private void btnAdditionalInfo_Click(object sender, EventArgs e)
        {
            DialogResult result = DialogResult.OK;

            popCPU pu = new popCPU();

            // Stored counts are doubles cast to decimal. Assigning a NumericUpDown a value outside
            // its Minimum to Maximum range throws, so stored counts must fit the dialog's limits.
            pu.nudNumberOfHosts.Value =
                (decimal) DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber;
            pu.nudNumberOfCPU.Value =
                (decimal) DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber;
            pu.nudNumberOfCores.Value =
                (decimal) DataManager.Instance.ActiveDataSet.TestSetupScenario.iCoresNumber;
            pu.cbHyperThreading.Checked =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHyperThreadingEnabled;

            pu.StartPosition = FormStartPosition.CenterParent;

            result = pu.ShowDialog();
            if (result == DialogResult.Cancel)
            {
            }
            else
            {
                // A level counts as enabled only when its count is above zero. Example: 2 hosts
                // and 0 CPUs turns the host columns on and the CPU and core columns off.
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCPUEnabled = pu.nudNumberOfCPU.Value > 0 ? true : false;
                DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber = (double) pu.nudNumberOfCPU.Value;
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCoresEnabled =
                    pu.nudNumberOfCores.Value > 0 ? true : false;
                DataManager.Instance.ActiveDataSet.TestSetupScenario.iCoresNumber = (double) pu.nudNumberOfCores.Value;
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHostsEnabled =
                    pu.nudNumberOfHosts.Value > 0 ? true : false;
                DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber = (double) pu.nudNumberOfHosts.Value;
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHyperThreadingEnabled =
                    pu.cbHyperThreading.Checked;

                // Recomputes every row with column 1 as the edited column. The switch has no case
                // for 1, so sessions and time stay as they are and only the derived rate and ratio
                // cells are recalculated with the new counts.
                FormattedGridView fgvPhases = (FormattedGridView) Controls["fgvPhases"];
                for (int i = 0; i < fgvPhases.Rows.Count; i++)
                {
                    updateCalculations(i, 1, fgvPhases);
                }
            }


            // Visibility is refreshed after Cancel too; in that case it simply repeats the current
            // flags.
            colTotalSessionPerHost.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHostsEnabled;
            colHostLogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHostsEnabled;
            colTotalSessionPerCPU.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCPUEnabled;
            colCPULogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCPUEnabled;
            colTotalSessionPerCore.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCoresEnabled;
            colCoreLogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCoresEnabled;
            colTotalSessionPerLogProc.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.
                    bHyperThreadingEnabled;
            colLogProcLogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHyperThreadingEnabled;


            colDTotalSessionPerHost.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHostsEnabled;
            colDHostLogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHostsEnabled;
            colDTotalSessionPerCPU.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCPUEnabled;
            colDCPULogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCPUEnabled;
            colDTotalSessionPerCore.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCoresEnabled;
            colDCoreLogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCoresEnabled;
            colDTotalSessionPerLogProc.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.
                    bHyperThreadingEnabled;
            colDLogProcLogonRate.Visible =
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHyperThreadingEnabled;
            saveData();
        }

        //Selection of the fgvTotals
        private void fgvTotals_SelectionChanged(object sender, EventArgs e)
        {
            // Clears every selected cell as soon as it is selected, so the totals row never looks
            // selected.
            foreach (DataGridViewCell cell in ((FormattedGridView)sender).SelectedCells)
            {
                cell.Selected = false;
            }
        }

        /// <summary>
        /// Runs on every workload change, including the one made by the constructor. It first locks
        /// or unlocks the baseline controls, then stores the selection, then sets up the mashup
        /// controls, and for one workload it also checks the servers for content. It ends with a
        /// save unless the content check returns early.
        /// </summary>
        private void cbWorkload_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Lowercase display texts for which the baseline phase is switched off. The selected
            // item's ToString() result, in lowercase, must equal one of these exactly.
            var list = new List<string>() {"taskworker *", "officeworker *", "knowledgeworker *", "powerworker *", "storage *"};

            if(list.Contains(((ComboBox)sender).Items[((ComboBox)sender).SelectedIndex].ToString().ToLower())) {
                // For these workloads the baseline flag is cleared in every mode. Outside planning
                // mode, setting the checkbox to unchecked raises its CheckedChanged handler when
                // it was checked, which also saves.
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bBaseLinePhase = false;
                if(DataManager.Instance.ActiveDataSet.RunningMode == JALDANIXRunningMode.PlanningModule) {
                } else {
                    Controls["btnBaseLinePhaseConfiguration"].Enabled = false;
                    ((CheckBox) Controls["cbEnableBaseLinePhase"]).Checked = false;
                    Controls["cbEnableBaseLinePhase"].Enabled = false;
                }
            } else if(DataManager.Instance.ActiveDataSet.RunningMode != JALDANIXRunningMode.PlanningModule) {
                // Any other workload outside planning mode re-enables the checkbox, and the
                // configuration button again follows the checkbox state.
                Controls["btnBaseLinePhaseConfiguration"].Enabled = ((CheckBox) Controls["cbEnableBaseLinePhase"]).Checked;
                Controls["cbEnableBaseLinePhase"].Enabled = true;
            }


            if(((ComboBox)sender).Items[((ComboBox)sender).SelectedIndex].ToString().ToLower().Equals("workload mashup"))
            {
                // The mashup entry is stored as its lowercase text; findSelecrtedIndex matches the
                // last combo item case-insensitively, so it finds the entry again on the next
                // load.
                DataManager.Instance.ActiveDataSet.TestSetupScenario.sSelectedWorkload = "workload mashup";
            }
            else
            {
                // A real workload is stored by its fileName, which findSelecrtedIndex matches
                // exactly. The cast assumes every item other than the mashup entry is a Workload.
                DataManager.Instance.ActiveDataSet.TestSetupScenario.sSelectedWorkload = (((ComboBox)sender).Items[((ComboBox)sender).SelectedIndex] as Workload).fileName;
            }

            DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload =
                ((ComboBox) sender).Items[((ComboBox) sender).SelectedIndex] as Workload;

            // A null object means the mashup entry is selected: the list, its label and the add
            // button become usable, and any stored comma-separated list is reloaded into the list
            // box. Example: "a,b" becomes the two entries a and b. When the stored string is
            // empty, the list box is left untouched.
            if (DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload == null)
            {
                Controls["lbMashup"].Enabled = true;
                Controls["lblWorkloadMashup"].Enabled = true;
                Controls["btnMashupAdd"].Enabled = true;

                if (!String.IsNullOrEmpty(DataManager.Instance.ActiveDataSet.TestSetupScenario.sWorkloadMeshup))
                {
                    var da = Controls["lbMashup"] as ListBox;
                    da.Items.Clear();
                    da.Items.AddRange(DataManager.Instance.ActiveDataSet.TestSetupScenario.sWorkloadMeshup.Split(','));
                }
            }
            else
            {
                // For a real workload the list and the add button are disabled while the label
                // stays enabled. The workload's fileName is remembered so that the mashup dialog
                // preselects it. The up, down and delete buttons are not changed here.
                Controls["lbMashup"].Enabled = false;
                Controls["lblWorkloadMashup"].Enabled = true;
                Controls["btnMashupAdd"].Enabled = false;
                LastSelectedWorkloadMashup =
                    DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload.fileName;
            }
            // Selecting this workload triggers a check for content on the enabled data and web
            // servers, then a warning listing those that lack it.
            if (((ComboBox)sender).Items[((ComboBox)sender).SelectedIndex].ToString().ToLower().Equals("heavy *"))
            {
                // missing counts enabled servers whose content check failed; serverTotal counts
                // every enabled server that was checked, data and web alike.
                Int32 missing = 0;
                Int32 serverTotal = 0;
                string serverWithMissingContent = "Servers missing heavy content:" + Environment.NewLine;
                string missingPro = "The Login JALDANIX PRO library is not detected," + Environment.NewLine + "please see the documentation." +
                                          Environment.NewLine;
                var comboBox = (ComboBox) sender;
                // The check runs only when the user picked the entry in a focused combo. The
                // constructor's own selection therefore skips it, and this early return also skips
                // the saveData call at the end of the handler.
                if (!comboBox.Focused)
                {
                    return;
                }


                // Each enabled data server's Value is given a trailing backslash, and this updated
                // Value is written back onto the server object. Value must be non-empty here,
                // since Substring(Length - 1, 1) needs at least one character. The server counts
                // as missing when the expected document file does not exist under that folder.
                foreach (JALDANIXDataServer dataServer in DataManager.Instance.ActiveDataSet.DataServers.ServerList)
                {
                    if (dataServer.enabled)
                    {
                        dataServer.Value = dataServer.Value.Substring(dataServer.Value.Length - 1, 1) != "\\"
                                               ? dataServer.Value + "\\"
                                               : dataServer.Value;
                        if (!File.Exists(dataServer.Value + "doc\\1000.doc"))
                        {
                            serverWithMissingContent += "- " + dataServer.Name + Environment.NewLine;
                            missing++;
                        }
                        serverTotal++;
                    }
                }

                // Web servers whose Value starts with "http" are probed over HTTP; any other Value
                // is treated as a folder path. The Substring(0, 4) test needs a Value of at least
                // four characters.
                foreach (JALDANIXWebServer webServer in DataManager.Instance.ActiveDataSet.WebServers.WebServerList)
                {
                    if (webServer.enabled)
                    {
                        if (webServer.Value.Substring(0, 4) == "http")
                        {
                            try
                            {
                                string temp;
                                // The nested assignment writes the slash-terminated URL back into
                                // webServer.Value; both arms of the conditional yield the same
                                // final string.
                                webServer.Value = webServer.Value.Substring(webServer.Value.Length - 1, 1) != "/"
                                                      ? webServer.Value = temp = webServer.Value + "/"
                                                      : webServer.Value;

                                var webRequest =
                                    WebRequest.Create(new Uri(webServer.Value + "THEVERGE/20/index.html")) as
                                    HttpWebRequest;
                                // A HEAD request fetches only the status. GetResponse throws a
                                // WebException for error statuses and connection failures, and the
                                // catch below counts those servers as missing just like a non-OK
                                // status.
                                webRequest.Method = "HEAD";
                                var webResponce = webRequest.GetResponse() as HttpWebResponse;
                                if (webResponce.StatusCode != HttpStatusCode.OK)
                                {
                                    serverWithMissingContent += "- " + webServer.Name + Environment.NewLine;
                                    missing++;
                                }
                            }
                            catch (Exception)
                            {
                                serverWithMissingContent += "- " + webServer.Name + Environment.NewLine;
                                missing++;
                            }
                        }
                        else
                        {
                            string temp;
                            // For a path-based web server the trailing backslash is added the same
                            // way, and the check looks for the page file at a location relative to
                            // that folder.
                            webServer.Value = webServer.Value.Substring(webServer.Value.Length - 1, 1) != "\\"
                                                  ? webServer.Value = temp = webServer.Value + "\\"
                                                  : webServer.Value;

                            if (!File.Exists(webServer.Value + "..\\_VSI_Websites\\THEVERGE\\20\\index.html"))
                            {
                                serverWithMissingContent += "- " + webServer.Name + Environment.NewLine;
                                missing++;
                            }
                        }
                        serverTotal++;
                    }
                }

                // The warning appears only when at least one server failed. The list of failing
                // servers is included only when some servers passed: with 1 of 3 missing the list
                // and the notice are both shown, with 3 of 3 missing only the notice.
                if (missing != 0)
                {
                    MessageBoxWithURL mb = new MessageBoxWithURL();
                    if (missing != serverTotal)
                    {
                        mb.AddText(serverWithMissingContent);
                    }

                    List<LinkLabel.Link> links = new List<LinkLabel.Link>();

                    // The link selects the word "documentation" (13 characters) inside missingPro.
                    links.Add(new LinkLabel.Link(missingPro.IndexOf("documentation"), 13,
                                                     "http://www.vendor.example/documentation/index.php?title=Installation#Download_PRO_library"));

                    // The notice text is added together with its link range, so that only the word
                    // it covers is clickable.
                    mb.AddLink(missingPro, links);

                    mb.Text = "Warning";
                    mb.ShowDialog();
                }
            }
            // Reached on every path except the early return for an unfocused combo.
            saveData();
        }

        /// <summary>
        /// Replaces the combo's items with Workload objects; the combo shows each one through its
        /// ToString(). In planning mode only workloads marked isOfficial are offered.
        /// </summary>
        private void populateWorkloads(ComboBox to)
        {
            to.Items.Clear();
            List<Workload> workloads = DataManager.Instance.ActiveDataSet.TestSetupScenario.workloads;

            if (DataManager.Instance.ActiveDataSet.RunningMode == JALDANIXRunningMode.PlanningModule)
            {
                to.Items.AddRange(workloads.Where(x => x.isOfficial).ToArray());
            }
            else
            {
                to.Items.AddRange(workloads.ToArray());
            }
        }

        /// <summary>
        /// Removes the selected phase rows and clears any selection that remains. recalculate then
        /// stores the remaining phases with new 1-based IDs and refreshes the totals. saveData
        /// clears the old Phase sections before writing, so deleted phases do not stay behind in
        /// the ini.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            FormattedGridView fgvPhases = (FormattedGridView)Controls["fgvPhases"];
            DataGridViewSelectedRowCollection rows = fgvPhases.SelectedRows;
            for (int i = 0; i < rows.Count; i++)
            {
                fgvPhases.Rows.Remove(rows[i]);
            }
            for (int i = 0; i < fgvPhases.Rows.Count; i++)
            {
                fgvPhases.Rows[i].Selected = false;
            }
            recalculate();
            saveData();
        }

        /// <summary>
        /// Inserts one new row above each selected row. Cells are filled while the edit handler is
        /// detached, and it is attached again just before the time cell is set. That last write
        /// raises CellValueChanged for column 2, which validates, recomputes the row and the
        /// totals, and saves.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            FormattedGridView fgvPhases = (FormattedGridView)Controls["fgvPhases"];
            for (int index = 0; index < fgvPhases.SelectedRows.Count; index++)
            {
                fgvPhases.CellValueChanged -= fgvPhases_CellValueChanged;
                // The selected row's index is read before Insert; after Insert the new blank row
                // occupies that index and the selected row moves down by one.
                int newRow = fgvPhases.SelectedRows[index].Index;
                fgvPhases.Rows.Insert(fgvPhases.SelectedRows[index].Index, 1);
                fgvPhases.Rows[newRow].Cells[0].Value = "New Phase";


                // Ratio cells start at 1 so that the divisions in updateCalculations never see a
                // zero or empty cell.
                fgvPhases.Rows[newRow].Cells[3].Value = 1;
                fgvPhases.Rows[newRow].Cells[4].Value = 1;
                fgvPhases.Rows[newRow].Cells[5].Value = 1;
                fgvPhases.Rows[newRow].Cells[6].Value = 1;
                fgvPhases.Rows[newRow].Cells[7].Value = 1;
                fgvPhases.Rows[newRow].Cells[8].Value = 1;
                fgvPhases.Rows[newRow].Cells[9].Value = 1;
                fgvPhases.Rows[newRow].Cells[10].Value = 1;

                // The new phase starts with 10 sessions; together with the time of 2880 set below,
                // this matches the default first phase built in the constructor.
                fgvPhases.Rows[newRow].Cells[1].Value = 10;
                fgvPhases.CellValueChanged += fgvPhases_CellValueChanged;
                fgvPhases.Rows[newRow].Cells[2].Value = 2880;
            }
            saveData();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            moveDown();
        }

        /// <summary>
        /// Moves every selected row down past the next unselected row while keeping the selected
        /// rows in order. Example: A, B, C with B selected. At i = 1 B is removed and i steps back,
        /// C at index 1 is unselected, B is reinserted at 2, and the result is A, C, B. The
        /// original selection is then restored.
        /// </summary>
        private void moveDown()
        {
            // rowsToMove is a shared scratch list; moveUp uses it too, so it is cleared before
            // each pass.
            rowsToMove.Clear();
            FormattedGridView fgvPhases = (FormattedGridView)Controls["fgvPhases"];
            DataGridViewSelectedRowCollection rows = fgvPhases.SelectedRows;
            for (int i = 0; i < fgvPhases.Rows.Count; i++)
            {
                if (rows.Contains(fgvPhases.Rows[i]))
                {
                    rowsToMove.Add(fgvPhases.Rows[i]);
                    fgvPhases.Rows.Remove(fgvPhases.Rows[i]);
                    // Removing the row shifts the next row into index i, so i steps back to visit
                    // that row on the next iteration.
                    i--;
                }
                else
                {
                    if (rowsToMove.Count > 0)
                    {
                        // Collected rows are inserted in reverse at i + 1, which leaves them in
                        // their original order. Example: collected [B, C], C goes in at i + 1,
                        // then B at i + 1, giving B, C.
                        for (int j = rowsToMove.Count - 1; j >= 0; j--)
                        {
                            fgvPhases.Rows.Insert(i + 1, rowsToMove[j]);
                        }
                        // Skips past the rows just reinserted so that they are not collected
                        // again.
                        i += rowsToMove.Count;
                        rowsToMove.Clear();
                    }
                }
            }
            // Selected rows already at the bottom have no unselected row below them; they are
            // appended back at the end in their original order.
            if (rowsToMove.Count > 0)
            {
                for (int j = 0; j < rowsToMove.Count; j++)
                {
                    fgvPhases.Rows.Add(rowsToMove[j]);
                }
                rowsToMove.Clear();
            }
            // Rows are reselected by membership in the selection taken at the start, so the
            // selection follows the moved rows.
            for (int i = 0; i < fgvPhases.Rows.Count; i++)
            {
                fgvPhases.Rows[i].Selected = rows.Contains(fgvPhases.Rows[i]);
            }
            saveData();
        }

        /// <summary>
        /// Mirror of moveDown: walks from the bottom up and reinserts the collected rows above the
        /// first unselected row above them. Example: A, B, C with C selected. C is removed, B at
        /// index 1 is unselected, C is inserted at 1, and the result is A, C, B.
        /// </summary>
        private void moveUp()
        {
            rowsToMove.Clear();
            FormattedGridView fgvPhases = (FormattedGridView)Controls["fgvPhases"];
            DataGridViewSelectedRowCollection rows = fgvPhases.SelectedRows;
            // Walking downward needs no index correction after a removal, because removing row i
            // shifts only rows above index i.
            for (int i = fgvPhases.Rows.Count - 1; i >= 0; i--)
            {
                if (rows.Contains(fgvPhases.Rows[i]))
                {
                    rowsToMove.Add(fgvPhases.Rows[i]);
                    fgvPhases.Rows.Remove(fgvPhases.Rows[i]);
                }
                else
                {
                    if (rowsToMove.Count > 0)
                    {
                        // Rows are collected bottom-first, and each is inserted at i in that
                        // order. Example: collected [C, B], C goes in at i, then B at i, giving B,
                        // C in the original order.
                        for (int j = 0; j < rowsToMove.Count; j++)
                        {
                            fgvPhases.Rows.Insert(i, rowsToMove[j]);
                        }
                        rowsToMove.Clear();
                    }
                }
            }
            // Rows that reach the top have nothing above them. They are inserted at index 0 in
            // collected order, so [B, A] becomes A, B.
            if (rowsToMove.Count > 0)
            {
                for (int j = 0; j < rowsToMove.Count; j++)
                {
                    fgvPhases.Rows.Insert(0, rowsToMove[j]);
                }
                rowsToMove.Clear();
            }
            for (int i = 0; i < fgvPhases.Rows.Count; i++)
            {
                fgvPhases.Rows[i].Selected = rows.Contains(fgvPhases.Rows[i]);
            }
            saveData();
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            moveUp();
        }

        private void fgvPhases_MouseEnter(object sender, EventArgs e)
        {
            // Focuses the phase grid when the mouse enters it.
            Controls["fgvPhases"].Focus();
        }

        /// <summary>
        /// Column 0, the name, skips numeric validation. Other cells are forced to 0 when empty or
        /// negative. Non-numeric text is set to 0 with a message, and the handler returns without
        /// recalculating or saving. These writes run with the handler still attached, so each one
        /// raises this handler again for the same cell, now holding 0.
        /// </summary>
        private void fgvPhases_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            FormattedGridView fgv = (FormattedGridView)sender;
            if(e.ColumnIndex > 0 )
            {
                if (fgv[e.ColumnIndex, e.RowIndex].Value == null)
                {
                    fgv[e.ColumnIndex, e.RowIndex].Value = 0;
                }

                double number;
                // TryParse uses the current culture, so decimal separators follow the user's
                // regional settings; the Parse calls in updateCalculations follow the same rule.
                if (!Double.TryParse(fgv[e.ColumnIndex, e.RowIndex].Value.ToString(), out number))
                {
                    fgv[e.ColumnIndex, e.RowIndex].Value = 0;
                    MessageBox.Show("Only numbers are allowed");
                    return;
                }

                if (Double.Parse(fgv[e.ColumnIndex, e.RowIndex].Value.ToString()) < 0)
                {
                    fgv[e.ColumnIndex, e.RowIndex].Value = 0;
                }
            }

            // Every accepted edit, including a name change, recomputes the row and the totals and
            // then saves.
            updateCalculations(e.RowIndex, e.ColumnIndex, fgv);
            saveData();
        }

        /// <summary>
        /// Recomputes one row after an edit to columnNumber. It replaces an empty name with "" and
        /// replaces empty or zero numeric cells with 1. An edited per-unit cell sets either the
        /// session count or the time, and every derived cell is then rebuilt from sessions (cell 1)
        /// and time (cell 2). The edit handler stays detached throughout, so none of these writes
        /// re-enter it.
        /// </summary>
        private void updateCalculations(Int32 rowNumber, Int32 columnNumber, FormattedGridView fgv)
        {
            fgv.CellValueChanged -= fgvPhases_CellValueChanged;
            fgv.Rows[rowNumber].Cells[0].Value = fgv.Rows[rowNumber].Cells[0].Value == null ? "" : fgv.Rows[rowNumber].Cells[0].Value;
            // Turns empty or zero numeric cells into 1 so that the divisions below never divide by
            // a cell value of zero. Example: sessions 0 becomes 1. Cells must hold numeric text,
            // otherwise Parse throws.
            for(Int32 i = 1; i < 14; i++)
            {
                fgv.Rows[rowNumber].Cells[i].Value =
                    (fgv.Rows[rowNumber].Cells[i].Value == null ||
                     Double.Parse(fgv.Rows[rowNumber].Cells[i].Value.ToString()) == 0)
                        ? 1
                        : fgv.Rows[rowNumber].Cells[i].Value;
            }

            // editted sessions per tims
            switch (columnNumber)
            {
                case 3:
                    // Time is the overall rate multiplied by sessions, rounded to a whole number.
                    // Example: rate 3 with 10 sessions gives time 30, and cell 3 then comes back
                    // as 30 / 10 = 3.
                    fgv.Rows[rowNumber].Cells[2].Value =
                        Math.Round((
                            Double.Parse(
                                fgv.Rows[rowNumber].Cells[3].Value.ToString()) *
                            Double.Parse(
                                fgv.Rows[rowNumber].Cells[1].Value.ToString())), 0);
                    break;

                // editted sessions per launcher
                case 4:
                    // Sessions are sessions per launcher multiplied by the data set's
                    // ActiveLaunchers. Example: 5 per launcher with 4 launchers gives 20 sessions.
                    fgv.Rows[rowNumber].Cells[1].Value =
                        Math.Round((
                            Double.Parse(fgv.Rows[rowNumber].Cells[4].Value.ToString()) *
                            DataManager.Instance.ActiveDataSet.DataLaunchers.ActiveLaunchers), 0);
                    break;

                // editted logon rate per launcher
                case 5:
                    // Time is the launcher rate multiplied by sessions per launcher. Example: rate
                    // 6, 20 sessions and 4 launchers give 6 × 5 = 30.
                    fgv.Rows[rowNumber].Cells[2].Value =
                        Math.Round((
                            Double.Parse(fgv.Rows[rowNumber].Cells[5].Value.ToString()) *
                            (Double.Parse(fgv.Rows[rowNumber].Cells[1].Value.ToString())/
                             DataManager.Instance.ActiveDataSet.DataLaunchers.ActiveLaunchers)), 0);
                    break;

                // editted sessions per host
                case 6:
                    // Sessions are sessions per host multiplied by the host count. Example: 15 per
                    // host with 2 hosts gives 30 sessions.
                    fgv.Rows[rowNumber].Cells[1].Value =
                         Math.Round((
                            Double.Parse(fgv.Rows[rowNumber].Cells[6].Value.ToString()) *
                            DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber), 0);
                    break;

                // editted logon rate per host
                case 7:
                    // Time is the host rate multiplied by sessions per host, which is sessions
                    // divided by the host count.
                    fgv.Rows[rowNumber].Cells[2].Value =
                        Math.Round((
                            Double.Parse(
                            fgv.Rows[rowNumber].Cells[7].Value.ToString()) *
                            (Double.Parse(fgv.Rows[rowNumber].Cells[1].Value.ToString())/
                             DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber)), 0);
                    break;

                // editted sessions per CPU
                case 8:
                    // Sessions are scaled by hosts multiplied by CPUs. Example: 5 per CPU with 2
                    // hosts and 2 CPUs gives 20 sessions.
                    fgv.Rows[rowNumber].Cells[1].Value =
                        Math.Round((
                            Double.Parse(fgv.Rows[rowNumber].Cells[8].Value.ToString()) *
                            DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber *
                            DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber), 0);
                    break;

                // editted logon rate per CPU
                case 9:
                    // Time is the CPU rate multiplied by sessions per CPU, where the divisor is
                    // hosts multiplied by CPUs.
                    fgv.Rows[rowNumber].Cells[2].Value =
                        Math.Round((
                            Double.Parse(fgv.Rows[rowNumber].Cells[9].Value.ToString()) *
                            (Double.Parse(fgv.Rows[rowNumber].Cells[1].Value.ToString())/
                             (DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber*
                              DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber))), 0);
                    break;

                // editted sessions per core
                case 10:
                    // Sessions are scaled by hosts, CPUs and cores together. Example: 2 per core
                    // with 1 host, 2 CPUs and 4 cores gives 16 sessions.
                    fgv.Rows[rowNumber].Cells[1].Value =
                        Math.Round((
                            Double.Parse(fgv.Rows[rowNumber].Cells[10].Value.ToString()) *
                            DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber *
                            DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber *
                            DataManager.Instance.ActiveDataSet.TestSetupScenario.iCoresNumber), 0);
                    break;

                // editted logon rate per core
                case 11:
                    // Time is the core rate multiplied by sessions per core, dividing by hosts,
                    // CPUs and cores.
                    fgv.Rows[rowNumber].Cells[2].Value =
                        Math.Round((
                            Double.Parse(fgv.Rows[rowNumber].Cells[11].Value.ToString()) *
                            (Double.Parse(fgv.Rows[rowNumber].Cells[1].Value.ToString())/
                             (DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber*
                              DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber*
                              DataManager.Instance.ActiveDataSet.TestSetupScenario.iCoresNumber))), 0);
                    break;

                // editted sessions per logical core
                case 12:
                    // Logical processors count each core twice when hyper-threading is on.
                    // Example: 1 per logical processor with 1 host, 2 CPUs and 4 cores gives 16
                    // sessions with it on and 8 with it off.
                    fgv.Rows[rowNumber].Cells[1].Value =
                        Math.Round((
                            Double.Parse(
                                fgv.Rows[rowNumber].Cells[12].Value.ToString()) *
                            DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber *
                            DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber *
                            DataManager.Instance.ActiveDataSet.TestSetupScenario.iCoresNumber *
                            (DataManager.Instance.ActiveDataSet.TestSetupScenario.bHyperThreadingEnabled ? 2 : 1)), 0);
                    break;

                // editted logon rate per logical core
                case 13:
                    // Time is the logical-processor rate multiplied by sessions per logical
                    // processor, with the same doubling when hyper-threading is on.
                    fgv.Rows[rowNumber].Cells[2].Value =
                        Math.Round((
                            Double.Parse(fgv.Rows[rowNumber].Cells[13].Value.ToString()) *
                            (Double.Parse(
                                fgv.Rows[rowNumber].Cells[1].Value.ToString())/
                             (DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber*
                              DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber*
                              DataManager.Instance.ActiveDataSet.TestSetupScenario.iCoresNumber*
                              (DataManager.Instance.ActiveDataSet.TestSetupScenario.bHyperThreadingEnabled ? 2 : 1)))),
                            0);
                    break;
            }

            // Derived cells are rounded to two decimals, while the sessions and time computed
            // above are rounded to whole numbers. Example: time 2880 over 10 sessions puts 288 in
            // cell 3.
            int significant = 2;
            fgv.Rows[rowNumber].Cells[3].Value =
                Math.Round(
                    Double.Parse(fgv.Rows[rowNumber].Cells[2].Value.ToString())/
                    Double.Parse(fgv.Rows[rowNumber].Cells[1].Value.ToString()), significant);
            // Sessions per launcher comes from ActiveLaunchers, and the launcher rate in cell 5 is
            // time divided by that value. Example: 20 sessions with 4 launchers gives 5, and time
            // 30 gives a rate of 6.
            fgv.Rows[rowNumber].Cells[4].Value =
                Math.Round(Double.Parse(fgv.Rows[rowNumber].Cells[1].Value.ToString())/
                           DataManager.Instance.ActiveDataSet.DataLaunchers.ActiveLaunchers, significant);
            fgv.Rows[rowNumber].Cells[5].Value =
                Math.Round(
                    Double.Parse(fgv.Rows[rowNumber].Cells[2].Value.ToString())/
                    Double.Parse(fgv.Rows[rowNumber].Cells[4].Value.ToString()), significant);

            // The levels are nested: host cells need hosts above 0, CPU cells also need CPUs, core
            // cells also need cores, and logical-processor cells also need hyper-threading. Cells
            // of a level that is off keep their previous values, or the 1 placed above.
            if (DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber > 0)
            {
                fgv.Rows[rowNumber].Cells[6].Value =
                    Math.Round(Double.Parse(fgv.Rows[rowNumber].Cells[1].Value.ToString())/
                               DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber, significant);
                fgv.Rows[rowNumber].Cells[7].Value =
                    Math.Round(
                        Double.Parse(fgv.Rows[rowNumber].Cells[2].Value.ToString())/
                        Double.Parse(fgv.Rows[rowNumber].Cells[6].Value.ToString()),
                        significant);

                if (DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber > 0)
                {
                    fgv.Rows[rowNumber].Cells[8].Value =
                        Math.Round(Double.Parse(fgv.Rows[rowNumber].Cells[1].Value.ToString())/
                                   (DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber*
                                    DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber),
                                   significant);
                    fgv.Rows[rowNumber].Cells[9].Value =
                        Math.Round(
                            Double.Parse(fgv.Rows[rowNumber].Cells[2].Value.ToString())/
                            Double.Parse(fgv.Rows[rowNumber].Cells[8].Value.ToString()),
                            significant);

                    if (DataManager.Instance.ActiveDataSet.TestSetupScenario.iCoresNumber > 0)
                    {
                        fgv.Rows[rowNumber].Cells[10].Value =
                            Math.Round(Double.Parse(fgv.Rows[rowNumber].Cells[1].Value.ToString())/
                                       (DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber*
                                        DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber*
                                        DataManager.Instance.ActiveDataSet.TestSetupScenario.iCoresNumber),
                                       significant);
                        fgv.Rows[rowNumber].Cells[11].Value =
                            Math.Round(
                                Double.Parse(fgv.Rows[rowNumber].Cells[2].Value.ToString())/
                                Double.Parse(fgv.Rows[rowNumber].Cells[10].Value.ToString()),
                                significant);

                        if (DataManager.Instance.ActiveDataSet.TestSetupScenario.bHyperThreadingEnabled)
                        {
                            fgv.Rows[rowNumber].Cells[12].Value =
                                Math.Round(Double.Parse(fgv.Rows[rowNumber].Cells[1].Value.ToString())/
                                           (DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber*
                                            DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber*
                                            DataManager.Instance.ActiveDataSet.TestSetupScenario.iCoresNumber*
                                            (DataManager.Instance.ActiveDataSet.TestSetupScenario
                                                              .bHyperThreadingEnabled ? 2 : 1)), significant);
                            fgv.Rows[rowNumber].Cells[13].Value =
                                Math.Round(
                                    Double.Parse(fgv.Rows[rowNumber].Cells[2].Value.ToString())/
                                    Double.Parse(fgv.Rows[rowNumber].Cells[12].Value.ToString()),
                                    significant);
                        }
                    }
                }
            }
            // recalculate writes the rounded session and time cells while the handler is still
            // detached, so those writes do not re-enter the edit path; the handler is attached
            // again only afterwards.
            recalculate();
            fgv.CellValueChanged += fgvPhases_CellValueChanged;
        }

        /// <summary>
        /// Rebuilds the phase list from the grid and refreshes the totals row. It also rewrites
        /// each session and time cell as a plain integer string. Cells 0 to 2 must be non-null and
        /// numeric, otherwise the parsing here throws.
        /// </summary>
        private void recalculate()
        {
            FormattedGridView fgvPhases = (FormattedGridView)Controls["fgvPhases"];
            int totalSessions = 0;
            int totalTime = 0;

            for (int index = 0; index < fgvPhases.Rows.Count; index++)
            {
                JALDANIXPhase tempPhase = new JALDANIXPhase();
                // IDs follow the current row order, 1-based, so moving or deleting rows renumbers
                // every phase.
                tempPhase.ID = index + 1;
                tempPhase.Name = fgvPhases.Rows[index].Cells[0].Value.ToString();
                // Session and time values are parsed as numbers and rounded to whole numbers, then
                // written back as plain integer strings.
                tempPhase.SessionCount =
                    (int) Math.Round(Double.Parse(fgvPhases.Rows[index].Cells[1].Value.ToString()));
                fgvPhases.Rows[index].Cells[1].Value = tempPhase.SessionCount.ToString();
                tempPhase.Time = (int) Math.Round(Double.Parse(fgvPhases.Rows[index].Cells[2].Value.ToString()));
                fgvPhases.Rows[index].Cells[2].Value = tempPhase.Time.ToString();
                // Pause comes only from a JALDANIXPhase kept in the row's Tag. Rows added by the
                // insert actions carry no Tag and are stored as not paused.
                tempPhase.Pause = fgvPhases.Rows[index].Tag is JALDANIXPhase && ((JALDANIXPhase)fgvPhases.Rows[index].Tag).Pause;

                // Example: rows of 10 sessions over 2880 and 20 sessions over 60 give totals of 30
                // and 2940. Math.Round rounds halves to even by default, so 2.5 sessions counts as
                // 2.
                totalSessions += tempPhase.SessionCount;
                totalTime += tempPhase.Time;

                // Each phase is passed to savePhase as it is rebuilt, so the scenario follows the
                // grid's current order and values.
                DataManager.Instance.ActiveDataSet.TestSetupScenario.savePhase(tempPhase);
            }

            FormattedGridView fgvTotals = (FormattedGridView)Controls["fgvTotals"];
            fgvTotals.Rows[0].Cells[1].Value = totalSessions.ToString();
            fgvTotals.Rows[0].Cells[2].Value = totalTime.ToString();
            DataManager.Instance.ActiveDataSet.TestSetupScenario.dTotalSessions = totalSessions;
            DataManager.Instance.ActiveDataSet.TestSetupScenario.dTotalTime = totalTime;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // The New button and the context menu's New item both go through the same
            // dialog-driven addNewPhase().
            addNewPhase();
        }

        /// <summary>
        /// Adds a phase from the phase dialog, but only when the dialog returns Yes rather than OK.
        /// The row is appended, then recalculate stores it and updateCalculations with column 1
        /// fills its derived cells before the save.
        /// </summary>
        private void addNewPhase()
        {
            popPhase pu = new popPhase();
            if (pu.ShowDialog() == DialogResult.Yes)
            {
                JALDANIXPhase temp = new JALDANIXPhase();
                temp.SessionCount = pu.SessionsCount;
                temp.Time = pu.TotalTime;
                temp.Name = pu.PhaseName;
                temp.Pause = pu.Pause;

                Int32 rowNumber = addNewPhase(temp);
                recalculate();
                updateCalculations(rowNumber, 1, (FormattedGridView)Controls["fgvPhases"]);
                saveData();
            }
        }

        /// <summary>
        /// Appends a row for a given phase and returns its index. The ratio cells start at 1 to
        /// keep divisions off zero, and the phase goes into the Tag so that its Pause flag is kept.
        /// The name is written last, after the handler is attached again, so that write raises
        /// CellValueChanged for column 0, which recomputes the row and saves.
        /// </summary>
        private Int32 addNewPhase(JALDANIXPhase phase)
        {
            FormattedGridView fgvPhases = (FormattedGridView)Controls["fgvPhases"];
            fgvPhases.CellValueChanged -= fgvPhases_CellValueChanged;
            Int32 row = fgvPhases.Rows.Add();
            fgvPhases.Rows[row].Cells[3].Value = 1;
            fgvPhases.Rows[row].Cells[4].Value = 1;
            fgvPhases.Rows[row].Cells[5].Value = 1;
            fgvPhases.Rows[row].Cells[6].Value = 1;
            fgvPhases.Rows[row].Cells[7].Value = 1;
            fgvPhases.Rows[row].Cells[8].Value = 1;
            fgvPhases.Rows[row].Cells[9].Value = 1;
            fgvPhases.Rows[row].Cells[10].Value = 1;
            fgvPhases.Rows[row].Cells[11].Value = 1;
            fgvPhases.Rows[row].Cells[12].Value = 1;
            fgvPhases.Rows[row].Cells[13].Value = 1;

            fgvPhases.Rows[row].Cells[1].Value = phase.SessionCount;
            fgvPhases.Rows[row].Cells[2].Value = phase.Time;
            fgvPhases.Rows[row].Tag = phase;
            fgvPhases.CellValueChanged += fgvPhases_CellValueChanged;
            fgvPhases.Rows[row].Cells[0].Value = phase.Name;
            return row;
        }

        private void clearOldPhases()
        {
            // Writes null for the four phase keys in every section whose name starts with "Phase".
            // savePhases calls this before rewriting, so sections for phases beyond the new count
            // lose these keys.
            ArrayList sections = JALDANIXIniReader.GetSections(inifile);
            foreach (string section in sections)
            {
                if (section.StartsWith("Phase"))
                {
                    JALDANIXIniReader.WriteValue(section, "Name", null, inifile);
                    JALDANIXIniReader.WriteValue(section, "Sessions", null, inifile);
                    JALDANIXIniReader.WriteValue(section, "PhaseTime", null, inifile);
                    JALDANIXIniReader.WriteValue(section, "Pause", null, inifile);
                }
            }
        }

        /// <summary>
        /// Declared with new, so it hides the base form's saveData: a call through an
        /// AbstractSubForm reference binds to the base method, not this one. The scenario is saved
        /// first, then the phases and the Launcher keys.
        /// </summary>
        public new void saveData()
        {
            DataManager.Instance.ActiveDataSet.TestSetupScenario.saveData();
            savePhases();
        }

        /// <summary>
        /// Cells 1 and 2 must hold whole-number text, as recalculate leaves them, because int.Parse
        /// here rejects a value such as "2.5".
        /// </summary>
        private void savePhases()
        {
            clearOldPhases();
            int totalSessions = 0;
            int totalTime = 0;
            FormattedGridView fgvPhases = (FormattedGridView) Controls["fgvPhases"];
            for (int index = 0; index < fgvPhases.Rows.Count; index++)
            {
                JALDANIXPhase tempPhase = new JALDANIXPhase();
                tempPhase.ID = index + 1;
                tempPhase.Name = fgvPhases.Rows[index].Cells[0].Value.ToString();
                tempPhase.SessionCount = int.Parse(fgvPhases.Rows[index].Cells[1].Value.ToString());
                tempPhase.Time = int.Parse(fgvPhases.Rows[index].Cells[2].Value.ToString());
                tempPhase.Pause = fgvPhases.Rows[index].Tag is JALDANIXPhase && ((JALDANIXPhase)fgvPhases.Rows[index].Tag).Pause;

                totalSessions += tempPhase.SessionCount;
                totalTime += tempPhase.Time;
                DataManager.Instance.ActiveDataSet.TestSetupScenario.savePhase(tempPhase);
            }
            // Also writes the phase count and the total session count into the Launcher section,
            // where the next load can read them.
            JALDANIXIniReader.WriteValue("Launcher", "PhasesCount", fgvPhases.Rows.Count.ToString(), inifile);
            JALDANIXIniReader.WriteValue("Launcher", "NumberOfSessions", totalSessions.ToString(), inifile);
            // The interval is total time divided by total sessions with integer division. Example:
            // 2940 / 30 = 98. With zero sessions it is written as 0, which avoids a division by
            // zero.
            int averageInterval = totalSessions > 0 ? totalTime/totalSessions : 0;
            JALDANIXIniReader.WriteValue("Launcher", "SequentialInterval", averageInterval.ToString(), inifile);
        }

        private void upToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context menu items reuse the same move, add and delete code as the buttons under
            // the grid.
            moveUp();
        }

        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            moveDown();
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addNewPhase();
        }

        /// <summary>
        /// Menu version of insert. Here the edit handler stays attached, so each cell write raises
        /// CellValueChanged. The first write, the name, already recomputes the row, replacing the
        /// empty cells 11 to 13 with 1, and saves. Sessions and time start at 1 here instead of the
        /// 10 and 2880 used by the Insert button.
        /// </summary>
        private void insertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormattedGridView fgvPhases = (FormattedGridView)Controls["fgvPhases"];
            for (int index = 0; index < fgvPhases.SelectedRows.Count; index++)
            {
                Int32 newRow = fgvPhases.SelectedRows[index].Index;
                fgvPhases.Rows.Insert(fgvPhases.SelectedRows[index].Index, 1);
                fgvPhases.Rows[newRow].Cells[0].Value = "New Phase";
                fgvPhases.Rows[newRow].Cells[1].Value = 1;
                fgvPhases.Rows[newRow].Cells[2].Value = 1;
                fgvPhases.Rows[newRow].Cells[3].Value = 1;
                fgvPhases.Rows[newRow].Cells[4].Value = 1;
                fgvPhases.Rows[newRow].Cells[5].Value = 1;
                fgvPhases.Rows[newRow].Cells[6].Value = 1;
                fgvPhases.Rows[newRow].Cells[7].Value = 1;
                fgvPhases.Rows[newRow].Cells[8].Value = 1;
                fgvPhases.Rows[newRow].Cells[9].Value = 1;
                fgvPhases.Rows[newRow].Cells[10].Value = 1;
            }
            saveData();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same steps as btnDelete_Click: remove the selected rows, clear the selection,
            // recompute and save.
            FormattedGridView fgvPhases = (FormattedGridView) Controls["fgvPhases"];
            DataGridViewSelectedRowCollection rows = fgvPhases.SelectedRows;
            for (int i = 0; i < rows.Count; i++)
            {
                fgvPhases.Rows.Remove(rows[i]);
            }
            for (int i = 0; i < fgvPhases.Rows.Count; i++)
            {
                fgvPhases.Rows[i].Selected = false;
            }
            recalculate();
            saveData();
        }

        /// <summary>
        /// Swaps the selected entry with the next one and moves the selection along with it.
        /// Example: [a, b, c] with a selected becomes [b, a, c] with index 1 selected.
        /// updatedMashUp stores the new order and saves.
        /// </summary>
        private void btnMashupDown_Click(object sender, EventArgs e)
        {
            if (Controls["lbMashup"] != null)
            {
                var lbMashup = Controls["lbMashup"] as ListBox;
                if (lbMashup.SelectedIndex < lbMashup.Items.Count - 1)
                {
                    Int32 selectedIndex = lbMashup.SelectedIndex;
                    object temp = lbMashup.Items[selectedIndex];
                    lbMashup.Items.RemoveAt(selectedIndex);
                    lbMashup.Items.Insert(selectedIndex + 1, temp);
                    lbMashup.SelectedIndex = selectedIndex + 1;
                }
            }
            
            updatedMashUp();
        }

        /// <summary>
        /// Removes the selected entry and picks a new selection. Deleting the last entry selects
        /// the new last one; any other deletion selects the entry that moved into the same index.
        /// Example: [a, b, c] deleting c selects b, deleting a selects b at index 0. An emptied
        /// list has no selection.
        /// </summary>
        private void btnMashupDel_Click(object sender, EventArgs e)
        {
            if (Controls["lbMashup"] != null)
            {
                var lbMashup = Controls["lbMashup"] as ListBox;
                var index = lbMashup.SelectedIndex;

                Boolean removedIndexWasAtEnd = false;

                if (index == lbMashup.Items.Count - 1)
                {
                    removedIndexWasAtEnd = true;
                }

                lbMashup.Items.RemoveAt(index);

                if (lbMashup.Items.Count > 0)
                {
                    if (removedIndexWasAtEnd)
                    {
                        lbMashup.SelectedIndex = lbMashup.Items.Count - 1;
                    }
                    else
                    {
                        if (lbMashup.Items[index] != null)
                        {
                            lbMashup.SelectedIndex = index;
                        }
                    }
                }
            }

            updatedMashUp();
            saveData();
        }

        /// <summary>
        /// Blocks leaving the form when the mashup entry is selected but the mashup list is empty,
        /// and shows a message whose texts come from the data set's MLT object.
        /// </summary>
        public override bool IsFormValid()
        {
            if (Controls["cbWorkload"] != null && Controls["lbMashup"] != null)
            {
                var cbWorkload = Controls["cbWorkload"] as ComboBox;
                var lbMashup = Controls["lbMashup"] as ListBox;

                if (cbWorkload.SelectedItem == textMashup && lbMashup.Items.Count == 0)
                {
                    MLT mlt = DataManager.Instance.ActiveDataSet.MLT;
                    MessageBox.Show(mlt.UpdateText("msgScenarioMashupNotValidText"),
                                    mlt.UpdateText("msgScenarioMashupNotValidTitle"));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the mashup picker with the loaded workloads and the last choice preselected. On OK
        /// the chosen workload is appended and remembered. The same workload can be added more than
        /// once, and each copy becomes its own element of the stored list. updatedMashUp runs
        /// whatever the dialog result.
        /// </summary>
        private void btnMashupAdd_Click(object sender, EventArgs e)
        {
            popWorkloadMashup wlm = new popWorkloadMashup();
            wlm.ValidWorkloads = DataManager.Instance.ActiveDataSet.TestSetupScenario.loadedWorkloads;
            wlm.LastSelectedWorkload = LastSelectedWorkloadMashup;

            if (wlm.ShowDialog() == DialogResult.OK)
            {
                if (Controls["lbMashup"] != null)
                {
                    ((ListBox) Controls["lbMashup"]).Items.Add(wlm.SelectedWorkload);
                    LastSelectedWorkloadMashup = wlm.SelectedWorkload;
                }
            }

            updatedMashUp();
            saveData();
        }

        /// <summary>
        /// Swaps the selected entry with the previous one. Example: [a, b, c] with c selected
        /// becomes [a, c, b] with index 1 selected.
        /// </summary>
        private void btnMashupUp_Click(object sender, EventArgs e)
        {
            if (Controls["lbMashup"] != null)
            {
                var lbMashup = Controls["lbMashup"] as ListBox;
                if (lbMashup.SelectedIndex > 0)
                {
                    Int32 selectedIndex = lbMashup.SelectedIndex;
                    object temp = lbMashup.Items[selectedIndex];
                    lbMashup.Items.RemoveAt(selectedIndex);
                    lbMashup.Items.Insert(selectedIndex - 1, temp);
                    lbMashup.SelectedIndex = selectedIndex - 1;
                }
                updatedMashUp();
                saveData();
            }
        }

        /// <summary>
        /// Delete is enabled whenever an entry is selected, Up when the selection is below the
        /// first entry, and Down when it is above the last. Example: with 3 entries and index 2
        /// selected, Up is on and Down is off.
        /// </summary>
        private void lbMashup_SelectedIndexChanged(object sender, EventArgs e)
        {
            var lbMashup = sender as ListBox;

            Boolean isSelected = false;
            if (lbMashup.SelectedItems.Count > 0)
            {
                isSelected = true;
            }

            Controls["btnMashupDel"].Enabled = isSelected;

            if (lbMashup.SelectedIndex > 0)
            {
                Controls["btnMashupUp"].Enabled = true;
            }
            else
            {
                Controls["btnMashupUp"].Enabled = false;
            }

            if (lbMashup.SelectedIndex < lbMashup.Items.Count - 1)
            {
                Controls["btnMashupDown"].Enabled = true;
            }
            else
            {
                Controls["btnMashupDown"].Enabled = false;
            }
        }

        /// <summary>
        /// Joins the list entries into the comma-separated string that the workload handler later
        /// splits on ','. Example: entries a and b build ",a,b", and dropping the first character
        /// gives "a,b"; an empty list stores "". An entry that itself contains a comma would reload
        /// as two entries.
        /// </summary>
        private void updatedMashUp()
        {
            var lbMashup = Controls["lbMashup"] as ListBox;
            string meshup = "";
            if (lbMashup.Items.Count > 0)
            {
                for (int i = 0; i < lbMashup.Items.Count; i++)
                {
                    meshup += "," + lbMashup.Items[i];
                }

                meshup = meshup.Substring(1);
            }

            DataManager.Instance.ActiveDataSet.TestSetupScenario.sWorkloadMeshup = meshup;
            saveData();
        }

        /// <summary>
        /// Public fields for the optional columns of both grids. The D-prefixed columns belong to
        /// the totals grid and sit at the same positions as their phase-grid counterparts, so the
        /// constructor and btnAdditionalInfo_Click switch each pair on the same flag.
        /// </summary>
        public DataGridViewTextBoxColumn colTotalSessionPerHost;
        public DataGridViewTextBoxColumn colHostLogonRate;
        public DataGridViewTextBoxColumn colTotalSessionPerCPU;
        public DataGridViewTextBoxColumn colCPULogonRate;
        public DataGridViewTextBoxColumn colTotalSessionPerCore;
        public DataGridViewTextBoxColumn colCoreLogonRate;
        public DataGridViewTextBoxColumn colTotalSessionPerLogProc;
        public DataGridViewTextBoxColumn colLogProcLogonRate;
        public DataGridViewTextBoxColumn colDTotalSessionPerHost;
        public DataGridViewTextBoxColumn colDHostLogonRate;
        public DataGridViewTextBoxColumn colDTotalSessionPerCPU;
        public DataGridViewTextBoxColumn colDCPULogonRate;
        public DataGridViewTextBoxColumn colDTotalSessionPerCore;
        public DataGridViewTextBoxColumn colDCoreLogonRate;
        public DataGridViewTextBoxColumn colDTotalSessionPerLogProc;
        public DataGridViewTextBoxColumn colDLogProcLogonRate;

        /// <summary>
        /// Scratch list shared by moveUp and moveDown; each of them clears it at the start and
        /// after every reinsertion.
        /// </summary>
        private List<DataGridViewRow> rowsToMove = new List<DataGridViewRow>();
    }
}
