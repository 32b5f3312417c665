/*
 * Reads and writes the analyzer's user settings in an AnalyzerSettings.ini file next to the
 * executable, all under the "Analyzer" section. LoadSettings first resolves the share path and
 * stores it on Roamingdata's active data set, so that data set must already exist. It then parses
 * each key, falling back to the defaults passed to VSIIniReader. SaveSettings writes the same keys
 * back in the same encodings: booleans as 1/0, size as "width;height", and window state and
 * position as WS_/WP_ tokens through the four converter methods.
 */
using Login.Libraries.Reader;
using System.Drawing;
using System.Windows.Forms;

namespace Login.Libraries.VSIRoamingData
{
    public class ApplicationSettings
    {

        #region Properties
        public bool ShowSplashScreen = true;
        public bool Firstrun = true;
        public bool ShowDialogAtStartup = true;
        public Size DialogSize = new Size(600, 400);
        public FormWindowState WindowSize = FormWindowState.Maximized;
        public FormStartPosition WindowPosition = FormStartPosition.CenterScreen;
        public string VSIlicenseFile = "";
        public int UpdateVersion;
        /// <summary>
        /// Built once per instance from the startup folder, so every ApplicationSettings object
        /// reads and writes the same local file.
        /// </summary>
        private string iniFile = Application.StartupPath + System.IO.Path.DirectorySeparatorChar + "AnalyzerSettings.ini";
        #endregion

        #region Methods
        /// <summary>
        /// Takes the share from the ini's VSIShare key, or derives it from the install path when
        /// that key is missing or empty. It then overwrites every public field from the ini.
        /// </summary>
        public void LoadSettings()
        {
            string VSIShare = getShareLocationIni();
            if (string.IsNullOrEmpty(VSIShare))
            {
                VSIShare = getShareFromLocation();
            }
            // Roamingdata's ActiveDataSetName setter adds the Data to its dictionary before
            // calling this method, so ActiveDataSet already resolves at this point.
            Roamingdata.Instance.ActiveDataSet.VSIShare = VSIShare;
            // A missing key gives "1", which reads as true; any other integer gives false.
            // int.Parse throws on a non-numeric value.
            Firstrun = (int.Parse(VSIIniReader.GetValue("Analyzer", "FirstRun", iniFile, "1")) == 1);
            ShowSplashScreen = (int.Parse(VSIIniReader.GetValue("Analyzer", "ShowSplashScreen", iniFile, "1")) == 1);
            ShowDialogAtStartup = (int.Parse(VSIIniReader.GetValue("Analyzer", "ShowDialogAtStartup", iniFile, "1")) == 1);
            // The value must hold two integers separated by ';', for example "800;600" becomes
            // Size(800, 400 replaced by 600).
            string[] tempDialogSize = VSIIniReader.GetValue("Analyzer", "DialogSize", iniFile, "600;400").Split(';');
            DialogSize = new Size(int.Parse(tempDialogSize[0]), int.Parse(tempDialogSize[1]));
            WindowSize = StringToState(VSIIniReader.GetValue("Analyzer", "WindowSize", iniFile, "WS_MAXIMIZE"));
            WindowPosition = StringToPosition(VSIIniReader.GetValue("Analyzer", "WindowPosition", iniFile, "WP_CENTERSCREEN"));
            VSIlicenseFile = VSIIniReader.GetValue("Analyzer", "VSILicense", iniFile, "");
            // When the local ini has no license path, the one in the share's
            // _VSI_Configuration\AnalyzerSettings.ini is used. It is copied into the local ini,
            // even if it is also empty, so later loads find it locally.
            if (string.IsNullOrEmpty(VSIlicenseFile))
            {
                VSIlicenseFile = VSIIniReader.GetValue("Analyzer", "VSILicense", VSIShare + System.IO.Path.DirectorySeparatorChar + "_VSI_Configuration" + System.IO.Path.DirectorySeparatorChar + "AnalyzerSettings.ini", "");
                VSIIniReader.WriteValue("Analyzer", "VSILicense", VSIlicenseFile, iniFile);
            }
            UpdateVersion = int.Parse(VSIIniReader.GetValue("Analyzer", "UpdateVersion", iniFile, "0"));
        }

