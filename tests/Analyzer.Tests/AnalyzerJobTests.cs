/*
 * Tests for the analyzer engine. Each test writes test folders into the share's _VSI_Logfiles,
 * loads them into a fresh VSILibrary cache, and then checks the results by querying the cache
 * tables and the LogsSummary row or by calling the engine's calculations. The jobs run in order:
 * log detection, parsing into the cache, baseline and VSImax, multipliers, combining several
 * tests, and the Word report. Every test depends on the base class's share, settings and loaders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Login.AutomaticReporting;
using Login.Libraries.Library;
using Login.Libraries.Library.Enums;
using Login.Libraries.Library.Structures;
using NorreVan;
using Xunit;

namespace Analyzer.Tests
{
    public class AnalyzerJobTests : AnalyzerTestBase
    {
        [Fact]
        public void Job1_TellsLogVersionAndMetricsFromTheFolder()
        {
            // The three headers differ only in their metric columns, and the asserts below tell
            // them apart as versions 4, 5 and 6.
            VSILogEntry v4 = WriteLog("v4", V4Header, 1, Ramp);
            VSILogEntry v41 = WriteLog("v41", "DateTime,ActiveSessions,SegmentsRun,NSLD,CPU", 1, Ramp);
            VSILogEntry str = WriteLog("str", "DateTime,ActiveSessions,SegmentsRun,CPU,100k20", 1, Ramp);
            // A v2 test keeps .log files named computer#user under Results\VSImax. The entry's
            // path is the test folder two levels above that.
            string v2 = Path.Combine(Share, "_VSI_Logfiles", "v2", "Results", "VSImax");
            Directory.CreateDirectory(v2);
            File.WriteAllText(Path.Combine(v2, "PC1#user01.log"), "2010-01-01 10:00:00,1,1,user01,PC1,300,NSLD,100\r\n");
            string v1 = Path.Combine(Share, "_VSI_Logfiles", "v1");
            Directory.CreateDirectory(v1);
            // A v1 test is recognised by a VSI_log.* file alone. Its contents are never read.
            File.WriteAllText(Path.Combine(v1, "VSI_log.0001"), "x");
            string empty = Path.Combine(Share, "_VSI_Logfiles", "empty");
            // A folder with no log files at all gives version 0 and no data.
            Directory.CreateDirectory(empty);

            Assert.Equal(4, v4.LogVersion);
            Assert.Equal(5, v41.LogVersion);
            Assert.Equal(6, str.LogVersion);
            Assert.Equal(2, new VSILogEntry("v2", Path.GetDirectoryName(Path.GetDirectoryName(v2))).LogVersion);
            Assert.Equal(1, new VSILogEntry("v1", v1).LogVersion);
            Assert.True(new VSILogEntry("v1", v1).SessionMonitor);
            VSILogEntry none = new VSILogEntry("empty", empty);
            Assert.Equal(0, none.LogVersion);
            Assert.False(none.HasData);
            Assert.Equal(V4Header.Split(','), v4.Metrics);
            Assert.True(v4.SessionMonitor);
            // The header with a GUID column turns the session monitor off, while the plain v4
            // header leaves it on.
            Assert.False(WriteLog("guid", V4GuidHeader, 1, Ramp).SessionMonitor);
        }

        [Fact]
        public void Job2_ParsesResultFilesIntoTheCache()
        {
            VSILogEntry log = WriteLog("parse", V4Header, 3, Ramp);
            string vsimax = Path.Combine(log.Path, "Results", "VSImax");
            // This line carries a negative NSLD of -5. The row count and the NSLD < 0 check below
            // show that it is dropped, not stored.
            File.AppendAllText(Path.Combine(vsimax, "3_s@user03@PC2.csv"), Time(4) + ",3,1,-5,0,0\r\n");
            // An empty result file is not parsed. It is listed in _FileExclusion, and its
            // session_count of 7 comes from the number before the file name's first underscore.
            File.WriteAllText(Path.Combine(vsimax, "7_s@user07@PC2.csv"), "");
            foreach (string folder in new[] { "BasePhase", "Custom" })
            {
                Directory.CreateDirectory(Path.Combine(log.Path, "Results", folder));
                // The BasePhase and Custom folders each get six lines alternating 800 and 1200 ms.
                // Each folder becomes a custom table with its own ID.
                File.WriteAllLines(Path.Combine(log.Path, "Results", folder, "1@user01@PC2.csv"),
                    new[] { V4Header }.Concat(Enumerable.Range(1, 6).Select(i => Time(i) + ",1,1," + (i % 2 == 1 ? 800 : 1200) + ",0,0")));
            }

            VSILibrary lib = NewLibrary();
            Load(lib, log);

            string table = lib.GetTemporaryTableName(log);
            Assert.Equal(6, Scalar(lib, "SELECT COUNT(*) FROM `" + table + "_RawData`"));
            Assert.Equal(0, Scalar(lib, "SELECT COUNT(*) FROM `" + table + "_RawData` WHERE NSLD < 0"));
            Assert.Equal("user03", Value(lib, "SELECT `username` FROM `" + table + "_RawData` WHERE `filename` = ?", "3_s@user03@PC2.csv"));
            // The computer name is everything after the second @, so it keeps the .csv extension.
            Assert.Equal("PC2.csv", Value(lib, "SELECT `computername` FROM `" + table + "_RawData` WHERE `filename` = ?", "3_s@user03@PC2.csv"));
            Assert.Equal(7, Scalar(lib, "SELECT `session_count` FROM `" + table + "_FileExclusion` WHERE `filename` = ?", "7_s@user07@PC2.csv"));

            int baseline = lib.GetLogBaseLineCustomTableId(log);
            int custom = lib.GetCustomTableID(log, "Custom");
            Assert.True(baseline > 0 && custom > 0 && baseline != custom);
            Assert.Equal(6, Scalar(lib, "SELECT COUNT(*) FROM `" + table + "_CustomTable" + custom + "_RawData`"));
            // The base-phase table's baseline over 2 samples is asserted as 500.0.
            Assert.Equal(500.0, Call(() => lib.getBaseLine(log, 2, 0, 0, baseline)));
        }

        [Fact]
        public void Job3_ComputesBaselineThresholdAndVSImaxAndWritesTheSummary()
        {
            // A 40-session ramp, loaded once. The summary row, the per-session averages and the
            // alternative thresholds are all checked on it.
            VSILogEntry log = WriteLog("ramp", V4Header, 40, Ramp);
            // user41 began to log on before VSImax was reached and never ran: one stuck session.
            File.WriteAllText(Path.Combine(log.Path, "Monitor", "Logon", "user41@PC1.log"), Time(5) + "\r\n");
            VSILibrary lib = NewLibrary();
            Load(lib, log);

            // Per-version settings (VSICalculationType 1): lowest 30 of 20 x 1000 and 1250..3500.
            Dictionary<string, object> row = Summary(lib, "ramp");
            Assert.Equal(1458, row["BaseLine"]);
            // 4058 is the 1458 ms baseline plus 2600.
            Assert.Equal(4058, row["VSIMaxDynamic"]);
            // Uncorrected is 32 and VSIMax is 31: the one stuck logon of user41 is taken off.
            Assert.Equal(31, row["VSIMax"]);
            Assert.Equal(32, row["Uncorrected"]);
            Assert.Equal(1, row["VSIMaxReachedBool"]);
            Assert.Equal(40, row["ActiveSessions"]);
            Assert.Equal(DateTime.Parse(Time(32)), row["VSIMaxReached"]);
            // At 33 sessions the average is 4250, above the 4058 threshold.
            Assert.Equal(4250, Call(() => lib.VSIAverageAtSession(log, 33)));

            // Dynamic (2): 15 lowest x 125 % + 2000; fixed: VSImaxValue.
            VSIMaxDynamicValue dynamic = Call(() => lib.GetDynamicVSIMaxValue(log, (int)Settings["VSIMaxDynamicSamples"], 0, 0, (int)Settings["VSIMaxDynamicMultiply"], 2000));
            Assert.Equal(1000, dynamic.BaselineValue);
            // 1000 × 125 % + 2000 = 1250 + 2000 = 3250.
            Assert.Equal(3250, dynamic.CalculatedValue);
            // The lower threshold of 3250 is crossed earlier than the fixed VSImaxValue: 28
            // sessions against 31.
            Assert.Equal(28, Call(() => lib.GetVSIMax(log, dynamic.CalculatedValue, (int)Settings["VSImaxExceedCount"])).Sessions);
            VSIMax fixedValue = Call(() => lib.GetVSIMax(log, (int)Settings["VSImaxValue"], (int)Settings["VSImaxExceedCount"]));
            Assert.Equal(31, fixedValue.Sessions);
            Assert.True(fixedValue.Reached);
            // A threshold of 9000 ms is never exceeded, so Reached is false.
            Assert.False(Call(() => lib.GetVSIMax(log, 9000, 1)).Reached);
        }

        [Fact]
        public void Job3_NumbersSessionsFromTheActiveSessionLogons()
        {
            // Every response is 1000 ms. With the GUID header, the session numbers come from the
            // ActiveSessions logons and not from a column.
            VSILogEntry log = WriteLog("guid", V4GuidHeader, 6, (k, j) => 1000);
            Directory.CreateDirectory(Path.Combine(log.Path, "Results", "BasePhase"));
            File.WriteAllLines(Path.Combine(log.Path, "Results", "BasePhase", "1@user01@PC2.csv"),
                new[] { V4Header }.Concat(Enumerable.Range(1, 6).Select(i => Time(i) + ",1,1," + (i % 2 == 1 ? 800 : 1200) + ",0,0")));
            VSILibrary lib = NewLibrary();
            Load(lib, log);
            string table = lib.GetTemporaryTableName(log);

            // Each line's session count is the number of sessions logged on at its time.
            for (int k = 1; k <= 6; k++)
                Assert.Equal(k, Scalar(lib, "SELECT COUNT(*) FROM `" + table + "_RawData` WHERE `session_count` = ?", k));
            Assert.Equal(6, Call(() => lib.GetSessionsCount(log)));
            Assert.Equal(6, Summary(lib, "guid")["Uncorrected"]);
            // No session ended early, and the results' GUID column is no metric of the base phase.
            Assert.Equal(6, Summary(lib, "guid")["VSIMax"]);
            Assert.Equal(500.0, Call(() => lib.getBaseLine(log, 2, 0, 0, lib.GetLogBaseLineCustomTableId(log))));
        }

        [Fact]
        public void Job4_CustomMultipliersComeFromTheShareIniStandardOnesOtherwise()
        {
            string ini = Path.Combine(Share, "_VSI_Configuration", "AnalyzerSettings.ini");
            Directory.CreateDirectory(Path.GetDirectoryName(ini));
            // NSLD=1,5 uses a comma as the decimal separator and is read as 1.5, as the assert
            // below checks.
            File.WriteAllText(ini, "[multipliers4]\r\nNSLD=1,5\r\nWFO=2\r\n[multipliers41]\r\nCPU=0.5\r\n[multipliersSTR]\r\nDD=3\r\n");

            VSIMultiplayerData data = new VSIMultiplayerData();
            data.ConfigurationFile = ini;
            List<VSIDataMultiplier> v4 = data.GetMultipliersByType(VSIMultipliersType.EPL);
            Assert.Equal(new[] { "NSLD", "WFO" }, v4.Select(m => m.Name));
            Assert.Equal(1.5, v4[0].Value);
            Assert.Equal(0.5, data.GetMultipliersByType(VSIMultipliersType.Multipliers41).Single().Value);

            // Setting the property writes the ini. A new reader of the same file sees 0.25 in
            // place of the 3 written above.
            data.MultipliersVSTR = new List<VSIDataMultiplier> { new VSIDataMultiplier("DD", 0.25) };
            VSIMultiplayerData reread = new VSIMultiplayerData();
            reread.ConfigurationFile = ini;
            Assert.Equal(0.25, reread.GetMultipliersByType(VSIMultipliersType.Str).Single().Value);

            // Without custom multipliers switched on the engine keeps the standard set.
            VSILibrary lib = NewLibrary();
            // With custom multipliers off, the ini is ignored. The engine returns its standard set
            // of 10 multipliers, in which NSLD is 0.5.
            lib.UseCustomMultipliers = false;
            List<VSIDataMultiplier> standard = lib.ReadVSIMultipliers(VSIMultipliersType.EPL);
            Assert.Equal(0.5, standard.Single(m => m.Name == "NSLD").Value);
            Assert.Equal(10, standard.Count);
            Assert.Equal(0.5, lib.FindMultiplierForMetric("NSLD", 3).Value);
        }

        [Fact]
        public void Job5_AveragesSeveralTestsIntoOneTable()
        {
            VSILogEntry a = WriteLog("a", V4Header, 40, Ramp);
            // Test b is test a plus 501 ms at every point. The averages therefore end in .5, which
            // exercises the rounding.
            VSILogEntry b = WriteLog("b", V4Header, 40, (k, j) => Ramp(k, j) + 501);
            VSILibrary lib = NewLibrary();
            Load(lib, a);
            Load(lib, b);

            Run(() => lib.CombineData(new List<VSILogEntry> { a, b }, false, VSICalculationType.Average, -666));

            // 1000/1501 and 4250/4751 average to 1250.5 and 4500.5, which Jet rounds to even.
            VSILogEntry combined = new VSILogEntry("TableCombine", "TableCombine");
            Assert.Equal(1250, Call(() => lib.VSIAverageAtSession(combined, 10)));
            Assert.Equal(4500, Call(() => lib.VSIAverageAtSession(combined, 33)));
            // The combined table keeps one row per session count: 40 for two 40-session tests.
            Assert.Equal(40, Scalar(lib, "SELECT COUNT(*) FROM `" + lib.GetTemporaryTableName(combined) + "`"));
        }

        [Fact]
        public void Job5_CompareOfALogWithoutASummaryRowGivesNoRow()
        {
            VSILogEntry one = WriteLog("one", V4Header, 30, Ramp);
            Load(NewLibrary(), one);
            DataPreperation dp = new DataPreperation(false) { Settings = Settings, SelectedLog = one };
            // The ghost log was never loaded and has no summary row. The compare data set must
            // then have no row for it, rather than fail.
            dp.SelectedLogs = new List<VSILogEntry> { new VSILogEntry("ghost", Path.Combine(Share, "_VSI_Logfiles", "ghost")) };

            DataSet compare = Call(() => dp.SetAllData("compare"));
            Assert.Empty(compare.Tables["LogsSummary"].Rows);
        }

        [Fact]
        public void Job6_WritesTheWordReportFromTheCacheAndTheIniFiles()
        {
            VSILogEntry log = WriteLog("report", V4Header, 40, Ramp);
            VSILibrary lib = NewLibrary();
            Load(lib, log);
            // The launcher ini gives 40 sessions in one phase of 1200 seconds for the overview
            // table.
            File.WriteAllText(Path.Combine(log.Path, "VSILauncher.ini"), "[Launcher]\r\nNumberOfSessions=40\r\nPhasesCount=1\r\n[Phase1]\r\nSessions=40\r\nPhaseTime=1200\r\n");
            File.WriteAllText(Path.Combine(log.Path, "Global.ini"), "[Logon]\r\nBenchmark_Mode=0\r\n");
            File.WriteAllText(Path.Combine(log.Path, "description.txt"), "Forty users on one host");
            string launched = Path.Combine(log.Path, "Monitor", "LaunchedSessions");
            Directory.CreateDirectory(launched);
            // The file names before _## name the launchers: L1 and L2 give 2 launchers, and 40
            // sessions / 2 = 20 per launcher.
            foreach (string f in new[] { "L1_##1", "L1_##2", "L2_##3" }) File.WriteAllText(Path.Combine(launched, f), "");
            string binaries = Path.Combine(Share, "_VSI_Binaries", "Analyzer");
            Directory.CreateDirectory(binaries);
            // The report is built from Template.docx in the share's _VSI_Binaries\Analyzer. It is
            // copied there from the test output folder.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_VSI_Binaries", "Analyzer", "Template.docx"), Path.Combine(binaries, "Template.docx"));
            string chart = Path.Combine(Root, "VSIMax.jpg");
            // A 64 × 32 JPEG stands as the only chart. The document must then hold exactly one
            // image part.
            using (Bitmap bmp = new Bitmap(64, 32)) bmp.Save(chart, ImageFormat.Jpeg);
            string docx = Path.Combine(Root, "report.docx");

            Run(() => new OverViewReport().GenerateReport(docx, log, new List<string> { chart }, Settings));

            using (WordprocessingDocument doc = WordprocessingDocument.Open(docx, false))
            {
                Body body = doc.MainDocumentPart.Document.Body;
                Assert.Equal("Automatic Report VSImax", body.Elements<Paragraph>().First().InnerText);
                Assert.Contains(body.Elements<Paragraph>(), p => p.InnerText == "Test Overview for report");
                Assert.Contains(body.Elements<Paragraph>(), p => p.InnerText == "Forty users on one host");
                Table[] tables = body.Elements<Table>().ToArray();
                Assert.Equal(2, tables.Length);
                // Each overview row is keyed by its first cell's text and mapped to its last
                // cell's text. The labels below must match the template exactly, including the
                // trailing space and the spelling.
                Dictionary<string, string> overview = tables[0].Elements<TableRow>().ToDictionary(r => r.Elements<TableCell>().First().InnerText, r => r.Elements<TableCell>().Last().InnerText);
                // The overview shows the uncorrected 32 sessions with the 1458 ms baseline.
                Assert.Equal("32 Sessions & Baseline 1458 ms", overview["VSImax v4"]);
                Assert.Equal("YES", overview["VSI Treshold reached?"]);
                Assert.Equal("58", overview["VSI response time threshold headroom "]);
                Assert.Equal("2", overview["Amount of active launchers during test"]);
                Assert.Equal("20", overview["Average session capacity per launcher"]);
                Assert.Equal(new[] { "29", "33", "37" }, tables[1].Elements<TableRow>().Select(r => r.Elements<TableCell>().Last().InnerText));
                Assert.Single(doc.MainDocumentPart.ImageParts);
            }
        }
    }
}
