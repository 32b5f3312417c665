/*
 * Describes one log by name and folder path and reads its format from the files on disk. The
 * version is detected from the header line of the first file in Results/VSImax, or from a
 * VSI_log.0001 file, with version.ini as a fallback, and LogVersion caches any non-zero result.
 * HasData, Metrics, SessionMonitor and the path-based IsColumnAvailable all read that same header
 * line. The other IsColumnAvailable overload and BaseLineId instead ask a VSILibrary about
 * database tables kept for the entry.
 */
using Login.Libraries.Library.Enums;
using Login.Libraries.Library;

using System;
using System.IO;
using System.Collections.Generic;

namespace Login.Libraries.Library
{
    public class VSILogEntry
    {
        #region Private Members
        private string _Name = "";
        private string _Path = "";
        /// <summary>
        /// 0 means not yet known; LogVersion keeps retrying detection for as long as the value
        /// stays 0.
        /// </summary>
        private int _LogVersion = 0;
        #endregion

        #region Getters and Setters
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        public string Path
        {
            get { return this._Path; }
            set { this._Path = value; }
        }

        public bool HasData
        {
            // True whenever GetLogEntryVersion finds any version, so a missing folder or an empty
            // VSImax folder gives false; it reads the disk on every call and ignores both the
            // cached LogVersion and version.ini.
            get { return GetHasDataInfo(); }
        }

        public int LogVersion
        {
            get
            {
                // Detection runs only while the cached value is 0, so once a version is found or
                // set it is kept even if the files change later; version.ini is read only when the
                // folder itself yields no version.
                if (_LogVersion == 0)
                {
                    _LogVersion = GetLogEntryVersion();
                    if (_LogVersion == 0)
                    {
                        _LogVersion = getSavedLogVersion();
                    }
                }

                return _LogVersion;
            }

            // Setting a non-zero value skips detection entirely; setting 0 makes the next read
            // detect again.
            set { _LogVersion = value; }
        }


