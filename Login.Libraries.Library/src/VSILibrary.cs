using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using System.Diagnostics;
using System.Globalization;

using Login.Libraries.Library;
using Login.Libraries.Library.Enums;
using Login.Libraries.Library.Structures;
using Login.Libraries.LicenseHandler;
using Login.Libraries.LicenseHandler.Enums;
using Login.Libraries.VSIRoamingData;
// The JALDANIX names of this file stand for the VSI types of this library and of Login.Libraries.
using JALDANIXLicenseHandler = Login.Libraries.LicenseHandler.VSILicenseHandler;
using JALDANIXLogEntry = Login.Libraries.Library.VSILogEntry;
using JALDANIXDataMultiplier = Login.Libraries.Library.VSIDataMultiplier;
using JALDANIXMultipliersType = Login.Libraries.Library.Enums.VSIMultipliersType;
using JALDANIXCalculationType = Login.Libraries.Library.Enums.VSICalculationType;
using JALDANIXMaxDynamicValue = Login.Libraries.Library.VSIMaxDynamicValue;
using JALDANIXDataCorrection = Login.Libraries.Library.VSIDataCorrection;
using JALDANIXDatabaseManager = Login.Libraries.Library.VSIDatabaseManager;
using JALDANIXMultiplayerData = Login.Libraries.Library.VSIMultiplayerData;
using JALDANIXMax = Login.Libraries.Library.Structures.VSIMax;

namespace Login.Libraries.Library
{
    public class VSILibrary
    {
        public const string JALDANIXIndexColumnName = "VSIIndex";
        public const string JALDANIXAverageColumnName = "VSIIndex_Calculation";

        public const string JALDANIXSessionSamplesName = "session_samples";
        public const string JALDANIXSamplesName = "vsi_samples";

        public const string TempTablePrefix = "##Tmp_LogEntryID#";

        public JALDANIXLicenseHandler JALDANIXLicense = new JALDANIXLicenseHandler();

        public bool UseCustomMultipliers = false;

        public int LogLevel = 0;

        public string JALDANIXLogFile = "JALDANIXDebug.log";

        public int LogMemoryCache = 2000;

        public Hashtable AllSettings = new Hashtable();

        Hashtable ResponseTypes = new Hashtable();

        public Hashtable Settings = new Hashtable();

        JALDANIXDataCorrection DataCorrection = new JALDANIXDataCorrection();

        public JALDANIXDatabaseManager _DBManager = new JALDANIXDatabaseManager();

        private string _LocalCacheLocation = @"%APPDATA%\VSI";
        
        private string _LocalCacheFile = "VSILocalCache.mdb";

        private ArrayList _LogCache = new ArrayList();

        public VSILibrary()
            : this("", "", false)
        {
        }

        public VSILibrary(string LocalCacheLocation)
            : this(LocalCacheLocation, "", false)
        {
        }

        public VSILibrary(string LocalCacheLocation, string LocalChaheFilepParam, bool OverRide)
        {
            // The license comes from the shared roaming data set, replacing the field initialiser.
            JALDANIXLicense = Roamingdata.Instance.ActiveDataSet.VSILicense;
            
            try
            {
                _LocalCacheLocation = (string.IsNullOrEmpty(LocalCacheLocation)) ? _LocalCacheLocation : LocalCacheLocation;
                _LocalCacheFile = (string.IsNullOrEmpty(LocalChaheFilepParam)) ? _LocalCacheFile : LocalChaheFilepParam;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace);
            }

            try
            {
                _DBManager.LocalCacheLocation = _LocalCacheLocation;
                _DBManager.LocalCacheFile = _LocalCacheFile;
                // OverRide is passed straight to the database initialisation. Exceptions from here
                // reach the caller.
                _DBManager.InitializeDatabase(OverRide);
            }
            catch (System.Exception ex)
            {
                throw ex; 
            }
        }

        #region Public methods
        public int GetMaxSessions(JALDANIXLogEntry LogEntry, String Column)
        {
            try
            {
                int MaxSessions = 0;
                string TableName = _DBManager.GetTemporaryTableName(LogEntry);

                int TryCount = 0;
                int MaxTries = 20;

                bool Succeded = false;

                while(!Succeded)
                {
                    // An empty MAX result makes this retry every 500 ms, up to 20 times (about 10
                    // s), before giving 0. A table with no rows at all falls back to the
                    // unfiltered maximum.
                    OleDbDataReader tmpReader = _DBManager.ExecuteReader("SELECT MAX(`session_count`) AS max_session_count FROM `" + TableName + "` WHERE (`" + Column + "` IS NOT NULL)");
                    if (tmpReader.HasRows)
                    {
                        while (tmpReader.Read())
                        {
                            if (tmpReader["max_session_count"] == null || String.IsNullOrEmpty(tmpReader["max_session_count"].ToString().Trim()))
                            {
                                Succeded = false;
                                System.Threading.Thread.Sleep(500);
                                TryCount++;

                            }
                            else
                            {
                                MaxSessions = (int)tmpReader["max_session_count"];
                                Succeded = true;
                            }
                        }
                        tmpReader.Close();
                    }
                    else
                    {
                        tmpReader.Close();
                        tmpReader = _DBManager.ExecuteReader("SELECT MAX(`session_count`) AS max_session_count FROM `" + TableName + "`");
                        if (tmpReader.HasRows)
                        {
                            while (tmpReader.Read())
                            {
                                MaxSessions = (int)tmpReader["max_session_count"];
                                Succeded = true;
                            }
                            tmpReader.Close();
                        }
                    }
                    if (Succeded == false && TryCount >= MaxTries)
                    {
                        MaxSessions = 0;
                        break;
                    }
                }

                return MaxSessions;
            }
            catch (Exception exceptionFile)
            {
                MessageBox.Show(exceptionFile.Message + "\n\n" + exceptionFile.StackTrace);
                // -1 marks a failure that has already been reported to the user.
                return -1;
            }
        }

        public int GetTotalSessions(JALDANIXLogEntry LogEntry)
        {
            string TableName = _DBManager.GetTemporaryTableName(LogEntry);
            int TotalSessions = (int)_DBManager.ExecuteScalar("SELECT MAX(`session_count`) FROM `" + TableName + "_RawData`");
            return TotalSessions;
        }

        public int GetSessionsCount(JALDANIXLogEntry LogEntry)
        {
            string TableName = _DBManager.GetTemporaryTableName(LogEntry);
            int Sessions = (int)_DBManager.ExecuteScalar("SELECT COUNT(`session_count`) FROM (SELECT `session_count` FROM  `" + TableName + "_RawData` GROUP BY `session_count`)");
            return Sessions;
        }

        public int rawDataPoints(JALDANIXLogEntry LogEntry)
        {
            string TableName = _DBManager.GetTemporaryTableName(LogEntry);
            int Count = (int)_DBManager.ExecuteScalar("SELECT COUNT(`session_count`) FROM `" + TableName + "_RawData`");
            return Count;
        }

        public int VSIAverageAtSession(JALDANIXLogEntry LogEntry, int sessionNr)
        {
            string TableName = _DBManager.GetTemporaryTableName(LogEntry);
            int Count = (int) _DBManager.ExecuteScalar("SELECT MIN(`session_count`) FROM `" + TableName + "`");
            // When the requested session is below the first recorded session, the first session
            // number itself is returned.
            if (Count <= sessionNr)
            {
                int Average = 0;
                try
                {
                    // An exact match is tried first. A missing or NULL value makes the cast throw,
                    // and the nearest session is used instead, with the lower one winning a tie.
                    Average = (int) _DBManager.ExecuteScalar("SELECT `VSIIndex_Calculation` FROM `" + TableName + "` WHERE (`session_count` = " + sessionNr + ")");
                }
                catch (Exception)
                {
                    Average = (int)_DBManager.ExecuteScalar("SELECT TOP 1 `VSIIndex_Calculation` FROM `" + TableName + "` WHERE 1 ORDER BY ABS((`session_count` - " + sessionNr + ")) ASC, `session_count` ASC");
                    return Average;
                }
                return Average;
            }
            else
            {
                return Count;
            }
        }

        public double rawDataDeviation(JALDANIXLogEntry LogEntry)
        {
            OleDbDataReader tmpReader = _DBManager.ExecuteReader("SELECT `TotalCalculation` FROM `" + _DBManager.GetTemporaryTableName(LogEntry) + "_CalculatedValues` ORDER BY session_count ASC");
            ArrayList list = new ArrayList();
            while (tmpReader.Read())
            {
                list.Add(tmpReader[0]);
            }
            return standartDeviantion(list);
        }

        public double getBaseLine(JALDANIXLogEntry LogEntry, int SampleCount, int RemoveTopValues, int RemoveBottomValues, int Multiply, int Absolute)
        {
            // Only the first 200 sessions in session order are read, whatever SampleCount is.
            string QueryString = "SELECT TOP " + 200 + " VSIIndex_Calculation FROM `" + _DBManager.GetTemporaryTableName(LogEntry) + "` ORDER BY session_count ASC";
                    OleDbDataReader tmpReader = _DBManager.ExecuteReader(QueryString);
                    
                    ArrayList sessionValues = new ArrayList();
                    int sum = 0;
                    int samples = 0;

                    while (tmpReader.Read())
                    {
                        if (!String.IsNullOrEmpty(tmpReader[JALDANIXAverageColumnName].ToString().Trim()))
                        {
                            sessionValues.Add((int)tmpReader[JALDANIXAverageColumnName]);
                        }
                    }
                    tmpReader.Close();
                    sessionValues.Sort();

                    // For log version 5 the top count is taken off SampleCount, and the first
                    // RemoveBottomValues of the ascending values are skipped. With SampleCount 15,
                    // top 5 and bottom 2, indices 2 to 9 are summed, which is 8 values. Other
                    // versions sum the lowest SampleCount values.
                    if (LogEntry.LogVersion == 5)
                    {
                        SampleCount -= RemoveTopValues;
                    }
                    for (int i = 0; i < SampleCount && i < sessionValues.Count; i++)
                    {

                        if (LogEntry.LogVersion == 5)
                        {
                            // The bottom values are skipped only when more values exist than would
                            // be skipped.
                            if ((i < RemoveBottomValues) && (sessionValues.Count > RemoveBottomValues))
                            {
                                continue;
                            }
                        }
                        sum += (int)sessionValues[i];
                        samples++;
                    }

                    // If every value was NULL or skipped, this throws instead of dividing by zero.
                    if (samples == 0)
                    {
                        throw new Exception(String.Format("Data Error: No data found in log entry: {0}", LogEntry.Name));

                    }

                    return ((double)sum / (double)samples);
        }

        public JALDANIXMaxDynamicValue GetDynamicVSIMaxValue(JALDANIXLogEntry LogEntry, int SampleCount, int removeTopSamples, int removeBottomValues, int Multiply, int Absolute)
        {
            List<JALDANIXLogEntry> entries = new List<JALDANIXLogEntry>();
            entries.Add(LogEntry);
            return GetDynamicVSIMaxValue(entries, SampleCount, removeTopSamples, removeBottomValues, Multiply, Absolute);
        }

        public JALDANIXMaxDynamicValue GetDynamicVSIMaxValue(List<JALDANIXLogEntry> LogEntries, int SampleCount, int removeTopSamples, int removeBottomValues, int Multiply, int Absolute)
        {
            JALDANIXMaxDynamicValue result = new JALDANIXMaxDynamicValue();
            result.CalculatedValue = 0;
            result.BaselineValue = 0;
            int customTableID;
            double baseline;
            double temp;

            foreach (JALDANIXLogEntry LogEntry in LogEntries)
            {
                customTableID = GetLogBaseLineCustomTableId(LogEntry);
                baseline = 0;

                // When the base phase is not skipped, a configured custom baseline table takes
                // priority. Otherwise the standard baseline is used. When the base phase is
                // skipped, the three-argument form is used; it ignores removeTopSamples, Multiply
                // and Absolute.
                if ((LogEntry.LogVersion == 4 && (int.Parse(AllSettings["V4SkipBasephase"].ToString())) != 1) || (LogEntry.LogVersion == 5 && (int.Parse(AllSettings["V41SkipBasephase"].ToString())) != 1) || (LogEntry.LogVersion == 6 && (int.Parse(AllSettings["VSTRSkipBasephase"].ToString())) != 1))
                {
                    if (customTableID > 0)
                    {
                        baseline = getBaseLine(LogEntry, SampleCount, removeTopSamples, removeBottomValues, customTableID);
                    }
                    else
                    {
                        baseline = getBaseLine(LogEntry, SampleCount, removeTopSamples, removeBottomValues, Multiply, Absolute);
                    }
                }
                else
                {
                    baseline = getBaseLine(LogEntry, SampleCount, removeBottomValues); 
                }

                // Each baseline is truncated before it is summed, and the average over entries is
                // truncated again.
                result.BaselineValue += (int)baseline;
                // The threshold is the baseline scaled by Multiply percent plus Absolute, rounded
                // half to even. A baseline of 1000 with Multiply 100 and Absolute 1000 gives 2000.
                temp = baseline * ((double)Multiply / 100) + Absolute;
                result.CalculatedValue += Convert.ToInt32(Math.Round(temp, 0, MidpointRounding.ToEven));
            }

            result.BaselineValue = (int)((double)result.BaselineValue / (double)LogEntries.Count);
            result.CalculatedValue = (int)((double)result.CalculatedValue / (double)LogEntries.Count);

            return result;
        }

