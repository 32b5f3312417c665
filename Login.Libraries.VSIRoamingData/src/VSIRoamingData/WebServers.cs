using System.Collections.Generic;
using AlriRo;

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
            DataServers.Load(Section, WebServerList, (name, value, enabled) => new JALDANIXWebServer { Name = name, Value = value, enabled = enabled });
        }

        public void saveDataServers()
        {
            DataServers.Save(save, Section, WebServerList, server => (server.Name, server.Value, server.enabled));
        }
    }
}
