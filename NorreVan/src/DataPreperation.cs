/*
 * Builds DataSets and DataTables for charting VSI test logs, reading from a Jet/Access cache
 * database and from external CSV files. SetAllData picks a query by page name and shapes the
 * result for that page. SessionsByTimeDataTable builds a percent-scaled session curve and stores
 * the raw points in dtOriginalPoints, which RecalculateVSIMaxChartByTime reads, rewrites and then
 * replaces, so the first call must come before the second. ProcessExternalDataImport streams a CSV
 * through GetExternalData, has the user map its columns with a selection form, and aligns each
 * time value to the test start that getMinimalAODataTime reads. Every database path reads the
 * cache location and file name from Settings, so Settings must be filled before any call.
 */
namespace NorreVan
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Xml;
    using NorreVan.Forms;
    using Login.Libraries.Library;

    /// <summary>
    /// Holds the selection and settings that the public methods read, so callers set SelectedLog or
    /// SelectedLogs and Settings first and then ask for data.
    /// </summary>
    public class DataPreperation
    {
        /// <summary>
        /// Passed unchanged to the VSILibrary constructor in SetAllData; the parameterless
        /// constructor sets it to false.
        /// </summary>
        private bool _load;
        /// <summary>
        /// Raw session points written by SessionsByTimeDataTable; RecalculateVSIMaxChartByTime maps
        /// rows against it, edits it in place and then replaces it with its own result.
        /// </summary>
        public DataTable dtOriginalPoints;
        /// <summary>
        /// Log used by every SetAllData page except "compare", and by its version checks.
        /// </summary>
        public VSILogEntry SelectedLog = new VSILogEntry();
        /// <summary>
        /// Logs queried one after another on the "compare" page.
        /// </summary>
        public List<VSILogEntry> SelectedLogs = new List<VSILogEntry>();
        /// <summary>
        /// Keyed settings; SetAllData needs LocalCacheLocation, LocalCacheFile and the
        /// UseCustomMultipliers key for the log's version.
        /// </summary>
        public Hashtable Settings = new Hashtable();
        /// <summary>
        /// Column mapping chosen in the title form on the CSV header line, then used for every data
        /// line that follows.
        /// </summary>
        public List<CSVColumn> pickedTitles = new List<CSVColumn>();

        public DataPreperation()
            : this(false)
        {
        }

        public DataPreperation(bool load)
        {
            this._load = load;
        }

        /// <summary>
        /// Returns chart data for one page, where path names the page: "compare", "vsimax",
        /// "detailed", "scatter", "detailedweighted", "scatter by time", or a custom-table path
        /// that contains "results". Matching ignores case, and any value that is not one of the
        /// named pages falls through to the custom-table branch.
        /// </summary>
        public DataSet SetAllData(string path)
        {
            // VSILibrary turns SelectedLog into the cache table name (logGUID) that every
            // single-log query below reads from.
            var VSILibrary = new VSILibrary(this.Settings["LocalCacheLocation"].ToString(), this.Settings["LocalCacheFile"].ToString(), this._load);
            var logGUID = VSILibrary.GetTemporaryTableName(SelectedLog);
            VSILibrary.Settings = this.Settings;
            VSILibrary.AllSettings = this.Settings;
            // Each log version has its own settings key; versions other than 4, 5 and 6 leave
            // UseCustomMultipliers as VSILibrary set it. The unboxing cast throws
            // InvalidCastException unless the setting is stored as a boxed int.
            if (SelectedLog.LogVersion == 4)
            {
                VSILibrary.UseCustomMultipliers = (int) this.Settings["UseCustomMultipliers"] == 1 ? true : false;
            }
            else if (SelectedLog.LogVersion == 5)
            {
                VSILibrary.UseCustomMultipliers = (int) this.Settings["UseCustomMultipliers41"] == 1 ? true : false;
            }
            else if (SelectedLog.LogVersion == 6)
            {
                VSILibrary.UseCustomMultipliers = (int)this.Settings["UseCustomMultipliersSTR"] == 1 ? true : false;
            }
            // Environment variables such as %APPDATA% are expanded, and a trailing separator is
            // added so the file name can be appended directly.
            var cacheLocation = Environment.ExpandEnvironmentVariables(this.Settings["LocalCacheLocation"].ToString());
            if (!cacheLocation.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                cacheLocation = cacheLocation + Path.DirectorySeparatorChar;
            }
            // The connection is never opened here; OleDbDataAdapter.Fill opens a closed connection
            // and closes it again after each fill.
            var oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + cacheLocation + this.Settings["LocalCacheFile"].ToString());
            var data = new DataSet();
            //Setup data loading per page
            if (path.ToLower().Equals("compare"))
            {
                for (int i = 0; i < SelectedLogs.Count; i++)
                {
                    var aux = new DataSet();
                    // Runs the query once for each selected log. A log with no LogsSummary row
                    // adds no row.
                    var log = this.SelectedLogs[i];
                    String sqlQuery = "SELECT `TestName`, `ActiveSessions`, `Baseline`, `LaunchedSeesions`, (`Uncorrected` - `VSIMax`) AS `StuckSessions`, `VSIMaxDynamic`, `VSIMax` FROM LogsSummary WHERE ("
                                      + "TestName = ?)";
                    // Uses a positional OLE DB parameter, so the single "?" gets the log name.
                    var oleDbDataAdapter = new OleDbDataAdapter(sqlQuery, oleDbConnection);
                    oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("?", log.Name ?? string.Empty);
                    oleDbDataAdapter.Fill(aux, "LogsSummary");
                    // Each pass fills a table named LogsSummary, so Merge appends its row to the
                    // one LogsSummary table in data.
                    data.Merge(aux);
                }
            }
            else if (path.ToLower().Equals("vsimax"))
            {
                // Per-session VSI index values, ordered by session count so the chart runs along
                // the x axis.
                var oleDbDataAdapter = new OleDbDataAdapter("SELECT session_count,VSIIndex_min,VSIIndex_avg,VSIIndex_max,VSIIndex_Calculation FROM `" + logGUID + "` ORDER BY session_count ASC", oleDbConnection);
                oleDbDataAdapter.Fill(data, logGUID);
            }
            else if (path.ToLower().Equals("detailed") || path.ToLower().Equals("scatter") || path.ToLower().Equals("detailedweighted"))
            {
                // Builds the set of base measurement names from the log table's columns. Columns
                // are named base plus a four-character suffix, so cutting the last four characters
                // turns "Foo_min", "Foo_avg" and "Foo_max" into one entry "Foo". Bookkeeping
                // columns and the VSIIndex group are skipped.
                var columns = VSILibrary.GetColumnsForTable(logGUID); // detailed
                var baseChart = new ArrayList();
                var VSIDataMultipliers = new Dictionary<string, VSIDataMultiplier>();
                foreach (string column in columns)
                {
                    if (column.ToLower() != "session_count" && column.ToLower() != "VSIIndex_Calculation".ToLower()
                        && column.ToLower() != "vsi_samples" && column.ToLower() != "session_samples")
                    {
                        string test = "";
                        // A name shorter than four characters has no suffix to cut, so it is
                        // ignored.
                        if (column.Length >= 4)
                        {
                            test = column.Substring(0, column.Length - 4);
                            if (test.ToLower() != "VSIIndex".ToLower() && !baseChart.Contains(test))
                            {
                                baseChart.Add(test);
                            }
                        }
                    }
                }
                if (path.ToLower().Equals("detailedweighted"))
                {
                    //Load multipliers for chart
                    var multipliers = new List<VSIDataMultiplier>();
                    // Only version 3 and above load multipliers: versions 6, 5, 4 and 3 each read
                    // their own set and any higher version reads the default set. For lower
                    // versions the list stays empty, so no column is weighted.
                    if (SelectedLog.LogVersion == 3 || SelectedLog.LogVersion >= 4)
                    {
                        if (SelectedLog.LogVersion == 6)
                        {
                            multipliers = VSILibrary.ReadVSIMultipliers(Login.Libraries.Library.Enums.VSIMultipliersType.Str);
                        }
                        else if (SelectedLog.LogVersion == 5)
                        {
                            multipliers = VSILibrary.ReadVSIMultipliers(Login.Libraries.Library.Enums.VSIMultipliersType.EPL41);
                        }
                        else if (SelectedLog.LogVersion == 4)
                        {
                            multipliers = VSILibrary.ReadVSIMultipliers(Login.Libraries.Library.Enums.VSIMultipliersType.EPL);
                        }
                        else if (SelectedLog.LogVersion == 3)
                        {
                            multipliers = VSILibrary.ReadVSIMultipliers(Login.Libraries.Library.Enums.VSIMultipliersType.FIVE);
                        }
                        else if (SelectedLog.LogVersion == 2)
                        {
                            multipliers = VSILibrary.ReadVSIMultipliers(Login.Libraries.Library.Enums.VSIMultipliersType.V3);
                        }
                        else
                        {
                            multipliers = VSILibrary.ReadVSIMultipliers(Login.Libraries.Library.Enums.VSIMultipliersType.DEFAULT);
                        }
                    }
                    // Pairs each base name with the first multiplier whose Name matches it,
                    // ignoring case. Base names with no match get no entry and keep their raw
                    // values below.
                    foreach (string baseForChart in baseChart)
                    {
                        foreach (VSIDataMultiplier multiplier in multipliers)
                        {
                            if (multiplier.Name.ToLower() == baseForChart.ToLower() && !VSIDataMultipliers.ContainsKey(baseForChart))
                            {
                                VSIDataMultipliers.Add(baseForChart, multiplier);
                                break;
                            }
                        }
                    }
                }


                string query = "";
                string nonWeighted_baseSum_min = "";
                string nonWeighted_baseSum_avg = "";
                string nonWeighted_baseSum_max = "";
                // The unweighted query selects every column plus three sum columns. For bases {A,
                // B} the min string grows to " + `A_min` + `B_min`", and Substring(3) drops the
                // leading " + " to give "(`A_min` + `B_min`) AS `Total_Min`". With no bases the
                // string is empty and Substring(3) throws ArgumentOutOfRangeException.
                if (!path.ToLower().Equals("detailedweighted"))
                {
                    foreach (string baseForChart in baseChart)
                    {

                        nonWeighted_baseSum_min = nonWeighted_baseSum_min + " + `" + baseForChart + "_min`";
                        nonWeighted_baseSum_avg = nonWeighted_baseSum_avg + " + `" + baseForChart + "_avg`";
                        nonWeighted_baseSum_max = nonWeighted_baseSum_max + " + `" + baseForChart + "_max`";
                    }
                    nonWeighted_baseSum_min = "(" + nonWeighted_baseSum_min.Substring(3) + ") AS `Total_Min`";
                    nonWeighted_baseSum_avg = "(" + nonWeighted_baseSum_avg.Substring(3) + ") AS `Total_Avg`";
                    nonWeighted_baseSum_max = "(" + nonWeighted_baseSum_max.Substring(3) + ") AS `Total_Max`";
                    query = "SELECT *, " + nonWeighted_baseSum_min + ", " + nonWeighted_baseSum_avg + ", " + nonWeighted_baseSum_max + " FROM `" + logGUID + "` ORDER BY session_count ASC";
                }
                else
                {
                    // The weighted query lists each base column explicitly. Each piece ends in ",
                    // ", so the min, avg and max groups chain into one select list, and only the
                    // last group has its final ", " cut off before FROM.
                    foreach (string baseForChart in baseChart)
                    {
                        nonWeighted_baseSum_min = nonWeighted_baseSum_min + "`" + baseForChart + "_min`  as `" + baseForChart + "_min`, ";
                        nonWeighted_baseSum_avg = nonWeighted_baseSum_avg + "`" + baseForChart + "_avg`  as `" + baseForChart + "_avg`, ";
                        nonWeighted_baseSum_max = nonWeighted_baseSum_max + "`" + baseForChart + "_max`  as `" + baseForChart + "_max`, ";
                    }
                    nonWeighted_baseSum_max = nonWeighted_baseSum_max.Substring(0, nonWeighted_baseSum_max.Length - 2) + " ";
                    query = "SELECT session_count, " + nonWeighted_baseSum_min + " " + nonWeighted_baseSum_avg + " " + nonWeighted_baseSum_max + " FROM `" + logGUID + "` ORDER BY session_count ASC";
                }
                var oleDbDataAdapter = new OleDbDataAdapter(query, oleDbConnection);
                oleDbDataAdapter.Fill(data, logGUID);
                // Applies the weights after the fill. A column's base name is found by cutting its
                // last four characters; session_count becomes "session_c", which has no
                // multiplier, so it is left as it is. The (int) unboxing cast needs the cell to
                // hold an Int32.
                if (path.ToLower().Equals("detailedweighted"))
                {
                    foreach (DataRow row in data.Tables[0].Rows)
                    {
                        for (int col = 0; col < data.Tables[0].Columns.Count; col++)
                        {
                            if (VSIDataMultipliers.ContainsKey(data.Tables[0].Columns[col].ToString().Substring(0, data.Tables[0].Columns[col].ToString().Length - 4)))
                            {
                                row[col] = (int)row[col] * VSIDataMultipliers[data.Tables[0].Columns[col].ToString().Substring(0, data.Tables[0].Columns[col].ToString().Length - 4)].Value;
                            }
                        }
                    }
                }

                // These columns come from SELECT * but are not charted on the unweighted pages, so
                // only session_count, the base columns and the three totals remain.
                if (!path.ToLower().Equals("detailedweighted"))
                {
                    data.Tables[0].Columns.Remove("VSIIndex_Calculation");
                    data.Tables[0].Columns.Remove("session_samples");
                    data.Tables[0].Columns.Remove("vsi_samples");
                    data.Tables[0].Columns.Remove("VSIIndex_min");
                    data.Tables[0].Columns.Remove("VSIIndex_max");
                    data.Tables[0].Columns.Remove("VSIIndex_avg");
                }
            }
            else if (path.ToLower().Equals("scatter by time"))
            {
                var aux = new DataSet();
                // Raw per-sample rows in time order, from the table named logGUID plus "_RawData".
                var oleDbDataAdapter = new OleDbDataAdapter("SELECT * FROM `" + logGUID + "_RawData` ORDER BY log_time ASC", oleDbConnection);
                oleDbDataAdapter.Fill(data, logGUID + "_RawData");
                // Will hold each sample's offset in whole seconds from the earliest sample, filled
                // in after the minimum is known.
                data.Tables[0].Columns.Add("time", Type.GetType("System.Int32"));
                data.Tables[0].Columns.Remove("computername");
                data.Tables[0].Columns.Remove("filename");
                data.Tables[0].Columns.Remove("username");

                // Session-monitor logs chart per GUID and drop ActiveSessions; other logs drop
                // GUID instead.
                if (SelectedLog.SessionMonitor)
                {
                    data.Tables[0].Columns.Remove("ActiveSessions");
                }
                else
                {
                    data.Tables[0].Columns.Remove("GUID");
                }
                data.Tables[0].Columns.Remove("SegmentsRun");
                data.Tables[0].Columns.Remove("CurrentSegment");
                data.Tables[0].Columns.Remove("LoopNumber");

                // -1 marks "not set yet"; the first row sets it, and Math.Min then keeps the
                // earliest OLE Automation date.
                var minLogTime = (double)-1;
                foreach (DataRow row in data.Tables[0].Rows)
                {
                    if (minLogTime == -1)
                    {
                        minLogTime = row.Field<DateTime>("log_time").ToOADate();
                    }
                    minLogTime = Math.Min(row.Field<DateTime>("log_time").ToOADate(), minLogTime);
                }
                foreach (DataRow row in data.Tables[0].Rows)
                {
                    // OA dates count days, so the difference times 86400 gives seconds; a sample
                    // half a day after the start gives 0.5 * 86400 = 43200. The cast to Int32
                    // drops any fraction of a second.
                    Double temp = (Double)((row.Field<DateTime>("log_time").ToOADate() - minLogTime) * 24 * 60 * 60);
                    Int32 just = (Int32)temp;
                    row.SetField<Int32>("time", just);
                }
                // Once time is filled, the source timestamp and the per-session totals are
                // removed, leaving the measures plus time.
                data.Tables[0].Columns.Remove("log_time");
                data.Tables[0].Columns.Remove("session_count");
                data.Tables[0].Columns.Remove("total_response");

            }
            else
            {
                if (path.ToLower().EndsWith("appstart"))
                {
                    // Keeps what follows "results" and one more character. For "Results/Login
                    // appstart" the lowercase "results" starts at 0, so Remove(0, 8) leaves "Login
                    // appstart". If "results" is missing, IndexOf returns -1 and the first seven
                    // characters are dropped.
                    var index = path.Remove(0, (path.ToLower().IndexOf("results") + 8));
                    var id = VSILibrary.GetCustomTableID(SelectedLog, index);
                    // Custom tables live in the cache as logGUID + "_CustomTable" + id +
                    // "_RawData".
                    var tableName = logGUID + "_CustomTable" + id + "_RawData";
                    var baseChart = VSILibrary.GetColumnsForTable(tableName);
                    // An empty column list skips the query and returns an empty DataSet. Remove on
                    // a List does nothing for names that are absent.
                    if( baseChart.Count > 0 )
                    {
                        baseChart.Remove("computername");
                        baseChart.Remove("filename");
                        baseChart.Remove("username");
                        baseChart.Remove("ActiveSessions");
                        baseChart.Remove("SegmentsRun");
                        baseChart.Remove("CurrentSegment");
                        baseChart.Remove("LoopNumber");
                        string query = "";
                        string columns = "";
                        foreach (string basic in baseChart)
                        {
                            columns = columns + "`" + basic + "`, ";
                        }
                        // Cuts the trailing ", " from the last column so the select list is valid.
                        columns = columns.Remove(columns.Length - 2);
                        query = "SELECT " + columns + " FROM `" + tableName + "` ORDER BY session_count, Value ASC";
                        var oleDbDataAdapter = new OleDbDataAdapter(query, oleDbConnection);
    
                        var aux2 = new DataSet();
                        oleDbDataAdapter.Fill(aux2, logGUID);
    
                        // Collects each distinct Label in order of first appearance; each label
                        // becomes its own series table.
                        var tableNames = new List<string>();
    
                        for (int k = 0; k < aux2.Tables[0].Rows.Count; k++)
                        {
                            if( !tableNames.Contains( aux2.Tables[0].Rows[k]["Label"].ToString() ) )
                            {
                                tableNames.Add(aux2.Tables[0].Rows[k]["Label"].ToString());
                            }
                        }
    
                        // data starts with no tables, so the table added in pass k sits at index
                        // k. Its columns have no type, so values are stored as strings, and
                        // log_time is added but never filled.
                        for (int k = 0; k < tableNames.Count; k++ )
                        {
                            data.Tables.Add(new DataTable(tableNames[k]));
                            data.Tables[k].Columns.Add("log_time");
                            data.Tables[k].Columns.Add("session_count");
                            data.Tables[k].Columns.Add( tableNames[k] );
                            for (int j = 0; j < aux2.Tables[0].Rows.Count; j++)
                            {
                                if (aux2.Tables[0].Rows[j]["Label"].ToString().Equals(tableNames[k]))
                                {
                                    var temp = data.Tables[k].NewRow();
                                    temp[tableNames[k]] = aux2.Tables[0].Rows[j]["value"].ToString();
                                    temp["session_count"] = aux2.Tables[0].Rows[j]["session_count"].ToString();
                                    data.Tables[k].Rows.Add(temp);
                                }
                            }
                        }
                    }
                }
                else
                {
                    var index = path.Remove(0, (path.ToLower().IndexOf("results") + 8));
                    var id = VSILibrary.GetCustomTableID(SelectedLog, index);
                    var tableName = logGUID + "_CustomTable" + id + "_RawData";
                    var baseChart = VSILibrary.GetColumnsForTable(tableName);
                    if( baseChart.Count > 0 )
                    {
                        // Unlike the appstart branch, Label is removed too, so all rows go into
                        // one table named logGUID ordered by session count.
                        baseChart.Remove("computername");
                        baseChart.Remove("filename");
                        baseChart.Remove("username");
                        baseChart.Remove("ActiveSessions");
                        baseChart.Remove("Label");
                        baseChart.Remove("SegmentsRun");
                        baseChart.Remove("CurrentSegment");
                        baseChart.Remove("LoopNumber");
                        string query = "";
                        string columns = "";
    
                        foreach (string basic in baseChart)
                        {
                            columns = columns + "`" + basic + "`, ";
                        }
    
                        columns = columns.Remove(columns.Length - 2);
                        query = "SELECT " + columns + " FROM `" + tableName + "` ORDER BY session_count ASC";
    
                        var oleDbDataAdapter = new OleDbDataAdapter(query, oleDbConnection);
                        oleDbDataAdapter.Fill(data, logGUID);
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Replaces each row's xValueToChange with a value taken from dtOriginalPoints. For each
        /// row it finds the first original point whose yValueToCompare is at least the row's
        /// xValueToChange and copies that point's xValueToChangeTo; rows with no such point keep
        /// their cloned value. For example, a row value of 30 against compare values 10, 25 and 40
        /// with target values 0, 60 and 120 becomes 120. dtOriginalPoints must be set first,
        /// normally by SessionsByTimeDataTable.
        /// </summary>
        public DataTable RecalculateVSIMaxChartByTime(DataTable old, string xValueToChange, string yValueToCompare, string xValueToChangeTo)
        {
            var pointsOriginal = this.dtOriginalPoints;
            // Columns are copied by name only, so newTable's columns are untyped string columns
            // whatever the types in old.
            var newTable = new DataTable();

            for (int i = 0; i < old.Columns.Count; i++)
            {
                newTable.Columns.Add(old.Columns[i].ColumnName);
            }

            for (int l = 0; l < old.Rows.Count; l++)
            {
                var nr = newTable.Rows.Add();

                for (int i = 0; i < old.Columns.Count; i++) // Clone the old one
                {
                    nr[i] = old.Rows[l][i];
                }

                for (int i = 0; i < pointsOriginal.Rows.Count; i++)
                {
                    // Both sides are parsed as int, so each value must be an integer string.
                    if (int.Parse(newTable.Rows[l][xValueToChange].ToString()) <= int.Parse(pointsOriginal.Rows[i][yValueToCompare].ToString()))
                    {
                        if (l > 0)
                        {
                            // If the chosen target equals the previous row's new value, the
                            // original point is raised by 2 before it is copied, so neighbouring
                            // rows do not land on the same x. That change is written into
                            // pointsOriginal itself.
                            if (pointsOriginal.Rows[i][xValueToChangeTo].Equals(newTable.Rows[l - 1][xValueToChange]))
                            {
                                pointsOriginal.Rows[i][xValueToChangeTo] = int.Parse(pointsOriginal.Rows[i][xValueToChangeTo].ToString()) + (int)2;
                            }
                        }
                        newTable.Rows[l][xValueToChange] = pointsOriginal.Rows[i][xValueToChangeTo];
                        break;
                    }
                }
            }

            // The result becomes the new original points, so a second call maps against this
            // output and not against the data SessionsByTimeDataTable built.
            dtOriginalPoints = newTable;
            return newTable;
        }

        /// <summary>
        /// Builds the session ramp for a log: one row per session, taken as the earliest log_time
        /// of its group, with time in whole seconds from the first session. It returns Sessions
        /// scaled to a percent of the largest count and keeps the unscaled counts in
        /// dtOriginalPoints for RecalculateVSIMaxChartByTime.
        /// </summary>
        public DataTable SessionsByTimeDataTable(string TestName, string filename, string path)
        {
            var data = new DataTable();
            this.dtOriginalPoints = new DataTable();

            var cloumn = new DataColumn();
            cloumn.ColumnName = "time";
            data.Columns.Add(cloumn);
            cloumn = new DataColumn();
            cloumn.ColumnName = "Sessions";
            data.Columns.Add(cloumn);

            cloumn = new DataColumn();
            cloumn.ColumnName = "time";
            this.dtOriginalPoints.Columns.Add(cloumn);
            cloumn = new DataColumn();
            cloumn.ColumnName = "Sessions";
            this.dtOriginalPoints.Columns.Add(cloumn);

            var dbManager = new VSIDatabaseManager();
            dbManager.LocalCacheLocation = this.Settings["LocalCacheLocation"].ToString();
            dbManager.LocalCacheFile = this.Settings["LocalCacheFile"].ToString();
            // Opens its own VSIDatabaseManager on the same cache file that SetAllData uses, and
            // looks up the raw-data table from a log entry built from TestName and path.
            dbManager.InitializeDatabase();
            var temp = path;
            var logEntry = new VSILogEntry(TestName, temp);
            var tableName = dbManager.GetTemporaryTableName(logEntry);
            var sqlString = "";
            // Grouping by GUID, or by username for session-monitor logs, gives one row per session
            // with its first log time and its lowest session count. Ordering by that time makes
            // the first row the earliest.
            if (!logEntry.SessionMonitor)
            {
                sqlString = string.Format("SELECT min(log_time) AS min_log_time, MIN(session_count) " +
                    "as ActiveSessions FROM `{0}` WHERE (1=1)  " +
                    "GROUP BY GUID ORDER BY min(log_time) ASC", (tableName + "_RawData"));
            }
            else
            {
                sqlString = string.Format("SELECT min(log_time) AS min_log_time, MIN(session_count) " +
                    "as ActiveSessions FROM `{0}` WHERE (1=1)  " +
                    "GROUP BY username ORDER BY min(log_time) ASC", (tableName + "_RawData"));
            }
            var oleDbReader = dbManager.ExecuteReader(sqlString);
            var timeStart = (double)0;
            var count = 0;
            int max = -1;
            while (oleDbReader.Read())
            {
                // The first row sets the zero point; every row's time is its offset from it in
                // seconds, truncated to an int.
                if (count == 0)
                {
                    var date = DateTime.Parse(oleDbReader["min_log_time"].ToString());
                    timeStart = date.ToOADate();
                    count++;
                }
                var row = data.NewRow();
                row["time"] = ((int)((DateTime.Parse(oleDbReader["min_log_time"].ToString()).ToOADate() - timeStart) * 24 * 60 * 60));
                row["Sessions"] = double.Parse(oleDbReader["ActiveSessions"].ToString(), CultureInfo.InvariantCulture);
                data.Rows.Add(row);
                if (max < -1 || int.Parse(row["Sessions"].ToString(), CultureInfo.InvariantCulture) > max)
                {
                    max = int.Parse(row["Sessions"].ToString(), CultureInfo.InvariantCulture);
                }
                //orginal points
                row = this.dtOriginalPoints.NewRow();
                row["time"] = ((int)((DateTime.Parse(oleDbReader["min_log_time"].ToString()).ToOADate() - timeStart) * 24 * 60 * 60));
                row["Sessions"] = int.Parse(oleDbReader["ActiveSessions"].ToString());
                this.dtOriginalPoints.Rows.Add(row);
            }
            oleDbReader.Close();

            // Scales so the largest count becomes 100: with a max of 40 the factor is 2.5, so 10
            // sessions becomes 25 and 40 becomes 100.
            double conversionFactor = 100.0 / max;
            for (int i = 0; i < data.Rows.Count; i++)
            {
                var y_value = double.Parse(data.Rows[i][1].ToString(), NumberFormatInfo.InvariantInfo);
                y_value = y_value * conversionFactor;
                data.Rows[i][1] = y_value.ToString(CultureInfo.InvariantCulture);
            }

            return data;
        }

        /// <summary>
        /// Returns the earliest session start of a log as an OLE Automation date, using the same
        /// grouped query as SessionsByTimeDataTable. Only the first row is read, so the table needs
        /// at least one row, otherwise the indexer throws InvalidOperationException.
        /// </summary>
        private double getMinimalAODataTime(string TestName, string filename, string path)
        {
            var dbManager = new VSIDatabaseManager();
            dbManager.LocalCacheLocation = this.Settings["LocalCacheLocation"].ToString();
            dbManager.LocalCacheFile = this.Settings["LocalCacheFile"].ToString();
            dbManager.InitializeDatabase();
            var temp = path;
            var logEntry = new VSILogEntry(TestName, temp);
            var tableName = dbManager.GetTemporaryTableName(logEntry);
            var sqlString = "";
            if (!logEntry.SessionMonitor)
            {
                sqlString = string.Format("SELECT min(log_time) AS min_log_time, MIN(session_count) " +
                    "as ActiveSessions FROM `{0}` WHERE (1=1)  " +
                    "GROUP BY GUID ORDER BY min(log_time) ASC", (tableName + "_RawData"));
            }
            else
            {
                sqlString = string.Format("SELECT min(log_time) AS min_log_time, MIN(session_count) " +
                    "as ActiveSessions FROM `{0}` WHERE (1=1)  " +
                    "GROUP BY username ORDER BY min(log_time) ASC", (tableName + "_RawData"));
            }
            var oleDbReader = dbManager.ExecuteReader(sqlString);
            var timeStart = (double)0;

            oleDbReader.Read();
            timeStart = DateTime.Parse(oleDbReader["min_log_time"].ToString()).ToOADate();
            oleDbReader.Close();
            return timeStart;
        }

        /// <summary>
        /// Imports without merging and with no existing series.
        /// </summary>
        public DataTable ProcessExternalDataImport(string TestName, string filename, string path)
        {
            return ProcessExternalDataImport(TestName, filename, path, false, new List<SerieClass>());
        }

        public DataTable ProcessExternalDataImport(string TestName, string filename, string path, bool Merge)
        {
            return ProcessExternalDataImport(TestName, filename, path, Merge, new List<SerieClass>());
        }

        /// <summary>
        /// Reads a CSV into a table with a "time1" column and one column per mapped measure. The
        /// header line drives the title form, and each later line becomes one row. Returns null if
        /// the form is cancelled. With Merge, titles whose source already appears in series are
        /// dropped, so a measure is not imported twice.
        /// </summary>
        public DataTable ProcessExternalDataImport(string TestName, string filename, string path, bool Merge, List<SerieClass> series)
        {
            // The test start as an OA date; every CSV time is stored as seconds relative to it, so
            // rows line up with SessionsByTimeDataTable's time axis.
            var timeStart = getMinimalAODataTime(TestName, filename, path);
            var titleDefaults = this.parseTitleDefaults();

            var data = new DataTable();
            DataColumn column;
            var minMaxTable = new Hashtable();

            int index = 0;

            // The first line is the header and every later line is data; index tells the two
            // apart.
            foreach (string line in GetExternalData(filename))
            {
                if (index == 0)
                {
                    string[] titles = line.Split(',');
                    TitleObject[] titlesObj = new TitleObject[titles.Length];
                    // The file name without its directory is appended to each header so the form
                    // can tell columns from different files apart.
                    string[] tempTitle = filename.Split(Path.DirectorySeparatorChar);
                    string dataSourceWithSequence = tempTitle[tempTitle.Length - 1];
                    for (int i = 0; i < titles.Length; i++)
                    {
                        var tempSObj = new TitleObject();
                        tempSObj.Text = titles[i] + " " + dataSourceWithSequence;
                        titlesObj[i] = tempSObj;
                    }

                    //prompt user as to what value corresponds to what provided data, using an already constructed TitleObject[] for the form
                    frmTitleSelection frm = new frmTitleSelection();
                    frm.titles = titlesObj;
                    frm.defaultTitles = titleDefaults;
                    frm.LoadTitles(Merge, series, dataSourceWithSequence);

                    if (frm.DialogResult == DialogResult.Cancel)
                        return null;
                    
                    pickedTitles = frm.PickedTitles;

                    if (Merge)
                    {
                        foreach (SerieClass serie in series)
                        {

                            for (int f = 0; f < pickedTitles.Count; f++)
                            {
                                if (serie.Title != null && serie.Title.DataSourceName.Equals(pickedTitles[f].SourceName))
                                {
                                    pickedTitles.Remove(pickedTitles[f]);
                                }
                            }
                        }
                    }

                    var type = frm.type; //0 = by time, otherwise (1) is by session count

                    // The first picked title is taken as the time source and always maps to
                    // "time1". Later titles get a column named by their display name, except any
                    // named "time" (any case), which would clash.
                    column = new DataColumn();
                    column.ColumnName = "time1";
                    data.Columns.Add(column);

                    var g = 0;
                    foreach (var item in pickedTitles)
                    {
                        var FullColumnName = item.displayName;
                        if (!FullColumnName.ToLower().Equals("time") || g == 0)
                        {
                            if (g != 0)
                            {
                                column = new DataColumn();
                                column.ColumnName = FullColumnName;
                                data.Columns.Add(column);
                            }
                        }
                        g++;
                    }

                }
                else
                {

                    string[] titles = line.Split(',');
                    var row = data.NewRow();
                    int count = 0;

                    // Walks the picked titles in order; each carries the CSV column index it reads
                    // from. Quotes and surrounding spaces are stripped from the raw field.
                    for (int i = 0; i < pickedTitles.Count; i++)
                    {
                        var temp = pickedTitles[i];
                        var columnName = temp.displayName;
                        var selectedColumn = temp.index;
                        var value = titles[selectedColumn].Replace("\"", "").Trim();
                        // The first picked title, or any whose display name is exactly "Time", is
                        // parsed as a date. Every other title is treated as a number.
                        if (columnName == "Time" || count == 0)
                        {
                            value = value.ToString(CultureInfo.InvariantCulture);

                            double convertTimeToSeconds = 0;

                            //Current culture override
                            var originalCulture = Application.CurrentCulture;
                            // The process culture is switched to en-US for the first parse attempt
                            // and restored after all attempts.
                            Application.CurrentCulture = CultureInfo.GetCultures(CultureTypes.AllCultures).First(culture => culture.IetfLanguageTag.Equals("en-US"));

                            DateTime cur = new DateTime();
                            if (DateTime.TryParse(value, out cur))
                            {
                                convertTimeToSeconds = cur.ToOADate();
                            }
                            else
                            {
                                //Korean / Western Time format support
                                if (Math.Abs(convertTimeToSeconds - timeStart) >= 1.5)
                                {
                                    foreach (var ci in CultureInfo.GetCultures(CultureTypes.AllCultures))
                                    {
                                        Application.CurrentCulture = ci;
                                        if (DateTime.TryParse(value, out cur))
                                        {
                                            convertTimeToSeconds = cur.ToOADate();
                                            // A parse 1.5 days or more from the test start keeps
                                            // trying other cultures. The loop stops at the first
                                            // one that lands within 1.5 days.
                                            if (Math.Abs(convertTimeToSeconds - timeStart) < 1.5)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            Application.CurrentCulture = originalCulture;
                            // Stored as whole seconds since the test start: a sample 90 seconds
                            // after timeStart gives (90/86400 days) * 86400 = 90.
                            row["time1"] = (int)((convertTimeToSeconds - timeStart) * 24 * 60 * 60);
                            count++;
                        }
                        else
                        {
                            // Empty cells are read as zero, so they count in min/max and appear in
                            // the row as 0.
                            if (value.Equals(String.Empty))
                            {
                                value = "0";
                            }
                            // Keeps a running min and max per column as strings; the first value
                            // seeds both.
                            if (!minMaxTable.ContainsKey(columnName))
                            {
                                var newInternalTable = new Hashtable();
                                newInternalTable.Add("min", value);
                                newInternalTable.Add("max", value);

                                minMaxTable.Add(columnName, newInternalTable);
                            }
                            else
                            {
                                //We need to switch to en-US since 0-100 is 0-1 and 0-.100 in some countries, breaking min/max comparison
                                var originalCulture = Application.CurrentCulture;
                                var culture = new CultureInfo("en-us");
                                Application.CurrentCulture = culture;
                                var internalMap = (Hashtable)minMaxTable[columnName];

                                // The stored min is parsed with the current culture, which is
                                // en-US at this point; the other parses use the invariant culture.
                                if (double.Parse(internalMap["min"].ToString()) > double.Parse(value, NumberFormatInfo.InvariantInfo))
                                {
                                    internalMap["min"] = value;
                                }
                                if (double.Parse(internalMap["max"].ToString(), NumberFormatInfo.InvariantInfo) < double.Parse(value, NumberFormatInfo.InvariantInfo))
                                {
                                    internalMap["max"] = value;
                                }
                                minMaxTable[columnName] = internalMap;
                                Application.CurrentCulture = originalCulture;
                            }

                            // Kept at 1, so the stored value is the parsed number written back in
                            // invariant format.
                            double convFactor = 1;

                            var internalTable = (Hashtable)minMaxTable[columnName];
                            double currentMax = double.Parse(internalTable["max"].ToString(), NumberFormatInfo.InvariantInfo);

                            // The auto multiplier follows the running maximum, so it is recomputed
                            // on each row and the last row sets the final value.
                            var autoMultiplier = findMultiplier(currentMax);
                            if (temp.title != null)
                            {
                                temp.title.AutoMultiplier = findMultiplier(currentMax);
                            }
                            else //Shouldn't Happen
                            {
                                temp.title = new Title() { AutoMultiplier = autoMultiplier, Multiplier = 1, ColumnTitle = columnName, DisplayName = columnName };
                            }
                            string[] tempTitle = filename.Split(Path.DirectorySeparatorChar);
                            string dataSourceWithSequence = tempTitle[tempTitle.Length - 1];
                            // The data source name is the column name joined directly to the file
                            // name, with no separator.
                            temp.title.DataSourceName = columnName + dataSourceWithSequence;
                            row[columnName] = (double.Parse(value, NumberFormatInfo.InvariantInfo) * convFactor).ToString(NumberFormatInfo.InvariantInfo);
                        }
                    }
                    data.Rows.Add(row);
                }
                index++;
            }

            return data;
        }

        /// <summary>
        /// Reads default titles from titles.xml in the current working directory, keyed by
        /// columnTitle. Each section's type attribute is copied onto every title inside it. Returns
        /// an empty map when the file does not exist.
        /// </summary>
        private Dictionary<string, Title> parseTitleDefaults()
        {
            var map = new Dictionary<string, Title>();
            var file = string.Empty;
            var currentDir = Directory.GetCurrentDirectory();
            file = currentDir + Path.DirectorySeparatorChar + "titles.xml";
            if (!File.Exists(file))
            {
                return map;
            }
            XmlReader reader = XmlReader.Create(file, new XmlReaderSettings() { IgnoreWhitespace = true, IgnoreComments = true });
            while (reader.ReadToFollowing("section"))
            {
                var type = reader.GetAttribute("type");
                reader.ReadToFollowing("title");
                do
                {
                    var temp = new Title();
                    temp.Type = type;
                    // Moves from the title element to its first child. The children must appear in
                    // the order displayName, columnTitle, multiplier, or
                    // ReadElementContentAsString throws XmlException.
                    reader.Read();
                    temp.DisplayName = reader.ReadElementContentAsString("displayName", String.Empty);
                    var title = reader.ReadElementContentAsString("columnTitle", String.Empty);
                    temp.ColumnTitle = title;
                    var multiplier = (double)1;
                    // A missing or non-numeric multiplier is ignored and leaves Multiplier at the
                    // Title default.
                    try
                    {
                        multiplier = double.Parse(reader.ReadElementContentAsString("multiplier", String.Empty), NumberFormatInfo.InvariantInfo);
                        temp.Multiplier = multiplier;
                    }
                    catch (Exception)
                    {
                    }

                    // A repeated columnTitle makes Add throw ArgumentException.
                    map.Add(title, temp);
                } while (reader.ReadToNextSibling("title"));
            }
            reader.Close();

            return map;
        }

        /// <summary>
        /// Yields the file's lines lazily, so the file is only opened when the caller's foreach
        /// starts. Any exception on open shows a Retry/Cancel box; Retry tries again and Cancel
        /// yields no lines.
        /// </summary>
        private IEnumerable<string> GetExternalData(string filename)
        {

            StreamReader reader = null;

            bool tryAgain = true;

            while (reader == null && tryAgain)
            {
                try
                {
                    reader = new StreamReader(filename);
                }
                catch (Exception)
                {
                    //File in Use
                    tryAgain = MessageBox.Show("File: " + filename + " in use, please close the file and try again", "File in use Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry;
                }
            }

            if (reader == null)
            {
                yield break;
            }

            while (!reader.EndOfStream)
            {
                string line = reader.ReadLine();
                yield return line;
            }
        }

        /// <summary>
        /// Picks a scale for a column from its maximum. Values of 10 or less get 10, values from 10
        /// to 100 get 1, and above 100 the multiplier shrinks by tenths while max is rescaled by
        /// the multiplier so far. For example, 500 gives 0.1 (max becomes 50), and 50000 gives 0.1
        /// then 0.01 (max goes 5000, then 50), so it returns 0.01.
        /// </summary>
        private double findMultiplier(double max)
        {
            double autoMultiplier = 1;
            if (max <= 10)
            {
                autoMultiplier = autoMultiplier * 10;
            }
            while (max > 100)
            {
                autoMultiplier = autoMultiplier * (.1);
                max = max * autoMultiplier;

            }
            return autoMultiplier;
        }
    }
}
