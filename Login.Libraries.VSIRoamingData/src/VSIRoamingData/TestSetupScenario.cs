/*
 * Holds the test scenario state (phases, workloads, the selected workload, CPU/core/host counts
 * and baseline settings) and moves it between its fields and two INI files, VSILauncher.ini and
 * Global.ini, in the VSIShare's _VSI_Configuration/_CurrentTest folder. loadPhases fills the
 * inifile and iniGlobalfile fields with those paths. loadPahse, loadData, loadWorkloads, saveData,
 * savePhase, saveForBenchmarkingMode and saveDataBaseLine all depend on those fields, so
 * loadPhases has to run first. loadSettings and saveSettings build their own local path instead.
 * Most methods write through DataManager.Instance.ActiveDataSet.TestSetupScenario rather than
 * this, which is the same object only when this instance belongs to the active data set.
 */
using System;
using System.Collections.Generic;
using Login.Libraries.Reader;
using Login.Libraries.DataTypes;
using System.IO;
using Login.Libraries.Encrypt;

namespace Login.Libraries.VSIRoamingData
{
    public class TestSetupScenario
    {
        /// <summary>
        /// Phases in file order, rebuilt by loadPhases.
        /// </summary>
        public List<VSIPhase> lPhasing = new List<VSIPhase>();

        public int iScenario;
        public string sSelectedWorkload;
        public bool bProfileCreateMode;
        public bool bAutoLogoff;
        /// <summary>
        /// Holds the Launcher PhasesCount value, which is how many Phase sections loadPhases reads.
        /// </summary>
        public int iSessionsCount;
        public Workload oSelectedWorkload = null;
        /// <summary>
        /// Mashup text, used only when the selected workload is "Workload mashup".
        /// </summary>
        public string sWorkloadMeshup = "";
        /// <summary>
        /// Empty until loadPhases sets it; the saves that use it before then get an empty path.
        /// </summary>
        private string inifile = "";
        private string iniGlobalfile = "";
        public int iAutoLogOff;
        public int iFormattingLength;
        public bool bBaseLinePhase;
        /// <summary>
        /// Defaults used until loadData reads the INI; loadData falls back to the same values when
        /// a key is missing.
        /// </summary>
        public int iBaseLineSessions = 5;
        public int iBaseLineSamples = 5;
        public int iBaseLineInterval = 6;
        public int iBaselineSampleInterval = 3;
        public double iCPUNumber;
        public bool bCPUEnabled;
        public double iCoresNumber;
        public bool bCoresEnabled;
        public bool bHyperThreadingEnabled;
        public double iHostsNumber;
        public bool bHostsEnabled;
        /// <summary>
        /// Sums of phase time and session count. loadPhases resets them and loadPahse adds to them.
        /// </summary>
        public double dTotalTime;
        public double dTotalSessions;
        public List<Workload> workloads = new List<Workload>();
        /// <summary>
        /// Returns each loaded workload's fileName, in the order of the workloads list.
        /// </summary>
        public string[] loadedWorkloads
        {
            get
            {
                string[] back = new string[workloads.Count];
                int i = 0;
                foreach (Workload w in workloads)
                {
                    back[i] = w.fileName;
                    i++;
                }
                return back;
            }
        }

        public void loadPhases()
        {
            // Both paths are read from ApplicationSettings["VSIShare"] and kept in fields for the
            // later load and save calls.
            inifile =
                DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() +
                Path.DirectorySeparatorChar + "_VSI_Configuration" +
                Path.DirectorySeparatorChar + "_CurrentTest" +
                Path.DirectorySeparatorChar + "VSILauncher.ini";
            iniGlobalfile =
                DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() +
                Path.DirectorySeparatorChar + "_VSI_Configuration" +
                Path.DirectorySeparatorChar + "_CurrentTest" +
                Path.DirectorySeparatorChar + "Global.ini";

            // Cleared first so that calling this again does not append duplicate phases.
            DataManager.Instance.ActiveDataSet.TestSetupScenario.lPhasing.Clear();
                                
            // A missing key gives 0 phases. A non-numeric value makes int.Parse throw
            // FormatException.
            DataManager.Instance.ActiveDataSet.TestSetupScenario.iSessionsCount =
                int.Parse(VSIIniReader.GetValue("Launcher", "PhasesCount", 
                                                inifile,"0"));
            dTotalTime = dTotalSessions = 0;
            for(int i = 0; i < DataManager.Instance.ActiveDataSet.TestSetupScenario.iSessionsCount;i++)
            {
                // Phase sections are numbered from 1; for example, PhasesCount=3 loads Phase1,
                // Phase2 and Phase3.
                loadPahse(i+1);
            }

        }

