using System;
using System.Collections;
using System.IO;
using System.Linq;
using Login.Libraries.Library;
using Xunit;

namespace Analyzer.Tests
{
    public class AnalyzerRuleTests : AnalyzerTestBase
    {
        /// <summary>
        /// The cache as the database manager makes it: the database file, its tables and columns,
        /// and each log entry numbered in turn, its table named after its number.
        /// </summary>
        [Fact]
        public void CacheDatabaseIsCreatedAndLogEntriesAreNumbered()
        {
            VSIDatabaseManager db = new VSIDatabaseManager();
            db.LocalCacheLocation = Cache;
            db.LocalCacheFile = "dialect.mdb";
            Run(() => db.InitializeDatabase());
            Assert.True(File.Exists(Path.Combine(Cache, "dialect.mdb")));
            Assert.True(db.TableExists("SelectedLogs"));
            Assert.False(db.TableExists("Numbering"));
            Assert.Contains("VSIMaxReachedBool", db.GetColumnsForTable("LogsSummary").Cast<string>());

            int a = 0, b = 0;
            Run(() => a = db.AddLogEntry(new VSILogEntry("a", Path.Combine(Root, "a"))));
            Run(() => b = db.AddLogEntry(new VSILogEntry("b", Path.Combine(Root, "b"))));
            Assert.Equal(a + 1, b);
            Assert.EndsWith("#" + a, db.GetTemporaryTableName(new VSILogEntry("a", Path.Combine(Root, "a"))));

            // A log whose data was cleared (an aborted load) is numbered anew when it is added again.
            Run(() => db.ClearLogEntryData(Path.Combine(Root, "a")));
            Run(() => a = db.AddLogEntry(new VSILogEntry("a", Path.Combine(Root, "a"))));
            Assert.Equal(b + 1, a);
            db.CloseDB();
        }

        /// <summary>
        /// Within a session a spike (more than SpikeThreshold % of its lower neighbour) is dropped;
        /// across the window of sessions the top and bottom values are cut before averaging.
        /// </summary>
        [Fact]
        public void DataCorrectionDropsSpikesAndCutsTopAndBottomValues()
        {
            // Session 20: 100, 17 x 1000, 3000 and 40000 ms.
            VSILogEntry log = WriteLog("spiky", V4Header, 20, (k, j) => k < 20 ? 1000 : j == 1 ? 100 : j == 2 ? 3000 : j == 3 ? 40000 : 1000);
            VSILibrary lib = NewLibrary();
            Load(lib, log);
            string table = lib.GetTemporaryTableName(log);

            Assert.Equal(100, Scalar(lib, "SELECT `VSIIndex_min` FROM `" + table + "` WHERE `session_count` = ?", 20));
            Assert.Equal(3000, Scalar(lib, "SELECT `VSIIndex_max` FROM `" + table + "` WHERE `session_count` = ?", 20));
            Assert.Equal(1058, Scalar(lib, "SELECT `VSIIndex_avg` FROM `" + table + "` WHERE `session_count` = ?", 20));
            // The window of 9 values (3000 and 8 x 1000) loses its top and its bottom value.
            Assert.Equal(1000, Call(() => lib.VSIAverageAtSession(log, 20)));
            Assert.Equal(9 - 2, Scalar(lib, "SELECT `vsi_samples` FROM `" + table + "` WHERE `session_count` = ?", 20));

            // Below the minimum number of samples nothing is cut.
            DataCorrection["V4MinimumSamplesBeforeFiltering"] = 9;
            Load(lib, log);
            Assert.Equal(1222, Call(() => lib.VSIAverageAtSession(log, 20)));
        }

        /// <summary>
        /// Another calculation type than VSImax v4 averages the values of a forward window of
        /// sessions, up to the last session of a test shorter than the window.
        /// </summary>
        [Fact]
        public void DynamicCalculationTypeAveragesAForwardWindowOfSessions()
        {
            Settings["VSICalculationType"] = 2;
            VSILogEntry log = WriteLog("dynamic", V4Header, 10, (k, j) => 1000);
            VSILibrary lib = NewLibrary();
            Load(lib, log);

            Assert.Equal(1000, Scalar(lib, "SELECT `VSIIndex_Calculation` FROM `" + lib.GetTemporaryTableName(log) + "` WHERE `session_count` = ?", 1));
        }

        /// <summary>
        /// Loading a log that is already in the cache again replaces its tables and its summary.
        /// </summary>
        [Fact]
        public void ReloadingACachedLogOverwritesItsData()
        {
            VSILogEntry log = WriteLog("again", V4Header, 40, Ramp);
            VSILibrary first = NewLibrary();
            Load(first, log);
            int id = first._DBManager.GetLogEntryID(log);
            Assert.Equal(32, Summary(first, "again")["VSIMax"]);

            // The test is run again with a slower host and loaded by a new program start.
            Directory.Delete(log.Path, true);
            log = WriteLog("again", V4Header, 30, (k, j) => k <= 20 ? 1000 : 8000);
            VSILibrary second = NewLibrary();
            Assert.True(second.LogEntryExists(log));
            Load(second, log);

            Assert.Equal(id, second._DBManager.GetLogEntryID(log));
            Assert.Equal(30 * 31 / 2, Scalar(second, "SELECT COUNT(*) FROM `" + second.GetTemporaryTableName(log) + "_RawData`"));
            Assert.Equal(20, Summary(second, "again")["VSIMax"]);
            Assert.Equal(1, Scalar(second, "SELECT COUNT(*) FROM SelectedLogs WHERE logname = ?", "again"));
        }
    }
}
