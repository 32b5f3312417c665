/*
 * Same shape as JALDANIXDataServer: name, value and enabled flag, strings starting null.
 */
namespace AlriRo
{
    public class JALDANIXWebServer
    {
        public string Name;
        public string Value;
        public bool enabled;

    }
}
