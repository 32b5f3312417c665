/*
 * Records one item's display name, full path and ItemType. Both strings start empty, and nothing
 * links Name to FullPath or checks that the path exists.
 */
using System;

namespace Login.Libraries.DataTypes
{
    public class VSIMRUItem
    {
        private string _Name = "";
        private string _FullPath = "";
        /// <summary>
        /// Defaults to the enum's zero value, JALDANIXProject.
        /// </summary>
        private Login.Libraries.DataTypes.Enums.ItemType _Type;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string FullPath
        {
            get { return _FullPath; }
            set { _FullPath = value; }
        }

        public Login.Libraries.DataTypes.Enums.ItemType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

    }
}
