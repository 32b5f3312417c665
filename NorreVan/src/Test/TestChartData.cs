/*
 * Exercises chart building through ChartClass with an in-memory settings table and a generated
 * DataSet. Each chart test runs the same sequence: assign Settings, call initializeComponents,
 * AddLine, then recalculateCharts. The rescale test then rescales one line, recalculates again and
 * reverts it, checking one point after each step. CreateDataset and GetSettings supply the inputs.
 */
using System.Collections;
using System.Data;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using NorreVan;

namespace NorreVan.Test
{
    /// <summary>
    /// Smoke tests: they pass as long as building and recalculating charts throws no exception;
    /// the rescale test also checks the points.
    /// </summary>
    [TestClass]
    public class TestChartData
    {
        [TestMethod]
        public void TestChartFirst()
        {
            ChartClass chart = new ChartClass("TestChart", "Test Chart");
            chart.Settings = GetSettings();
            chart.initializeComponents();

            ChartLineProperties prop = new ChartLineProperties("TestTable", "ColX", "ColY");
            DataSet data = CreateDataset(prop, 100);

            chart.AddLine(data, prop);

            chart.recalculateCharts();

        }
        [TestMethod]
        public void TestChartRescale()
        {
            ChartClass chart = new ChartClass("TestChart", "Test Chart");
            chart.Settings = GetSettings();
            chart.initializeComponents();

            ChartLineProperties prop = new ChartLineProperties("TestTable", "ColX", "ColY");
            DataSet data = CreateDataset(prop, 100);

            chart.AddLine(data, prop);

            chart.recalculateCharts();

            // Scale is applied before offset: x becomes 15 * 2 + 23 and y becomes 2 * 3 - 15.
            ChartLineInfo info = new ChartLineInfo();
            info.XScale = 2;
            info.YScale = 3;
            info.XOffset = 23;
            info.YOffset = -15;

            chart.RescaleLine("TestTable", info);
            // The test expects the series to carry the table name given to ChartLineProperties.
            Series line = chart.GetChart.Series["TestTable"];
            // Point 15: x 15 and y 2 (from ColY) become 53 and -9.
            Assert.AreEqual(53.0, line.Points[15].XValue);
            Assert.AreEqual(-9.0, line.Points[15].YValues[0]);

            // Recalculating between the rescale and the revert is part of the check, because the
            // revert must still give the original values afterwards.
            chart.recalculateCharts();

            // The variable line still refers to the Series fetched before, so these assertions
            // only pass if RevertLine restores the points of that same series.
            chart.RevertLine("TestTable");
            Assert.AreEqual(15.0, line.Points[15].XValue);
            Assert.AreEqual(2.0, line.Points[15].YValues[0]);
        }
        [TestMethod]
        public void TestDataset()
        {
            // Only builds the dataset, so it passes as long as CreateDataset throws nothing.
            ChartLineProperties prop = new ChartLineProperties("TestTable", "ColX", "ColY");
            DataSet data = CreateDataset(prop, 100);

        }

        /// <summary>
        /// Builds one table named prop.TableName with double X and Y columns and maxX rows. Y is
        /// computed as (i * i) / maxX in integer division before conversion, so with maxX 100, row
        /// 15 gets 225 / 100 = 2 and row 99 gets 98. With maxX 0 or less the loop never runs, the
        /// table stays empty and no division by zero occurs.
        /// </summary>
        protected DataSet CreateDataset(ChartLineProperties prop, int maxX)
        {
            DataSet data = new DataSet();
            DataTable table = new DataTable(prop.TableName);
            // ((double)0).GetType() is typeof(double), so both columns hold doubles.
            table.Columns.Add(new DataColumn(prop.XColumnName, ((double)0).GetType()));
            table.Columns.Add(new DataColumn(prop.YColumnName, ((double)0).GetType()));
            data.Tables.Add(table);

            for (int i = 0; i < maxX; i++)
            {
                DataRow row = table.NewRow();
                row[prop.XColumnName] = System.Convert.ToDouble(i);
                row[prop.YColumnName] = System.Convert.ToDouble((i * i) / maxX);
                table.Rows.Add(row);
            }

            return data;
        }

        /// <summary>
        /// Writes a fixed string to the trace output; it has no assertions and passes unless
        /// writing throws.
        /// </summary>
        [TestMethod]
        public void TestTestMe()
        {
            string a = "";
            a += "cccc";

            System.Diagnostics.Trace.WriteLine(a);
        }

        /// <summary>
        /// The values mix ints and strings stored as objects, so any code reading this Hashtable
        /// has to cast each key to its own type.
        /// </summary>
        private Hashtable GetSettings()
        {
            return new Hashtable {
                { "FirstRun", 1},
               {"DialogSize", "500;400"},
               {"ShowSplashScreen", 1},
               {"VSILicense", ""},
               {"VSIShare", ""},
               {"ShowDialogAtStartup", 1},
               {"WindowSize", "WS_MAXIMIZE"},
               {"WindowPosition", "WP_CENTERSCREEN"},
               {"RecurseVSIShare", 0},
               {"VSImaxValue", 4000},
               {"VSImaxExceedCount", 1},
               {"ChartAxisType", "Auto"},
               {"ChartYMaxValue", 15000},
               {"ChartYMinValue", 0},
               {"ChartXMaxValue", 100},
               {"ChartXMinValue", 0},
               {"ChartLineSize", 1},
               {"ChartStartupSize", "CW_NORMAL"},
               {"LocalCacheOverwrite", "Ask"},
               {"LocalCacheLocation", @"%APPDATA%\VSI"},
               {"AutoReportingChartWidth", 1024},
               {"AutoReportingChartHeigth", 768},
               {"AutoReportingSessionStart", 0},
               {"AutoReportingSessionEnd", 0},
               {"AutoReportingResponseTimeStart", 0},
               {"AutoReportingResponseTimeEnd", 15000},
               {"AutoReportingShowLegend", 1},
               {"AutoReportingShowBaseline", 1},
               {"AutoReportingShowThreshold", 1},
               {"AutoReportingShowInfo", 1},
               {"UseCustomMultipliers", 0},
               {"VSIAverageSamples", 4},
               {"VSIMaxTypeAsk", 1},
               {"VSIMaxDynamic", 1},
               {"VSIMaxDynamicSamples", 15},
               {"VSIMaxDynamicSamplesLowest", 200},
               {"VSIMaxDynamicAbsolute",3000},
               {"VSIMaxDynamicMultiply",125},
               {"ChartSaveWidth", 1024 }, //weergeven van de chart breedte bij opslaan.
               {"ChartSaveHeight",768}, //weergeven van de chart hoogte bij opslaan.
               {"VSICalculationType",1},
            };
        }
    }
}