        /// <summary>
        /// Takes VSIShare from Roamingdata's active data set rather than from this object, so the
        /// share written is whichever data set is active.
        /// </summary>
        public void SaveSettings()
        {
            VSIIniReader.WriteValue("Analyzer", "VSIShare", Roamingdata.Instance.ActiveDataSet.VSIShare, iniFile);
            VSIIniReader.WriteValue("Analyzer", "FirstRun", (Firstrun ? 1 : 0).ToString(), iniFile);
            VSIIniReader.WriteValue("Analyzer", "ShowSplashScreen", (ShowSplashScreen ? 1 : 0).ToString(), iniFile);
            VSIIniReader.WriteValue("Analyzer", "DialogSize", DialogSize.Width.ToString() + ";" + DialogSize.Height.ToString(), iniFile);
            VSIIniReader.WriteValue("Analyzer", "ShowDialogAtStartup", (ShowDialogAtStartup ? 1 : 0).ToString(), iniFile);
            VSIIniReader.WriteValue("Analyzer", "WindowSize", StateToString(WindowSize), iniFile);
            VSIIniReader.WriteValue("Analyzer", "WindowPosition", PositionToString(WindowPosition), iniFile);
            VSIIniReader.WriteValue("Analyzer", "VSILicense", VSIlicenseFile, iniFile);
            VSIIniReader.WriteValue("Analyzer", "UpdateVersion", UpdateVersion.ToString(), iniFile);
        }

        private string getShareLocationIni()
        {
            string VSIShare = VSIIniReader.GetValue("Analyzer", "VSIShare", iniFile);
            return VSIShare;
        }
        /// <summary>
        /// Strips "\_VSI_Binaries\Analyzer" from the startup path. For example,
        /// "&lt;share&gt;\_VSI_Binaries\Analyzer" becomes "&lt;share&gt;"; a path without that
        /// segment is returned unchanged.
        /// </summary>
        private string getShareFromLocation()
        {
            string directoryName = Application.StartupPath;
            directoryName = directoryName.Replace(System.IO.Path.DirectorySeparatorChar + "_VSI_Binaries" + System.IO.Path.DirectorySeparatorChar + "Analyzer", "");
            return directoryName;
        }

        /// <summary>
        /// An unrecognised or empty token falls back to Maximized, which matches the default used
        /// when the key is missing.
        /// </summary>
        private FormWindowState StringToState(string inputString)
        {
            switch (inputString)
            {
                case "WS_MAXIMIZE":
                    return FormWindowState.Maximized;
                case "WS_MINIMIZED":
                    return FormWindowState.Minimized;
                case "WS_NORMAL":
                    return FormWindowState.Normal;
                default:
                    return FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// An unrecognised token falls back to CenterScreen, which is the same as the field's
        /// initial value.
        /// </summary>
        private FormStartPosition StringToPosition(string inputString)
        {
            switch (inputString)
            {
                case "WP_CENTERPARENT":
                    return FormStartPosition.CenterParent;
                case "WP_CENTERSCREEN":
                    return FormStartPosition.CenterScreen;
                case "WP_MANUAL":
                    return FormStartPosition.Manual;
                case "WP_WINDOWSDEFAULTBOUNDS":
                    return FormStartPosition.WindowsDefaultBounds;
                case "WP_WINDOWSDEFAULTLOCATION":
                    return FormStartPosition.WindowsDefaultLocation;
                default:
                    return FormStartPosition.CenterScreen;
            }
        }

        /// <summary>
        /// Inverse of StringToState. Any enum value not listed maps to "WS_MAXIMIZE", so it reloads
        /// as Maximized.
        /// </summary>
        private string StateToString(FormWindowState inputState)
        {
            switch (inputState)
            {
                case FormWindowState.Maximized:
                    return "WS_MAXIMIZE";
                case FormWindowState.Minimized:
                    return "WS_MINIMIZED";
                case FormWindowState.Normal:
                    return "WS_NORMAL";
                default:
                    return "WS_MAXIMIZE";
            }
        }

        /// <summary>
        /// Inverse of StringToPosition, so a saved position round-trips through LoadSettings
        /// unchanged.
        /// </summary>
        private string PositionToString(FormStartPosition inputPosition)
        {
            switch (inputPosition)
            {
                case FormStartPosition.CenterParent:
                    return "WP_CENTERPARENT";
                case FormStartPosition.CenterScreen:
                    return "WP_CENTERSCREEN";
                case FormStartPosition.Manual:
                    return "WP_MANUAL";
                case FormStartPosition.WindowsDefaultBounds:
                    return "WP_WINDOWSDEFAULTBOUNDS";
                case FormStartPosition.WindowsDefaultLocation:
                    return "WP_WINDOWSDEFAULTLOCATION";
                default:
                    return "WP_CENTERSCREEN";
            }
        }
        #endregion
    }
}
