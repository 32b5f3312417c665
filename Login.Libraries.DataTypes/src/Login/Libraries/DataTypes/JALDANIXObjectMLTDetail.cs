/*
 * Plain fields for an id, name, tooltip title and description, and link, all starting null.
 */
namespace Login.Libraries.DataTypes
{
    public class JALDANIXObjectMLTDetail
    {
        public string id;
        public string name;
        public string TooltipTitle;
        public string TooltipDesctiption;
        public string Link;
    }
}
