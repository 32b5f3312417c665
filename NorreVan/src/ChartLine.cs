/*
 * Describes a chart line: which table and columns feed it, its scale and offset settings, and a
 * Series used as a styling template. ChartLineInfo starts with zero offsets and unit scales.
 * ChartLineProperties creates a fresh ChartLineInfo for each line and stores a new Series built
 * from the prototype rather than the given Series, so later edits to the stored copy do not reach
 * the caller's Series. A static constructor builds a default line-type prototype used when none is
 * passed.
 */
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.Serialization;
using System.IO;

namespace NorreVan
{
    public class ChartLineInfo
    {
        public ChartLineInfo()
        {
            XOffset = 0.0;
            YOffset = 0.0;

            XScale = 1.0;
            YScale = 1.0;
        }

        public ChartLineInfo(int rowCount) : this()
        {
            RowCount = rowCount;
        }

        public int RowCount
        { get; set; }

        public double XScale
        { get; set; }

        public double YScale
        { get; set; }

        public double XOffset
        { get; set; }

        public double YOffset
        { get; set; }
    }

    public class ChartLineProperties
    {
        public ChartLineProperties(string name, string xColumnName, string yColumnName) :
            this(name, xColumnName, yColumnName, ChartLineProperties.defPrototype)
        {
        }

        public ChartLineProperties(string name, string xColumnName, string yColumnName, Series prototype)
        {
            LineName = name;
            // TableName starts equal to the line name but is a separate settable property.
            TableName = name;
            XColumnName = xColumnName;
            YColumnName = yColumnName;
            ChartInfo = new ChartLineInfo();
            // CloneSeries reads the prototype's members, so a null prototype throws here.
            LinePrototype = CloneSeries(prototype);
        }

        static ChartLineProperties()
        {
            ChartLineProperties.defPrototype = new Series();
            ChartLineProperties.defPrototype.ChartType = SeriesChartType.Line;
        }

        public string LineName
        { get; set; }

        public string XColumnName
        { get; set; }

        public string YColumnName
        { get; set; }

        public string TableName
        { get; set; }

        public Series LinePrototype
        { get; set; }

        public ChartLineInfo ChartInfo
        { get; set; }

        /// <summary>
        /// Deep-copies by writing obj with a DataContractSerializer into memory and reading it
        /// back; the runtime type of obj selects the contract, so the copy has the same runtime
        /// type. Null comes back unchanged.
        /// </summary>
        protected static T CloneObject<T>(T obj)
        {
            if (obj == null)
            {
                return obj;
            }

            using (MemoryStream ms = new MemoryStream())
            {
                DataContractSerializer serializer = new DataContractSerializer(obj.GetType());

                serializer.WriteObject(ms, obj);
                // Rewinds before reading, since ReadObject would otherwise start at the end of the
                // written data.
                ms.Seek(0, SeekOrigin.Begin);

                return (T)serializer.ReadObject(ms);
            }
        }

        /// <summary>
        /// Copies only Name and ChartType into a new Series; points and every other setting start
        /// at their defaults.
        /// </summary>
        public static Series CloneSeries(Series series)
        {
            return new Series(series.Name) { ChartType = series.ChartType };
        }

        private static Series defPrototype;
    }
}
