using System;
using System.Collections.Generic;
using System.IO;
using AlriRo;
using Login.Libraries.Reader;

namespace Login.Libraries.VSIRoamingData
{
    /// <summary>
    /// The data servers (content locations) of the active data set, kept in the [DataServers]
    /// section of DataLocations.ini under the current test folder, next to the content weights.
    /// Saving only happens while save is true; the data-server page sets it from its path check.
    /// </summary>
    public class DataServers
    {
        private const string Section = "DataServers";

        public List<JALDANIXDataServer> ServerList = new List<JALDANIXDataServer>();
        public bool save;

        public void startingInfo()
        {
            ServerList = new List<JALDANIXDataServer>();
            save = false;
        }

        public void loadDataServers()
        {
            Load(Section, ServerList, (name, value, enabled) => new JALDANIXDataServer { Name = name, Value = value, enabled = enabled });
        }

        public void saveDataServers()
        {
            Save(save, Section, ServerList, server => (server.Name, server.Value, server.enabled));
        }

        /// <summary>
        /// Reads a server list (data or web servers) from its section of DataLocations.ini.
        /// </summary>
        internal static void Load<T>(string section, List<T> list, Func<string, string, bool, T> entry)
        {
            string ini = DataLocationsFile();
            list.Clear();
            int count = int.Parse(VSIIniReader.GetValue(section, "Count", ini, "0"));
            for (int i = 1; i <= count; i++)
            {
                list.Add(entry(VSIIniReader.GetValue(section, "Name" + i, ini, ""),
                               VSIIniReader.GetValue(section, "Value" + i, ini, ""),
                               VSIIniReader.GetValue(section, "Enabled" + i, ini, "1") == "1"));
            }
        }

        /// <summary>
        /// Writes a server list (data or web servers) to its section of DataLocations.ini, while save is true.
        /// </summary>
        internal static void Save<T>(bool save, string section, List<T> list, Func<T, (string Name, string Value, bool enabled)> entry)
        {
            string VSIShare = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare;
            if (save && DataManager.Instance.ActiveDataSet.CreateConfigurationDirectory(VSIShare))
            {
                string ini = DataLocationsFile();
                // The section is rewritten as a whole, so removed entries leave nothing behind.
                VSIIniReader.WriteValue(section, null, null, ini);
                VSIIniReader.WriteValue(section, "Count", list.Count.ToString(), ini);
                for (int i = 1; i <= list.Count; i++)
                {
                    var server = entry(list[i - 1]);
                    VSIIniReader.WriteValue(section, "Name" + i, server.Name, ini);
                    VSIIniReader.WriteValue(section, "Value" + i, server.Value, ini);
                    VSIIniReader.WriteValue(section, "Enabled" + i, server.enabled ? "1" : "0", ini);
                }
            }
        }

        internal static string DataLocationsFile()
        {
            return DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "DataLocations.ini";
        }
    }
}
