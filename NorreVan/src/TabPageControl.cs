using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Windows.Forms.DataVisualization.Charting;

namespace NorreVan
{
    /// <summary>
    /// Groups several charts on one tab; only the chart at ActiveIndex is visible at a time.
    /// </summary>
    public class TabPageControl
    {
        public TabPage tabPage;
        private List<ChartClass> charts;
        public List<ChartClass> Charts
        {
            get
            {
                return charts;
            }
        }

        public bool externalDataGraph;

        private int active;
        public int ActiveIndex
        {
            get
            {
                return active;
            }
        }

        /// <summary>
        /// Toon de actieve chart in tabpage
        /// </summary>
        public void activeTabPage()
        {
            foreach (ChartClass chart in charts)
            {
                chart.scCustom.Visible = false;
                // Keeps the active chart's selector in step with active; it does not depend on the
                // loop variable.
                charts[active].cbCustomChange.SelectedIndex = active;
            }
            charts[active].scCustom.Visible = true;
            // The selector is only shown when there is something to choose between.
            if (charts.Count > 1)
            {
                charts[active].showCBControl();
            }
        }
        /// <summary>
        /// Constructor voor TabPageControl.
        /// </summary>
        /// <param name="name">De naam van de tabpage.</param>
        public TabPageControl(string name)
        {
            tabPage = new TabPage();
            active = 0;
            charts = new List<ChartClass>();
            // Fixed layout values for the tab.
            tabPage.Location = new System.Drawing.Point(4, 22);
            tabPage.Name = name;
            tabPage.Text = name;
            tabPage.Padding = new System.Windows.Forms.Padding(3);
            tabPage.Size = new System.Drawing.Size(647, 452);
            tabPage.TabIndex = 1;
            tabPage.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// Es eventhandler voor het veranderingen van de index voor de actieve chart
        /// </summary>
        /// <param name="newIndex">Nieuwe index van de actieve chart</param>
        public void cbCustomChange_SelectedIndexChanged(int newIndex)
        {
            // No range check; an index outside charts makes activeTabPage throw.
            active = newIndex;
            activeTabPage();
        }

        /// <summary>
        /// Voeg een nieuwe chart toe aan tabpage.
        /// </summary>
        /// <param name="cc">De chart die moet worden toegevoegd.</param>
        /// <param name="custom">Als true wordt de chart alleen toegevoegd, zonder de keuzelijsten bij te werken.</param>
        public void addNewChart(ChartClass cc, bool custom = false)
        {
            charts.Add(cc);
            tabPage.Controls.Add(cc.scCustom);
            if (!custom)
            {
                // Every chart's selector gets an entry for every chart, so adding charts one by
                // one adds n squared entries in total; addCBCustom has to cope with duplicates.
                foreach (iChartClass c in charts)
                {
                    foreach (iChartClass c1 in charts)
                    {
                        c1.addCBCustom(c.chartDisplayName, active, this);
                    }
                }
                // parent is set only on this path, so charts added as custom have no parent set
                // here.
                cc.parent = this;
                activeTabPage();
            }
        }

        /// <summary>
        /// Het toevoegen van een lijn aan een chart.
        /// </summary>
        /// <param name="ChartName">De chart waar de lijn moet worden toegevoegd.</param>
        /// <param name="dt">De brondata van de lijn.</param>
        /// <param name="name">De naam van de lijn.</param>
        /// <param name="xvalue">De X-as waarden.</param>
        /// <param name="yvalue">De Y-as waarden.</param>
        /// <param name="sct">Type lijn.</param>
        /// <param name="ChartLineSize">Dikte van de lijn.</param>
        /// <param name="c">Kleur van de lijn.</param>
        public void addSeriesToChart(string ChartName, DataTable dt, string name, string xvalue, string yvalue, SeriesChartType sct, int ChartLineSize, Color c)
        {
            // The serie is built before the name check, so a bad table throws even when no chart
            // matches.
            SerieClass sc1 = new SerieClass(dt, name, xvalue, yvalue, sct, ChartLineSize, c);
            foreach (ChartClass cc in charts)
            {
                // Only the first chart with a matching name gets the line; with no match it is
                // silently dropped.
                if (cc.chartName.Equals(ChartName))
                {
                    cc.SeriesList.Add(sc1);
                    cc.AddSerieEntry(sc1);
                    break;
                }
            }
        }

    }
}