        /// <summary>
        /// Checks to see if this session was monitored.  If the log didn't come from a VSIMax monitor we can't 
        /// monitor it
        /// </summary>
        /// <returns>Boolean whether this was monitored or not</returns>
        public Boolean SessionMonitor
        {
            // Returns false only when the folder exists, Results/VSImax holds files and the first
            // line of the first file contains GUID; every other case, a missing folder included,
            // gives true.
            get { 
                if (Directory.Exists(Path))
                {
                    String pbpath = Path;
                    // The separator is appended so the relative folder names can be joined
                    // straight onto the path.
                    if (!pbpath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        pbpath += System.IO.Path.DirectorySeparatorChar;
                    }

                    // A log without result files (such as a version 1 log) counts as monitored.
                    String vsimax = pbpath + System.IO.Path.DirectorySeparatorChar + "Results" + System.IO.Path.DirectorySeparatorChar + "VSImax" + System.IO.Path.DirectorySeparatorChar;
                    String[] files = Directory.Exists(vsimax) ? Directory.GetFiles(vsimax) : new String[0];
                    
                    if (files.Length > 0 && File.ReadAllLines(files[0])[0].Contains("GUID"))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public List<String> Metrics
        {
            get
            {
                // The list is rebuilt from the file on every read, so changes made to a returned
                // list are not kept.
                return GetLogMetrics();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Both shorter constructors pass null, which replaces the empty-string defaults of the
        /// name and path fields.
        /// </summary>
        public VSILogEntry()
            : this(null, null)
        {
        }

        public VSILogEntry(string Name)
            : this(Name, null)
        {
        }

        public VSILogEntry(string Name, string Path)
        {
            this._Name = Name;
            this._Path = Path;
        }

        #endregion

        #region Class Function Members

        public override string ToString()
        {
            return this.Name;
        }

        public bool IsColumnAvailable(string column, VSILibrary dbLibrary)
        {

            // Asks the library for the column names of this entry's temporary table; a column
            // matches when its name contains the given text, so a partial name also counts as
            // available.
            System.Collections.ArrayList cols = dbLibrary.GetColumnsForTable(dbLibrary.GetTemporaryTableName(this));

            for (int i = 0; i < cols.Count; i++)
            {
                if (((string)cols[i]).Contains(column))
                {
                    return true;
                }
            }
            return false;
        }
        
        public bool IsColumnAvailable(string column)
        {
			//make sure the log exists
			//find the first available log file
			//check if column exists and return true;
			if (Directory.Exists(Path))
			{
                String pbpath = Path;
                if (!pbpath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    pbpath += System.IO.Path.DirectorySeparatorChar;
                }

                if (Directory.Exists(pbpath+"Results"+System.IO.Path.DirectorySeparatorChar+"VSImax"))
                {
                    if (Directory.GetFiles(pbpath + "Results" + System.IO.Path.DirectorySeparatorChar + "VSImax").Length > 0)
                    {
                        String logPath = Directory.GetFiles(pbpath + "Results" + System.IO.Path.DirectorySeparatorChar + "VSImax")[0];
                        
                        // The test runs against the whole header line of the first VSImax file as
                        // one string, not column by column; a missing folder or an empty folder
                        // gives false.
                        if (File.ReadAllLines(logPath)[0].Contains(column))
                        {
                        	return true;
                        }
                    }
                }
			}
			return false;
        }

        public int BaseLineId(VSILibrary dbLibrary)
        {
            // Returns whatever id the library reports for this entry's BasePhase table.
            return dbLibrary.GetCustomTableID(this, "BasePhase");
        }

        #endregion

        /// <summary>
        /// Reads version.ini in the log folder, whose first line has to hold an integer for
        /// int.Parse; 0 is returned when the file is absent.
        /// </summary>
        public int getSavedLogVersion()
        {
            if (File.Exists(this.Path + System.IO.Path.DirectorySeparatorChar + "version.ini"))
            {
                return int.Parse(File.ReadAllLines(this.Path + System.IO.Path.DirectorySeparatorChar + "version.ini")[0]);
            }
            return 0;
        }

        #region Private Functions

        /// <summary>
        /// Checks the log to see what metrics are included in this log file
        /// </summary>
        /// <returns>List of Metrics</returns>
        private List<string> GetLogMetrics()
        {
            List<String> metrics = new List<String>();

            if (Directory.Exists(Path))
            {
                String pbpath = Path;
                if (!pbpath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    pbpath += System.IO.Path.DirectorySeparatorChar;
                }

                if (Directory.Exists(pbpath + "Results" + System.IO.Path.DirectorySeparatorChar + "VSImax"))
                {
                    String[] logPaths = Directory.GetFiles(pbpath + "Results" + System.IO.Path.DirectorySeparatorChar + "VSImax");
                    if (logPaths.Length > 0)
                    {
                        // Only the first line of the first file is used; it is split on commas
                        // without trimming, so each metric keeps any spaces around it, and a
                        // header of DateTime,CPU gives the two metrics DateTime and CPU.
                        String columns = File.ReadAllLines(logPaths[0])[0];

                        // Now we need to break it down into the metrics/columns
                        String[] metricArray = columns.Split(',');

                        for (int i = 0; i < metricArray.Length; i++)
                        {
                            metrics.Add(metricArray[i]);
                        }
                    }
                }
            }

            return metrics;
        }

        private int GetLogEntryVersion()
        {
            return GetLogEntryVersion(this.Path);
        }

        private int GetLogEntryVersion(string path)
        {
            // Rules, checked on the header of the first file in Results/VSImax: DateTime, CPU and
            // 100k20 together give 6; DateTime and CPU give 5; DateTime alone gives 4; anything
            // else, an empty file included, gives 2. An empty VSImax folder gives 0; without that
            // folder a VSI_log.0001 file gives 1; a missing log folder gives 0.
            if (Directory.Exists(path))
            {
                String pbpath = path;
                if (!pbpath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    pbpath += System.IO.Path.DirectorySeparatorChar;
                }
                
                //potential v2 or newer: file path+"\Results\VSImax
                if (Directory.Exists(pbpath+"Results"+System.IO.Path.DirectorySeparatorChar+"VSImax"))
                {
                    //check for file existence in path+"\Results\VSImax
                    if (Directory.GetFiles(pbpath+"Results"+System.IO.Path.DirectorySeparatorChar+"VSImax").Length > 0)
                    {
                        String logPath = Directory.GetFiles(pbpath+"Results"+System.IO.Path.DirectorySeparatorChar+"VSImax")[0];
                         
                        //check the first line of the first file for "DateTime", which would indicate a v4 or newer log
                        if (File.ReadAllLines(logPath).Length > 0 && File.ReadAllLines(logPath)[0].Contains("DateTime"))
                        {
                            if (File.ReadAllLines(logPath)[0].Contains("CPU"))
                            {
                                if (File.ReadAllLines(logPath)[0].Contains("100k20"))
                                {
                                    return 6;
                                }
                                else
                                {
                                    return 5;
                                }
                            }
                            else
                            {
                                return 4;
                            }
                        }
                        else
                        {
                            return 2;
                        }
                    }
                    
                    //no files found
                    return 0;
                }
                		// directory does not exist
				else if (File.Exists(pbpath + "VSI_log.0001"))
                 {
                     return 1;
                 }
				
				
            }
            return 0;
        }

        private bool GetHasDataInfo()
        {
            // Calls detection directly, so a version known only from version.ini or set through
            // LogVersion still counts as no data.
            int version = GetLogEntryVersion();
            if (version == 0)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