        private double getBaseLine(JALDANIXLogEntry LogEntry, int SampleCount, int RemoveBottomValues)
        {
            int NrOfSessionsString = GetSessionsCount(LogEntry);
            // The highest session is left out unless the test has only one distinct session count.
            string lastSessionWhereString = "WHERE `session_count` <> " + GetTotalSessions(LogEntry);
            if (NrOfSessionsString == 1)
            {
                lastSessionWhereString = "";
            }

            string QueryString = "SELECT VSIIndex_Calculation FROM `" + _DBManager.GetTemporaryTableName(LogEntry) + "` " + lastSessionWhereString + " ORDER BY session_count ASC";
            OleDbDataReader tmpReader = _DBManager.ExecuteReader(QueryString);

            ArrayList sessionValues = new ArrayList();
            int sum = 0;
            int samples = 0;

            while (tmpReader.Read())
            {
                if (!String.IsNullOrEmpty(tmpReader[JALDANIXAverageColumnName].ToString().Trim()))
                {
                    sessionValues.Add((int)tmpReader[JALDANIXAverageColumnName]);
                }
            }
            tmpReader.Close();
            sessionValues.Sort();

            // Only the lowest SampleCount - RemoveBottomValues values are summed. SampleCount 10
            // with 2 removed sums the 8 smallest.
            for (int i = 0; i < SampleCount - RemoveBottomValues && i < sessionValues.Count; i++)
            {
                sum += (int)sessionValues[i];
                samples++;
            }

            if (samples == 0)
            {
                throw new Exception(String.Format("Data Error: No data found in log entry: {0}", LogEntry.Name));

            }

            return ((double)sum / (double)samples);
        }

        public JALDANIXMax GetVSIMax(JALDANIXLogEntry LogEntry, int Limit, int LimitCount)
        {
            List<JALDANIXLogEntry> tmpLogEntries = new List<JALDANIXLogEntry>();
            tmpLogEntries.Add(LogEntry);
            return GetVSIMax(tmpLogEntries, Limit, LimitCount);
        }

        public void CreateEmptyTables(JALDANIXLogEntry logEntry, string DataLine)
        {
            string[] dataInfo = DataLine.Split(',');
            _DBManager.CreateTemporaryTableFromString(logEntry, dataInfo, logEntry.LogVersion);

            int LogVersion = logEntry.LogVersion;
            string LogTableName = _DBManager.GetTemporaryTableName(logEntry);

            if (_DBManager.TableExists(LogTableName))
            {
                _DBManager.ExecuteNonQuery("DROP TABLE `" + LogTableName + "`");
            }
            string LogTableName_Calculated = _DBManager.GetTemporaryTableName(logEntry) + "_Calculated";
            if (_DBManager.TableExists(LogTableName_Calculated))
            {
                _DBManager.ExecuteNonQuery("DROP TABLE `" + LogTableName_Calculated + "`");
            }

            Hashtable columns = new Hashtable();

            string insertSQLInit = "";

            insertSQLInit += ", `VSIIndex_min` INT";
            insertSQLInit += ", `VSIIndex_avg` INT";
            insertSQLInit += ", `VSIIndex_max` INT";
            insertSQLInit += ", `session_samples` INT";
            insertSQLInit += ", `VSIIndex_Calculation` INT";
            insertSQLInit += ", `vsi_samples` INT";

            ArrayList tmpColumns = new ArrayList();
            foreach (string column in _DBManager.GetColumnsForTable(_DBManager.GetTemporaryTableName(logEntry) + "_RawData"))
            {
                if (column != "filename" &&
                    column != "ActiveSessions" &&
                    column != "session_count" &&
                    column != "log_time" &&
                    column != "computername" &&
                    column != "LoopNumber" &&
                    column != "CurrentSegment" &&
                    column != "SegmentsRun" &&
                    column != "username" && 
                    column != "total_response")
                {
                    tmpColumns.Add(column);
                    insertSQLInit = insertSQLInit + ", `" + column + "_min` INT";
                    insertSQLInit = insertSQLInit + ", `" + column + "_avg` INT";
                    insertSQLInit = insertSQLInit + ", `" + column + "_max` INT";
                }
            }

            _DBManager.ExecuteNonQuery("CREATE TABLE `" + LogTableName + "`(`session_count` INT" + insertSQLInit + ")");
            AddLogEntry("Created log table \"" + LogTableName + "\"",2);

            _DBManager.ExecuteNonQuery("CREATE TABLE `" + LogTableName_Calculated + "`(`session_count` INT, `TotalCalculation` INT)");
            AddLogEntry("Created log table \"" + LogTableName_Calculated + "\"", 2);
        }

        public void CreateEmptyMainTableFromColumnArrayList(JALDANIXLogEntry logEntry, ArrayList Columns)
        {
            int LogVersion = logEntry.LogVersion;
            string LogTableName = _DBManager.GetTemporaryTableName(logEntry);

            if (_DBManager.TableExists(LogTableName))
            {
                _DBManager.ExecuteNonQuery("DROP TABLE `" + LogTableName + "`");
            }

            Hashtable columns = new Hashtable();

            string insertSQLInit = "";

            insertSQLInit += ", `VSIIndex_min` INT";
            insertSQLInit += ", `VSIIndex_avg` INT";
            insertSQLInit += ", `VSIIndex_max` INT";
            insertSQLInit += ", `session_samples` INT";
            insertSQLInit += ", `VSIIndex_Calculation` INT";
            insertSQLInit += ", `vsi_samples` INT";

            ArrayList tmpColumns = new ArrayList();
            foreach (string column in Columns)
            {
                if (column != "filename" &&
                    column != "ActiveSessions" &&
                    column != "session_count" &&
                    column != "log_time" &&
                    column != "computername" &&
                    column != "LoopNumber" &&
                    column != "CurrentSegment" &&
                    column != "SegmentsRun" &&
                    column != "username" &&
                    column != "total_response")
                {
                    tmpColumns.Add(column);
                    insertSQLInit = insertSQLInit + ", `" + column + "_min` INT";
                    insertSQLInit = insertSQLInit + ", `" + column + "_avg` INT";
                    insertSQLInit = insertSQLInit + ", `" + column + "_max` INT";
                }
            }


            _DBManager.ExecuteNonQuery("CREATE TABLE `" + LogTableName + "`(`session_count` INT" + insertSQLInit + ")");
        }

        public JALDANIXMax GetVSIMax(List<JALDANIXLogEntry> LogEntries, int Limit, int LimitCount)
        {
            JALDANIXMax JALDANIXMaxValue;
            JALDANIXMaxValue = new JALDANIXMax();
            JALDANIXMaxValue.Correction = 0;
            JALDANIXMaxValue.Sessions = 0;
            JALDANIXMaxValue.Value = 0;
            for (int index = 0; index < LogEntries.Count; index++)
            {
                try
                {
                    int LogEntryId = _DBManager.GetLogEntryID(LogEntries[index]);
                    string TableName = _DBManager.GetTemporaryTableName(LogEntries[index]);
                    int CurrentMaxSession = 0;
                    int CurrentMaxSessionValue = 0;
                    int CurrentCorrectionSessions = 0;

                    // The last row read is the LimitCount-th session, in session order, whose
                    // value reaches Limit. With LimitCount 6, that is the sixth session at or
                    // above the threshold.
                    OleDbDataReader tmpReader = _DBManager.ExecuteReader("SELECT TOP " + LimitCount.ToString() + " session_count, VSIIndex_Calculation FROM `" + TableName + "` WHERE (VSIIndex_Calculation >= " + Limit + ") ORDER BY session_count ASC");
                    while (tmpReader.Read())
                    {
                        CurrentMaxSession = (int)tmpReader["session_count"];
                        CurrentMaxSessionValue = (int)tmpReader[JALDANIXAverageColumnName];
                        JALDANIXMaxValue.Reached = true;
                    }
                    tmpReader.Close();

                    // From that session, this looks back LimitCount lower sessions. The last row
                    // read is the lowest of them, and it becomes the reported maximum.
                    tmpReader = _DBManager.ExecuteReader("SELECT TOP " + LimitCount.ToString() + " session_count, VSIIndex_Calculation FROM `" + TableName + "` WHERE ( session_count < " + CurrentMaxSession + ") ORDER BY session_count DESC");
                    while (tmpReader.Read())
                    {
                        CurrentMaxSession = (int)tmpReader["session_count"];
                        CurrentMaxSessionValue = (int)tmpReader[JALDANIXAverageColumnName];
                        JALDANIXMaxValue.Reached = true;
                    }
                    tmpReader.Close();

                    // A session count of 0 here means no session reached Limit. In that case the
                    // lowest of the LimitCount highest sessions is used, and Reached is set to
                    // false.
                    if (CurrentMaxSession == 0)
                    {
                        tmpReader = _DBManager.ExecuteReader("SELECT TOP " + LimitCount.ToString() + " session_count, VSIIndex_Calculation FROM `" + TableName + "` ORDER BY session_count DESC");
                        while (tmpReader.Read())
                        {
                            CurrentMaxSession = (int)tmpReader["session_count"];
                            CurrentMaxSessionValue = (int)tmpReader[JALDANIXAverageColumnName];
                        }
                        tmpReader.Close();
                        JALDANIXMaxValue.Reached = false;
                    }

                    if (LogEntries[index].LogVersion >= 2 && CurrentMaxSession > 0 )
                    {
                        DateTime JALDANIXMaxReaced = new DateTime();
                        // The time at which the maximum was reached is the earliest log time of
                        // the highest session at or below CurrentMaxSession. A non-date result
                        // leaves it at DateTime's default value.
                        object tmpObject = _DBManager.ExecuteScalar("SELECT TOP 1 MIN(log_time), `session_count` FROM `" + TableName + "_RawData` WHERE (`session_count` <= " + CurrentMaxSession + ") GROUP BY `session_count`  ORDER BY `session_count` DESC");
                        if (tmpObject.GetType() == typeof(DateTime))
                        {
                            JALDANIXMaxReaced = (DateTime)tmpObject;
                        }
                        JALDANIXMaxValue.VSIMaxReached = JALDANIXMaxReaced;
                        string querySessions = "";
                        // Sessions are identified by GUID unless SessionMonitor is set, in which
                        // case they are identified by username. Only the username form fills
                        // userNames.
                        if (!LogEntries[index].SessionMonitor)
                        {
                            querySessions = "SELECT MAX(log_time) AS max_logtime FROM `" + TableName + "_RawData` WHERE (`username` <> '') GROUP BY `GUID`";
                        }
                        else
                        {
                            querySessions = "SELECT MAX(log_time) AS max_logtime, `username` FROM `" + TableName + "_RawData` WHERE (`username` <> '') GROUP BY `username`";
                        }

                        tmpReader = _DBManager.ExecuteReader(querySessions);
                        System.Collections.Generic.List<string> userNames = new System.Collections.Generic.List<string>();
                        while (tmpReader.Read())
                        {
                            DateTime tmpDateTime = (DateTime)tmpReader["max_logtime"];
                            // A session whose last log time is before the maximum was reached is
                            // counted as ended early and added to the correction.
                            if (tmpDateTime < JALDANIXMaxReaced)
                            {
                                CurrentCorrectionSessions++;
                            }
                            if (LogEntries[index].SessionMonitor && !userNames.Contains(tmpReader["username"].ToString()))
                            {
                                userNames.Add(tmpReader["username"].ToString());
                            }
                        }
                        tmpReader.Close();

                        // Empty files recorded at or below the maximum session also count as
                        // corrections. The scalar is parsed through its text form.
                        CurrentCorrectionSessions = (int) CurrentCorrectionSessions +  (int.Parse(_DBManager.ExecuteScalar("SELECT COUNT(*) AS emptyfilecount FROM `" + TableName + "_FileExclusion` WHERE (session_count <= " + CurrentMaxSession + ")").ToString()));

                        // SessionMonitor reads the first result file, so it is read once here
                        // rather than once per logon file.
                        bool sessionMonitor = LogEntries[index].SessionMonitor;
                        string[] ActiveSessionsRunningSessions =
                            Directory.GetFiles(LogEntries[index].Path + Path.DirectorySeparatorChar + "Monitor" + Path.DirectorySeparatorChar + "Logon");

                        for (int i = 0; i < ActiveSessionsRunningSessions.Length; i++)
                        {
                            bool CheckTime = false;
                            if (File.ReadAllLines(ActiveSessionsRunningSessions[i]).Count() > 0)
                            {
                                CheckTime =
                                    DateTime.Parse(
                                        File.ReadAllLines(ActiveSessionsRunningSessions[i])[0].Split(',')[0]) <=
                                    JALDANIXMaxReaced;
                            }
                            else
                            {
                                CheckTime = File.GetCreationTime(ActiveSessionsRunningSessions[i]) <= JALDANIXMaxReaced;
                            }

                            // With SessionMonitor on, a logon file counts toward the correction
                            // when its name part before '@' is not a known username and its first
                            // timestamp is at or before the time the maximum was reached. A file
                            // with no lines uses its creation time instead.
                            if (sessionMonitor &&
                                !(userNames.Contains(Path.GetFileName(ActiveSessionsRunningSessions[i]).Split('@')[0]) ||
                                  !CheckTime))
                            {
                                CurrentCorrectionSessions++;
                            }
                        }

                        // With SessionMonitor on, any shortfall of distinct usernames against the
                        // maximum session count is added. With it off, userNames stays empty and
                        // nothing is added.
                        CurrentCorrectionSessions += sessionMonitor && (CurrentMaxSession - userNames.Count) > 0
                            ? (CurrentMaxSession - userNames.Count)
                            : 0;
                    }
                    JALDANIXMaxValue.Sessions = JALDANIXMaxValue.Sessions + CurrentMaxSession;
                    JALDANIXMaxValue.Value = JALDANIXMaxValue.Value + CurrentMaxSessionValue;
                    JALDANIXMaxValue.Correction = JALDANIXMaxValue.Correction + CurrentCorrectionSessions;
                }
                catch (Exception exceptionFile)
                {
                    System.Windows.Forms.MessageBox.Show(exceptionFile.Message + "\n\n" + exceptionFile.StackTrace);
                }
            }
            // The sums over all entries are divided by the entry count and truncated. Sessions of
            // 101 and 104 give 102.
            JALDANIXMaxValue.Sessions = (int)((double)JALDANIXMaxValue.Sessions / (double)LogEntries.Count);
            JALDANIXMaxValue.Value = (int)((double)JALDANIXMaxValue.Value / (double)LogEntries.Count);
            JALDANIXMaxValue.Correction = (int)((double)JALDANIXMaxValue.Correction / (double)LogEntries.Count);

            return JALDANIXMaxValue;
        }

