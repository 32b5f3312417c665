/*
 * Picks an automatic or a custom limit for a chart's Y axis.
 */
namespace Login.Libraries.Library.Enums
{
    public enum VSIChartAxisType
    {
        Auto		= 1,
		Custom		= 2
    }
}
