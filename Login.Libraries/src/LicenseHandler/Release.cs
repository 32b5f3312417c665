/*
 * Looks up a release date by version number in a fixed table in code. When the version isn't
 * listed, ReleaseDate stays at DateTime.MinValue and Version stays null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Login.Libraries.LicenseHandler
{
    class Release
    {
        private DateTime _ReleaseDate;

        public DateTime ReleaseDate
        {
            get { return _ReleaseDate; }
            set { _ReleaseDate = value; }
        }

        private string _Version;

        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public Release(string version)
        {
            // Any exception while building or reading the table is shown in a message box instead
            // of being thrown, so the object is still created with default values.
            try
            {
                Dictionary<string, DateTime> ReleaseDates = GetReleaseDates();


                if (ReleaseDates.ContainsKey(version))
                {

                    ReleaseDate = ReleaseDates[version];
                    Version = version;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Something went wrong with loading the releases.xml file" + "\n\n" + ex.Message);
            }
        }

        private Dictionary<string, DateTime> GetReleaseDates()
        {
            Dictionary<string, DateTime> dates = new Dictionary<string, DateTime>();
            dates.Add("4.1",Convert.ToDateTime("2014-04-01"));
            return dates;
        }

    }


}
