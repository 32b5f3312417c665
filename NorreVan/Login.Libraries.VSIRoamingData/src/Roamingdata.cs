/*
 * Process-wide singleton that maps data-set names to Data objects and tracks which one is active.
 * Setting ActiveDataSetName creates the Data and loads its settings the first time a name is used;
 * ActiveDataSet then returns it. FindDefaultVSIShare climbs from the working directory toward the
 * root, looking for a folder that contains _VSI_ManagementConsole.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Login.Libraries.VSIRoamingData.Forms;

namespace Login.Libraries.VSIRoamingData
{
    public class Roamingdata
    {
        /// <summary>
        /// Created eagerly by the static initializer, so Instance never returns null.
        /// </summary>
        private static Roamingdata instance = new Roamingdata();

        private Dictionary<string, Data> _DataList;
        private string _ActiveDataSetName;
        #region Properties
        public string ActiveDataSetName
        {
            // Later sets of a known name only switch the active entry; settings are not reloaded.
            set
            {
                _ActiveDataSetName = value;
                if (!_DataList.ContainsKey(_ActiveDataSetName))
                {
                    _DataList.Add(_ActiveDataSetName, new Data(_ActiveDataSetName));
                    _DataList[_ActiveDataSetName].ApplicationSettings.LoadSettings();
                }
            }
        }
        public void reloadSettings()
        {
        }
        /// <summary>
        /// ActiveDataSetName must be set before this is read, or the dictionary lookup throws.
        /// </summary>
        public Data ActiveDataSet
        {
            get { return _DataList[_ActiveDataSetName]; }
        }
        #endregion
        private Roamingdata()
        {
            _DataList = new Dictionary<string, Data>();
        }

        public static Roamingdata Instance
        {
            get{
                return instance;
            }
        }

        /// <summary>
        /// Each pass splits on '\' and rejoins all segments but the last. For example, "C:\a\b"
        /// becomes "C:\a", then "C:". A leading backslash is kept for rooted paths.
        /// </summary>
        public string FindDefaultVSIShare()
        {
            string currentDir = System.IO.Directory.GetCurrentDirectory();
            while (!Directory.Exists(currentDir + Path.DirectorySeparatorChar + "_VSI_ManagementConsole"))
            {
                string previousDir = currentDir;
                string[] test = currentDir.Split('\\');

                if (test[0].Equals(string.Empty))
                    currentDir = @"\";
                else
                    currentDir = "";
                for (int i = 0; i < test.Length - 1; i++)
                {
                    if (!test[i].Equals(string.Empty))
                    {
                        if (i > 0)
                            currentDir += @"\";

                        currentDir += test[i];

                        if (currentDir == "")
                        {
                            MessageBox.Show("VSIShare not found, restart the application", "VSIShare not found", MessageBoxButtons.OK);
                        }
                    }
                }

                // When a pass can no longer shorten the path, it shows a message and returns the
                // last candidate, whether or not it was found.
                if (currentDir == previousDir)
                {
                    MessageBox.Show("VSIShare not found, restart the application", "VSIShare not found", MessageBoxButtons.OK);
                    break;
                }
            }
            return currentDir;
        }
    }
}