        public void loadSettings()
        {
            string inifile =
                DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() +
                Path.DirectorySeparatorChar + "_VSI_Configuration" +
                Path.DirectorySeparatorChar + "_CurrentTest" +
                Path.DirectorySeparatorChar + "VSILauncher.ini";
            // Defaults when a key is missing: LogoffTimeOut 120 and Fancy_Number 1.
            iAutoLogOff =
                int.Parse(VSIIniReader.GetValue("Launcher", "LogoffTimeOut",
                                                inifile, "120"));
            iFormattingLength =
                int.Parse(VSIIniReader.GetValue("Launcher", "Fancy_Number",
                                                inifile, "1"));
            // A flag is true only when the value parses to exactly 1; for example, "2" gives
            // false.
            bProfileCreateMode =
                int.Parse(VSIIniReader.GetValue("Launcher", "CreateProfile", 
                                                inifile, "0")) == 1;
            bAutoLogoff =
                int.Parse(VSIIniReader.GetValue("Launcher", "AutoLogoff", 
                                                inifile, "1")) == 1;
        }

        public void loadData()
        {
            // Only the exact text "enabled" turns a flag on; "disabled" or any other value turns
            // it off.
            DataManager.Instance.ActiveDataSet.TestSetupScenario.bCPUEnabled =
                VSIIniReader.GetValue("Scenario", "CPUEnabled", inifile).ToString().Equals("enabled");
            // Parsed as int, then stored in double fields.
            DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber =
                int.Parse(VSIIniReader.GetValue("Scenario", "NumberOfCPU", inifile,"0").ToString());
            DataManager.Instance.ActiveDataSet.TestSetupScenario.bCoresEnabled =
                VSIIniReader.GetValue("Scenario", "CoresEnabled", inifile).ToString().Equals("enabled");

            DataManager.Instance.ActiveDataSet.TestSetupScenario.iCoresNumber =
                int.Parse(VSIIniReader.GetValue("Scenario", "NumberOfCores", inifile,"0").ToString());
            DataManager.Instance.ActiveDataSet.TestSetupScenario.bHyperThreadingEnabled =
                VSIIniReader.GetValue("Scenario", "HyperThreadingEnabled", inifile, "disable").ToString().Equals("enabled");
            
            DataManager.Instance.ActiveDataSet.TestSetupScenario.bHostsEnabled =
                VSIIniReader.GetValue("Scenario", "HostsEnabled", inifile).ToString().Equals("enabled");
            DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber =
                int.Parse(VSIIniReader.GetValue("Scenario", "NumberOfHosts", inifile,"0").ToString());
            // The baseline phase is on only when the value is the exact text "1".
            DataManager.Instance.ActiveDataSet.TestSetupScenario.bBaseLinePhase =
                VSIIniReader.GetValue("Launcher", "BaseLinePhase", inifile).ToString().Equals("1");
            DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineSessions =
                int.Parse(VSIIniReader.GetValue("Launcher", "BaseLinePhaseSessions", inifile,"5").ToString());
            DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineSamples =
                int.Parse(VSIIniReader.GetValue("Launcher", "BaseLinePhaseSamples", inifile,"5").ToString());
            DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineInterval =
                int.Parse(VSIIniReader.GetValue("Launcher", "BaseLinePhaseInterval", inifile,"6").ToString());
            DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaselineSampleInterval =
                int.Parse(VSIIniReader.GetValue("Launcher", "BaselineSampleInterval", inifile, "3").ToString());
            // Ends with a full workload rescan, so the selection is taken again from Global.ini.
            DataManager.Instance.ActiveDataSet.TestSetupScenario.loadWorkloads();
        }

