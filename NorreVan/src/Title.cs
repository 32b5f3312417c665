/*
 * Plain title record. SerieClass gets its source name by removing DisplayName from DataSourceName,
 * and both multipliers start at the neutral 1.0.
 */
using System;

namespace NorreVan
{
    public class Title
    {
        public string Type;
        public string ColumnTitle;
        public string DisplayName;
        public string DataSourceName;
        public double Multiplier = 1.0;
        public double AutoMultiplier = 1.0;
    }
}
