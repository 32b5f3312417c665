/*
 * Pairs a selected log entry with one of three ways of opening it.
 */
using Login.Libraries.Library;

namespace NorreVan
{
    public enum OpenType
    {
        Normal,
        LoadSaved,
        Combine
    }
    public class VSIOpenLog
    {
        public VSILogEntry SelectedLog;
        public OpenType OpenType;
    }
}
