/*
 * Scans a share folder for test result folders, lists them in a grid, and turns the user's choice
 * into a list of logs for the caller to open. LoadVSIFolder clears the grid and calls
 * _RecurseFolder, which adds one row per result folder and stores the folder's full path in the
 * row's Tag. Every later step rebuilds a VSILogEntry from that Tag. GetSelectedCheckedRows decides
 * which rows count as chosen; OpenLogsSecure or PrepareLogFiles fill SelectedLogsTyped, and
 * OpenLogs closes the dialog with OK. The caller then reads the public fields, and must fill
 * Settings before the form loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Login.Libraries.LicenseHandler;
using Login.Libraries.VSIRoamingData;
using Login.Libraries.Library;
using NorreVan.Properties;
using Login.Libraries.LicenseHandler.Enums;

namespace NorreVan.Forms
{
	public partial class frmLoadDialog : Form
	{
		/// <summary>
		/// 1 makes _RecurseFolder descend into child folders that hold no log data; any other value
		/// scans only the direct children of a folder.
		/// </summary>
		public int RecurseFolder = 0;
		/// <summary>
		/// Set just before closing by the Compare button, so the caller can tell a compare request
		/// from a plain open.
		/// </summary>
		public bool CompareWizard = false;
        /// <summary>
        /// Set just before closing by the Create Avarage button; the logs themselves are prepared
        /// the same way as for Compare.
        /// </summary>
        public bool Combine = false;
        public Login.Libraries.LicenseHandler.VSILicenseHandler License;
		/// <summary>
		/// Appended to by double-click and by PrepareLogFiles; nothing in this form clears it.
		/// </summary>
		public List<Login.Libraries.Library.VSILogEntry> SelectedLogsList = new List<VSILogEntry>();
		public List<VSIOpenLog> SelectedLogsTyped = new List<VSIOpenLog>();
		public Hashtable Settings = new Hashtable();
		/// <summary>
		/// Mirrors the startup checkbox as 1 or 0 for the caller.
		/// </summary>
		public int ShowAtStartup = 1;
		/// <summary>
		/// Updated only when LoadVSIFolder finds the folder, so it keeps the last share that was
		/// actually scanned.
		/// </summary>
		public string VSIShare = "";
		/// <summary>
		/// Until a scan has run, GetSelectedCheckedRows returns an empty list.
		/// </summary>
		bool loadedData = false;
		/// <summary>
		/// Lets cbLoadRecursive_CheckedChanged skip reloading until Load has finished its first
		/// scan.
		/// </summary>
		bool FormLoaded = false; 

		public frmLoadDialog()
		{
            // Read before InitializeComponent; dgLogs_SelectionChanged checks its edition each
            // time the selection changes.
            License = Login.Libraries.VSIRoamingData.Roamingdata.Instance.ActiveDataSet.VSILicense;
			InitializeComponent();
			// Re-evaluates the Open button when a cell's content, such as the checkbox, is
			// clicked.
			dgLogs.CellContentClick += new DataGridViewCellEventHandler(dgLogs_CellContentClick);
		}

		void dgLogs_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			int selectedrows = GetSelectedCheckedRows().Count;
		    btnOpen.Enabled = selectedrows > 0;
		}

		public string SharedText
		{
			get { return txtShare.Text; }
		}

		private void frmLoadDialog_Load(object sender, EventArgs e)
		{
			if (Settings.ContainsKey("VSIShare"))
			{
				txtShare.Text = (string)Settings["VSIShare"];
			}

			if (txtShare.Text.Trim() != "" && Directory.Exists(txtShare.Text))
			{
				LoadVSIFolder(txtShare.Text);
			}

			// Set before the checkboxes are restored. If the stored recurse flag is 1, checking
			// cbLoadRecursive fires its handler with FormLoaded true, so the share is scanned a
			// second time, now recursively.
			FormLoaded = true;
            cbShowatStartup.Checked = Roamingdata.Instance.ActiveDataSet.ApplicationSettings.ShowDialogAtStartup; 
			// The cast requires Settings to hold an int under this key.
			cbLoadRecursive.Checked = ((int)Settings["RecurseVSIShare"] == 1);
		}

		private void dgLogs_SelectionChanged(object sender, EventArgs e)
		{
			btnOpen.Enabled = (GetSelectedCheckedRows().Count > 0);
			// Compare is enabled only for an Enterprise license; other editions leave it disabled
			// after any selection change.
			btnCompare.Enabled = (License.LicenseInformation.Version == VSIVersion.VSIEnterprise);
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			if (txtShare.Text.Trim() != "")
			{
				dlgFolder.SelectedPath = txtShare.Text;
			}

			if (dlgFolder.ShowDialog() == DialogResult.OK)
			{
				txtShare.Text = dlgFolder.SelectedPath;
				LoadVSIFolder(txtShare.Text);
			}
		}
		private void LoadVSIFolder(string VSIFolder)
		{
			// Clear datagridview resulting in a forced reload.
			dgLogs.Rows.Clear();

			// Check if specified folder exists.
			if (Directory.Exists(VSIFolder))
			{
				// Recurse through the underlying folder structure to find log folders.
				_RecurseFolder(VSIFolder);
				// The share itself and its _VSI_Logfiles subfolder are both scanned, so results
				// stored in either place are listed. A recursive scan of the share reaches the
				// subfolder already.
				if (RecurseFolder != 1)
				{
					_RecurseFolder(VSIFolder + Path.DirectorySeparatorChar + "_VSI_Logfiles");
				}

                VSIShare = VSIFolder;
			}
            else
            {
                MessageBox.Show("Could not open directory " + VSIFolder, "Could not open directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

			// Column 2 is the log name, so newest-named tests come first. This still runs on an
			// empty grid when the folder is missing.
			dgLogs.Sort(dgLogs.Columns[2], ListSortDirection.Descending);
			// Clearing the selection raises SelectionChanged, which disables Open until a row is
			// chosen again.
			dgLogs.ClearSelection();
		}

		/// <summary>
		/// Reads the first line of every file in the VSImax subfolder and returns the earliest date
		/// found in its first comma- or semicolon-separated field. Any failure returns
		/// default(DateTime). If no file has a separator, dt stays double.MaxValue, so FromOADate
		/// throws, and the catch returns default(DateTime) as well.
		/// </summary>
		private DateTime getTestDate(string TestName)
		{
			try
			{
				string[] filenames = System.IO.Directory.GetFiles(TestName + System.IO.Path.DirectorySeparatorChar + "VSImax" + System.IO.Path.DirectorySeparatorChar);

				double dt = double.MaxValue;
				foreach (string f in filenames)
				{
					StreamReader fs = new StreamReader(File.Open(f, FileMode.Open));
					string line = fs.ReadLine();
					if (line.Contains(',') || line.Contains(';'))
					{
						string[] values = line.Split((line.Contains(',')) ? ',' : ';');
						dt = Math.Min(dt,DateTime.Parse(values[0]).ToOADate());
					}
				}
				return DateTime.FromOADate(dt);
			}
			catch (Exception ex)
			{
				string exm = ex.Message;
			}
			return new DateTime();
		}
		/// <summary>
		/// A child folder counts as a test if it holds VSI_log.0001, a Results folder or
		/// dataFile.mdb. Such folders are listed and never descended into.
		/// </summary>
		private void _RecurseFolder(string VSIFolder)
		{
			if (Directory.Exists(VSIFolder))
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(VSIFolder);
				DirectoryInfo[] directories;
				try
				{
					directories = directoryInfo.GetDirectories();
				}
				catch (UnauthorizedAccessException)
				{
					// A folder that cannot be listed is treated as having no children.
					directories = new DirectoryInfo[0];
				}

				foreach (DirectoryInfo directory in directories)
				{
					// If the folder holds log data we add the found test to the grid.
					if ((System.IO.File.Exists(directory.FullName + Path.DirectorySeparatorChar + "VSI_log.0001"))
						|| (System.IO.Directory.Exists(directory.FullName + Path.DirectorySeparatorChar + "Results"))
						|| (System.IO.File.Exists(directory.FullName + Path.DirectorySeparatorChar + "dataFile.mdb")))
					{
						int rownr = dgLogs.Rows.Add();

						dgLogs.Rows[rownr].Cells["colIcon"].Value = Resources.iconFolder;
						dgLogs.Rows[rownr].Cells["colLog"].Value = directory.Name;
						DateTime ctime = directory.CreationTime;
						dgLogs.Rows[rownr].Cells["colDateTime"].Value = ctime;

						string[] Version = new string[] { "0", "1", "2", "3", "4.0", "4.1", "STR" };
						// LogVersion indexes this table, for example 4 gives "4.0" and 6 gives
						// "STR".
						dgLogs.Rows[rownr].Cells["LogVersion"].Value = Version[new VSILogEntry(directory.Name, directory.FullName).LogVersion];
						// The full path in Tag is the only link from a row back to its folder for
						// every later step.
						dgLogs.Rows[rownr].Tag = directory.FullName;
						// The checkbox starts unchecked rather than null, so
						// GetSelectedCheckedRows sees a defined value.
						dgLogs.Rows[rownr].Cells["colCB"].Value = false;
					}
					else
					{
						if (RecurseFolder == 1)
						{
							_RecurseFolder(directory.FullName);
						}
					}
				}
			}

			// Set even when the folder did not exist, so selection logic then works on an empty
			// grid.
			loadedData = true;
		}

		private void txtShare_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				LoadVSIFolder(txtShare.Text);
			}
		}

		private void btnReload_Click(object sender, EventArgs e)
		{
			LoadVSIFolder(txtShare.Text);
		}

		private void dgLogs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(dgLogs.Rows[e.RowIndex].Tag.ToString());
				VSILogEntry log = new VSILogEntry(directoryInfo.Name, directoryInfo.FullName);
				// The entry goes into SelectedLogsList only; SelectedLogsTyped is rebuilt by
				// OpenLogsSecure.
				SelectedLogsList.Add(log);
				
				// Unchecking every row makes GetSelectedCheckedRows fall back to highlighted rows,
				// which with full-row select includes the double-clicked row.
				foreach (DataGridViewRow dr in dgLogs.Rows)
				{
					dr.Cells["colCB"].Value = false;
				}
				
				OpenLogsSecure();
			}
		}

		private int checkVersion(DataGridViewRow dgRow)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(dgRow.Tag.ToString());
			VSILogEntry log = new VSILogEntry(directoryInfo.Name, directoryInfo.FullName);
			return log.LogVersion;
		}

		/// <summary>
		/// Checked rows take precedence over highlighted ones. Example: A highlighted, B checked, C
		/// highlighted. A is added, then the list is cleared at B and B is added, and C is skipped,
		/// giving [B].
		/// </summary>
		private List<DataGridViewRow> GetSelectedCheckedRows()
		{
			List<DataGridViewRow> selRows = new List<DataGridViewRow>();

			if (loadedData)
			{
				bool cbModus = false;
				foreach (DataGridViewRow dr in dgLogs.Rows)
				{
					if ((dr.Cells["colCB"].Value != null) && ((bool)dr.Cells["colCB"].Value == true))
					{
						// Reset selection
						if (cbModus == false)
						{
							selRows.Clear();
						}
						selRows.Add(dr);
						cbModus = true;
					}
					else
					{
						if ((cbModus == false) && dgLogs.SelectedRows.Contains(dr))
						{
							selRows.Add(dr);
						}
					}
				}
			}

			return selRows;
		}

		/// <summary>
		/// Rebuilds SelectedLogsTyped from the chosen rows and closes the dialog if any were
		/// accepted.
		/// </summary>
		private void OpenLogsSecure()
		{
			SelectedLogsTyped.Clear();

			foreach (DataGridViewRow dg in GetSelectedCheckedRows())
			{
				if (checkDataAvailability(dg))
				{
					// Version 4 and above opens normally.
					if (checkVersion(dg) >= 4)
					{
            DirectoryInfo directoryInfo = new DirectoryInfo(dg.Tag.ToString());
            VSILogEntry log = new VSILogEntry(directoryInfo.Name, directoryInfo.FullName);

            VSIOpenLog VSIL = new VSIOpenLog();
            VSIL.OpenType = OpenType.Normal;
            VSIL.SelectedLog = log;
            SelectedLogsTyped.Add(VSIL);
					}
					else
					{
						MessageBox.Show("Use the VSI 3.x analyser to review VSI 3.x results. The MideZa 4 analyser does not support VSI 3.x.", "3.x results are not supported", MessageBoxButtons.OK, MessageBoxIcon.Error);
						// Stops at the first older result; logs accepted before it stay in the
						// list and still open.
						break;
					}
				}
				else
				{
					// A folder without live data can still open if a saved dataFile.mdb exists.
					if (checkForSaved(dg))
					{
						DirectoryInfo directoryInfo = new DirectoryInfo(dg.Tag.ToString());
						VSILogEntry log = new VSILogEntry(directoryInfo.Name, directoryInfo.FullName);						
						
						VSIOpenLog VSIL = new VSIOpenLog();
						VSIL.OpenType = OpenType.LoadSaved;
						VSIL.SelectedLog = log;
						SelectedLogsTyped.Add(VSIL);
					}
					else
					{
						MessageBox.Show("There is no VSImax data within the results. Please verify the quality of your test.", "Invalid test result", MessageBoxButtons.OK, MessageBoxIcon.Error);
						break;
					}
					
					
				}
			}

			// Nothing is opened if every row was rejected, and the dialog stays open.
			if (SelectedLogsTyped.Count > 0)
			{
				OpenLogs();
			}
		}
		private bool checkForSaved(DataGridViewRow dgRow)
		{
			if (File.Exists(dgRow.Tag.ToString() + Path.DirectorySeparatorChar + "dataFile.mdb"))
			{	
			    return true;
			}

			return false;
		}

		
		private bool checkDataAvailability(DataGridViewRow dgRow)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(dgRow.Tag.ToString());
			VSILogEntry log = new VSILogEntry(directoryInfo.Name, directoryInfo.FullName);
			if (log.HasData == false)
			{
				return false;
			}
			return true;
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			OpenLogsSecure();
		}

		private void cbShowatStartup_CheckedChanged(object sender, EventArgs e)
		{
			ShowAtStartup = (cbShowatStartup.Checked) ? 1 : 0;
		}

		private void OpenLogs()
		{
			// Closing with OK only when there is something for the caller to open.
			if (SelectedLogsTyped.Count > 0)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void dgLogs_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				OpenLogsSecure();
			}
		}

		private void dgLogs_MouseEnter(object sender, EventArgs e)
		{
			// Giving the grid focus on hover lets its KeyDown handler receive Enter without a
			// click first.
			dgLogs.Focus();
		}

		private void cbLoadRecursive_CheckedChanged(object sender, EventArgs e)
		{
			RecurseFolder = (cbLoadRecursive.Checked) ? 1 : 0;

			// Loading the checkbox's initial state during Load does not rescan by itself; later
			// changes rescan the current share.
			if (FormLoaded == true)
			{
				if (txtShare.Text.Trim() != "" && Directory.Exists(txtShare.Text))
				{
					LoadVSIFolder(txtShare.Text);
				}
			}
		}

        private void btnCreateAvarage_Click(object sender, EventArgs e)
        {
            int selectedrows = GetSelectedCheckedRows().Count;
            // Averaging needs at least two chosen rows.
            if (selectedrows > 1)
            {
                Combine = true;

                PrepareLogFiles();

                OpenLogs();
            }
            else
            {

                MessageBox.Show("Select more than one test.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Unlike OpenLogsSecure, performs no data or version checks. Every chosen row becomes a
        /// Combine entry and is also appended to SelectedLogsList.
        /// </summary>
        private void PrepareLogFiles()
        {
            SelectedLogsTyped.Clear();

            foreach (DataGridViewRow dg in GetSelectedCheckedRows())
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(dg.Tag.ToString());
                VSILogEntry log = new VSILogEntry(directoryInfo.Name, directoryInfo.FullName);
                
                VSIOpenLog VSIL = new VSIOpenLog();
                VSIL.OpenType = OpenType.Combine;
                VSIL.SelectedLog = log;
                SelectedLogsTyped.Add(VSIL);
                SelectedLogsList.Add(log);
            }

        }

		private void btnCompare_Click(object sender, EventArgs e)
		{
			int selectedrows = GetSelectedCheckedRows().Count;
			// Needs at least two chosen rows. The logs are prepared exactly as for averaging; only
			// the CompareWizard flag differs.
			if (selectedrows > 1)
			{
				CompareWizard = true;

				PrepareLogFiles();

				OpenLogs();
			}
			else
			{

				MessageBox.Show("Select more than one test.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			
			}
		}

	}
}
