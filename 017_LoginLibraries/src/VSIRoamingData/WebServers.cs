using System.Collections.Generic;
using System.IO;
using AlriRo;
using Login.Libraries.Reader;

namespace Login.Libraries.VSIRoamingData
{
    /// <summary>
    /// The web servers (the websites the workloads browse) of the active data set, kept in the [WebServers]
    /// section of DataLocations.ini under the current test folder, next to the content weights.
    /// Saving only happens while save is true; the web-server page sets it from its path check.
    /// </summary>
    public class WebServers
    {
        private const string Section = "WebServers";

        public List<JALDANIXWebServer> WebServerList = new List<JALDANIXWebServer>();
        public bool save;

        public void startingInfo()
        {
            WebServerList = new List<JALDANIXWebServer>();
            save = false;
        }

        public void loadDataServers()
        {
            string ini = DataServers.DataLocationsFile();
            WebServerList.Clear();
            int count = int.Parse(VSIIniReader.GetValue(Section, "Count", ini, "0"));
            for (int i = 1; i <= count; i++)
            {
                JALDANIXWebServer server = new JALDANIXWebServer();
                server.Name = VSIIniReader.GetValue(Section, "Name" + i, ini, "");
                server.Value = VSIIniReader.GetValue(Section, "Value" + i, ini, "");
                server.enabled = VSIIniReader.GetValue(Section, "Enabled" + i, ini, "1") == "1";
                WebServerList.Add(server);
            }
        }

        public void saveDataServers()
        {
            string VSIShare = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare;
            if (save && DataManager.Instance.ActiveDataSet.CreateConfigurationDirectory(VSIShare))
            {
                string ini = DataServers.DataLocationsFile();
                // The section is rewritten as a whole, so removed entries leave nothing behind.
                VSIIniReader.WriteValue(Section, null, null, ini);
                VSIIniReader.WriteValue(Section, "Count", WebServerList.Count.ToString(), ini);
                for (int i = 1; i <= WebServerList.Count; i++)
                {
                    VSIIniReader.WriteValue(Section, "Name" + i, WebServerList[i - 1].Name, ini);
                    VSIIniReader.WriteValue(Section, "Value" + i, WebServerList[i - 1].Value, ini);
                    VSIIniReader.WriteValue(Section, "Enabled" + i, WebServerList[i - 1].enabled ? "1" : "0", ini);
                }
            }
        }
    }
}