        public int GetValueAtSessions(JALDANIXLogEntry LogEntry, int SessionCount)
        {
            int Result = -1;
            int LogEntryId = _DBManager.GetLogEntryID(LogEntry);
            OleDbDataReader tmpReader = null;

            try
            {
                tmpReader = _DBManager.ExecuteReader("SELECT VSIIndex_Calculation FROM `" + _DBManager.GetTemporaryTableName(LogEntry) + "` WHERE (session_count = " + SessionCount + ")");
                while (tmpReader.Read())
                {

                    Result = (int)tmpReader[JALDANIXAverageColumnName];
                }
                tmpReader.Close();

                return Result;
            }
            catch (Exception exceptionFile)
            {
                if (tmpReader != null) tmpReader.Close();
                MessageBox.Show(exceptionFile.Message + "\n\n" + exceptionFile.StackTrace);
                return 0;
            }
        }

        public int ParseCSVData(JALDANIXLogEntry LogEntry, string LogFile, string Dataline, int LogVersion, string[] columns, int MetricMark)
        {
            int RetVal = 0; // 0 = OK, -1 = Session Count not OK, -2 = Negative Value Found
            try
            {
                if (!String.IsNullOrEmpty(Dataline.Trim()))
                {
                    string TableName = _DBManager.GetTemporaryTableName(LogEntry);
                    string ColumnNames = "";
                    string VarList = "";
                    bool ValidData = true;

                    int TableId = _DBManager.AddLogEntry(LogEntry);
                    int SessionCount = 0;
                    int TotalResponse = 0;
                    string LogTime = "";

                    if (LogVersion >= 4)
                    {
                        // Fields line up with columns by index, and index 0 is the log time.
                        // ActiveSessions only sets the session count and is not inserted as a
                        // column.
                        string[] tmpStr = Dataline.Split(new char[] { ',' });
                        // The file name must split on '@' into at least three parts. Part 1 is
                        // stored as the username and part 2 as the computer name.
                        string[] fileInfo = LogFile.Split(new char[] { '@' });
                        SessionCount = 0;
                        LogTime = tmpStr[0];
                        for (int i = 1; i < tmpStr.Length; i++)
                        {
                            if (columns[i].Equals("ActiveSessions"))
                            {
                                if (!int.TryParse(tmpStr[i], out SessionCount))
                                {
                                    SessionCount = 0;
                                    RetVal = -1;
                                }
                            }
                            else if (columns[i].Equals("GUID"))
                            {
                                ColumnNames = ColumnNames + ",`" + SqlColumnName(columns[i]) + "`";
                                VarList = VarList + ",'" + EscapeSqlText(tmpStr[i]) + "'";
                            }
                            else
                            {
                                ColumnNames = ColumnNames + ",`" + SqlColumnName(columns[i]) + "`";
                                VarList = VarList + "," + SqlNumber(tmpStr[i]);
                            }

                            int tmpInt = 0;
                            if (int.TryParse(tmpStr[i], out tmpInt))
                            {
                                // Any negative integer field rejects the whole row and gives -2.
                                // The scan still continues, so a bad session count can also set -1
                                // earlier.
                                if (int.Parse(tmpStr[i]) < 0)
                                {
                                    ValidData = false;
                                    RetVal = -2;
                                }
                            }
                            // total_response is the sum of every field after MetricMark. A
                            // non-integer there throws and the row is not stored.
                            if (i > MetricMark)
                            {
                                TotalResponse = TotalResponse + int.Parse(tmpStr[i]);
                            }
                        }

                        if (ValidData)
                        {
                            _DBManager.ExecuteNonQuery("INSERT INTO `" + TableName + "_RawData` (`filename`,`session_count`,`log_time`,`computername`,`username`,`total_response`" + ColumnNames + ") VALUES('" + EscapeSqlText(LogFile) + "'," + SessionCount + ",#" + SqlDateText(LogTime) + "#,'" + EscapeSqlText(fileInfo[2]) + "','" + EscapeSqlText(fileInfo[1]) + "'," + TotalResponse + VarList + ")");
                        }
                    }
                }
            }
            catch (Exception exceptionFile)
            {
                System.Windows.Forms.MessageBox.Show(exceptionFile.Message + "\n\n" + exceptionFile.StackTrace);
            }
            return RetVal;
        }

        public int ParseBaseLineCSVData(JALDANIXLogEntry LogEntry, string LogFile, string Dataline, int LogVersion, string[] columns, int id)
        {
            int RetVal = 0; // 0 = OK, -1 = Session Count not OK, -2 = Negative Value Found
            try
            {
                if (!String.IsNullOrEmpty(Dataline.Trim()))
                {
                    string TableName = _DBManager.GetTemporaryTableName(LogEntry) + "_CustomTable" + (id) + "_RawData";

                    string ColumnNames = "";
                    string VarList = "";
                    bool ValidData = true;

                    int TableId = _DBManager.AddLogEntry(LogEntry);
                    int SessionCount = 0;
                    int TotalResponse = 0;
                    string LogTime = "";

                    if (LogVersion >= 4)
                    {
                        string[] tmpStr = Dataline.Split(new char[] { ',' });
                        string[] fileInfo = LogFile.Split(new char[] { '@' });

                        // The session count starts from the file name prefix and is overridden by
                        // an ActiveSessions field when one is present.
                        SessionCount = int.Parse(fileInfo[0]);

                        LogTime = tmpStr[0];
                        for (int i = 1; i < tmpStr.Length; i++)
                        {
                            if (columns[i].Equals("ActiveSessions"))
                            {
                                if (!int.TryParse(tmpStr[i], out SessionCount))
                                {
                                    SessionCount = 0;
                                    RetVal = -1;
                                }
                            }
                            else
                            {
                                ColumnNames = ColumnNames + ",`" + SqlColumnName(columns[i]) + "`";
                                VarList = VarList + "," + SqlNumber(tmpStr[i]);
                            }

                            int tmpInt = 0;
                            if (int.TryParse(tmpStr[i], out tmpInt))
                            {
                                if (int.Parse(tmpStr[i]) < 0)
                                {
                                    ValidData = false;
                                    RetVal = -2;
                                }
                            }
                            // Fields after index 4 are summed, but this total is not part of the
                            // insert.
                            if (i > 4)
                            {
                                TotalResponse = TotalResponse + int.Parse(tmpStr[i]);
                            }
                        }

                        if (ValidData)
                        {
                            _DBManager.ExecuteNonQuery("INSERT INTO `" + TableName + "` (`filename`,`session_count`,`log_time`,`computername`,`username`" + ColumnNames + ") VALUES('" + EscapeSqlText(LogFile) + "'," + SessionCount + ",#" + SqlDateText(LogTime) + "#,'" + EscapeSqlText(fileInfo[2]) + "','" + EscapeSqlText(fileInfo[1]) + "'" + VarList + ")");
                        }
                    }
                }
            }
            catch (Exception exceptionFile)
            {
                System.Windows.Forms.MessageBox.Show(exceptionFile.Message + "\n\n" + exceptionFile.StackTrace);
            }
            return RetVal;
        }

        public int ParseCustomCSVData(JALDANIXLogEntry LogEntry, string LogFile, string Dataline, int LogVersion, string[] columns, int id)
        {
            int RetVal = 0; // 0 = OK, -1 = Session Count not OK, -2 = Negative Value Found
            try
            {
                if (!String.IsNullOrEmpty(Dataline.Trim()))
                {
                    string TableName = _DBManager.GetTemporaryTableName(LogEntry) + "_CustomTable" + (id) + "_RawData";

                    string ColumnNames = "";
                    string VarList = "";
                    bool ValidData = true;

                    int TableId = _DBManager.AddLogEntry(LogEntry);
                    int SessionCount = 0;
                    string LogTime = "";

                    if (LogVersion >= 4)
                    {
                        string[] tmpStr = Dataline.Split(new char[] { ',' });
                        string[] fileInfo = LogFile.Split(new char[] { '@' });

                        SessionCount = int.Parse(fileInfo[0]);

                        LogTime = tmpStr[0];
                        for (int i = 1; i < tmpStr.Length; i++)
                        {
                            if (columns[i].Equals("ActiveSessions"))
                            {
                                if (!int.TryParse(tmpStr[i], out SessionCount))
                                {
                                    SessionCount = 0;
                                    RetVal = -1;
                                }
                            }

                            ColumnNames = ColumnNames + ",`" + SqlColumnName(columns[i]) + "`";

                            // Label and GUID are quoted as text. Every other field, including
                            // ActiveSessions, is inserted as a number.
                            if (columns[i].Equals("Label") || columns[i].Equals("GUID"))
                            {
                                VarList = VarList + ",'" + EscapeSqlText(tmpStr[i]) + "'";
                            }
                            else
                            {
                                VarList = VarList + "," + SqlNumber(tmpStr[i]);
                            }

                            int tmpInt = 0;
                            if (int.TryParse(tmpStr[i], out tmpInt))
                            {
                                if (int.Parse(tmpStr[i]) < 0)
                                {
                                    ValidData = false;
                                    RetVal = -2;
                                }
                            }
                        }

                        if (ValidData)
                        {
                            _DBManager.ExecuteNonQuery("INSERT INTO `" + TableName + "` (`filename`,`session_count`,`log_time`,`computername`,`username`" + ColumnNames + ") VALUES('" + EscapeSqlText(LogFile) + "'," + SessionCount + ",#" + SqlDateText(LogTime) + "#,'" + EscapeSqlText(fileInfo[2]) + "','" + EscapeSqlText(fileInfo[1]) + "'" + VarList + ")");
                        }
                    }
                }
            }
            catch (Exception exceptionFile)
            {
                System.Windows.Forms.MessageBox.Show(exceptionFile.Message + "\n\n" + exceptionFile.StackTrace);
            }
            return RetVal;
        }

        public int ParseData(JALDANIXLogEntry LogEntry, string LogFile, string Dataline, int LogVersion)
        {
            int RetVal = 0; // 0 = OK, -1 = Session Count not OK, -2 = Negative Value Found
            try
            {
                if (!String.IsNullOrEmpty(Dataline.Trim()))
                {
                    string TableName = _DBManager.GetTemporaryTableName(LogEntry);
                    string ColumnNames = "";
                    string VarList = "";
                    bool ValidData = true;

                    int TableId = _DBManager.AddLogEntry(LogEntry);
                    int SessionCount = 0;
                    int TotalResponse = 0;
                    string LogTime = "";
                    string UserName = "";
                    string ComputerName = "";
                    string[] tmpStr;
                    int i;
                    if (LogVersion == 3)
                    {
                        tmpStr = Dataline.Split(new char[] { ',' });
                        // Version 3 rows need at least seven fields. The name/value pairs start at
                        // index 6, and a trailing unpaired name is ignored.
                        i = 6;
                        if (tmpStr.Length >= i)
                        {
                            string[] fileInfo = LogFile.Split(new char[] { '#' });
                            if (tmpStr.Length >= i + 1)
                            {
                                try
                                {
                                    SessionCount = Convert.ToInt32(tmpStr[4]);
                                    LogTime = tmpStr[0];
                                    TotalResponse = Convert.ToInt32(tmpStr[5]);
                                    UserName = fileInfo[1];
                                    ComputerName = fileInfo[0];
                                }
                                catch
                                {
                                    RetVal = -1;
                                    ValidData = false;
                                }

                                for (int j = i; j < tmpStr.Length; j = j + 2)
                                {
                                    if (tmpStr.Length >= j + 2)
                                    {
                                        ColumnNames = ColumnNames + ",`" + SqlColumnName(tmpStr[j]) + "`";
                                        VarList = VarList + "," + SqlNumber(tmpStr[j + 1]);
                                        // A pair value that is not an int throws here, and the
                                        // whole row is lost.
                                        if (int.Parse(tmpStr[j + 1]) < 0)
                                        {
                                            ValidData = false;
                                            RetVal = -2;
                                        } 
                                    }
                                }
                            }
                        }

                        if (ValidData)
                        {
                            _DBManager.ExecuteNonQuery("INSERT INTO `" + TableName + "_RawData` (`filename`,`session_count`,`log_time`,`computername`,`username`,`total_response`" + ColumnNames + ") VALUES('" + EscapeSqlText(LogFile) + "'," + SessionCount + ",#" + SqlDateText(LogTime) + "#,'" + EscapeSqlText(ComputerName) + "','" + EscapeSqlText(UserName) + "'," + TotalResponse + VarList + ")");
                        }
                    }
                    else
                    {
                        int columnOffSet = 0;
                        // Version 2 rows are split on commas with pairs from index 6. Other
                        // versions are split on semicolons with pairs from index 5.
                        if (LogVersion == 2)
                        {
                            tmpStr = Dataline.Split(new char[] { ',' });
                            columnOffSet = 6;
                        }
                        else
                        {
                            tmpStr = Dataline.Split(new char[] { ';' });
                            columnOffSet = 5;
                        }
                        if (tmpStr.Length >= columnOffSet)
                        {
                            if (tmpStr.Length >= columnOffSet + 1)
                            {
                                try
                                {
                                    SessionCount = Convert.ToInt32(tmpStr[2]);
                                    LogTime = tmpStr[0];
                                    TotalResponse = Convert.ToInt32(tmpStr[1]);
                                    UserName = tmpStr[3];
                                    ComputerName = tmpStr[4];
                                }
                                catch
                                {
                                    RetVal = -1;
                                    ValidData = false;
                                }

                                for (int j = columnOffSet; j < tmpStr.Length; j = j + 2)
                                {
                                    if (tmpStr.Length >= j + 2)
                                    {
                                        ColumnNames = ColumnNames + ",`" + SqlColumnName(tmpStr[j]) + "`";
                                        VarList = VarList + "," + SqlNumber(tmpStr[j + 1]);
                                        if (int.Parse(tmpStr[j + 1]) < 0)
                                        {
                                            ValidData = false;
                                            RetVal = -2;
                                        }
                                    }
                                }
                            }
                        }

                        if (ValidData)
                        {
                            _DBManager.ExecuteNonQuery("INSERT INTO `" +  TableName + "_RawData` (`filename`,`session_count`,`log_time`,`computername`,`username`,`total_response`" + ColumnNames + ") VALUES('" + EscapeSqlText(LogFile) + "'," + SessionCount + ",#" + SqlDateText(LogTime) + "#,'" + EscapeSqlText(ComputerName) + "','" + EscapeSqlText(UserName) + "'," + TotalResponse + VarList + ")");
                        }
                    }
                }
            }
            catch (Exception exceptionFile)
            {
                MessageBox.Show(exceptionFile.Message + "\n\n" + exceptionFile.StackTrace);
            }
            return RetVal;
        }

