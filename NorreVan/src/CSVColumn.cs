/*
 * Holds one column's position, names and attached title as plain public fields.
 */
namespace NorreVan
{
    public class CSVColumn
    {
        public Title title = null;

        public int index = 0;

        public string originalName = "";

        public string displayName = "";

        public string SourceName = "";
    }
}
