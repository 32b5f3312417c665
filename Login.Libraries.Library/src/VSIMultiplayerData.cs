/*
 * Keeps three multiplier lists, for the v4, v41 and VSTR sets, in one shared static instance,
 * filling each from an INI configuration file or, when its section has no keys, from the standard
 * set that VSILibrary supplies. A list getter loads on demand when its list is empty, and each
 * list setter writes all three lists back. ConfigurationFile needs to be set before the first read
 * or write, because loading and saving both use the path it holds. Numbers are parsed and
 * formatted under the en-us culture, so values are written with a dot as the decimal separator.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Globalization;
using System;

using Login.Libraries.Library.Enums;
using Login.Libraries.Reader;

namespace Login.Libraries.Library
{
    public class VSIMultiplayerData
    {
        /// <summary>
        /// Shared instance; it starts with empty lists and no configuration path.
        /// </summary>
        public static VSIMultiplayerData Multiplayers = new VSIMultiplayerData();

        #region Multipliers
        /// <summary>
        /// Each list stays empty until it is loaded, and an empty list is exactly what makes its
        /// getter load.
        /// </summary>
        private List<VSIDataMultiplier> V4 = new List<VSIDataMultiplier>();
        private List<VSIDataMultiplier> V41 = new List<VSIDataMultiplier>();
        private List<VSIDataMultiplier> VSTR = new List<VSIDataMultiplier>();

        public List<VSIDataMultiplier> MultipliersV4
        {
            get
            {
                // Loading clears and refills all three lists, not just this one, so in-place
                // changes to the other two lists are replaced by what the file or the standard
                // sets hold.
                if (V4.Count > 0)
                {
                    return V4;
                }
                else
                {
                    LoadMultiplayers();
                    return V4;
                }
            }
            set
            {
                // Keeps the caller's list itself rather than a copy, then saves all three lists to
                // the file.
                V4 = value;
                SaveMultiplayers();
            }
        }

        public List<VSIDataMultiplier> MultipliersVSTR
        {
            get
            {
                if (VSTR.Count > 0)
                {
                    return VSTR;
                }
                else
                {
                    LoadMultiplayers();
                    return VSTR;
                }
            }
            set
            {
                VSTR = value;
                SaveMultiplayers();
            }
        }

        public List<VSIDataMultiplier> MultipliersV41
        {
            get
            {
                if (V41.Count > 0)
                {
                    return V41;
                }
                else
                {
                    LoadMultiplayers();
                    return V41;
                }
            }
            set
            {
                V41 = value;
                SaveMultiplayers();
            }
        }

        /// <summary>
        /// Returns the multipliers for the given type
        /// </summary>
        public List<VSIDataMultiplier> GetMultipliersByType(VSIMultipliersType type)
        {
            // Current, Legacy and v3 have no list of their own and fall to the default, the v4
            // set; aliases match by value, so EPL gives v4, EPL41 gives v41, Str gives VSTR, and
            // V3, DEFAULT and FIVE get the v4 set as well.
            switch (type)
            {
                case VSIMultipliersType.v4:
                    return this.MultipliersV4;
                case VSIMultipliersType.v41:
                    return this.MultipliersV41;
                case VSIMultipliersType.VSTR:
                    return this.MultipliersVSTR;
                default:
                    return this.MultipliersV4;
            }
        }
        #endregion

        #region Configuration Helpers
        /// <summary>
        /// Loads multipliers from disc
        /// it will first try to load them from the configuration file
        /// if that fails, then it will load the standard multipliers stored in the DataLibrary
        /// </summary>
        public void LoadMultiplayers()
        {
            // Each of the three sections is read the same way: every key becomes one multiplier
            // with the key as its name; when the section has no keys, the whole list is replaced
            // by the library's standard set.
            bool foundData = false;
            V4.Clear();
            V41.Clear();
            VSTR.Clear();

            List<String> keys = VSIIniReader.GetKeys(ConfigIni, "multipliers4");
            if (keys.Count > 0)
            {
                foundData = true;
                foreach (String item in keys)
                {
                    String name = item;
                    VSIDataMultiplier multiplier = new VSIDataMultiplier();
                    multiplier.Name = name;

                    String val = VSIIniReader.GetValue("multipliers4", name, ConfigIni, "0");
                    val = val.Replace(" ", "");
                    val = val.Replace(',', '.');

                    // Only the last dot is kept as the decimal point and the rest are dropped as
                    // group separators: 1.234,5 becomes 1.234.5, then 1.234@.5, then 1234@5 and
                    // finally 1234.5, while 0,75 comes out as 0.75.
                    if (val.Contains('.'))
                    {
                        val = val.Substring(0, val.LastIndexOf('.')) + '@' + val.Substring(val.LastIndexOf('.'));
                        val = val.Replace(".", "");
                        val = val.Replace("@", ".");
                    }

                    CultureInfo ci = Application.CurrentCulture;
                    // double.Parse uses the current culture, so the culture is switched to en-us
                    // for the parse and restored right after it.
                    Application.CurrentCulture = new System.Globalization.CultureInfo("en-us");

                    multiplier.Value = double.Parse(val);
                    Application.CurrentCulture = ci;

                    V4.Add(multiplier);
                }
            }

            // The standard set is used only when the section has no keys at all; a section that
            // has keys is taken as the complete list.
            if (!foundData)
            {
                VSILibrary DataLibrary = new VSILibrary();
                V4 = DataLibrary.GetStandardMultipliers(VSIMultipliersType.v4);
            }

            // The flag is reset so that the next section's fallback depends only on that section's
            // keys.
            foundData = false;

            keys = VSIIniReader.GetKeys(ConfigIni, "multipliers41");
            if (keys.Count > 0)
            {
                foundData = true;
                foreach (String item in keys)
                {
                    String name = item;
                    VSIDataMultiplier multiplier = new VSIDataMultiplier();
                    multiplier.Name = name;

                    String val = VSIIniReader.GetValue("multipliers41", name, ConfigIni, "0");
                    val = val.Replace(" ", "");
                    val = val.Replace(',', '.');

                    if (val.Contains('.'))
                    {
                        val = val.Substring(0, val.LastIndexOf('.')) + '@' + val.Substring(val.LastIndexOf('.'));
                        val = val.Replace(".", "");
                        val = val.Replace("@", ".");
                    }

                    CultureInfo ci = Application.CurrentCulture;
                    Application.CurrentCulture = new System.Globalization.CultureInfo("en-us");

                    multiplier.Value = double.Parse(val);
                    Application.CurrentCulture = ci;

                    V41.Add(multiplier);
                }
            }

            if (!foundData)
            {
                VSILibrary DataLibrary = new VSILibrary();
                V41 = DataLibrary.GetStandardMultipliers(VSIMultipliersType.v41);
            }


            foundData = false;

            keys = VSIIniReader.GetKeys(ConfigIni, "multipliersSTR");
            if (keys.Count > 0)
            {
                foundData = true;
                foreach (String item in keys)
                {
                    String name = item;
                    VSIDataMultiplier multiplier = new VSIDataMultiplier();
                    multiplier.Name = name;

                    String val = VSIIniReader.GetValue("multipliersSTR", name, ConfigIni, "0");
                    val = val.Replace(" ", "");
                    val = val.Replace(',', '.');

                    if (val.Contains('.'))
                    {
                        val = val.Substring(0, val.LastIndexOf('.')) + '@' + val.Substring(val.LastIndexOf('.'));
                        val = val.Replace(".", "");
                        val = val.Replace("@", ".");
                    }

                    CultureInfo ci = Application.CurrentCulture;
                    Application.CurrentCulture = new System.Globalization.CultureInfo("en-us");

                    multiplier.Value = double.Parse(val);
                    Application.CurrentCulture = ci;

                    this.VSTR.Add(multiplier);
                }
            }

            if (!foundData)
            {
                VSILibrary DataLibrary = new VSILibrary();
                this.VSTR = DataLibrary.GetStandardMultipliers(VSIMultipliersType.VSTR);
            }
        }

        /// <summary>
        /// Saves multipliers to disc
        /// </summary>
        public void SaveMultiplayers()
        {
            // Each multiplier is written as one key in its section, with the value formatted under
            // en-us so it carries a dot decimal separator; an empty list writes nothing to its
            // section.
            VSIDataMultiplier multiplier;
            foreach (VSIDataMultiplier mult in V4)
            {
                multiplier = mult;
                CultureInfo ci = Application.CurrentCulture;
                Application.CurrentCulture = new System.Globalization.CultureInfo("en-us");
                VSIIniReader.WriteValue("Multipliers4", multiplier.Name, multiplier.Value.ToString(), ConfigIni);
                Application.CurrentCulture = ci;

            }

            foreach (VSIDataMultiplier mult in V41)
            {
                multiplier = mult;

                CultureInfo ci = Application.CurrentCulture;
                Application.CurrentCulture = new System.Globalization.CultureInfo("en-us");
                VSIIniReader.WriteValue("Multipliers41", multiplier.Name, multiplier.Value.ToString(), ConfigIni);
                Application.CurrentCulture = ci;
            }

            foreach (VSIDataMultiplier mult in VSTR)
            {
                multiplier = mult;
                CultureInfo ci = Application.CurrentCulture;
                Application.CurrentCulture = new System.Globalization.CultureInfo("en-us");
                VSIIniReader.WriteValue("MultipliersSTR", multiplier.Name, multiplier.Value.ToString(), ConfigIni);
                Application.CurrentCulture = ci;
            }
        }

        /// <summary>
        /// Holds the name of the configuration file
        /// </summary>
        private string ConfigIni = "";
        /// <summary>
        /// sets the path of the configuration file
        /// </summary>
        public String ConfigurationFile
        {
            set { ConfigIni = value; }
        }
        #endregion
    }
}
