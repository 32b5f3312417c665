/*
 * Copies a set of logs from the local cache database into a new save database and their folders
 * into a save directory, showing progress while it works. OnShown starts a thread whose entry
 * SaveData moves itself onto the UI thread with BeginInvoke, so all the work runs there and
 * Application.DoEvents keeps the bar repainting. SaveTest rebuilds each log's tables in the target
 * through VSILibrary and copies rows with copyTableFromTo. Then DirectoryCopy mirrors each log's
 * folder, version.ini is written and the form closes. Settings, SelectedLog, SelectedLogs,
 * PathToSave and FileName must be set before the form is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using Login.Libraries.Library;

namespace NorreVan.Forms
{
    public class SaveTestClass : frmProgress
    {
        /// <summary>
        /// Must contain a "LocalCacheLocation" entry, which SaveTest uses to open the source
        /// database.
        /// </summary>
        public Hashtable Settings;
        /// <summary>
        /// Saved to the database last and the source of the version written to version.ini; its
        /// folder is not copied unless it is also in SelectedLogs.
        /// </summary>
        public VSILogEntry SelectedLog;
        public List<VSILogEntry> SelectedLogs;
        public string PathToSave = "";
        public string FileName = "";

        protected override void OnShown(EventArgs e)
        {
            ProgressThread = new System.Threading.Thread(SaveData);
            ProgressThread.Start();
        }

        private delegate void SaveDataDelegate();

        /// <summary>
        /// Called first on the worker thread, where InvokeRequired is true, so it queues itself
        /// onto the UI thread and returns; the second call does the real work.
        /// </summary>
        private void SaveData()
        {
            if (InvokeRequired)
            {
                var method = new SaveDataDelegate(SaveData);
                this.BeginInvoke(method);
                return;
            }

            Cursor = Cursors.WaitCursor;

            SaveTest();

            foreach (VSILogEntry log in SelectedLogs)
            {
                DirectoryCopy(log.Path, PathToSave + Path.DirectorySeparatorChar + log.Name, true);
            }
            // Create then Close leaves an empty file, replacing any earlier one, so after the
            // append it holds only the version text.
            File.Create(PathToSave + Path.DirectorySeparatorChar + "version.ini").Close();
            File.AppendAllText(PathToSave + Path.DirectorySeparatorChar + "version.ini", SelectedLog.LogVersion.ToString());
            Cursor = Cursors.Default;

            Close();
        }

        /// <summary>
        /// Recursively copies files and, when copySubDirs is true, subfolders, overwriting files
        /// that already exist at the destination.
        /// </summary>
        private void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            var dir = new DirectoryInfo(sourceDirName);
            var dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, true);
            }

            // If copying subdirectories, copy them and their contents to new location. 
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    // Folders named exactly "Results" or "Monitor" are left out at every depth,
                    // together with everything beneath them.
                    if (!subdir.Name.Equals("Results") && !subdir.Name.Equals("Monitor"))
                    {
                        var temppath = Path.Combine(destDirName, subdir.Name);
                        DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: each target table is created empty before rows are copied into it, since
        /// copyTableFromTo only inserts.
        /// </summary>
        private void SaveTest()
        {
            var savedb = new VSILibrary(PathToSave, FileName, true);
            var origdb = new VSILibrary(Settings["LocalCacheLocation"].ToString());

            var logs = new List<VSILogEntry>();
            savedb.clearSelectedLogs();
            logs.AddRange(SelectedLogs);
            // The selected log comes after all of SelectedLogs, so logs[0] is the first of
            // SelectedLogs unless that list is empty.
            logs.Add(SelectedLog);

            if (savedb._DBManager.TableExists("SavedLogs"))
                savedb._DBManager.ExecuteNonQuery("DROP TABLE [SavedLogs]");

            savedb._DBManager.ExecuteNonQuery("CREATE TABLE [SavedLogs] (`ID` int)");

            // For example, two selected logs plus the selected log give Count 3 and Maximum (3 -
            // 1) * 7 + 4 = 18.
            progressBar1.Maximum = ((logs.Count - 1) * 7) + 2 + 2;

            foreach (VSILogEntry l in logs)
            {
                // Each list starts with DateTime, followed by the source columns, minus the six
                // names filtered below.
                var collumns = origdb.GetColumnsForTable(origdb.GetTemporaryTableName(l) + "_RawData");
                var columnsString = "DateTime";
                for (var i = 0; i < collumns.Count; i++)
                {
                    //these would break the database if used as column names
                    if (!collumns[i].ToString().Equals("filename") &&
                        !collumns[i].ToString().Equals("session_count") &&
                        !collumns[i].ToString().Equals("log_time") &&
                        !collumns[i].ToString().Equals("computername") &&
                        !collumns[i].ToString().Equals("total_response") &&
                        !collumns[i].ToString().Equals("username"))
                        columnsString += "," + collumns[i];
                }

                if (l.Name.Equals("TableCombine"))
                {
                    // A combined log gets its main table from the raw data columns of logs[0]
                    // instead of its own filtered list.
                    savedb.CreateEmptyMainTableFromColumnArrayList(l, origdb.GetColumnsForTable(origdb.GetTemporaryTableName(logs[0]) + "_RawData"));
                }
                else
                {
                    savedb.CreateEmptyTables(l, columnsString);
                }

                var temptablename = origdb.GetTemporaryTableName(l);

                copyTableFromTo(origdb, savedb, temptablename);
                progressBar1.Value++;
                Application.DoEvents();

                savedb.CreateEmptyMappingTable(l);
                savedb.CreateEmptyFilesTable(l);

                copyTableFromTo(origdb, savedb, temptablename + "_FileExclusion");
                progressBar1.Value++;
                Application.DoEvents();

                // A combined log only gets its main and file exclusion tables and is never added
                // to SavedLogs.
                if (!l.Name.Equals("TableCombine"))
                {
                    copyTableFromTo(origdb, savedb, temptablename + "_RawData");
                    progressBar1.Value++;
                    Application.DoEvents();

                    var basel = l.BaseLineId(origdb);
                    if (basel > 0)
                    {
                        // For a baseline id of 3 the table copied is the log's temporary name
                        // followed by "_CustomTable3_RawData".
                        var basetablename = temptablename + "_CustomTable" + basel + "_RawData";
                        collumns = origdb.GetColumnsForTable(basetablename);
                        columnsString = "DateTime";
                        for (var i = 0; i < collumns.Count; i++)
                        {
                            //these would break the database if used as column names
                            if (!collumns[i].ToString().Equals("filename") &&
                                !collumns[i].ToString().Equals("session_count") &&
                                !collumns[i].ToString().Equals("log_time") &&
                                !collumns[i].ToString().Equals("computername") &&
                                !collumns[i].ToString().Equals("total_response") &&
                                !collumns[i].ToString().Equals("username"))
                                columnsString += "," + collumns[i];
                        }
                        var cols = columnsString.Split(',');

                        savedb.CreateTemporaryCustomTableFromString(l, cols, l.LogVersion, basel);
                        copyTableFromTo(origdb, savedb, basetablename);
                    }
                    
                    progressBar1.Value++;
                    Application.DoEvents();

                    copyTableFromTo(origdb, savedb, temptablename + "_Calculated");
                    progressBar1.Value++;
                    Application.DoEvents();

                    copyTableFromTo(origdb, savedb, temptablename + "_CustomTables");
                    progressBar1.Value++;
                    Application.DoEvents();

                    // The source database's entry id is written as a quoted value, one row per
                    // non-combined log.
                    savedb._DBManager.ExecuteNonQuery("INSERT INTO SavedLogs (ID) VALUES ('" + origdb._DBManager.GetLogEntryID(l) + "')");
                }
            }
            //Selected logs contain the saved logs and the combined log
            copyTableFromTo(origdb, savedb, "SelectedLogs");
            progressBar1.Value++;
            Application.DoEvents();

            // Only the source connection is closed here.
            origdb._DBManager.CloseDB();
        }

        /// <summary>
        /// Copies every row of TableName into a table of the same name in the target, which must
        /// already exist and have every source column.
        /// </summary>
        private void copyTableFromTo(VSILibrary from, VSILibrary to, string TableName)
        {

            var reader = from._DBManager.ExecuteReader("SELECT * FROM [" + TableName + "]");
            var columns = from._DBManager.GetColumnsForTable(TableName);
            // The column list comes from the source table, so the order of values below matches
            // it; the table needs at least one column.
            var query = "INSERT INTO [" + TableName + "] (" + columns[0].ToString();
            for (var i = 1; i < columns.Count; i++)
                query += ", " + columns[i].ToString();
            query += ") VALUES ('";
            while (reader.Read())
            {
                var queryinsert = query;
                // Every value goes in as quoted text with quotes doubled, so O'Neil becomes
                // 'O''Neil'; null or empty values are stored as 0.
                queryinsert += (String.IsNullOrEmpty(reader[columns[0].ToString()].ToString()) ? "0" : reader[columns[0].ToString()].ToString().Replace("'", "''"));
                for (var i = 1; i < columns.Count; i++)
                    queryinsert += "', '" + (String.IsNullOrEmpty(reader[columns[i].ToString()].ToString()) ? "0" : reader[columns[i].ToString()].ToString().Replace("'", "''"));
                queryinsert += "')";
                to._DBManager.ExecuteNonQuery(queryinsert);
            }
            reader.Close();
        }
    }
}
