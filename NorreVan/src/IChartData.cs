/*
 * Contract for a chart that is initialised, fed lines from a DataSet, and then recalculated. After
 * that, each line can be rescaled, reverted, hidden or shown by its name, and the names come from
 * LineNames.
 */
using System.Collections.Generic;
using System.Data;

namespace NorreVan
{
    public interface IChartData
    {
        void initializeComponents();
        /// <summary>
        /// Recalculate charts after adding/changing dataset
        /// </summary>
        void recalculateCharts();
        void AddLine(System.Data.DataSet data, ChartLineProperties prop);
        void RescaleLine(string lineName, ChartLineInfo info);
        void RevertLine(string lineName);
        void HideLine(string lineName);
        void ShowLine(string lineName);

        ICollection<string> LineNames
        {
            get;
        }

    }
}
