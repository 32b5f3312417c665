/*
 * Loads localized display texts and tooltip fields from an XML file under the executable's
 * directory, keyed by control name, and applies them to WinForms controls, grid column headers and
 * plain strings. The constructor picks the culture and fills the dictionary, and every Update
 * method reads that dictionary; calling populateDictionary again with another culture replaces it.
 * Test configuration tooltips take a separate path: the label text is looked up in a language file
 * chosen from the "TooltipLocale" setting, and each result, including a miss, is cached in
 * TestConfigurationTooltips.
 */
using System;
using System.Collections.Generic;
using Login.Libraries.DataTypes;
using System.Windows.Forms;
using System.IO;
using Login.ControlLibrary.Controls;
using Login.ControlLibrary;
using Login.Libraries.Reader;
using System.Collections;


namespace Login.Libraries.VSIRoamingData
{
    /// <summary>
    /// Localized control texts read from DataFiles\&lt;culture&gt;\MMCItems.xml next to the
    /// executable, plus a cache of test configuration tooltips.
    /// </summary>
    public class MLT
    {
        /// <summary>
        /// Keyed by each entry's id, which is matched against control and column Name values; the
        /// default string comparer makes lookups case-sensitive.
        /// </summary>
        public Dictionary<string, VSIObjectMLTDetail> MLTDictionary;
        /// <summary>
        /// Maps cleaned label text to its tooltip, or to null for a name with no entry; it is never
        /// cleared, so a later locale change does not affect names already cached.
        /// </summary>
        public Hashtable TestConfigurationTooltips = new Hashtable(); 
        /// <summary>
        /// The executable's directory without a trailing separator, for example "C:\App\Run.exe"
        /// gives "C:\App".
        /// </summary>
        private string path = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar));
        
        public MLT()
        {
            // The culture comes from VSI.ini beside the executable and defaults to "en".
            string culture = VSIIniReader.GetValue("VSI", "Culture", path + Path.DirectorySeparatorChar + "VSI" + ".ini", "en");

            populateDictionary(culture);
        }

        public void populateDictionary(string culture)
        {
            // The new dictionary is assigned before reading, so if the load throws, MLTDictionary
            // keeps only the entries read up to that point.
            MLTDictionary = new Dictionary<string, VSIObjectMLTDetail>();

            // With culture "de" this reads <exe dir>\DataFiles\de\MMCItems.xml.
            XMLReader MLTReader = new XMLReader(path + Path.DirectorySeparatorChar + "DataFiles" + Path.DirectorySeparatorChar + culture + Path.DirectorySeparatorChar + "MMCItems.xml");

            // Entries for which ReadVSIObjectMLTDetail returns null are skipped and reading
            // continues.
            while (MLTReader.Read)
            {
                VSIObjectMLTDetail resource = MLTReader.ReadVSIObjectMLTDetail();
                
                if (resource != null)
                {
                    // A duplicate id makes Add throw, which aborts the load.
                    MLTDictionary.Add(resource.id, resource);
                }
            }



        }

        #region UpdateElement
        public void UpdateElement(Control ob, Form to)
        {
            // offset defaults to true and is passed through to ToolTipExtension.
            UpdateElement(ob, to, true);
        }
        public void UpdateElement(Control ob, Form to, bool offset)
        {
            if (MLTDictionary.ContainsKey(ob.Name))
            {
                VSIObjectMLTDetail tempResourceDetail = MLTDictionary[ob.Name];
                // Controls whose names are not in the dictionary keep their current text and get
                // no tooltip.
                ob.Text = tempResourceDetail.name;

                // A tooltip is attached when either the title or the description is non-empty; a
                // Link on its own is not enough.
                if (!string.IsNullOrEmpty(tempResourceDetail.TooltipDesctiption) || !string.IsNullOrEmpty(tempResourceDetail.TooltipTitle))
                {
                    ToolTipExtension MLTTooltip = new ToolTipExtension(to, ob, offset);
                    MLTTooltip.modifyToolTip(true, tempResourceDetail.TooltipTitle, tempResourceDetail.TooltipDesctiption, tempResourceDetail.Link);
                }
            }
        }
       

        public void UpdateControlText(Control dgc)
        {
            if (MLTDictionary.ContainsKey(dgc.Name))
            {
                VSIObjectMLTDetail tempResourceDetail = MLTDictionary[dgc.Name];
                dgc.Text = tempResourceDetail.name;
            }
        }
        /// <summary>
        /// Columns are matched by Name, not HeaderText, so a column with no entry keeps its current
        /// header.
        /// </summary>
        public void UpdateHeaderText(DataGridViewColumn dgc)
        {
            if (MLTDictionary.ContainsKey(dgc.Name))
            {
                VSIObjectMLTDetail tempResourceDetail = MLTDictionary[dgc.Name];
                dgc.HeaderText = tempResourceDetail.name;
            }
        }
       #endregion


        public void UpdateSmartControls(Control toUpdate)
        {

            // Unlike UpdateElement, this sets only the text and never attaches a tooltip.
            if (MLTDictionary.ContainsKey(toUpdate.Name))
            {
                VSIObjectMLTDetail tempResourceDetail = MLTDictionary[toUpdate.Name];

                toUpdate.Text = tempResourceDetail.name;
            }
            else if ((toUpdate.GetType() == typeof(Label)) || (toUpdate.GetType() == typeof(FlatButton)) || (toUpdate.GetType() == typeof(RadioButton)) || (toUpdate.GetType() == typeof(FormattedLabel)))
            {
                // Only these exact types, not subclasses, fall back to showing their Name, so a
                // Label named lblTitle shows "lblTitle"; other control types keep their text.
                toUpdate.Text = toUpdate.Name;
            }
        }

        /// <summary>
        /// Returns the translation when the string is a key and the input unchanged otherwise; a
        /// null argument makes ContainsKey throw.
        /// </summary>
        public string UpdateText(string toUpdate)
        {
            if (MLTDictionary.ContainsKey(toUpdate))
            {
                VSIObjectMLTDetail tempResourceDetail = MLTDictionary[toUpdate];
                toUpdate = tempResourceDetail.name;
            }
            return toUpdate;
        }

        public void SetTestTooltip(Label TargetLabel)
        {
            //MLT FOR TESTCONFIGURATIONHELP
            string tooltip = null;
            // Labels are matched by their text without colons, so "Duration:" and "Duration" share
            // one entry.
            string names = TargetLabel.Text.Replace(":", "").Trim();
            if (TestConfigurationTooltips.ContainsKey(names))
            {
                // A cached null records an earlier miss and leaves tooltip null.
                tooltip = (TestConfigurationTooltips[names] != null) ? TestConfigurationTooltips[names].ToString() : null;
            }
            else
            {
                // The locale comes from the application settings; GetLanguageFile falls back to
                // Default.lan when that locale's file is absent.
                string tooltipFile = this.GetLanguageFile(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["TooltipLocale"].ToString());
                if (tooltipFile != null)
                {
                    string message = VSIIniReader.GetValue("TestConfigurationHelp", names, tooltipFile, "");
                    // A message that is only whitespace counts as missing.
                    if (message.Trim() != "")
                    {
                        TestConfigurationTooltips.Add(names, message);
                        tooltip = message;
                    }
                    else
                    {
                        // Misses are cached as null, so the language file is read at most once per
                        // name. A missing language file caches nothing, so it is looked up again
                        // on every call.
                        TestConfigurationTooltips.Add(names, null);
                    }
                }
            }

            if (tooltip != null)
            {
                // A new ToolTip is created on each call.
                ToolTip ToolTip1 = new ToolTip(new System.ComponentModel.Container());
                ToolTip1.SetToolTip(TargetLabel, tooltip);
            }
        }
        public string GetLanguageFile(string Locale)
        {
            // Unlike the path field, this value gets a trailing separator so that "Locale\\" can
            // be appended directly.
            string _VSIRunPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);

            if (!_VSIRunPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                _VSIRunPath = _VSIRunPath + Path.DirectorySeparatorChar;
            }
            string languageFile = null;

            // Falls back to Default.lan; returns null if neither file exists.
            if (File.Exists(_VSIRunPath + "Locale\\" + Locale + ".lan"))
            {
                languageFile = _VSIRunPath + "Locale\\" + Locale + ".lan";
            }
            else if (File.Exists(_VSIRunPath + "Locale\\" + "Default" + ".lan"))
            {
                languageFile = _VSIRunPath + "Locale\\" + "Default" + ".lan";
            }
            return languageFile;
        }
    }

}
