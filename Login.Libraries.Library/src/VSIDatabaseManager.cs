using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using ADOX;
using Login.Libraries.Library.Structures;
// VSI LicenseHandler
using Login.Libraries.LicenseHandler;

namespace Login.Libraries.Library
{
    /// <summary>
    /// Owns one shared OleDb connection and command for the local Access cache, and keeps
    /// SelectedLogs in step with the in-memory log cache.
    /// </summary>
    public class VSIDatabaseManager
    {
        public string LocalCacheFile = "VSILocalCache.mdb";
        public const string VSIIndexColumnName = "VSIIndex";
        public const string VSIAverageColumnName = "VSIIndex_Calculation";
        public const string VSISessionSamplesName = "session_samples";
        public const string VSISamplesName = "vsi_samples";
        public int VSIAverageSamples = 4;
                
        private Hashtable ResponseTypes = new Hashtable();
        private Hashtable Settings = new Hashtable();

        private string DBConnectionString = "";
        
        private OleDbConnection _DBConnection = new OleDbConnection();
        private OleDbCommand _DBCommand = new OleDbCommand();
        private VSIDataCorrection DataCorrection = new VSIDataCorrection();
        
        public VSILicenseHandler VSILicense = new VSILicenseHandler();

        /// <summary>
        /// Environment variables are expanded when the database is initialised, so this may hold
        /// tokens such as %APPDATA%.
        /// </summary>
        private string _LocalCacheLocation = "%APPDATA%\\VSI";

        private ArrayList _LogCache = new ArrayList();
        public bool UseCustomMultipliers = false;
             
        public int LogLevel = 0;
        public string VSILogFile = "VSIDebug.log";
        public int LogMemoryCache = 2000;
        /// <summary>
        /// Every per-log table name starts with this prefix plus the SelectedLogs id, and suffixes
        /// such as _RawData or _FileExclusion are appended to it.
        /// </summary>
        public const string TempTablePrefix = "##Tmp_LogEntryID#";

        public string LocalCacheLocation
        {
            get { return _LocalCacheLocation; }
            set { _LocalCacheLocation = value; }
        }

        public void InitializeDatabase()
        {
            InitializeDatabase(false);
        }

        public void CloseDB()
        {
            _DBConnection.Close();
        }

