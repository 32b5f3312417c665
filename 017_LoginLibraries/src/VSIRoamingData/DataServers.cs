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
            string ini = DataLocationsFile();
            ServerList.Clear();
            int count = int.Parse(VSIIniReader.GetValue(Section, "Count", ini, "0"));
            for (int i = 1; i <= count; i++)
            {
                JALDANIXDataServer server = new JALDANIXDataServer();
                server.Name = VSIIniReader.GetValue(Section, "Name" + i, ini, "");
                server.Value = VSIIniReader.GetValue(Section, "Value" + i, ini, "");
                server.enabled = VSIIniReader.GetValue(Section, "Enabled" + i, ini, "1") == "1";
                ServerList.Add(server);
            }
        }

        public void saveDataServers()
        {
            string VSIShare = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare;
            if (save && DataManager.Instance.ActiveDataSet.CreateConfigurationDirectory(VSIShare))
            {
                string ini = DataLocationsFile();
                // The section is rewritten as a whole, so removed entries leave nothing behind.
                VSIIniReader.WriteValue(Section, null, null, ini);
                VSIIniReader.WriteValue(Section, "Count", ServerList.Count.ToString(), ini);
                for (int i = 1; i <= ServerList.Count; i++)
                {
                    VSIIniReader.WriteValue(Section, "Name" + i, ServerList[i - 1].Name, ini);
                    VSIIniReader.WriteValue(Section, "Value" + i, ServerList[i - 1].Value, ini);
                    VSIIniReader.WriteValue(Section, "Enabled" + i, ServerList[i - 1].enabled ? "1" : "0", ini);
                }
            }
        }

        internal static string DataLocationsFile()
        {
            return DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "DataLocations.ini";
        }
    }
}
