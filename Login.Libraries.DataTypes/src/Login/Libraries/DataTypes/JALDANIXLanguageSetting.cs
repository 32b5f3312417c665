/*
 * Four auto-properties for an ID, language, Office version and translation, all starting null.
 */
namespace Login.Libraries.DataTypes
{
    public class JALDANIXLanguageSetting
    {
        public string ID { get; set; }

        public string Language { get; set; }

        public string OfficeVersion { get; set; }

        public string Translation { get; set; }
    }
}