        /// <summary>
        /// When OverRide is true, the existing cache file is deleted and recreated, which loses
        /// every stored log and table.
        /// </summary>
        public void InitializeDatabase(bool OverRide)
        {
            try
            {
                string location = System.Environment.ExpandEnvironmentVariables(LocalCacheLocation);
                
                // The file name is appended straight onto the folder below, so the folder path
                // must end in a separator.
                if (!location.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    location += Path.DirectorySeparatorChar.ToString();

                if (!System.IO.Directory.Exists(location))
                {
                    System.IO.Directory.CreateDirectory(location);
                }

                if (OverRide && System.IO.File.Exists(location + LocalCacheFile))
                {
                    System.IO.File.Delete(location + LocalCacheFile);
                }

                if (!System.IO.File.Exists(location + LocalCacheFile))
                {
                    // A failure to create the file is swallowed here; it then shows up when Open
                    // runs below, inside the outer handler.
                    try
                    {
                        ADOX.Catalog cat = new ADOX.Catalog();
                        // Engine Type=5 makes ADOX create the file in the Jet 4.0 format that the
                        // provider string below then opens.
                        cat.Create("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + location + LocalCacheFile + ";Jet OLEDB:Engine Type=5");
                        cat = null;
                    }   
                    catch
                    {
                    }
                }

                this.DBConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + location + LocalCacheFile;
                _DBConnection.ConnectionString = this.DBConnectionString;
                _DBConnection.Open();

                _DBCommand.Connection = _DBConnection;

                if (this.TableExists("SelectedLogs") == false)
                {
                    _DBCommand.CommandText = "CREATE TABLE SelectedLogs (id AUTOINCREMENT NOT NULL, logname VARCHAR(128), path VARCHAR(255), log_version INT, chart_y_type VARCHAR(6), chart_y_value INT, vsi_max_upper INT, vsi_max_average INT, PRIMARY KEY (id))";
                    _DBCommand.ExecuteNonQuery();
                }

                if (this.TableExists("LogsSummary") == false)
                {
                    _DBCommand.CommandText = "CREATE TABLE `LogsSummary`(`TestName` nvarchar, `DateTime` datetime, `BaseLine` INT, `VSIMax` INT, `Uncorrected` INT, `VSIMaxDynamic` INT, `LaunchedSeesions` INT, `ActiveSessions` INT, `VSIMaxReached` datetime, `VSIMaxReachedBool` INT)";
                    _DBCommand.ExecuteNonQuery();
                }
                else
                {
                    // Older caches were made without VSIMaxReachedBool, so the column is added to
                    // an existing table rather than recreating it and losing rows.
                    if (!GetColumnsForTable("LogsSummary").Contains("VSIMaxReachedBool"))
                    {
                        _DBCommand.CommandText = "ALTER TABLE `LogsSummary` ADD `VSIMaxReachedBool` INT";
                        _DBCommand.ExecuteNonQuery();
                    }
                }
                                
                // Lets load the selected logs
                _DBCommand.CommandText = "SELECT id,logname,path FROM SelectedLogs ORDER BY id ASC";
                // Fills the in-memory cache with the stored id for each log, so that later id
                // lookups can be answered without a query.
                OleDbDataReader dr = _DBCommand.ExecuteReader();
                while (dr.Read())
                {
                    VSILogEntry log = new VSILogEntry(dr["logname"].ToString(), dr["path"].ToString());
                    VSILibraryCacheManager.Instance.DataCache.AddEntry(log, (int)dr["id"]);
                }
                dr.Close();

                
            }
            catch (Exception z)
            {
               // Any failure is only shown to the user; the connection may be left closed, and
               // every later call on this instance then fails.
               MessageBox.Show(z.Message + "\n\n" + z.StackTrace);
            }
        }

        /// <summary>
        /// These helpers all share one command object, so a reader from ExecuteReader must be
        /// closed before the next call reuses the connection.
        /// </summary>
        public object ExecuteScalar(string cmd)
        {
            _DBCommand.CommandText = cmd;
            return _DBCommand.ExecuteScalar();
        }

        public OleDbDataReader ExecuteReader(string cmd)
        {
            _DBCommand.CommandText = cmd;
            return _DBCommand.ExecuteReader();
        }

        public int ExecuteNonQuery(string cmd)
        {
            _DBCommand.CommandText = cmd;
            return _DBCommand.ExecuteNonQuery();
        }

        private object ExecuteParameterizedScalar(string cmd, params object[] values)
        {
            using (OleDbCommand command = new OleDbCommand(cmd, _DBConnection))
            {
                foreach (object value in values)
                    command.Parameters.AddWithValue("?", value ?? "");
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Wraps a name in backquotes and rejects any name that contains a backquote, so a log
        /// header cannot end the identifier early.
        /// </summary>
        private static string QuoteColumnName(string name)
        {
            if (name == null || name.IndexOf('`') >= 0)
                throw new ArgumentException("Invalid column name: " + name);
            return "`" + name + "`";
        }

        private int ExecuteParameterizedNonQuery(string cmd, params object[] values)
        {
            using (OleDbCommand command = new OleDbCommand(cmd, _DBConnection))
            {
                foreach (object value in values)
                    command.Parameters.AddWithValue("?", value ?? "");
                return command.ExecuteNonQuery();
            }
        }

        public string GetTemporaryTableName(VSILogEntry LogEntry)
        {
            // If the log is unknown the id is -1, which gives a name ending in "#-1" rather than
            // an error.
            return TempTablePrefix + GetLogEntryID(LogEntry);
        }

        /// <summary>
        /// The string is treated as a folder path; see GetLogEntryID(string).
        /// </summary>
        public string GetTemporaryTableName(string LogEntry)
        {
            return TempTablePrefix + GetLogEntryID(LogEntry);
        }

        public void CreateTemporaryTableFromLogline(VSILogEntry LogEntry, string LogLine, int LogVersion)
        {
            try
            {
                string TableName = GetTemporaryTableName(LogEntry);

                if (this.TableExists(TableName + "_RawData"))
                {
                    _DBCommand.CommandText = "DROP TABLE `" + TableName + "_RawData`";
                    _DBCommand.ExecuteNonQuery();
                }

                string Columns = "";
                string[] ResponseColumns;
                // Version 3 lines are comma separated. Names sit at index 6, 8, 10 and so on, each
                // followed by its value. A trailing name without a value still gets a column. For
                // example, 9 fields give columns from indexes 6 and 8.
                if (LogVersion == 3)
                {
                    ResponseColumns = LogLine.Split(',');
                    if (ResponseColumns.Length >= 7)
                    {
                        for (int i = 6; i < ResponseColumns.Length; i += 2)
                        {
                            if (ResponseColumns.Length >= (i + 1))
                            {
                                Columns += "," + QuoteColumnName(ResponseColumns[i]) + " INT";
                            }
                        }
                    }
                }
                else if (LogVersion == 2)
                {
                    ResponseColumns = LogLine.Split(',');
                    if (ResponseColumns.Length >= 7)
                    {
                        for (int i = 6; i < ResponseColumns.Length; i += 2)
                        {
                            // Versions other than 3 take a name only when its value field follows.
                            // For example, 9 fields give a column only from index 6, since index 8
                            // has no partner.
                            if (ResponseColumns.Length >= (i + 2))
                            {
                                Columns += ", " + QuoteColumnName(ResponseColumns[i]) + " INT";
                            }
                        }
                    }
                }
                else
                {
                    // Versions other than 2 and 3 are split on semicolons, and the name/value
                    // pairs begin at index 5.
                    ResponseColumns = LogLine.Split(';');
                    if (ResponseColumns.Length >= 6)
                    {
                        for (int i = 5; i < ResponseColumns.Length; i += 2)
                        {
                            if (ResponseColumns.Length >= (i + 2))
                            {
                                Columns += ", " + QuoteColumnName(ResponseColumns[i]) + " INT";
                            }
                        }
                    }
                }

                // The fixed columns come first and are followed by one INT column per response
                // name; a repeated name makes the CREATE fail and only shows a message box.
                _DBCommand.CommandText = "CREATE TABLE `" + TableName + "_RawData` (`filename` VARCHAR(128),`session_count` INT, `log_time` DATETIME, `computername` VARCHAR(64), `username` VARCHAR(64), `total_response` INT" + Columns + ")";
                _DBCommand.ExecuteNonQuery();
            }
            catch (Exception z)
            {
                MessageBox.Show(z.Message + "\n\n" + z.StackTrace);
            }
        }

        public void CreateTemporaryTableFromString(VSILogEntry LogEntry, string[] Columns, int LogVersion)
        {
            try
            {
                string TableName = GetTemporaryTableName(LogEntry);

                if (this.TableExists(TableName + "_RawData"))
                {
                    _DBCommand.CommandText = "DROP TABLE `" + TableName + "_RawData`";
                    _DBCommand.ExecuteNonQuery();
                }

                string Column = "";
                if (Columns.Length > 0)
                {
                    // Index 0 is skipped; the fixed columns are always created whatever the header
                    // holds.
                    for (int i = 1; i < Columns.Length; i++)
                    {
                        // Label and GUID hold text, so they are the only header names stored as
                        // VARCHAR.
                        if (Columns[i].Equals("Label"))
                        {
                            Column += "," + QuoteColumnName(Columns[i]) + " VARCHAR(128)";
                        }
                        else if (Columns[i].Equals("GUID"))
                        {
                            Column += "," + QuoteColumnName(Columns[i]) + " VARCHAR(128)";
                        }
                        else
                        {
                            Column += "," + QuoteColumnName(Columns[i]) + " INT";
                        }
                    }
                }

                _DBCommand.CommandText = "CREATE TABLE `" + TableName + "_RawData` (`filename` VARCHAR(128),`session_count` INT, `log_time` DATETIME, `computername` VARCHAR(64), `username` VARCHAR(64), `total_response` INT" + Column + ")";
                _DBCommand.ExecuteNonQuery();
            }
            catch (Exception z)
            {
                MessageBox.Show(z.Message + "\n\n" + z.StackTrace);
            }
        }

        public void CreateTemporaryCustomTableFromString(VSILogEntry LogEntry, string[] Columns, int LogVersion, int id)
        {
            try
            {
                // Custom tables are numbered by their id in the _CustomTables mapping table, which
                // ClearLogEntryData relies on when it drops them.
                string TableName = GetTemporaryTableName(LogEntry) + "_CustomTable" + id + "_RawData";

                if (this.TableExists(TableName))
                {
                    _DBCommand.CommandText = "DROP TABLE `" + TableName + "`";
                    _DBCommand.ExecuteNonQuery();
                }

                string Column = "";
                if (Columns.Length > 0)
                {
                    for (int i = 1; i < Columns.Length; i++)
                    {
                        if (Columns[i].Equals("Label") || Columns[i].Equals("GUID"))
                            Column += "," + QuoteColumnName(Columns[i]) + " VARCHAR(128)";
                        else
                            Column += "," + QuoteColumnName(Columns[i]) + " INT";
                    }
                }

                // Unlike the other RawData tables, this one has no total_response column.
                _DBCommand.CommandText = "CREATE TABLE `" + TableName + "` (`filename` VARCHAR(128),`session_count` INT, `log_time` DATETIME, `computername` VARCHAR(64), `username` VARCHAR(64)" + Column + ")";
                _DBCommand.ExecuteNonQuery();
            }
            catch (Exception z)
            {
                MessageBox.Show(z.Message + "\n\n" + z.StackTrace);
            }
        }

        public int GetLogEntryID(VSILogEntry LogEntry)
        {
            try
            {
                int val = -1;
                // The cache is checked first; -1 from the cache means a miss, not an error.
                if ((val = VSILibraryCacheManager.Instance.DataCache.GetLogEntryID(LogEntry)) > -1)
                {
                    return val;
                }

                if (this.LogEntryExists(LogEntry))
                {
                    // Only the first matching id is returned if a name and path pair was stored
                    // more than once.
                    return (int)ExecuteParameterizedScalar("SELECT id FROM SelectedLogs WHERE (logname = ? AND path = ?)", LogEntry.Name, LogEntry.Path);
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception z)
            {
                MessageBox.Show(z.Message + "\n\n" + z.StackTrace);
                return -1;
            }
        }

        public int GetLogEntryID(string LogEntry)
        {
            // The log name is taken as the last folder of the path, so a trailing separator or a
            // different spelling of the path gives a different key.
            DirectoryInfo dir = new DirectoryInfo(LogEntry);

            VSILogEntry t = new VSILogEntry(dir.Name, dir.FullName);
            return GetLogEntryID(t);
        }

        public bool TableExists(string TableName)
        {
            try
            {
                String[] restrictions = new string[4];
                restrictions[2] = TableName;
                restrictions[3] = "TABLE";

                DataTable dt = _DBConnection.GetSchema("Tables", restrictions);

                if (dt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception z)
            {
               MessageBox.Show(z.Message + "\n\n" + z.StackTrace);
               return true;
            }
        }

        public void AddEmptyFileEntry(VSILogEntry LogEntry, string FileName, int SessionCount)
        {
            string TableName = this.GetTemporaryTableName(LogEntry);

            // The session count is an int and is built into the SQL text, while the file name is
            // passed as a parameter.
            ExecuteParameterizedNonQuery("INSERT INTO `" + TableName + "_FileExclusion` (`filename`,`session_count`) VALUES(?," + SessionCount + ")", FileName);
        }

        public void ClearLogEntryData(string LogEntry)
        {
            // The id is read before any drops, because the SelectedLogs row is deleted last.
            int id = GetLogEntryID(LogEntry);
            
            string tableName = GetTemporaryTableName(LogEntry);

            if (this.TableExists(tableName))
            {
                _DBCommand.CommandText = "DROP TABLE `" + tableName + "`";
                _DBCommand.ExecuteNonQuery();
            }

            if (this.TableExists(tableName + "_RawData"))
            {
                _DBCommand.CommandText = "DROP TABLE `" + tableName + "_RawData`";
                _DBCommand.ExecuteNonQuery();
            }

            if (this.TableExists(tableName + "_FileExclusion"))
            {
                _DBCommand.CommandText = "DROP TABLE `" + tableName + "_FileExclusion`";
                _DBCommand.ExecuteNonQuery();
            }

            if (this.TableExists(tableName + "_CustomTables"))
            {
                _DBCommand.CommandText = "SELECT COUNT(*) FROM `" + tableName + "_CustomTables`";
                int NoTables = (int)_DBCommand.ExecuteScalar();
                // The drops assume custom table ids run from 1 to the row count; a table whose id
                // is above the count after deletions is left in place.
                for (int i = 1; i <= NoTables; i++)
                {
                    if (this.TableExists(tableName + "_CustomTable" + i + "_RawData"))
                    {
                        _DBCommand.CommandText = "DROP TABLE `" + tableName + "_CustomTable" + i + "_RawData`";
                        _DBCommand.ExecuteNonQuery();
                    }
                }
                _DBCommand.CommandText = "DROP TABLE `" + tableName + "_CustomTables`";
                _DBCommand.ExecuteNonQuery();
            }
            // If the log was unknown, id is -1, and the DELETE matches no row.
            _DBCommand.CommandText = "DELETE FROM `SelectedLogs` WHERE (id = " + id + ")";
            _DBCommand.ExecuteNonQuery();
            VSILibraryCacheManager.Instance.DataCache.RemoveEntry(id);
        }

        public void ClearLogEntryData(VSILogEntry LogEntry)
        {
            ClearLogEntryData(LogEntry.Path);
        }

        public int AddLogEntry(VSILogEntry LogEntry)
        {
            try
            {
                // A log already in the cache is returned without touching the database.
                if (VSILibraryCacheManager.Instance.DataCache.LogEntryInCache(LogEntry) == true) 
                    return GetLogEntryID(LogEntry);

                if (this.LogEntryExists(LogEntry) == false)
                {
                    ExecuteParameterizedNonQuery("INSERT INTO SelectedLogs(logname,path,log_version) VALUES (?,?,?)", LogEntry.Name, LogEntry.Path, LogEntry.LogVersion);

                    // @@IDENTITY is per connection, so it must be read on the same connection
                    // straight after the insert, before another insert runs.
                    _DBCommand.CommandText = "SELECT @@IDENTITY AS id";

                    int sid = (int)_DBCommand.ExecuteScalar();
                    VSILibraryCacheManager.Instance.DataCache.AddEntry(LogEntry, sid);
                    
                    return sid;
                }
                else
                    return GetLogEntryID(LogEntry);
            }
            catch (Exception z)
            {
                MessageBox.Show(z.Message + "\n\n" + z.StackTrace);
                return -1;
            }
        }
        public bool LogEntryExists(VSILogEntry LogEntry)
        {
            try
            {
                if (VSILibraryCacheManager.Instance.DataCache.KeyExist(LogEntry) == true)
                    return true;

                object RetVal = ExecuteParameterizedScalar("SELECT id FROM SelectedLogs WHERE (logname = ? AND path = ?)", LogEntry.Name, LogEntry.Path);
                if (RetVal == null || RetVal == DBNull.Value)
                    return false;
                else
                    return true;
            }
            catch (Exception z)
            {
               MessageBox.Show(z.Message + "\n\n" + z.StackTrace);
               // An error is reported as the log existing, so AddLogEntry does not insert and
               // returns the lookup result instead.
               return true;
            }
        }
        
        public void CreateEmptyFilesTable(VSILogEntry LogEntry)
        {
            string TableName = this.GetTemporaryTableName(LogEntry);

            if (this.TableExists(TableName + "_FileExclusion"))
            {
                _DBCommand.CommandText = "DROP TABLE `" + TableName + "_FileExclusion`";
                _DBCommand.ExecuteNonQuery();
            }

            _DBCommand.CommandText = "CREATE TABLE `" + TableName + "_FileExclusion` (`filename` VARCHAR(128),`session_count` INT)";
            _DBCommand.ExecuteNonQuery();
        }

        public void CreateEmptyMappingTable(VSILogEntry LogEntry)
        {
            string TableName = this.GetTemporaryTableName(LogEntry);

            if (this.TableExists(TableName + "_CustomTables"))
            {
                _DBCommand.CommandText = "DROP TABLE `" + TableName + "_CustomTables`";
                _DBCommand.ExecuteNonQuery();
            }

            // The AUTOINCREMENT id here becomes the number in each _CustomTable{id}_RawData name.
            _DBCommand.CommandText = "CREATE TABLE `" + TableName + "_CustomTables` (`Path` VARCHAR(128),id AUTOINCREMENT NOT NULL, PRIMARY KEY (id))";
            _DBCommand.ExecuteNonQuery();
        }

        public void CreateTemporaryCustomTableFromLogline(VSILogEntry LogEntry, string LogLine, int LogVersion, int id)
        {
            try
            {
                string TableName = GetTemporaryTableName(LogEntry) + "_CustomTable" + id + "_RawData";

                if (this.TableExists(TableName))
                {
                    _DBCommand.CommandText = "DROP TABLE `" + TableName + "`";
                    _DBCommand.ExecuteNonQuery();
                }

                string Columns = "";
                string[] ResponseColumns;
                // This has only two cases: version 2 uses commas from index 6, and every other
                // version, 3 included, uses semicolons from index 5.
                if (LogVersion == 2)
                {
                    ResponseColumns = LogLine.Split(',');
                    if (ResponseColumns.Length >= 7)
                    {
                        for (int i = 6; i < ResponseColumns.Length; i += 2)
                        {
                            if (ResponseColumns.Length >= (i + 2))
                            {
                                Columns += ", " + QuoteColumnName(ResponseColumns[i]) + " INT";
                            }
                        }
                    }
                }
                else
                {
                    ResponseColumns = LogLine.Split(';');
                    if (ResponseColumns.Length >= 6)
                    {
                        for (int i = 5; i < ResponseColumns.Length; i += 2)
                        {
                            if (ResponseColumns.Length >= (i + 2))
                            {
                                Columns += ", " + QuoteColumnName(ResponseColumns[i]) + " INT";
                            }
                        }
                    }
                }

                _DBCommand.CommandText = "CREATE TABLE `" + TableName + "` (`filename` VARCHAR(128),`session_count` INT, `log_time` DATETIME, `computername` VARCHAR(64), `username` VARCHAR(64), `total_response` INT" + Columns + ")";
                _DBCommand.ExecuteNonQuery();
            }
            catch (Exception z)
            {
                MessageBox.Show(z.Message + "\n\n" + z.StackTrace);
            }
        }

        public int GetCustomTableID(VSILogEntry LogEntry, string Name)
        {
            try
            {
                // Path is matched against the given name, and the mapping row id is returned, or
                // -1 when there is none.
                if (this.LogCustomTableEntryExists(LogEntry, Name))
                {
                    string TableName = this.GetTemporaryTableName(LogEntry);
                    return (int)ExecuteParameterizedScalar("SELECT id FROM `" + TableName + "_CustomTables` WHERE (path = ?)", Name);
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception z)
            {
                MessageBox.Show(z.Message + "\n\n" + z.StackTrace);
                return -1;
            }
        }

        public ArrayList GetColumnsForTable(string Tablename)
        {
            ArrayList Columns = new ArrayList();

            String[] restrictions = new string[4];
            restrictions[2] = Tablename;

            // No table type filter is used, so the columns of views with this name are listed too.
            DataTable dt = _DBConnection.GetSchema("Columns", restrictions);

            foreach (DataRow row in dt.Rows)
            {
                Columns.Add(row["column_name"].ToString());
             }

            return Columns;
        }
        public bool LogCustomTableEntryExists(VSILogEntry LogEntry, string path)
        {
            try
            {
                string TableName = this.GetTemporaryTableName(LogEntry) + "_CustomTables";

                object RetVal = ExecuteParameterizedScalar("SELECT Id FROM `" + TableName + "` WHERE (path = ?)", path);
                if (RetVal == null || RetVal == DBNull.Value)
                    return false;
                else
                    return true;
            }
            catch (Exception z)
            {
                MessageBox.Show(z.Message + "\n\n" + z.StackTrace);
                // An error is reported as the entry existing, so AddLogTableEntry then falls back
                // to GetCustomTableID.
                return true;
            }
        }

        public bool CustomTableExists(VSILogEntry LogEntry, string name)
        {
            try
            {
                // Despite its parameters, this only checks whether the log itself is known, and
                // the name is never used.
                if (VSILibraryCacheManager.Instance.DataCache.KeyExist(LogEntry))
                    return true;

                object RetVal = ExecuteParameterizedScalar("SELECT id FROM SelectedLogs WHERE (logname = ? AND path = ?)", LogEntry.Name, LogEntry.Path);
                if (RetVal == null || RetVal == DBNull.Value)
                    return false;
                else
                    return true;
            }
            catch (Exception z)
            {
                MessageBox.Show(z.Message + "\n\n" + z.StackTrace);
                return true;
            }
        }

        public int AddLogTableEntry(VSILogEntry LogEntry, string path)
        {
            try
            {
                if (this.LogCustomTableEntryExists(LogEntry, path) == false)
                {
                    string tableName = this.GetTemporaryTableName(LogEntry) + "_CustomTables";

                    ExecuteParameterizedNonQuery("INSERT INTO `" + tableName + "`(path) VALUES (?)", path);

                    // The new mapping id is not put into any cache, unlike in AddLogEntry.
                    _DBCommand.CommandText = "SELECT @@IDENTITY AS id";

                    int id = (int)_DBCommand.ExecuteScalar();

                    return id;
                }
                else
                {
                    return this.GetCustomTableID(LogEntry, path);
                }
            }
            catch (Exception z)
            {
                MessageBox.Show(z.Message + "\n\n" + z.StackTrace);
                return -1;
            }
        }

        public int GetLogBaseLineCustomTableId(VSILogEntry LogEntry)
        {
            try
            {
                string TableName = this.GetTemporaryTableName(LogEntry) + "_CustomTables";
                _DBCommand.CommandText = "SELECT id FROM `" + TableName + "` WHERE (path = 'BasePhase')";
                // The scalar runs twice and the second result is cast. A missing BasePhase row
                // gives 0, and ids start at 1.
                int retval = (_DBCommand.ExecuteScalar() == null ? 0 : (int)_DBCommand.ExecuteScalar());
                return retval;
            }
            catch (Exception z)
            {
                MessageBox.Show(z.Message + "\n\n" + z.StackTrace);
                return -1;
            }
        }


        public void ClearRawLogData(VSILogEntry LogEntry)
        {
            int id = this.GetLogEntryID(LogEntry);
            _DBCommand.CommandText = "DELETE FROM LogData WHERE (log_id = " + id + ")";
            _DBCommand.ExecuteNonQuery();
        }

        internal void clearSelectedLogs()
        {
            _DBCommand.CommandText = "DELETE FROM SelectedLogs WHERE 1";
            _DBCommand.ExecuteNonQuery();
        }

        public void DropTable(string TableName)
        {
            if (this.TableExists(TableName))
            {
                _DBCommand.CommandText = "DROP TABLE `" + TableName + "`";
                _DBCommand.ExecuteNonQuery();
            }
        }
        

    }
}
