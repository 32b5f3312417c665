/*
 * Holds a name and value with an enabled flag; strings start null.
 */
namespace AlriRo
{
    public class JALDANIXDataServer
    {
        public string Name;
        public string Value;
        public bool enabled;
    }
}
