/*
 * Holds integer values per file extension (Content) and per website name (WebContent), each with a
 * table of built-in defaults. loadContents copies the defaults into the live tables. It then
 * overlays the Library and Websites sections of DataLocations.ini under the share's
 * _VSI_Configuration\_CurrentTest folder. saveContents writes both live tables back to those
 * sections. Loading builds the path from the active data set's RegistrySettings.VSIShare, while
 * saving uses the VSIShare entry of its ApplicationSettings.
 */
using Login.Libraries.Reader;
using System;
using System.Collections.Generic;
using System.IO;

namespace Login.Libraries.VSIRoamingData
{
    public class ContentLibrary
    {
        public Dictionary<String, int> Content = new Dictionary<string, int>();
        public Dictionary<String, int> ContentDefaults = new Dictionary<string, int>();

        public Dictionary<String, int> WebContent = new Dictionary<string, int>();
        public Dictionary<String, int> WebContentDefaultss = new Dictionary<string, int>();

        /// <summary>
        /// Path of the INI file used by the last loadContents call.
        /// </summary>
        private string ini = "";

        /// <summary>
        /// Only the default tables are filled here; Content and WebContent stay empty until
        /// loadContents runs.
        /// </summary>
        public ContentLibrary()
        {
            this.ContentDefaults.Add("doc", 50);
            this.ContentDefaults.Add("docx", 50);
            this.ContentDefaults.Add("jpg", 50);
            this.ContentDefaults.Add("mm", 50);
            this.ContentDefaults.Add("pdf", 50);
            this.ContentDefaults.Add("ppt", 50);
            this.ContentDefaults.Add("pptx", 50);
            this.ContentDefaults.Add("pst", 50);
            this.ContentDefaults.Add("txt", 1);
            this.ContentDefaults.Add("xlsx", 1);

            this.WebContentDefaultss.Add("BBC", 5);
            this.WebContentDefaultss.Add("Engadget", 5);
            this.WebContentDefaultss.Add("Pinterest", 5);
            this.WebContentDefaultss.Add("Player", 5);
            this.WebContentDefaultss.Add("TheVerge", 5);
        }

        public void saveContents()
        {
            this.saveLibraryConfig();
            this.webSaveLibraryConfig();
        }

        /// <summary>
        /// Same as saveLibraryConfig, but for WebContent into the Websites section of the same
        /// file.
        /// </summary>
        public void webSaveLibraryConfig()
        {
            //go to file and save all settings back to file
            string websitesINIPath = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "DataLocations.ini";
            foreach (String s in this.WebContent.Keys)
            {
                VSIIniReader.WriteValue("Websites", s, this.WebContent[s].ToString(), websitesINIPath);
            }
        }

        /// <summary>
        /// Writes one value per Content key, defaults included; it writes keys only and removes
        /// none.
        /// </summary>
        public void saveLibraryConfig()
        {
            //go to file and save all settings back to file
            string libraryINIPath = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() + Path.DirectorySeparatorChar +"_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "DataLocations.ini";
            foreach (String s in this.Content.Keys)
            {
                VSIIniReader.WriteValue("Library", s, this.Content[s].ToString(), libraryINIPath);
            }
        }

        /// <summary>
        /// Keys are never removed from Content or WebContent, so an entry added by an earlier load
        /// stays until overwritten. Default keys are reset before the file is applied, e.g. txt
        /// returns to 1 unless the Library section sets it.
        /// </summary>
        public void loadContents()
        {
           foreach (String s in this.ContentDefaults.Keys)
            {
                if (this.Content.ContainsKey(s))
                {
                    this.Content[s] = this.ContentDefaults[s];
                }
                else
                {
                    this.Content.Add(s, this.ContentDefaults[s]);
                }
           }

            foreach (String w in this.WebContentDefaultss.Keys)
            {
                if (this.WebContent.ContainsKey(w))
                {
                    this.WebContent[w] = this.WebContentDefaultss[w];
                }
                else {
                    this.WebContent.Add(w, this.WebContentDefaultss[w]);
                }
            }

            ini = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "DataLocations.ini";
            string section = "Library";

            List<string> Keys = VSIIniReader.GetKeys(ini, section);

            foreach (String key in Keys)
            {
                if (this.Content.ContainsKey(key)) { 
                    // GetValue receives "0" as its fallback; int.Parse throws FormatException if
                    // the stored text is not an integer.
                    this.Content[key] = int.Parse(VSIIniReader.GetValue(section, key, ini, "0"));
                }
                else
                {
                    this.Content.Add(key, int.Parse(VSIIniReader.GetValue(section, key, ini, "0")));
                }
           }

            section = "Websites";
            List<string> Sites = VSIIniReader.GetKeys(ini, section);
            foreach (String key in Sites)
            {
                if (this.WebContent.ContainsKey(key))
                {
                    this.WebContent[key] = int.Parse(VSIIniReader.GetValue(section, key, ini, "0"));
                }
                else
                {
                    this.WebContent.Add(key, int.Parse(VSIIniReader.GetValue(section, key, ini, "0")));
                }
            }
        }
    }
}