        public void saveSettings()
        {
            string inifile =
                DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() +
                Path.DirectorySeparatorChar + "_VSI_Configuration" +
                Path.DirectorySeparatorChar + "_CurrentTest" +
                Path.DirectorySeparatorChar + "VSILauncher.ini";
            // Writes the same four keys that loadSettings reads, with booleans written as "1" or
            // "0".
            VSIIniReader.WriteValue("Launcher", "LogoffTimeOut",
                                    iAutoLogOff.ToString(), 
                                    inifile);
            VSIIniReader.WriteValue("Launcher", "Fancy_Number", 
                                    iFormattingLength.ToString(), 
                                    inifile);
            VSIIniReader.WriteValue("Launcher", "CreateProfile", 
                                    bProfileCreateMode? "1" : "0",
                                    inifile);
            VSIIniReader.WriteValue("Launcher", "AutoLogoff", 
                                    bAutoLogoff ? "1" : "0",
                                    inifile);
        }

        public void loadPahse(int id)
        {
            VSIPhase ph = new VSIPhase();

            ph.ID = id;
            // Reads section "Phase" + id, for example Phase2. A missing Sessions or PhaseTime key
            // gives 0.
            ph.Name = VSIIniReader.GetValue("Phase" + id, "Name", inifile);
            ph.SessionCount = int.Parse(VSIIniReader.GetValue("Phase" + id, "Sessions", inifile, "0"));
            ph.Time = int.Parse(VSIIniReader.GetValue("Phase" + id, "PhaseTime", inifile, "0"));
            // Pause is true only for the exact, case-sensitive text "True", which is what
            // savePhase writes.
            ph.Pause = VSIIniReader.GetValue("Phase" + id, "Pause", inifile) == "True";
            // The phase goes into the active data set's list, while the totals are added to this
            // instance.
            DataManager.Instance.ActiveDataSet.TestSetupScenario.lPhasing.Add(ph);
            dTotalTime += ph.Time;
            dTotalSessions += ph.SessionCount;

        }

        /// <summary>
        /// Selects the first workload whose name matches "knowledgeworker" ignoring case. The
        /// !wasSelected loop condition stops the search at that match. If nothing matches, the
        /// current selection is left as it was.
        /// </summary>
        public void selectKnowledgeWorkload()
        {
            bool wasSelected = false;
            for (int i = 0; i < workloads.Count && !wasSelected; i++)
            {
                if (!wasSelected && workloads[i].name.ToLower().Equals("knowledgeworker"))
                {
                    wasSelected = true;
                    DataManager.Instance.ActiveDataSet.TestSetupScenario.sSelectedWorkload = workloads[i].fileName;
                    DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload = workloads[i];
                }
            }
        }

