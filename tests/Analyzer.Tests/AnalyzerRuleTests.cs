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
        /// The Jet statements of the cache as the database manager sends them, and the types of
        /// what comes back, which the callers cast.
        /// </summary>
        [Fact]
        public void JetDialectOfTheCacheIsTakenWithJetTypes()
        {
            VSIDatabaseManager db = new VSIDatabaseManager();
            db.LocalCacheLocation = Cache;
            db.LocalCacheFile = "dialect.mdb";
            Run(() => db.InitializeDatabase());
            Assert.True(File.Exists(Path.Combine(Cache, "dialect.mdb")));
            Assert.True(db.TableExists("SelectedLogs"));
            Assert.False(db.TableExists("Numbering"));
            Assert.Contains("VSIMaxReachedBool", db.GetColumnsForTable("LogsSummary").Cast<string>());

            // ? parameters and @@IDENTITY on AUTOINCREMENT
            int a = 0, b = 0;
            Run(() => a = db.AddLogEntry(new VSILogEntry("a", Path.Combine(Root, "a"))));
            Run(() => b = db.AddLogEntry(new VSILogEntry("b", Path.Combine(Root, "b"))));
            Assert.Equal(a + 1, b);
            Assert.Equal(2, db.ExecuteScalar("SELECT COUNT(*) FROM SelectedLogs WHERE (logname = 'a' OR logname = 'b')"));

            // Names holding '#', date literals in two forms, DATETIME back as DateTime
            string t = db.GetTemporaryTableName(new VSILogEntry("a", Path.Combine(Root, "a")));
            Assert.EndsWith("#" + a, t);
            db.ExecuteNonQuery("CREATE TABLE `" + t + "`(`session_count` INT, `log_time` DATETIME, `v` INT)");
            db.ExecuteNonQuery("INSERT INTO `" + t + "` (`session_count`,`log_time`,`v`) VALUES(1,#2024-01-01 10:00:00#,10)");
            db.ExecuteNonQuery("INSERT INTO `" + t + "` (`session_count`,`log_time`,`v`) VALUES(2,#1/1/2024 10:00:30 AM#,20)");
            db.ExecuteNonQuery("INSERT INTO [" + t + "] ([session_count],[log_time],[v]) VALUES('3', '2024-01-01 10:01:00', '25')");
            Assert.Equal(new DateTime(2024, 1, 1, 10, 0, 0), db.ExecuteScalar("SELECT MIN([log_time]) FROM [" + t + "] GROUP BY [v] ORDER BY [v]"));
            Assert.Equal(25, db.ExecuteScalar("SELECT MAX(`v`) FROM `" + t + "`"));

            // TOP n, WHERE 1, ORDER BY ABS(), DATEDIFF, Format, ROUND(AVG()), DISTINCT(col)
            Assert.Equal(20, db.ExecuteScalar("SELECT TOP 1 `v` FROM `" + t + "` WHERE 1 ORDER BY ABS((`session_count` - 2)) ASC, `session_count` ASC"));
            Assert.Equal(2, db.ExecuteScalar("SELECT COUNT(*) FROM `" + t + "` WHERE (DATEDIFF ('s',log_time, #2024-01-01 10:01:00#) <= 30 AND DATEDIFF ('s',log_time, #2024-01-01 10:01:00#) >= 0)"));
            Assert.Equal(2, db.ExecuteScalar("SELECT COUNT(*) FROM `" + t + "` WHERE ((Format(`log_time`, \"yyyymmddhhnnss\")) <= \"20240101100030\")"));
            Assert.Equal(18.0, db.ExecuteScalar("SELECT ROUND(AVG(`v`),0) AS `v_avg` FROM `" + t + "`"));
            var distinct = db.ExecuteReader("SELECT DISTINCT(`session_count`) FROM `" + t + "`");
            int sum = 0;
            while (distinct.Read()) sum += (int)distinct["session_count"];
            distinct.Close();
            Assert.Equal(6, sum);

            // INSERT ... SELECT without FROM, NOT IN, COUNT over a grouped sub-select, DELETE WHERE 1
            db.ExecuteNonQuery("CREATE TABLE Numbering (id int)");
            for (int i = 1; i <= 5; i++) db.ExecuteNonQuery("INSERT INTO Numbering (id) SELECT " + i);
            Assert.Equal(2, db.ExecuteScalar("SELECT COUNT(*) FROM `Numbering` WHERE `id` NOT IN (SELECT `session_count` FROM `" + t + "`)"));
            Assert.Equal(3, db.ExecuteScalar("SELECT COUNT(`session_count`) FROM (SELECT `session_count` FROM  `" + t + "` GROUP BY `session_count`)"));
            Assert.Equal(2, db.ExecuteNonQuery("DELETE FROM SelectedLogs WHERE 1"));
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
            WelriTia lib = NewLibrary();
            Load(lib, log);
            string table = lib.GetTemporaryTableName(log);

            Assert.Equal(100, Scalar(lib, "SELECT `VSIIndex_min` FROM `" + table + "` WHERE `session_count` = 20"));
            Assert.Equal(3000, Scalar(lib, "SELECT `VSIIndex_max` FROM `" + table + "` WHERE `session_count` = 20"));
            Assert.Equal(1058, Scalar(lib, "SELECT `VSIIndex_avg` FROM `" + table + "` WHERE `session_count` = 20"));
            // The window of 9 values (3000 and 8 x 1000) loses its top and its bottom value.
            Assert.Equal(1000, Call(() => lib.VSIAverageAtSession(log, 20)));
            Assert.Equal(9 - 2, Scalar(lib, "SELECT `vsi_samples` FROM `" + table + "` WHERE `session_count` = 20"));

            // Below the minimum number of samples nothing is cut.
            DataCorrection["V4MinimumSamplesBeforeFiltering"] = 9;
            Load(lib, log);
            Assert.Equal(1222, Call(() => lib.VSIAverageAtSession(log, 20)));
        }

        /// <summary>
        /// Loading a log that is already in the cache again replaces its tables and its summary.
        /// </summary>
        [Fact]
        public void ReloadingACachedLogOverwritesItsData()
        {
            VSILogEntry log = WriteLog("again", V4Header, 40, Ramp);
            WelriTia first = NewLibrary();
            Load(first, log);
            int id = first._DBManager.GetLogEntryID(log);
            Assert.Equal(32, Summary(first, "again")["VSIMax"]);

            // The test is run again with a slower host and loaded by a new program start.
            Directory.Delete(log.Path, true);
            log = WriteLog("again", V4Header, 30, (k, j) => k <= 20 ? 1000 : 8000);
            WelriTia second = NewLibrary();
            Assert.True(second.LogEntryExists(log));
            Load(second, log);

            Assert.Equal(id, second._DBManager.GetLogEntryID(log));
            Assert.Equal(30 * 31 / 2, Scalar(second, "SELECT COUNT(*) FROM `" + second.GetTemporaryTableName(log) + "_RawData`"));
            Assert.Equal(20, Summary(second, "again")["VSIMax"]);
            Assert.Equal(1, Scalar(second, "SELECT COUNT(*) FROM SelectedLogs WHERE logname = 'again'"));
        }
    }
}
