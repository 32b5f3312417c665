/*
 * Keeps one process-wide DataManager that maps data-set names to Data objects and tracks which one
 * is active. Setting ActiveDataSetName to a name not seen before creates its Data and runs a fixed
 * sequence of loads followed by saves over its settings, servers, licence, test setup and content.
 * Setting a name that is already known only switches to it. ActiveDataSet, reloadSettings and
 * FindDefaultVSIShare all look up the active name, so ActiveDataSetName must be set before any of
 * them is used; with a null name the dictionary lookup throws.
 */
using System;
using System.Collections.Generic;
using Login.Libraries.DataTypes;

namespace Login.Libraries.VSIRoamingData
{
    public class DataManager
    {
        /// <summary>
        /// Created once when the type initializes; the private constructor means this is the only
        /// instance.
        /// </summary>
        private static readonly DataManager instance = new DataManager();
        private Dictionary<string, Data> _DataList;
        private string _ActiveDataSetName;
        
        
        private DataManager()
        {
            _DataList = new Dictionary<string, Data>();
        }

        public string ActiveDataSetName
        {
            set
            {
                // The name is stored before the Data is built so that the steps below that go
                // through DataManager.Instance.ActiveDataSet reach the new entry.
                _ActiveDataSetName = value;
                if (!_DataList.ContainsKey(_ActiveDataSetName))
                {
                    // The entry is added to the dictionary before anything is loaded, because
                    // several loaders, such as TestSetupScenario.loadPhases, look up the active
                    // data set through the singleton.
                    _DataList.Add(_ActiveDataSetName, new Data(_ActiveDataSetName));
                    _DataList[_ActiveDataSetName].ApplicationSettings.loadSettings();
                    DataManager.Instance.ActiveDataSet.DataServers.startingInfo();
                    DataManager.Instance.ActiveDataSet.WebServers.startingInfo();
                    _DataList[_ActiveDataSetName].ApplicationSettings.SaveAllSettings();
                    // Only the data set named exactly "dos" (case-sensitive) selects a licence;
                    // every other name loads one.
                    if (_ActiveDataSetName.Equals("dos"))
                    {
                        _DataList[_ActiveDataSetName].SelectLicense();
                    }else
                    {
                        _DataList[_ActiveDataSetName].LoadLicense();
                    }
                    _DataList[_ActiveDataSetName].RegistrySettings.LoadSettings();
                    _DataList[_ActiveDataSetName].DataLaunchers.LoadLaunchers();
                    _DataList[_ActiveDataSetName].DataServers.loadDataServers();
                    _DataList[_ActiveDataSetName].WebServers.loadDataServers();
                    // The save flag is raised only around these two saveDataServers calls and is
                    // lowered right after them.
                    _DataList[_ActiveDataSetName].DataServers.save = true;
                    _DataList[_ActiveDataSetName].WebServers.save = true;
                    _DataList[_ActiveDataSetName].DataServers.saveDataServers();
                    _DataList[_ActiveDataSetName].WebServers.saveDataServers();
                    _DataList[_ActiveDataSetName].DataServers.save = false;
                    _DataList[_ActiveDataSetName].WebServers.save = false;
                    // loadPhases must run before loadWorkloads and loadData, because it sets the
                    // INI file paths that those two read.
                    _DataList[_ActiveDataSetName].TestSettings.ReadCurrentTest();
                    _DataList[_ActiveDataSetName].TestSetupScenario.loadPhases();
                    _DataList[_ActiveDataSetName].TestSetupScenario.loadWorkloads();
                    _DataList[_ActiveDataSetName].TestSetupScenario.loadData();
                    _DataList[_ActiveDataSetName].TestSetupConnection.loadConfinguration();
                    _DataList[_ActiveDataSetName].WizardStartTest.ActiveTest();
                    _DataList[_ActiveDataSetName].LoadWizardSkips();
                    _DataList[_ActiveDataSetName].SelectRunningMode();
                    _DataList[_ActiveDataSetName].ContentLibrary.loadContents();
                    
                    _DataList[_ActiveDataSetName].ContentLibrary.saveContents();

                    // Once everything is loaded, a second pass writes launchers, servers, content,
                    // workload settings, scenario data and connection configuration back to
                    // storage.
                    DataManager.Instance.ActiveDataSet.DataLaunchers.SaveLaunchers();
                    DataManager.Instance.ActiveDataSet.DataServers.saveDataServers();
                    DataManager.Instance.ActiveDataSet.WebServers.saveDataServers();
                    DataManager.Instance.ActiveDataSet.ContentLibrary.saveContents();
                    DataManager.Instance.ActiveDataSet.ConfigurationSettings.SaveWorkloadSettings(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings);
                    DataManager.Instance.ActiveDataSet.TestSetupScenario.saveData();
                    DataManager.Instance.ActiveDataSet.TestSetupConnection.saveConfiguration();
                }
            }
        }

        /// <summary>
        /// Repeats the load half of the setter for the active data set, without creating it and
        /// without saving anything; ActiveDataSetName must already be set.
        /// </summary>
        public void reloadSettings()
        {
           
            _DataList[_ActiveDataSetName].RegistrySettings.LoadSettings();
            _DataList[_ActiveDataSetName].DataLaunchers.LoadLaunchers();
            _DataList[_ActiveDataSetName].DataServers.loadDataServers();
            _DataList[_ActiveDataSetName].WebServers.loadDataServers();
            _DataList[_ActiveDataSetName].TestSettings.ReadCurrentTest();
            _DataList[_ActiveDataSetName].TestSetupScenario.loadPhases();
            _DataList[_ActiveDataSetName].TestSetupScenario.loadWorkloads();
            _DataList[_ActiveDataSetName].TestSetupScenario.loadData();
            _DataList[_ActiveDataSetName].TestSetupConnection.loadConfinguration();
            _DataList[_ActiveDataSetName].WizardStartTest.ActiveTest();
            _DataList[_ActiveDataSetName].LoadWizardSkips();
            _DataList[_ActiveDataSetName].SelectRunningMode();
            _DataList[_ActiveDataSetName].ContentLibrary.loadContents();
            
        }
        public Data ActiveDataSet
        {
            get
            {
                // Throws KeyNotFoundException if the active name is not in the dictionary.
                return _DataList[_ActiveDataSetName];
            }
        }
        public static DataManager Instance
        {
            get
            {
               
                return instance;
            }
        }

        public string FindDefaultVSIShare()
        {
            // Returns the VSIShare path from the active data set's registry settings, not from its
            // application settings.
            return DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare;
        }

    }
}