        /// <summary>
        /// Rebuilds the workload list from the Official Workloads folder and then the Custom
        /// Workloads folder, and picks the workload saved in Global.ini. The first name match wins,
        /// so an official workload beats a custom one with the same name. If nothing matches, the
        /// mashup is tried, then knowledgeworker.
        /// </summary>
        public void loadWorkloads()
        {
            // Any exception, such as a missing folder, is swallowed. The list then holds only the
            // workloads added before the failure, and any selection not yet reached keeps its
            // earlier value.
            try
            {
                workloads = new List<Workload>();
                // The workload folders come from RegistrySettings.VSIShare, while the INI paths
                // come from ApplicationSettings.
                string[] it = Directory.GetFiles(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Workloads" + Path.DirectorySeparatorChar + "Official Workloads");
                string[] ct = Directory.GetFiles(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Workloads" + Path.DirectorySeparatorChar + "Custom Workloads");
                string tSelectedWorkload = VSIIniReader.GetValue("Settings", "Workload", iniGlobalfile);
                // With no saved workload the default is "knowledgeworker". The saved name is
                // lowercased and compared with each workload's lowercased name.
                tSelectedWorkload = String.IsNullOrEmpty(tSelectedWorkload) ? "knowledgeworker" : tSelectedWorkload.ToLower();
                bool wasSelected = false;
                Workload w = null;
                for (int i = 0; i < it.Length;i++)
                {
                    // Official workloads are built with the extra true argument; basephase and
                    // profilecreate are kept out of both the list and the selection.
                    w = new Workload(it[i],true);
                    if(!w.name.ToLower().Equals("basephase")&&!w.name.ToLower().Equals("profilecreate"))
                    {
                        workloads.Add(w);
                        if(!wasSelected&&w.name.ToLower().Equals(tSelectedWorkload))
                        {
                            wasSelected = true;
                            DataManager.Instance.ActiveDataSet.TestSetupScenario.sSelectedWorkload = w.fileName;
                            DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload = w;

                        }
                    }
                }
                // Custom workloads are added without the name filter.
                for (int i = 0; i < ct.Length; i++)
                {
                    w = new Workload(ct[i]);
                    workloads.Add(w);
                    if (!wasSelected && w.name.ToLower().Equals(tSelectedWorkload))
                    {
                        wasSelected = true;
                        DataManager.Instance.ActiveDataSet.TestSetupScenario.sSelectedWorkload = w.fileName;
                        DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload = w;

                    }
                }
                // The mashup has no file behind it, so it sets no workload object;
                // oSelectedWorkload is cleared.
                if(!wasSelected&&tSelectedWorkload.ToLower().Equals("workload mashup"))
                {
                    wasSelected = true;
                    DataManager.Instance.ActiveDataSet.TestSetupScenario.sWorkloadMeshup =
                        VSIIniReader.GetValue("VSI", "WorkloadMashup", iniGlobalfile);
                    DataManager.Instance.ActiveDataSet.TestSetupScenario.sSelectedWorkload = "Workload mashup";
                    DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload = null;
                }
                // Fallback for a saved name that matches no file and is not the mashup: the
                // official knowledgeworker is chosen. If that is missing too, sSelectedWorkload
                // keeps its previous value.
                if(!wasSelected)
                {
                    for (int i = 0; i < it.Length; i++)
                    {
                        w = new Workload(it[i], true);
                        if (!wasSelected && w.name.ToLower().Equals("knowledgeworker"))
                        {
                            wasSelected = true;
                            DataManager.Instance.ActiveDataSet.TestSetupScenario.sSelectedWorkload = w.fileName;
                            DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload = w;
                        }
                    }
                }
            }catch
            {
            }
        }
        public void saveData()
        {
            VSIIniReader.WriteValue("Scenario", "CPUEnabled", 
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCPUEnabled ? "enabled" : "disabled", inifile);
            VSIIniReader.WriteValue("Scenario", "NumberOfCPU",
                DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber.ToString(), inifile);
            VSIIniReader.WriteValue("Scenario", "CoresEnabled",
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bCoresEnabled ? "enabled" : "disabled", inifile);
            VSIIniReader.WriteValue("Scenario", "NumberOfCores",
                DataManager.Instance.ActiveDataSet.TestSetupScenario.iCoresNumber.ToString(), inifile);
            VSIIniReader.WriteValue("Scenario", "HyperThreadingEnabled",
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHyperThreadingEnabled ? "enabled" : "disabled", inifile);
            VSIIniReader.WriteValue("Scenario", "HostsEnabled",
                DataManager.Instance.ActiveDataSet.TestSetupScenario.bHostsEnabled ? "enabled" : "disabled", inifile);
            VSIIniReader.WriteValue("Scenario", "NumberOfHosts",
                DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber.ToString(), inifile);

            // Baseline keys are written before the workload choice.
            saveDataBaseLine();

            // With a workload object, its name is saved and null is passed for WorkloadMashup.
            // With no object, the mashup case, "Workload mashup" and the mashup text are saved
            // instead.
            if (DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload != null)
            {
                VSIIniReader.WriteValue("Settings", "Workload", DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload.name, iniGlobalfile);
                VSIIniReader.WriteValue("VSI", "WorkloadMashup", null, iniGlobalfile);

            }
            else
            {
                VSIIniReader.WriteValue("Settings", "Workload", "Workload mashup", iniGlobalfile);
                VSIIniReader.WriteValue("VSI", "WorkloadMashup", sWorkloadMeshup, iniGlobalfile);

            }
        }

        /// <summary>
        /// Writes the four keys that loadPahse reads into section "Phase" + ID, with Pause written
        /// as "True" or "False".
        /// </summary>
        public void savePhase(VSIPhase ph)
        {

            VSIIniReader.WriteValue("Phase" + ph.ID, "Name", ph.Name, inifile);
            VSIIniReader.WriteValue("Phase" + ph.ID, "Sessions", ph.SessionCount.ToString(), inifile);
            VSIIniReader.WriteValue("Phase" + ph.ID, "PhaseTime", ph.Time.ToString(), inifile);
            VSIIniReader.WriteValue("Phase" + ph.ID, "Pause", ph.Pause? "True":"False", inifile);

        }
        /// <summary>
        /// Writes every phase, then PhasesCount as 1 no matter how many phases exist, the total
        /// session count, and the average time per session truncated to int. For example, phases of
        /// 30 sessions/600 and 20 sessions/400 give 50 sessions, 1000 time and SequentialInterval
        /// 20.
        /// </summary>
        public void saveForBenchmarkingMode()
        {
            double count = 0;
            double time = 0;
            foreach(VSIPhase vs in lPhasing)
            {
                savePhase(vs);
                count += vs.SessionCount;
                time += vs.Time;
            }
            VSIIniReader.WriteValue("Launcher", "PhasesCount", 1 +"", inifile);
            VSIIniReader.WriteValue("Launcher", "NumberOfSessions", count + "", inifile);
            // With zero sessions the interval is 0, which avoids dividing by zero.
            int iSeq = (int)(count>0? (time / count) : 0.0);
            VSIIniReader.WriteValue("Launcher", "SequentialInterval", iSeq + "", inifile);
        }
        public void saveDataBaseLine()
        {
            // The flag is always written; the detail keys are written only when the flag is on.
            VSIIniReader.WriteValue("Launcher", "BaseLinePhase", DataManager.Instance.ActiveDataSet.TestSetupScenario.bBaseLinePhase ? "1" : "0", inifile);
            if (DataManager.Instance.ActiveDataSet.TestSetupScenario.bBaseLinePhase)
            {
                VSIIniReader.WriteValue("Launcher", "BaseLinePhaseSessions",
                    DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineSessions.ToString(), inifile);
                VSIIniReader.WriteValue("Launcher", "BaseLinePhaseSamples",
                    DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineSamples.ToString(), inifile);
                VSIIniReader.WriteValue("Launcher", "BaselineSampleInterval",
                    DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaselineSampleInterval.ToString(), inifile);
                VSIIniReader.WriteValue("Launcher", "BaseLinePhaseInterval",
                    DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineInterval.ToString(), inifile);
                // Total time = sessions × interval + 15 × samples; with the defaults 5, 6 and 5
                // this is 30 + 75 = 105.
                VSIIniReader.WriteValue("Launcher", "BaseLinePhaseTotalTime",
                    ((DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineSessions * DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineInterval)+(15 * DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineSamples)).ToString() , inifile);
            }
            else
            {
                // When the baseline phase is off, null is passed for these keys.
                VSIIniReader.WriteValue("Launcher", "BaseLinePhaseSessions", null, inifile);
                VSIIniReader.WriteValue("Launcher", "BaseLinePhaseSamples", null, inifile);
                VSIIniReader.WriteValue("Launcher", "BaseLinePhaseInterval", null, inifile);
                VSIIniReader.WriteValue("Launcher", "BaseLinePhaseTotalTime", null, inifile);
            }
        }
    }
}