        public double getMetricBaseLine(JALDANIXLogEntry LogEntry, int SampleCount, int RemoveTopValues, int id, string metric)
        {
            string tableName = _DBManager.GetTemporaryTableName(LogEntry);
            string q = "SELECT [" + metric + "] FROM [" + tableName + "_CustomTable" + id + "_RawData]";
            OleDbDataReader r = _DBManager.ExecuteReader(q);

            ArrayList sessionValues = new ArrayList();
            int sum = 0;
            int samples = 0;

            while (r.Read())
            {
                if (!String.IsNullOrEmpty(r[metric].ToString().Trim()))
                {
                    sessionValues.Add((int)r[metric]);
                }
            }
            r.Close();
            sessionValues.Sort();

            SampleCount -= RemoveTopValues;
            for (int i = 0; i < SampleCount && i < sessionValues.Count; i++)
            {
                sum += (int)sessionValues[i];
                samples++;
            }

            if (samples == 0)
            {
                throw new Exception(String.Format("Data Error: No data found in log entry: {0}", LogEntry.Name));

            }

            return ((double)sum / (double)samples);
        }

        public double getBaseLine(JALDANIXLogEntry LogEntry, int NumberOfSamples, int RemoveTopValues, int RemoveBottomValues, int id)
        {
            try
            {
                AddLogEntry("Analyzing data for " + LogEntry.Name, 1);
                int LogVersion = LogEntry.LogVersion;
                string LogTableName = _DBManager.GetTemporaryTableName(LogEntry);
                Hashtable sessionDetails = new Hashtable();
                string columns = "";
                ArrayList metricList = new ArrayList();
                ArrayList metricList2 = new ArrayList();
                string ss = _DBManager.GetTemporaryTableName(LogEntry) + "_RawData";
                foreach (string column in _DBManager.GetColumnsForTable(_DBManager.GetTemporaryTableName(LogEntry) + "_RawData"))
                {
                    if (column != "filename" &&
                        column != "ActiveSessions" &&
                        column != "session_count" &&
                        column != "log_time" &&
                        column != "computername" &&
                        column != "LoopNumber" &&
                        column != "CurrentSegment" &&
                        column != "SegmentsRun" &&
                        column != "username" && 
                        column != "GUID" && 
                        column != "total_response")
                    {
                        metricList.Add(column);
                    }
                }
                ArrayList sessions = new ArrayList();
                OleDbDataReader tmpReader = _DBManager.ExecuteReader("SELECT DISTINCT(`session_count`) FROM `" + LogTableName + "_CustomTable" + id + "_RawData`");
                while (tmpReader.Read())
                {
                    sessions.Add((int)tmpReader["session_count"]);
                }
                tmpReader.Close();
                sessions.Sort();

                List<JALDANIXDataMultiplier> multipliers;
                if (LogVersion == 5)
                {
                    multipliers = ReadVSIMultipliers(JALDANIXMultipliersType.v41);
                }
                else if (LogVersion == 4)
                {
                    multipliers = ReadVSIMultipliers(JALDANIXMultipliersType.v4);
                }
                else if (LogVersion == 3)
                {
                    multipliers = ReadVSIMultipliers(JALDANIXMultipliersType.v3);
                }
                else if (LogVersion == 2)
                {
                    multipliers = ReadVSIMultipliers(JALDANIXMultipliersType.Current);
                }
                else
                {
                    multipliers = ReadVSIMultipliers(JALDANIXMultipliersType.Legacy);
                }
                

                columns = "`session_count`,`log_time`";
                foreach (object objtmp in metricList)
                {
                    string tmp = (string)objtmp;
                    columns = columns + ",`" + tmp + "`";
                }

                Dictionary<String, JALDANIXDataMultiplier> multipliersForMetrics = new Dictionary<String, JALDANIXDataMultiplier>();  
                foreach(object objtmp in metricList)
                {
                    string tmp = (string)objtmp;
                    foreach (JALDANIXDataMultiplier tmpMultiplier in multipliers)
                    {
                        // Names are matched case-insensitively, and only the first match per
                        // metric is used. Metrics with no match keep their raw values.
                        if (tmpMultiplier.Name.ToLower() == tmp.ToLower() && !multipliersForMetrics.ContainsKey(tmp))
                        {
                            multipliersForMetrics.Add(tmp, tmpMultiplier);
                            break;
                        }
                    }
                }

                DateTime minLogTime = DateTime.Now;

                foreach (int session in sessions)
                {
                    ArrayList sessionValues = new ArrayList();
                    int totalCalculation = 0;
                    totalCalculation = 0;

                    int rowCnt = 0;

                    tmpReader = _DBManager.ExecuteReader("SELECT " + columns + " FROM `" + LogTableName + "_CustomTable" + id + "_RawData` WHERE (session_count  = " + session + ")");
                    while (tmpReader.Read())
                    {
                        totalCalculation = 0;
                        foreach (object objtmp in metricList)
                        {
                            string tmp = (string)objtmp;
                            JALDANIXDataMultiplier tmpMultiplier = null;
                            multipliersForMetrics.TryGetValue(tmp, out tmpMultiplier);
                            totalCalculation += GetCalculatedValue((int)tmpReader[tmp], tmpMultiplier);
                        }

                        sessionValues.Add(totalCalculation);
                        rowCnt++;
                        minLogTime = minLogTime.CompareTo((DateTime)tmpReader["log_time"]) > 0 ? (DateTime)tmpReader["log_time"] : minLogTime;
                    }
                    sessionDetails.Add(session, sessionValues);

                    tmpReader.Close();
                }

                List<int> CalculatedValues = new List<int>();

                for (int i = 0; i < sessions.Count; i++)
                {
                    for (int j = 0; j < ((ArrayList)sessionDetails[sessions[i]]).Count; j++)
                    {
                        CalculatedValues.Add((int)((ArrayList)sessionDetails[sessions[i]])[j]);
                    }
                }

                // The first NumberOfSamples values in session order are kept before sorting, so
                // the baseline comes from the start of the test.
                while (CalculatedValues.Count > NumberOfSamples)
                {
                    CalculatedValues.RemoveAt(CalculatedValues.Count - 1);
                }

                CalculatedValues.Sort();

                // After sorting, the highest values are cut and then the lowest. With 20 samples,
                // top 2 and bottom 3, this keeps 18 and then 15.
                while (CalculatedValues.Count > (NumberOfSamples - RemoveTopValues))
                {
                    CalculatedValues.RemoveAt(CalculatedValues.Count - 1);
                }

                NumberOfSamples = CalculatedValues.Count;

                while (CalculatedValues.Count > (NumberOfSamples - RemoveBottomValues))
                {
                    CalculatedValues.RemoveAt(0);
                }

                int sum = 0;
                for (int i = 0; i < CalculatedValues.Count; i++)
                {
                    sum += (int)CalculatedValues[i];
                }

                // An empty list makes this 0/0, which is NaN rather than an exception.
                double result = Math.Round((double)sum / (double)CalculatedValues.Count, MidpointRounding.ToEven);

                return result;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace);
                return -1;
            }
        }

        public void CalculateSessionNumbers(JALDANIXLogEntry LogEntry, int BaseLineTableId)
        {
            string TimeColumn = "`log_time`";
            string TableName = _DBManager.GetTemporaryTableName(LogEntry);
            _DBManager.DropTable(TableName + "_TimeData");
            _DBManager.ExecuteNonQuery("CREATE TABLE `" + TableName + "_TimeData`(`log_time` DATETIME , `GUID` VARCHAR(128))");

            DirectoryInfo ActiveSessionsFilesInfo = new DirectoryInfo(LogEntry.Path + Path.DirectorySeparatorChar + "Monitor" + Path.DirectorySeparatorChar + "ActiveSessions");

            FileInfo[] dir = ActiveSessionsFilesInfo.GetFiles();

            foreach (FileInfo fileInfo in dir)
            {
                string[] fileContent = File.ReadAllText(fileInfo.FullName).Split(',');
                string fileLastWriteTime = fileContent[0];
                // The last two characters of the second field are cut off. The field must be at
                // least two characters long, or Remove throws.
                string userName = fileContent[1].Remove(fileContent[1].Length - 2);

                string ComputerName = fileInfo.Name.Split('@')[0];
                string GUID = fileInfo.Name.Split('@')[1].Split('.')[0];
                // The username read from the file goes into the GUID column.
                _DBManager.ExecuteNonQuery("INSERT INTO `" + TableName + "_TimeData` (`log_time`,`GUID`) VALUES(#" + SqlDateText(fileLastWriteTime) + "#, '" + EscapeSqlText(userName) + "')");
            }


            OleDbDataReader tmpReader = _DBManager.ExecuteReader("SELECT " + TimeColumn + " FROM `" + TableName + "_RawData`");
            System.Collections.Generic.List<DateTime> AllTimes = new System.Collections.Generic.List<DateTime>();
            while (tmpReader.Read())
            {
                AllTimes.Add(DateTime.Parse(tmpReader["log_time"].ToString()));
            }
            tmpReader.Close();

            AllTimes.Sort();
            
            foreach (DateTime dTime in AllTimes)
            {
                string query = "";
                if (!LogEntry.SessionMonitor)
                {
                    // A timestamp's session count is the number of distinct sessions whose first
                    // log time is at or before it. All raw rows with exactly that second are then
                    // updated to that count.
                    query = "SELECT MIN(log_time) FROM `" + TableName + "_TimeData` WHERE ((Format(`log_time`, \"yyyymmddhhnnss\")) <= \"" + dTime.ToString("yyyyMMddHHmmss") + "\") GROUP BY GUID";
                }
                else
                {
                    query = "SELECT MIN(log_time) FROM `" + TableName + "_TimeData` WHERE ((Format(`log_time`, \"yyyymmddhhnnss\")) <= \"" + dTime.ToString("yyyyMMddHHmmss") + "\") GROUP BY GUID";
                
                }
                tmpReader = _DBManager.ExecuteReader(query);
                int RowCount = RowsAffected(tmpReader);
                tmpReader.Close();
                int SessionCount = RowCount;
                _DBManager.ExecuteNonQuery("UPDATE `" + TableName + "_RawData` SET `session_count` = " + SessionCount + " WHERE Format(`log_time`,\"yyyymmddhhnnss\") = \"" + dTime.ToString("yyyyMMddHHmmss") + "\"");
                // DoEvents keeps the form responsive during the one-update-per-timestamp loop.
                Application.DoEvents();
            }
        }

        public void FillInTheGaps(JALDANIXLogEntry LogEntry, int BaseLineTableId)
        {
            if (!_DBManager.TableExists("Numbering"))
            {
                _DBManager.ExecuteNonQuery("CREATE TABLE Numbering (id int)");
                // Numbering holds 1 to 9999 only, so session numbers above 9999 are never detected
                // as missing.
                for (int i = 1; i < 10000; i++)
                {
                    _DBManager.ExecuteNonQuery("INSERT INTO Numbering (id) SELECT " + i);
                }
            }

            string TableName = _DBManager.GetTemporaryTableName(LogEntry);

            // Only numbers between the lowest and highest existing session are returned, so no
            // rows are added before the first session or after the last.
            OleDbDataReader tmpReader = _DBManager.ExecuteReader("SELECT `id` FROM `Numbering` WHERE `id` NOT IN (SELECT `session_count` FROM `" + TableName + "`) " +
                                                                                                           "AND `id` <= (SELECT MAX(`session_count`) FROM `" + TableName + "`)" +
                                                                                                           "AND `id` >= (SELECT MIN(`session_count`) FROM `" + TableName + "`) ");



            if (tmpReader.HasRows)
            {

                List<int> MissingSessions = new List<int>();

                while (tmpReader.Read())
                {
                    MissingSessions.Add(Int32.Parse(tmpReader["id"].ToString()));
                }

                tmpReader.Close();

                string columnsString = "";


                ArrayList Columns = _DBManager.GetColumnsForTable(_DBManager.GetTemporaryTableName(LogEntry));

                foreach (string str in Columns)
                {
                    columnsString = columnsString + ", `" + str + "`";
                }

                columnsString = columnsString.Substring(2);

                for (int i = 0; i < MissingSessions.Count; )
                {
                    int cnt;
                    // cnt counts how many consecutive numbers are missing from position i. Missing
                    // 5, 6, 7 and 10 gives one run of 3 and then one run of 1.
                    for (cnt = 1; i + cnt < MissingSessions.Count; cnt++)
                    {
                        if (MissingSessions[i] + cnt != MissingSessions[i + cnt])
                        {
                            break;
                        }
                    }

                    // The rows just before and just after each run must exist. Every column is
                    // parsed as int, so a NULL value makes the parse throw.
                    tmpReader = _DBManager.ExecuteReader("SELECT * FROM `" + TableName + "` WHERE `session_count` = " + (MissingSessions[i] - 1));

                    int columnCount = tmpReader.VisibleFieldCount;
                    int[] beforeArray = new int[tmpReader.VisibleFieldCount];


                    while (tmpReader.Read())
                    {
                        for (int j = 0; j < tmpReader.VisibleFieldCount; j++)
                        {
                            beforeArray[j] = int.Parse(tmpReader[Columns[j].ToString()].ToString());
                        }
                    }
                    tmpReader.Close();

                    tmpReader = _DBManager.ExecuteReader("SELECT * FROM `" + TableName + "` WHERE `session_count` = " + (MissingSessions[i] + cnt));

                    int[] afterArray = new int[tmpReader.VisibleFieldCount];

                    while (tmpReader.Read())
                    {
                        for (int j = 0; j < tmpReader.VisibleFieldCount; j++)
                        {
                            afterArray[j] = int.Parse(tmpReader[Columns[j].ToString()].ToString());
                        }
                    }
                    tmpReader.Close();

                    for (int j = 1; j <= cnt; j++)
                    {
                        string valuesString = "";

                        for (int k = 0; k < columnCount; k++)
                        {
                            // Each column is linearly interpolated between the rows around the gap
                            // and floored. For a three-session gap between values 10 and 20, the
                            // step is 2.5 and the values are 12, 15 and 17. session_count is one
                            // of the columns, so it comes out as the missing numbers themselves.
                            valuesString = valuesString + ", " + (beforeArray[k] + (int)Math.Floor(j * ((double)(afterArray[k] - beforeArray[k]) / (double)(cnt + 1))));
                        }

                        valuesString = valuesString.Substring(2);
                        _DBManager.ExecuteNonQuery("INSERT INTO `" + TableName + "`(" + columnsString + ") SELECT " + valuesString);
                    }

                    i = i + cnt;
                }
            }
        }

        #endregion

        #region Private methods


        private int RowsAffected(OleDbDataReader dataReader)
        {
            int RowsAffected = 0;
            while (dataReader.Read())
                RowsAffected++;

            return RowsAffected;
        }

        private static string EscapeSqlText(string value)
        {
            // Single quotes are doubled so the text stays inside a SQL string literal. Null passes
            // through.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string SqlColumnName(string name)
        {
            // Names holding quoting characters are rejected, because they are wrapped in backticks
            // or brackets.
            if (name == null || name.IndexOfAny(new char[] { '`', '[', ']' }) >= 0)
            {
                throw new FormatException("Invalid column name: " + name);
            }
            return name;
        }

        private static string SqlNumber(string value)
        {
            double number;
            // The value must parse as a finite invariant-culture number. The trimmed original text
            // is returned, so "1e3" is inserted as written.
            if (value == null || !double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) || double.IsNaN(number) || double.IsInfinity(number))
            {
                throw new FormatException("Invalid numeric value: " + value);
            }
            return value.Trim();
        }

        private static string SqlDateText(string value)
        {
            // A '#' would end the Access date literal early, so it is rejected.
            if (value == null || value.IndexOf('#') >= 0)
            {
                throw new FormatException("Invalid date value: " + value);
            }
            return value;
        }

        private void PrepareDataCorrectionValues(JALDANIXCalculationType calc, int LogVersion)
        {
            string s = "";
            if (calc == JALDANIXCalculationType.JALDANIXMax4)
            {
                if (LogVersion == 4)
                {
                    s = "V4";
                }
                else if (LogVersion == 5)
                {
                    s = "V41";
                }
                else if (LogVersion == 6)
                {
                    s = "VSTR";
                }
            }
            else
            {
                // A default of 0 is supplied only for the unprefixed key. JALDANIXMax4 versions
                // must define their own MinimumSamplesBeforeFiltering.
                if (!Settings.ContainsKey("MinimumSamplesBeforeFiltering"))
                {
                    Settings.Add("MinimumSamplesBeforeFiltering", 0);
                }
            }

            // Settings keys are looked up with the version prefix, or with no prefix for other
            // calculation types. A missing key unboxes null and throws, so every prefixed key must
            // be present.
            DataCorrection.RemoveTopPercentage = (int)Settings[s + "RemoveTopPercentage"];
            DataCorrection.RemoveBottomPercentage = (int)Settings[s + "RemoveBottomPercentage"];
            DataCorrection.RemoveMinimumTopValues = (int)Settings[s + "RemoveMinimumTopValues"];
            DataCorrection.RemoveMinimumBottomValues = (int)Settings[s + "RemoveMinimumBottomValues"];
            DataCorrection.RemoveTopThreshold = (int)Settings[s + "RemoveTopThreshold"];
            DataCorrection.RemoveBottomThreshold = (int)Settings[s + "RemoveBottomThreshold"];
            DataCorrection.MinimumSamplesBeforeFiltering = (int)Settings[s + "MinimumSamplesBeforeFiltering"];
            DataCorrection.SpikeThreshold = (int)Settings[s + "SpikeThreshold"];
        }

        private void ClearTemporaryTable(string LogTableName)
        {
            if (_DBManager.TableExists(LogTableName))
            {
                _DBManager.ExecuteNonQuery("DROP TABLE `" + LogTableName + "`");
            }
        }

        private void CreateCalculatedTable(string LogTableName)
        {
            string SQL_Insert_Columns = "";
            SQL_Insert_Columns += ", `VSIIndex_min` INT";
            SQL_Insert_Columns += ", `VSIIndex_avg` INT";
            SQL_Insert_Columns += ", `VSIIndex_max` INT";
            SQL_Insert_Columns += ", `session_samples` INT";
            SQL_Insert_Columns += ", `VSIIndex_Calculation` INT";
            SQL_Insert_Columns += ", `vsi_samples` INT";

            ArrayList CalculationColumns = CreateCalculationColumns(LogTableName);

            foreach (string column in CalculationColumns)
            {
                SQL_Insert_Columns = SQL_Insert_Columns + ", `" + column + "_min` INT";
                SQL_Insert_Columns = SQL_Insert_Columns + ", `" + column + "_avg` INT";
                SQL_Insert_Columns = SQL_Insert_Columns + ", `" + column + "_max` INT";
            }



            _DBManager.ExecuteNonQuery("CREATE TABLE `" + LogTableName + "`(`session_count` INT" + SQL_Insert_Columns + ")");
            AddLogEntry("Created log table \"" + LogTableName + "\"", 2);
        }

        private ArrayList CreateCalculationColumns(string LogTableName)
        {
            ArrayList tmpColumns = new ArrayList();
            foreach (string column in _DBManager.GetColumnsForTable(LogTableName + "_RawData"))
            {
                if (column != "filename" &&
                    column != "ActiveSessions" &&
                    column != "session_count" &&
                    column != "log_time" &&
                    column != "computername" &&
                    column != "LoopNumber" &&
                    column != "CurrentSegment" &&
                    column != "SegmentsRun" &&
                    column != "username" && 
                    column != "GUID" && 
                    column != "total_response")
                {
                    tmpColumns.Add(column);
                }
            }
            return tmpColumns;
        }

        private void FillAvarageValues(string LogTableName)
        {
            string SelectColumns = "";
            string InsertColumns = "";
            InsertColumns += "`session_count`";
            SelectColumns += "`session_count`";
            InsertColumns += ", `session_samples`";
            SelectColumns += ", COUNT(*) AS `session_samples`";

            ArrayList CalculationColumns = CreateCalculationColumns(LogTableName);

            foreach (string column in CalculationColumns)
            {
                InsertColumns = InsertColumns + ", `" + column + "_min`";
                InsertColumns = InsertColumns + ", `" + column + "_avg`";
                InsertColumns = InsertColumns + ", `" + column + "_max`";
                SelectColumns = SelectColumns + ", MIN(`" + column + "`) AS `" + column + "_min`";
                // Averages are rounded to whole numbers so they fit the INT columns.
                SelectColumns = SelectColumns + ", ROUND(AVG(`" + column + "`),0) AS `" + column + "_avg`";
                SelectColumns = SelectColumns + ", MAX(`" + column + "`) AS `" + column + "_max`";
            }

            AddLogEntry("Writing MIN,MAX and AVG values to \"" + LogTableName + "\"", 3);
            _DBManager.ExecuteNonQuery("INSERT INTO `" + LogTableName + "`(" + InsertColumns + ") SELECT " + SelectColumns + " FROM `" + LogTableName + "_RawData` GROUP BY `session_count`");
            AddLogEntry("Writing MIN,MAX and AVG values DONE...", 3);
        }

        private ArrayList GetAllSessionNumbers(string LogTableName)
        {
            ArrayList all = new ArrayList();

            OleDbDataReader tmpReader = _DBManager.ExecuteReader("SELECT DISTINCT(`session_count`) FROM `" + LogTableName + "_RawData`");
            while (tmpReader.Read())
            {
                all.Add((int)tmpReader["session_count"]);
            }

            tmpReader.Close();
            all.Sort();
            return all;
        }

        private Dictionary<String, JALDANIXDataMultiplier> PreLoadMultiplayers(int LogVersion, string LogTableName)
        {
            List<JALDANIXDataMultiplier> multipliers;
            switch (LogVersion)
            {
                case 6:
                    multipliers = ReadVSIMultipliers(JALDANIXMultipliersType.VSTR);
                    break;
				case 5:
                    multipliers = ReadVSIMultipliers(JALDANIXMultipliersType.v41);
                    break;
                case 4:
                    multipliers = ReadVSIMultipliers(JALDANIXMultipliersType.v4);
                    break;
                default:
                    multipliers = ReadVSIMultipliers(JALDANIXMultipliersType.v3);
                    break;
            }

            ArrayList CalculationColumns = CreateCalculationColumns(LogTableName);

            Dictionary<String, JALDANIXDataMultiplier> multipliersForMetrics = new Dictionary<String, JALDANIXDataMultiplier>();
            foreach (string column in CalculationColumns)
            {
                foreach (JALDANIXDataMultiplier tmpMultiplier in multipliers)
                {
                    if (tmpMultiplier.Name.ToLower() == column.ToLower() && !multipliersForMetrics.ContainsKey(column))
                    {
                        multipliersForMetrics.Add(column, tmpMultiplier);
                        break;
                    }
                }
            }
            return multipliersForMetrics;
        }

        private CalculatedSessionInfo GetSessionInfo(int SessionCount, string LogTableName, int LogVersion)
        {
            string Columns = "`session_count`,`log_time`";
            ArrayList CalculationColumns = CreateCalculationColumns(LogTableName);

            foreach (string column in CalculationColumns)
            {
                Columns = Columns + ",`" + column + "`";
            }

            Dictionary<String, JALDANIXDataMultiplier> multipliersForMetrics = PreLoadMultiplayers(LogVersion,LogTableName);

            CalculatedSessionInfo ci = new CalculatedSessionInfo();

            OleDbDataReader tmpReader = _DBManager.ExecuteReader("SELECT " + Columns + " FROM `" + LogTableName + "_RawData` WHERE (session_count  = " + SessionCount + ")");
            while (tmpReader.Read())
            {
                int Temp = 0;
                foreach (string column in CalculationColumns)
                {
                    JALDANIXDataMultiplier tmpMultiplier = null;
                    multipliersForMetrics.TryGetValue(column, out tmpMultiplier);
                    Temp += GetCalculatedValue((int)tmpReader[column], tmpMultiplier);
                }
                // A negative minimum marks it as not yet set, so the first value seeds it.
                if (ci.MinValue < 0)
                {
                    ci.MinValue = Temp;
                }
                ci.MinValue = Math.Min(ci.MinValue, Temp);
                ci.MaxValue = Math.Max(ci.MaxValue, Temp);
                ci.TotalValue += Temp;

                ci.CaclulatedValues.Add(Temp);

                // The earliest log time of the session is tracked here, and AnalyzeData uses it as
                // the test start.
                ci.min = ci.min.CompareTo((DateTime)tmpReader["log_time"]) > 0 ? (DateTime)tmpReader["log_time"] : ci.min;
            }
            tmpReader.Close();
            return ci;
        }

        private void CreateUtilityTables(string LogTableName_Calculated)
        {
            _DBManager.ExecuteNonQuery("CREATE TABLE `" + LogTableName_Calculated + "`(`session_count` INT, `TotalCalculation` INT)");
            AddLogEntry("Created log table \"" + LogTableName_Calculated + "\"", 2);
        }

        private int GetSessionMinSamples(JALDANIXCalculationType type, int LogVersion)
        {
            int SessionMinSamples = int.Parse(AllSettings["VSIMaxDynamicSamples"].ToString());
            if (JALDANIXCalculationType.JALDANIXMax4 == type)
            {
                switch (LogVersion)
                {
                    case 4:
                        SessionMinSamples = int.Parse(AllSettings["V4MinSamples"].ToString());
                        break;
                    case 5:
                        SessionMinSamples = int.Parse(AllSettings["V41MinSamples"].ToString());
                        break;
                    case 6:
                        SessionMinSamples = int.Parse(AllSettings["VSTRMinSamples"].ToString());
                        break;
                    default:
                        SessionMinSamples = int.Parse(AllSettings["VSIMaxDynamicSamples"].ToString());
                        break;
                }
            }
            return SessionMinSamples;
        }

        private Double GetProcentigeSamples(JALDANIXCalculationType type, int LogVersion)
        {
            Double SessionProcentige = 1;
            if (type == JALDANIXCalculationType.JALDANIXMax4)
            {
                switch (LogVersion)
                {
                    case 4:
                        SessionProcentige = (int.Parse(AllSettings["V4ProcentigeSamples"].ToString()) / 100.0);
                        break;
                    case 5:
                        SessionProcentige = (int.Parse(AllSettings["V41ProcentigeSamples"].ToString()) / 100.0);
                        break;
                    case 6:
                        SessionProcentige = (int.Parse(AllSettings["VSTRProcentigeSamples"].ToString()) / 100.0);
                        break;
                    default:
                        SessionProcentige = (int.Parse(AllSettings["V41ProcentigeSamples"].ToString()) / 100.0);
                        break;
                }
            }
            return SessionProcentige;
        }

        private ArrayList GetSamplesToCountStandart(JALDANIXCalculationType calc, ArrayList SessionCountList, Double procent, int i, Hashtable SessionValues, int samples)
        {
            int countToSession = samples;
            ArrayList values = new ArrayList();
            if (calc == JALDANIXCalculationType.JALDANIXMax4)
            {
                // For JALDANIXMax4 the sample target grows with the session number. With samples
                // 5, session number 40 and 10 %, the target is 5 + round(4.0) = 9 samples.
                countToSession = samples + (int)Math.Round((int)SessionCountList[i] * procent);
            }
            if (calc != JALDANIXCalculationType.JALDANIXMax4)
            {
                // Other calculation types walk forward from list position i to position
                // countToSession, inclusive, or to the end of a shorter list. They gather every
                // value of each of those sessions.
                for (int session = i; session <= countToSession && session < SessionCountList.Count; session++)
                {
                    ArrayList tempValues = ((CalculatedSessionInfo)SessionValues[SessionCountList[session]]).CaclulatedValues;
                    foreach (int TempValue in tempValues)
                    {
                        values.Add(TempValue);
                    }
                }
            }
            else
            {
                int cnt = 0;
                // JALDANIXMax4 walks backwards from session i toward earlier sessions. It stops as
                // soon as countToSession values are collected or the first session has been used.
                for (int session = i; !(cnt >= countToSession || session < 0); session--)
                {
                    ArrayList tempValues = ((CalculatedSessionInfo)SessionValues[SessionCountList[session]]).CaclulatedValues;
                    // The left side is the loop's list position and the right side is a session
                    // number taken from the list.
                    if (session == (int)SessionCountList[SessionCountList.Count - 1])
                    {
                        // In this branch the session's values are read from the start.
                        for (int i2 = 0; cnt < countToSession && i2 < tempValues.Count; i2++)
                        {
                            values.Add((int)tempValues[i2]);
                            cnt++;
                        }
                    }
                    else
                    {
                        // In this branch each session is read from its last value backwards.
                        for (int i2 = tempValues.Count - 1; cnt < countToSession && !(i2 < 0); i2--)
                        {
                            values.Add((int)tempValues[i2]);
                            cnt++;
                        }
                    }
                }
            }
            return values;
        }

        private ArrayList GetSamplesToCountTime(int timeBefore, int session, string LogTableName, int LogVersion)
        {
            Dictionary<String, JALDANIXDataMultiplier> multipliersForMetrics = PreLoadMultiplayers(LogVersion, LogTableName);

            string Columns = "`session_count`,`log_time`";
            ArrayList CalculationColumns = CreateCalculationColumns(LogTableName);

            foreach (string column in CalculationColumns)
            {
                Columns = Columns + ",`" + column + "`";
            }

            // The cast requires the session to exist in the raw data. An absent session gives no
            // row and the cast fails.
            DateTime minDate = (DateTime)_DBManager.ExecuteScalar("SELECT MIN([log_time]) FROM [" + LogTableName + "_RawData] WHERE ([session_count]  = " + session + ") GROUP BY [session_count]");
            ArrayList values = new ArrayList();

            System.Globalization.CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The date is written into the SQL text through the current culture. Switching to
            // en-US fixes its month and day order for the # literal.
            System.Threading.Thread.CurrentThread.CurrentCulture =  new System.Globalization.CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            // This selects rows logged from timeBefore seconds before the session's first
            // timestamp up to that timestamp itself. DATEDIFF('s', log_time, minDate) is minDate
            // minus log_time in seconds, so 0 is the first row and 30 is 30 s earlier.
            OleDbDataReader tmpReader = _DBManager.ExecuteReader("SELECT " + Columns + " FROM `" + LogTableName + "_RawData` WHERE (DATEDIFF ('s',log_time, #" + minDate + "#) <= " + timeBefore + " AND DATEDIFF ('s',log_time, #" + minDate + "#) >= 0)");            
            // The culture is restored right after the query is built, before any value is read.
            // CurrentUICulture is set to the saved CurrentCulture, not to its own earlier value.
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;

            while (tmpReader.Read())
            {
                int TempValue = 0;
                foreach (string column in CalculationColumns)
                {
                    JALDANIXDataMultiplier tmpMultiplier = null;
                    multipliersForMetrics.TryGetValue(column, out tmpMultiplier);
                    TempValue += GetCalculatedValue((int)tmpReader[column], tmpMultiplier);
                }
                values.Add(TempValue);
            }
            tmpReader.Close();

            return values;
        }

        public void AnalyzeData(JALDANIXLogEntry LogEntry, bool automation, JALDANIXCalculationType calc, int BaseLineCustomTableId)
        {
            try
            {
                PrepareDataCorrectionValues(calc, LogEntry.LogVersion);
                AddLogEntry("Analyzing data for " + LogEntry.Name, 1);

                int LogVersion = LogEntry.LogVersion;
                string LogTableName = _DBManager.GetTemporaryTableName(LogEntry);
                // The order matters. The old tables are dropped and rebuilt, and FillAvarageValues
                // inserts one row per session, because the UPDATE statements further down only
                // change rows that already exist.
                ClearTemporaryTable(LogTableName);
                string LogTableName_Calculated = _DBManager.GetTemporaryTableName(LogEntry) + "_Calculated";
                ClearTemporaryTable(LogTableName_Calculated);
                CreateCalculatedTable(LogTableName);
                CreateUtilityTables(LogTableName_Calculated);
                FillAvarageValues(LogTableName);

                ArrayList allSessions = GetAllSessionNumbers(LogTableName);

                Hashtable SessionValues = new Hashtable();

               

                // Get Test Start time from log files
                DateTime minDateTime = DateTime.Now;

                foreach (int session in allSessions) 
                {
                    //iterate through the values and correct values for the spikes

                    CalculatedSessionInfo ci = GetSessionInfo(session, LogTableName, LogVersion);

                    SessionValues.Add(session, ci);

                    minDateTime = minDateTime.CompareTo(ci.min) > 0 ? ci.min : minDateTime;

                    ArrayList values = ci.CaclulatedValues;
                    values.Sort();

                    
                    // The list is sorted ascending, so each value is compared with its next lower
                    // neighbour. A value is dropped as a spike when dividing it by
                    // SpikeThreshold/100 still leaves it above that neighbour. With SpikeThreshold
                    // 200, a 900 following a 400 gives 900 / 2 = 450 > 400 and is dropped, while
                    // an 800 gives 400 and stays.
                    for (int i = 1; i < values.Count; i++)
                    {
                        if ((int)values[i] / (DataCorrection.SpikeThreshold / 100.0) > (int)values[i - 1])
                        {
                            // The total is reduced by every dropped spike, so the average below is
                            // taken over the kept values only.
                            ci.TotalValue -= (int)values[i];
                            values.RemoveAt(i);
                            // Stepping back after RemoveAt makes the next value be compared with
                            // the same lower neighbour. Without it, the element that slid into
                            // slot i would be skipped.
                            i--;
                            // After a removal the largest value still in the list becomes the
                            // session maximum. Because the list is sorted, that is always its last
                            // element.
                            ci.MaxValue = (int) values[values.Count - 1];
                        }
                    }

                    foreach (int value in ci.CaclulatedValues)
                    {
                        // One row per sample value is written, after spike removal has been
                        // applied to the list.
                        _DBManager.ExecuteNonQuery("INSERT INTO `" + LogTableName_Calculated + "` (`session_count`,`TotalCalculation`) VALUES('" + session + "', '" + value + "')");  
                    }

                    int caluclatedAverage = 0;
                    if (values.Count > 0)
                    {
                        // The average divides the spike-corrected total by the kept count and
                        // rounds half away from zero. A total of 2505 over 10 values gives 250.5,
                        // stored as 251.
                        caluclatedAverage = Convert.ToInt32(Math.Round(Convert.ToDouble(ci.TotalValue) / Convert.ToDouble(values.Count), System.MidpointRounding.AwayFromZero));
                    }

                    _DBManager.ExecuteNonQuery("UPDATE `" + LogTableName + "` SET `VSIIndex_min` = " + ci.MinValue + ", `VSIIndex_avg` = " + caluclatedAverage + ", `VSIIndex_max` = " + ci.MaxValue + " WHERE (`session_count` = " + session + ")");
                }


                int SessionMinSamples = GetSessionMinSamples(calc, LogVersion);
                double SessionProcentige = GetProcentigeSamples(calc, LogVersion);

                for (int i = 0; i < allSessions.Count; i++)
                {
                    AddLogEntry("Processing session_count " + allSessions[i], 3);
                    int samples = 0;
                    int totalCalculation = 0;

                    ArrayList values; 
                    // Time windows replace the sample-count windows only when switched on in
                    // settings and only for log versions 5 and 4. Every other version always uses
                    // the sample-count window.
                    if(int.Parse(AllSettings["V41TimeCalculation"].ToString()) == 1 && LogVersion == 5)
                    {
                        values = GetSamplesToCountTime(int.Parse(AllSettings["V41TimeForCalculation"].ToString()), (int)allSessions[i], LogTableName, LogVersion);
                    }
                    else if (int.Parse(AllSettings["V4TimeCalculation"].ToString()) == 1 && LogVersion == 4)
                    {
                        values = GetSamplesToCountTime(int.Parse(AllSettings["V4TimeForCalculation"].ToString()), (int)allSessions[i], LogTableName, LogVersion);
                    }
                    else
                    {
                        values = GetSamplesToCountStandart(calc, allSessions, SessionProcentige, i, SessionValues, SessionMinSamples);
                    }


                    if (values.Count > 0)
                    {
                        // Trimming only happens when the window holds more values than
                        // MinimumSamplesBeforeFiltering. Smaller windows are averaged unfiltered.
                        if (values.Count > DataCorrection.MinimumSamplesBeforeFiltering)
                        {

                            //Get Absolute Top and Bottom values 
                            double Top = Math.Round(values.Count * (Convert.ToDouble(DataCorrection.RemoveTopPercentage) / 100.0), MidpointRounding.AwayFromZero);
                            Top = Math.Max((double)DataCorrection.RemoveMinimumTopValues, Top);
                            // The bottom cut uses the same rule with the bottom percentage and
                            // minimum. At 0 % with a minimum of 1, exactly one value is cut.
                            double Bottom = Math.Round(values.Count * (Convert.ToDouble(DataCorrection.RemoveBottomPercentage) / 100.0), MidpointRounding.AwayFromZero);
                            Bottom = Math.Max((double)DataCorrection.RemoveMinimumBottomValues, Bottom);

                            // calculate the true percentages after min and max
                            Double rTop = (100.0 / (Double)values.Count) * Top;
                            Double rBottom = (100.0 / (Double)values.Count) * Bottom;

                            bool applyTopThreshold = true;
                            bool applyBottomThreshold = true;

                            AddLogEntry("session_count " + allSessions[i] + ": Array values before data correction = " + values.Count.ToString(), 4);
                            AddLogEntry("session_count " + allSessions[i] + ": Absolute top values = " + Top.ToString() + ", percentage is " + rTop.ToString(), 4);
                            AddLogEntry("session_count " + allSessions[i] + ": Absolute bottom values = " + Bottom.ToString() + ", percentage is " + rBottom.ToString(), 4);
                            
                            values.Sort();

                            if (applyTopThreshold)
                            {
                                // This removes the Top highest values from the end of the sorted
                                // list. With 50 values and Top 3, k runs 49, 48, 47, and each
                                // index is still valid after the removal above it. The last index
                                // is taken before the loop, as the list shrinks inside it.
                                int lastTop = values.Count - 1 - (Convert.ToInt32(Top) - 1);
                                for (int k = values.Count - 1; k >= lastTop; k--)
                                {
                                    AddLogEntry("session_count " + allSessions[i] + ": Stripping top value " + values[k].ToString(), 4);
                                    values.RemoveAt(k);
                                }
                            }

                            if (applyBottomThreshold)
                            {
                                // This removes the Bottom lowest values from index Bottom-1 down
                                // to 0. Going downwards keeps the remaining indices valid.
                                for (int k = Convert.ToInt32(Bottom) - 1; k >= 0; k--)
                                {
                                    AddLogEntry("session_count " + allSessions[i] + ": Stripping bottom value " + values[k].ToString(), 4);
                                    values.RemoveAt(k);
                                }
                            }
                            AddLogEntry("session_count " + allSessions[i] + ": Array values after data correction = " + values.Count.ToString(), 4);
                        }

                        foreach (int value in values)
                        {
                            totalCalculation += value;
                            samples++;
                        }
                        AddLogEntry("session_count " + allSessions[i] + ": Total average = " + totalCalculation.ToString() + ", divide by " + samples.ToString(), 3);
                    }

                    int VSIIndex_Calculation = 0;
                    if (samples > 0)
                    {
                        // Integer division truncates the average. 1999 over 2 samples gives 999.
                        VSIIndex_Calculation = totalCalculation / samples;
                        AddLogEntry("session_count " + allSessions[i] + ": Calculated average = " + VSIIndex_Calculation.ToString(), 3);

                        // Only a positive average is written. Sessions that give 0 keep a NULL
                        // VSIIndex_Calculation, and the NOT NULL filter in GetMaxSessions and
                        // the empty-value checks in the baseline readers rely on that.
                        if (VSIIndex_Calculation > 0)
                        {
                            _DBManager.ExecuteNonQuery("UPDATE `" + LogTableName + "` SET `VSIIndex_Calculation` = " + VSIIndex_Calculation + ",`vsi_samples` = " + samples + " WHERE (`session_count` = " + allSessions[i].ToString() + ")");
                        }
                    }
                    AddLogEntry("Done processing session_count " + allSessions[i], 3);
                }

                JALDANIXMaxDynamicValue RetVal = new JALDANIXMaxDynamicValue();
                if (calc == JALDANIXCalculationType.JALDANIXMax4)
                {
                    if (LogEntry.LogVersion == 4)
                    {
                        // In the entire-test branch, the remove-bottom setting fills both the top
                        // and the bottom arguments.
                        if((int)AllSettings["V4SkipBasephase"] != 1)
                        {
                            RetVal = GetDynamicVSIMaxValue(LogEntry, (int)AllSettings["V4BaseLineSessions"], (int)AllSettings["V4RemoveTopBaseLineValues"], (int)AllSettings["V4RemoveBottomBaseLineValues"], (int)AllSettings["V4Multiplayer"], (int)AllSettings["V4Tolerance"]);
                        }
                        else
                        {
                            RetVal = GetDynamicVSIMaxValue(LogEntry, (int)AllSettings["V4BaseLineSessionsEntireTest"], (int)AllSettings["V4RemoveBottomBaseLineValuesEntireTest"], (int)AllSettings["V4RemoveBottomBaseLineValuesEntireTest"], (int)AllSettings["V4Multiplayer"], (int)AllSettings["V4Tolerance"]);
                        }
                    }
                    else if (LogEntry.LogVersion == 5)
                    {
                        if ((int)AllSettings["V41SkipBasephase"] != 1)
                        {
                            RetVal = GetDynamicVSIMaxValue(LogEntry, (int)AllSettings["V41BaseLineSessions"], (int)AllSettings["V41RemoveTopBaseLineValues"], (int)AllSettings["V41RemoveBottomBaseLineValues"], (int)AllSettings["V41Multiplayer"], (int)AllSettings["V41Tolerance"]);
                        }
                        else
                        {
                            RetVal = GetDynamicVSIMaxValue(LogEntry, (int)AllSettings["V41BaseLineSessionsEntireTest"], (int)AllSettings["V41RemoveBottomBaseLineValuesEntireTest"], (int)AllSettings["V41RemoveBottomBaseLineValuesEntireTest"], (int)AllSettings["V41Multiplayer"], (int)AllSettings["V41Tolerance"]);
                        }
                    }
                    else if (LogEntry.LogVersion == 6)
                    {
                        if ((int)AllSettings["VSTRSkipBasephase"] != 1)
                        {
                            RetVal = GetDynamicVSIMaxValue(LogEntry, (int)AllSettings["VSTRBaseLineSessions"], (int)AllSettings["VSTRRemoveTopBaseLineValues"], (int)AllSettings["VSTRRemoveBottomBaseLineValues"], (int)AllSettings["VSTRMultiplayer"], (int)AllSettings["VSTRTolerance"]);
                        }
                        else
                        {
                            RetVal = GetDynamicVSIMaxValue(LogEntry, (int)AllSettings["VSTRBaseLineSessionsEntireTest"], (int)AllSettings["VSTRRemoveBottomBaseLineValuesEntireTest"], (int)AllSettings["VSTRRemoveBottomBaseLineValuesEntireTest"], (int)AllSettings["VSTRMultiplayer"], (int)AllSettings["VSTRTolerance"]);

                        }
                    } 
                } 
                else 
                {
                    RetVal = GetDynamicVSIMaxValue(LogEntry, (int)AllSettings["VSIMaxDynamicSamples"], 0, 0, (int)AllSettings["VSIMaxDynamicMultiply"], (int)AllSettings["VSIMaxDynamicAbsolute"]);
                }

                JALDANIXMax JALDANIXMaxValue;
                JALDANIXMaxValue = new JALDANIXMax();
                // The saturation search uses the dynamic threshold, so it must run after the
                // baseline has been computed.
                JALDANIXMaxValue = GetVSIMax(LogEntry, RetVal.CalculatedValue, (int)AllSettings["VSImaxExceedCount"]);

                string ActiveSessionDir = "_ActiveSessionsRunning";
                string ActiveSessionFileName = "ActiveSession.log";
                string LaunchedSessionDir = "_LaunchedSessions";
                string LaunchedSessionFileName = "LaunchedSession.log";
                if (LogEntry.LogVersion == 4)
                {
                    ActiveSessionDir = "Monitor";
                    ActiveSessionFileName = "ActiveSessions.log";
                    LaunchedSessionDir = "Monitor";
                    LaunchedSessionFileName = "LaunchedSessions.log";
                }

                string tmp = "0";
                int LaunchedSessions = 0, ActiveSessions = 0;

                if (LogEntry.SessionMonitor)
                {
                    if (File.Exists(LogEntry.Path + Path.DirectorySeparatorChar + ActiveSessionDir + Path.DirectorySeparatorChar + ActiveSessionFileName))
                    {
                        tmp = File.ReadAllText(LogEntry.Path + Path.DirectorySeparatorChar + ActiveSessionDir + Path.DirectorySeparatorChar + ActiveSessionFileName);
                    }

                    // With SessionMonitor set, both counts come from one-number text files. A
                    // missing launched-sessions file reuses the active count that was just read,
                    // and a missing active file parses "0".
                    ActiveSessions = int.Parse(tmp);


                    if (File.Exists(LogEntry.Path + Path.DirectorySeparatorChar + LaunchedSessionDir + Path.DirectorySeparatorChar + LaunchedSessionFileName))
                    {
                        tmp = File.ReadAllText(LogEntry.Path + Path.DirectorySeparatorChar + LaunchedSessionDir + Path.DirectorySeparatorChar + LaunchedSessionFileName);
                    }

                    LaunchedSessions = int.Parse(tmp);
                }

                int LogEntriesCount = (int)_DBManager.ExecuteScalar("SELECT COUNT(*) FROM LogsSummary WHERE (TestName = '" + EscapeSqlText(LogEntry.Name) + "')");
                if (LogEntriesCount > 0)
                {
                    // Deleting first keeps a single summary row per test name.
                    _DBManager.ExecuteNonQuery("DELETE FROM LogsSummary WHERE (TestName = '" + EscapeSqlText(LogEntry.Name) + "')");
                }

                System.Globalization.CultureInfo tmpCultureInfo = System.Globalization.CultureInfo.CurrentCulture;
                // The culture is fixed while the command is built and restored afterwards. The
                // dates are formatted with an explicit pattern.
                Application.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-gb");
                string insertLogsSummarycommand =
                    "INSERT INTO `LogsSummary` (`TestName`,`DateTime`,`BaseLine`,`VSIMax`,`Uncorrected`,`VSIMaxDynamic`, `LaunchedSeesions`, `ActiveSessions`, `VSIMaxReached`, `VSIMaxReachedBool`) VALUES('"
                    + EscapeSqlText(LogEntry.Name) + "',#" + minDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "#," + RetVal.BaselineValue.ToString() + "," +
                    (JALDANIXMaxValue.Sessions > 0 ? JALDANIXMaxValue.Sessions - JALDANIXMaxValue.Correction : 0).ToString() + "," + JALDANIXMaxValue.Sessions.ToString() + "," +
                    RetVal.CalculatedValue.ToString() + ", " + LaunchedSessions.ToString() + "," + ActiveSessions.ToString() + ", #" + JALDANIXMaxValue.VSIMaxReached.ToString("yyyy-MM-dd HH:mm:ss") + "#, " + (JALDANIXMaxValue.Reached ? "1" : "0") + " )";
                _DBManager.ExecuteNonQuery(insertLogsSummarycommand);
                Application.CurrentCulture = tmpCultureInfo;

                AddLogEntry("Done analyzing data for " + LogEntry.Name, 1);
            }
            catch (Exception exceptionFile)
            {
                System.Windows.Forms.MessageBox.Show(exceptionFile.Message + "\n\n" + exceptionFile.StackTrace);
            }
        }

        public void CombineData(List<JALDANIXLogEntry> LogEntries, bool automation, JALDANIXCalculationType calc, int BaseLineCustomTableId)
        {
            try
            {
                JALDANIXLogEntry tmpLogEntry = new JALDANIXLogEntry("TableCombine", "TableCombine");

                AddLogEntry(tmpLogEntry);

                string LogTableName = _DBManager.GetTemporaryTableName(tmpLogEntry);
                
                if (_DBManager.TableExists(LogTableName))
                {
                    _DBManager.ExecuteNonQuery("DROP TABLE `" + LogTableName + "`");
                }

                if (_DBManager.TableExists(LogTableName + "_Temp"))
                {
                    _DBManager.ExecuteNonQuery("DROP TABLE `" + LogTableName + "_Temp`");
                }

                string SQL_Insert_Columns = "";

                ArrayList tmpColumns = new ArrayList();
                // The column set comes from the first entry only, and every other entry must have
                // those same columns.
                foreach (string column in _DBManager.GetColumnsForTable(_DBManager.GetTemporaryTableName(LogEntries[0])))
                {
                    if (column != "filename" &&
                        column != "ActiveSessions" &&
                        column != "session_count" &&
                        column != "log_time" &&
                        column != "computername" &&
                        column != "LoopNumber" &&
                        column != "CurrentSegment" &&
                        column != "SegmentsRun" &&
                        column != "username" &&
                        column != "total_response")
                    {
                        tmpColumns.Add(column);
                        SQL_Insert_Columns = SQL_Insert_Columns + ", `" + column + "` INT";
                    }
                }

                _DBManager.ExecuteNonQuery("CREATE TABLE `" + LogTableName + "`(`session_count` INT" + SQL_Insert_Columns + ")");
                _DBManager.ExecuteNonQuery("CREATE TABLE `" + LogTableName + "_Temp`(`session_count` INT" + SQL_Insert_Columns + ")");
                AddLogEntry("Created log table \"" + LogTableName + "\"", 2);
                CreateEmptyFilesTable(tmpLogEntry);
                CreateEmptyMappingTable(tmpLogEntry);

                string SelectColumns = "";
                string InsertColumns = "";
                InsertColumns += "`session_count`";
                SelectColumns += "ROUND(AVG(`session_count`),0) AS `session_count`";

                foreach (string column in tmpColumns)
                {
                    InsertColumns = InsertColumns + ", `" + column + "`";
                    SelectColumns = SelectColumns + ", ROUND(AVG(`" + column + "`),0) AS `" + column + "`";
                }

                AddLogEntry("Writing MIN,MAX and AVG values to \"" + LogTableName + "\"", 3);
                for (int i = 0; i < LogEntries.Count; i++)
                {
                    // Each test is first averaged per session into _Temp. The combined table then
                    // averages those rows per session again, so every test weighs equally at each
                    // session.
                    _DBManager.ExecuteNonQuery("INSERT INTO `" + LogTableName + "_Temp`(" + InsertColumns + ") SELECT " + SelectColumns + " FROM `" + _DBManager.GetTemporaryTableName(LogEntries[i]) + "` GROUP BY `session_count`");
                }
                _DBManager.ExecuteNonQuery("INSERT INTO `" + LogTableName + "`(" + InsertColumns + ") SELECT " + SelectColumns + " FROM `" + LogTableName + "_Temp` GROUP BY `session_count`");
                AddLogEntry("Writing MIN,MAX and AVG values DONE...", 3);
                AddLogEntry("Done analyzing data for " + tmpLogEntry.Name, 1);
            }
            catch (Exception exceptionFile)
            {
                System.Windows.Forms.MessageBox.Show(exceptionFile.Message + "\n\n" + exceptionFile.StackTrace);
            }
        }

        private int GetCalculatedValue(int RawResponse, JALDANIXDataMultiplier Multiplier)
        {
            bool hasMultiplier = (Multiplier != null) ? true : false;

            int CalculatedValue = 0;

            // A positive multiplier scales the raw value, rounded half to even: 400 × 0.15 gives
            // 60. A zero multiplier excludes the metric. No multiplier, or a negative one, keeps
            // the raw value.
            if (hasMultiplier && Multiplier.Value > 0)
            {
                CalculatedValue = (int)Math.Round(RawResponse * Multiplier.Value, MidpointRounding.ToEven);
            }
            else if (hasMultiplier && Multiplier.Value == 0)
            {
                CalculatedValue = 0;
            }
            else
            {
                CalculatedValue = RawResponse;
            }

            return CalculatedValue;
        }

        #endregion

        #region Multipliers

        public List<JALDANIXDataMultiplier> ReadVSIMultipliers(JALDANIXMultipliersType MultipliersType)
        {
            List<JALDANIXDataMultiplier> retVal = new List<JALDANIXDataMultiplier>();

            // Standard multipliers are used for the Express license and whenever custom
            // multipliers are switched off.
            if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Express || !UseCustomMultipliers)
            {
                AddLogEntry("Express version found, using standard multipliers", 4);
                retVal = GetStandardMultipliers(MultipliersType);
            }
            else
            {
                retVal = JALDANIXMultiplayerData.Multiplayers.GetMultipliersByType(MultipliersType);
            }

            foreach (JALDANIXDataMultiplier multi in retVal)
            {
                AddLogEntry("Using multiplier: " + multi.Name + " " + multi.Value.ToString(),3);
            }

            return retVal;
        }

        public List<JALDANIXDataMultiplier> GetStandardMultipliers(JALDANIXMultipliersType MultipliersType)
        {
            List<JALDANIXDataMultiplier> tmpMultipliers = new List<JALDANIXDataMultiplier>();

            if (MultipliersType == JALDANIXMultipliersType.v3)
            {
                tmpMultipliers.Add(new JALDANIXDataMultiplier("NFP", 4));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("NSLD", 0.5));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("FCDL", 0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("FCTL", 0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("WFO", 1.25));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("WSLD", 0.15));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("ZHC", 0.175));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("ZNC", 6));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("FCTS", 0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("FCDS", 0));
            }
            else if (MultipliersType == JALDANIXMultipliersType.v4)
            {
                tmpMultipliers.Add(new JALDANIXDataMultiplier("NFP", 4));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("NSLD", 0.5));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("FCDL", 0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("FCTL", 0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("WFO", 1.25));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("WSLD", 0.15));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("ZHC", 0.175));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("ZNC", 6));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("FCTS", 0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("FCDS", 0));
            }
            else if (MultipliersType == JALDANIXMultipliersType.v41)
            {
                tmpMultipliers.Add(new JALDANIXDataMultiplier("NFP", 0.0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("NFO", 0.75));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("NSLD", 0.2));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("FCDL", 0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("ZHC", 0.125));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("ZLC", 0.2));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("CPU", 0.75));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("IO", 0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("UMEM", 0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("FCTL", 0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("FCTS", 0));
            }
            else if (MultipliersType == JALDANIXMultipliersType.VSTR)
            {
                tmpMultipliers.Add(new JALDANIXDataMultiplier("FCTS", 0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("FCTL", 0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("NSLD", 0.2));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("NFO", 1));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("ZLC", 0.0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("CPU", 1));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("UMEM", 0.0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("7ZEX", 0.25));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("DD", 1.0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("4k100", 1));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("100k20", 4.0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("2MB10", 1));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("7ZCR", 0.5));
            }
            else if (MultipliersType == JALDANIXMultipliersType.Current)
            {
                tmpMultipliers.Add(new JALDANIXDataMultiplier("Find", 4));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("LOAD", 0.333));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("Notepad", 3.0));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("Print", 2));
                tmpMultipliers.Add(new JALDANIXDataMultiplier("Zip", 2));
            }

            return tmpMultipliers;
        }

        #endregion

        public void ClearLocalCache()
        {
        }

        private void AddLogEntry(string LogEntry, int LogEntryLevel)
        {
            // Only entries at or below LogLevel are written. With the default of 0, calls at
            // levels 1 to 4 write nothing.
            if (LogEntryLevel <= LogLevel)
            {
                StreamWriter fileWriter = new StreamWriter(System.Environment.ExpandEnvironmentVariables(_LocalCacheLocation) + Path.DirectorySeparatorChar + "JALDANIXDebug.log",true);
                fileWriter.WriteLine(string.Format("{0:yyyyMMdd HH:mm:ss} - {1}", DateTime.Now, LogEntry));
                fileWriter.Close();
            }
        }

        private void AddLogEntry(string LogEntry)
        {
            AddLogEntry(LogEntry, 4);
        }
        #region Methods

        public int ParseCustomDataLog(string Dataline, JALDANIXLogEntry LogEntry, int logVersion, string fileName, int id)
        {
            int RetVal = 0; // 0 = OK, -1 = Session Count not OK, -2 = Negative Value Found
            try
            {
                if (!String.IsNullOrEmpty(Dataline.Trim()))
                {
                    string TableName = _DBManager.GetTemporaryTableName(LogEntry) + "_CustomTable" + (id) + "_RawData";

                    string ColumnNames = "";
                    string VarList = "";
                    bool ValidData = false;

                    int TableId = _DBManager.AddLogEntry(LogEntry);
                    int SessionCount = 0;
                    double TotalResponse = 0;
                    string LogTime = "";
                    string UserName = "";
                    string ComputerName = "";
                    int i=0;
                    string[] tmpStr;
                    // The separator is chosen from the line itself: any comma means
                    // comma-separated with pairs from index 6, otherwise semicolons with pairs
                    // from 5.
                    if(System.Linq.Enumerable.Contains(Dataline, ','))
                    {
                        tmpStr = Dataline.Split(new char[] { ',' });
                        i = 6;
                    }
                    else
                    {
                        tmpStr = Dataline.Split(new char[] { ';' });
                        i = 5;
                    }
                    
                    if (tmpStr.Length >= i)
                    {
                        if (tmpStr.Length >= i + 1)
                        {
                            ValidData = true;
                            try
                            {
                                SessionCount = Convert.ToInt32(tmpStr[2]);
                                LogTime = tmpStr[0];
                                TotalResponse = Convert.ToDouble(tmpStr[1]);
                                UserName = tmpStr[3];
                                ComputerName = tmpStr[4];
                            }
                            catch
                            {
                                RetVal = -1;
                                ValidData = false;
                            }

                            for (int j = i; j < tmpStr.Length; j = j + 2)
                            {
                                if (tmpStr.Length >= j + 2)
                                {
                                    ColumnNames = ColumnNames + ",`" + SqlColumnName(tmpStr[j]) + "`";
                                    VarList = VarList + "," + SqlNumber(tmpStr[j + 1]);
                                }
                            }
                        }
                        else
                        {
                            ValidData = false;
                        }
                    }

                    if (ValidData)
                    {
                        _DBManager.ExecuteNonQuery("INSERT INTO `" + TableName + "` (`filename`,`session_count`,`log_time`,`computername`,`username`,`total_response`" + ColumnNames + ") VALUES('" + EscapeSqlText(fileName) + "'," + SessionCount + ",#" + SqlDateText(LogTime) + "#,'" + EscapeSqlText(ComputerName) + "','" + EscapeSqlText(UserName) + "'," + TotalResponse + VarList + ")");
                    }

                }
            }
            catch (Exception exceptionFile)
            {
                MessageBox.Show(exceptionFile.Message + "\n\n" + exceptionFile.StackTrace);
            }
            return RetVal;
        }


        #endregion
        #region DataBaseMethods
        public void CreateEmptyFilesTable(JALDANIXLogEntry DataLogEntry)
        {
            this._DBManager.CreateEmptyFilesTable(DataLogEntry);
        }

        public void CreateEmptyMappingTable(JALDANIXLogEntry DataLogEntry)
        {
            this._DBManager.CreateEmptyMappingTable(DataLogEntry);
        }

        public int AddLogEntry(JALDANIXLogEntry DataLogEntry)
        {
            return _DBManager.AddLogEntry(DataLogEntry);
        }

        public bool LogEntryExists(JALDANIXLogEntry DataLogEntry)
        {
            return _DBManager.LogEntryExists(DataLogEntry);
        }

        public void CreateTemporaryTableFromLogline(JALDANIXLogEntry DataLogEntry, string DataLine, int LogVersion)
        {
            _DBManager.CreateTemporaryTableFromLogline(DataLogEntry, DataLine, LogVersion);
        }

        public void CreateTemporaryTableFromString(JALDANIXLogEntry DataLogEntry, string[] ColumnNames, int LogVersion)
        {
            _DBManager.CreateTemporaryTableFromString(DataLogEntry, ColumnNames, LogVersion);
        }

        public void CreateTemporaryCustomTableFromLogline(JALDANIXLogEntry DataLogEntry, string DataLine, int LogVersion, int id)
        {
            _DBManager.CreateTemporaryCustomTableFromLogline(DataLogEntry, DataLine, LogVersion, id);
        }

        public void CreateTemporaryCustomTableFromString(JALDANIXLogEntry DataLogEntry, string[] columns, int LogVersion, int id)
        {
            _DBManager.CreateTemporaryCustomTableFromString(DataLogEntry, columns, LogVersion,id);
        }

        public void ClearLogEntryData(JALDANIXLogEntry LogEntry)
        {
            _DBManager.ClearLogEntryData(LogEntry);
        }

        public void ClearLogEntryData(string LogEntry)
        {
            _DBManager.ClearLogEntryData(LogEntry);
        }

        public int AddLogTableEntry(JALDANIXLogEntry DataLogEntry, string p)
        {
            return _DBManager.AddLogTableEntry(DataLogEntry, p);
        }

        public int GetLogBaseLineCustomTableId(JALDANIXLogEntry LogEntry)
        {
            return _DBManager.GetLogBaseLineCustomTableId(LogEntry);
        }

        public void AddEmptyFileEntry(JALDANIXLogEntry DataLogEntry, string p, int EmptyFileSessionCount)
        {
            _DBManager.AddEmptyFileEntry(DataLogEntry,p,EmptyFileSessionCount);
        }

        public string GetTemporaryTableName(JALDANIXLogEntry SelectedLog)
        {
            return _DBManager.GetTemporaryTableName(SelectedLog);
        }

        public int GetCustomTableID(JALDANIXLogEntry SelectedLog, string pathToFind)
        {
            return _DBManager.GetCustomTableID(SelectedLog, pathToFind);
        }

        public ArrayList GetColumnsForTable(string tableName)
        {
            return _DBManager.GetColumnsForTable(tableName);
        }
        #endregion



        private double median(ArrayList values)
        {
            double avg = 0;
            foreach (int value in values)
            {
                avg += value;
            }
            // This is the arithmetic mean, not a median. An empty list gives NaN.
            avg /= values.Count;
            return avg;
        }

        private double standartDeviantion(ArrayList values)
        {
            return standartDeviantion(values, median(values));
        }

        private double standartDeviantion(ArrayList values, double m)
        {
            double sd = 0;
            foreach (int value in values)
            {
                sd += (value - m) * (value - m);
            }
            // This is the population deviation, dividing by n rather than n - 1.
            sd /= values.Count;
            sd = Math.Sqrt(sd);
            return sd;
        }

        public void clearSelectedLogs()
        {
            _DBManager.clearSelectedLogs();
        }

        public System.Collections.Generic.List<JALDANIXLogEntry> GetLoadSelectedLogs()
        {
            System.Collections.Generic.List<JALDANIXLogEntry> SelectedLogsList = new System.Collections.Generic.List<JALDANIXLogEntry>();
            OleDbDataReader tmpReader = _DBManager.ExecuteReader("SELECT ID FROM SavedLogs");
            System.Collections.Generic.List<int> IDs = new System.Collections.Generic.List<int>();
            while (tmpReader.Read())
            {
                IDs.Add(int.Parse(tmpReader[0].ToString()));
            }
            tmpReader.Close();
            foreach (int ID in IDs)
            {
                string logName = _DBManager.ExecuteScalar("SELECT logname FROM SelectedLogs WHERE (id = " + ID.ToString() + ")").ToString();
                string logPath = _DBManager.ExecuteScalar("SELECT path FROM SelectedLogs WHERE (id = " + ID.ToString() + ")").ToString();
                SelectedLogsList.Add(new JALDANIXLogEntry(logName, logPath));
            }

            return SelectedLogsList;
        }

        public double getMetricBaseLineSkipBasephase(JALDANIXLogEntry LogEntry, int SampleCount, int RemoveBottomValues, string metric)
        {
            int NrOfSessionsString = GetTotalSessions(LogEntry);
            string lastSessionWhereString = "WHERE `session_count` <> " + GetTotalSessions(LogEntry);
            if (NrOfSessionsString == 1)
            {
                lastSessionWhereString = "";
            }

            string QueryString = "SELECT " + metric + " FROM `" + _DBManager.GetTemporaryTableName(LogEntry)+"_Rawdata` "  + lastSessionWhereString + " ORDER BY session_count ASC";
            OleDbDataReader tmpReader = _DBManager.ExecuteReader(QueryString);

            ArrayList sessionValues = new ArrayList();
            int sum = 0;
            int samples = 0;

            while (tmpReader.Read())
            {
                if (!String.IsNullOrEmpty(tmpReader[metric].ToString().Trim()))
                {
                    sessionValues.Add((int)tmpReader[metric]);
                }
            }
            tmpReader.Close();
            sessionValues.Sort();



            for (int i = 0; i < SampleCount - RemoveBottomValues && i < sessionValues.Count; i++)
            {
                sum += (int)sessionValues[i];
                samples++;
            }

            if (samples == 0)
            {
                throw new Exception(String.Format("Data Error: No data found in log entry: {0}", LogEntry.Name));

            }

            return ((double)sum / (double)samples);
        }

        public double getMetricBaseLineNoBasephase(JALDANIXLogEntry LogEntry, int SampleCount, int RemoveTopValues, int RemoveBottomValues, string metric)
        {
            string TableName = _DBManager.GetTemporaryTableName(LogEntry);
            string Query = "SELECT [" + metric + "] FROM [" + TableName + "_RawData]";
            OleDbDataReader tmpReader = _DBManager.ExecuteReader(Query);

            ArrayList sessionValues = new ArrayList();
            int sum = 0;
            int samples = 0;

            while (tmpReader.Read())
            {
                if (!String.IsNullOrEmpty(tmpReader[metric].ToString().Trim()))
                {
                    sessionValues.Add((int)tmpReader[metric]);
                }
            }
            tmpReader.Close();
            sessionValues.Sort();
            // The count is capped at the number of values first, so the top cut is taken from what
            // actually exists.
            SampleCount = Math.Min(sessionValues.Count, SampleCount);
            SampleCount -= RemoveTopValues;
            // This sums SampleCount - RemoveTopValues values, starting after the
            // RemoveBottomValues smallest. If so few values exist that everything would be
            // skipped, all of them are averaged instead.
            for (int i = RemoveBottomValues; i < SampleCount + RemoveBottomValues && i < sessionValues.Count; i++)
            {
                sum += (int)sessionValues[i];
                samples++;
            }

            if (sessionValues.Count <= RemoveBottomValues && samples == 0)
            {
                for (int i = 0; i < sessionValues.Count; i++)
                {
                    sum += (int)sessionValues[i];
                    samples++;
                }
            }

            if (samples == 0)
            {
                throw new Exception(String.Format("Data Error: No data found in log entry: {0}", LogEntry.Name));

            }

            return ((double)sum / (double)samples);
        }

        public JALDANIXDataMultiplier FindMultiplierForMetric(string metric, int logVersion)
        {
            List<JALDANIXDataMultiplier> multipliers = new List<JALDANIXDataMultiplier>();
            if (logVersion == 3 || logVersion >= 4)
            {
                if (logVersion == 6)
                {
                    multipliers = ReadVSIMultipliers(JALDANIXMultipliersType.VSTR);
                }
                else if (logVersion == 5)
                {
                    multipliers = ReadVSIMultipliers(JALDANIXMultipliersType.v41);
                }
                else if (logVersion == 4)
                {
                    multipliers = ReadVSIMultipliers(JALDANIXMultipliersType.v4);
                }
                else if (logVersion == 3)
                {
                    multipliers = ReadVSIMultipliers(JALDANIXMultipliersType.v3);
                }
            }
                JALDANIXDataMultiplier multiplier = multipliers.Find(x => x.Name.Equals(metric));
            return multiplier;
        }

    }

}
