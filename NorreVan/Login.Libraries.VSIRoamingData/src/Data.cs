/*
 * Holds the state of one named data set: its ApplicationSettings, share path and license handler.
 * It can check whether the current Windows user may write to a share by evaluating the folder's
 * access rules. It creates the _VSI_Configuration folder tree under the share. LoadLicense opens
 * the license named in the settings and may show frmSplashScreen to collect a share and license
 * path. When that is first-run input, the result is saved and the license is opened again.
 */
using Login.Libraries.LicenseHandler;
using Login.Libraries.LicenseHandler.Enums;
using Login.Libraries.VSIRoamingData.Forms;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;

namespace Login.Libraries.VSIRoamingData
{
    public class Data
    {
        #region Properties

        public ApplicationSettings ApplicationSettings
        {
            get { return applicationSettings; }
            set { applicationSettings = value; }
        }
        /// <summary>
        /// Filled by ApplicationSettings.LoadSettings through Roamingdata, and replaced by
        /// LoadLicense with the path entered in the splash form.
        /// </summary>
        public string VSIShare
        {
            get { return _VSIShare; }
            set { _VSIShare = value; }
        }
        public string IniFile
        {
            get { return _inifile; }
            set { _inifile = value; }
        }


        /// <summary>
        /// Null until SelectLicense runs; LoadLicense calls SelectLicense first, so its checks
        /// never see an unset handler.
        /// </summary>
        public VSILicenseHandler VSILicense
        {
            get { return _VSILicense; }
            set { _VSILicense = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Only stores the name; settings are loaded separately by Roamingdata when the data set is
        /// first activated.
        /// </summary>
        public Data(string DataSetName)
        {
            _DataSetName = DataSetName;
        }

        public void checkShare()
        {

        }

        /// <summary>
        /// Checks both explicit and inherited rules, matched against the user's SID and their group
        /// SIDs. Any matching Deny rule that covers WriteData returns false, even when an Allow
        /// rule also exists. Otherwise the result is true only if a matching Allow rule covers
        /// WriteData. A rule counts only when it includes every WriteData bit.
        /// </summary>
        public bool VSIShareWritable(string VSIShare)
        {

            AuthorizationRuleCollection acl = Directory.GetAccessControl(VSIShare).GetAccessRules(true, true, typeof(SecurityIdentifier));
            IdentityReferenceCollection groups = WindowsIdentity.GetCurrent().Groups;
            string sidCurrentUser = WindowsIdentity.GetCurrent().User.Value;

            bool Denied = acl.OfType<FileSystemAccessRule>().Any(r =>
                (groups.Contains(r.IdentityReference) || r.IdentityReference.Value == sidCurrentUser) && r.AccessControlType == AccessControlType.Deny &&
                (r.FileSystemRights & FileSystemRights.WriteData) == FileSystemRights.WriteData);
            if (Denied)
            {
                return false;
            }

            bool Allowed = acl.OfType<FileSystemAccessRule>().Any(r =>
                (groups.Contains(r.IdentityReference) || r.IdentityReference.Value == sidCurrentUser) && r.AccessControlType == AccessControlType.Allow &&
                (r.FileSystemRights & FileSystemRights.WriteData) == FileSystemRights.WriteData);

            return Allowed;
        }

        /// <summary>
        /// Returns false when any required folder cannot be created. If _VSI_Configuration itself
        /// fails, none of the subfolders is attempted.
        /// </summary>
        public bool CreateConfigurationDirectory(string VSIShare)
        {
            bool writeable = true;
            string configurationPath = VSIShare + System.IO.Path.DirectorySeparatorChar + "_VSI_Configuration";

            bool continuneCreatingFolders = true;

            if (!Directory.Exists(configurationPath))
            {
                try
                {
                    Directory.CreateDirectory(configurationPath);
                }
                catch
                {
                    writeable = false;
                    continuneCreatingFolders = false;
                }

            }

            if (continuneCreatingFolders)
            {
                if (!Directory.Exists(configurationPath + System.IO.Path.DirectorySeparatorChar + "_CurrentTest"))
                {
                    try
                    {
                        Directory.CreateDirectory(configurationPath + System.IO.Path.DirectorySeparatorChar + "_CurrentTest");
                    }
                    catch
                    {
                        writeable = false;

                    }
                }

                // A new _LauncherStatus gets Prep, OK and Fail subfolders, and a failure creating
                // them marks the share as not writeable.
                if (!Directory.Exists(configurationPath + System.IO.Path.DirectorySeparatorChar + "_LauncherStatus"))
                {
                    try
                    {
                        Directory.CreateDirectory(configurationPath + System.IO.Path.DirectorySeparatorChar + "_LauncherStatus");
                        Directory.CreateDirectory(configurationPath + System.IO.Path.DirectorySeparatorChar + "_LauncherStatus" + System.IO.Path.DirectorySeparatorChar + "Prep");
                        Directory.CreateDirectory(configurationPath + System.IO.Path.DirectorySeparatorChar + "_LauncherStatus" + System.IO.Path.DirectorySeparatorChar + "OK");
                        Directory.CreateDirectory(configurationPath + System.IO.Path.DirectorySeparatorChar + "_LauncherStatus" + System.IO.Path.DirectorySeparatorChar + "Fail");
                    }
                    catch
                    {
                        writeable = false;
                    }
                }
                else//if the path exists, try to create the status directories but do not fail.
                {
                    // CreateDirectory does nothing for folders that already exist, so this only
                    // fills in missing status subfolders.
                    try
                    {
                        Directory.CreateDirectory(configurationPath + System.IO.Path.DirectorySeparatorChar + "_LauncherStatus" + System.IO.Path.DirectorySeparatorChar + "Prep");
                        Directory.CreateDirectory(configurationPath + System.IO.Path.DirectorySeparatorChar + "_LauncherStatus" + System.IO.Path.DirectorySeparatorChar + "OK");
                        Directory.CreateDirectory(configurationPath + System.IO.Path.DirectorySeparatorChar + "_LauncherStatus" + System.IO.Path.DirectorySeparatorChar + "Fail");
                    }
                    catch
                    {
                    }

                }
            }
            return writeable;
        }

        public void LoadLicense()
        {
            LoadLicense(false);
        }
        /// <summary>
        /// By default the splash form is shown; on a reload it is not. A valid Professional license
        /// with the splash screen turned off never shows it. Any license that is not valid forces
        /// the form and sets Firstrun.
        /// </summary>
        public void LoadLicense(bool reLoad)
        {
            SelectLicense();
            bool showLicencePanel = !reLoad;

            if (VSILicense.LicenseInformation.IsValid == LicenseValid.VALID)
            {
                if (VSILicense.LicenseInformation.Version == VSIVersion.PROFESSIONAL && applicationSettings.ShowSplashScreen == false)
                {
                    showLicencePanel = false;
                }
            }
            else
            {
                showLicencePanel = true;
                applicationSettings.Firstrun = true;
            }

            if (showLicencePanel)
            {
                frmSplashScreen standardSettingsForm = new frmSplashScreen();
                standardSettingsForm.StartPosition = FormStartPosition.CenterScreen;
                if (standardSettingsForm.ShowDialog() == DialogResult.OK)
                {

                    // Only first-run input is applied. SaveSettings writes the share from
                    // Roamingdata's active data set, so the new _VSIShare is persisted only when
                    // this Data is the active one.
                    if (applicationSettings.Firstrun == true)
                    {
                        _VSIShare = standardSettingsForm.Settings["VSIShare"].ToString();
                        applicationSettings.VSIlicenseFile = standardSettingsForm.Settings["VSILicense"].ToString();
                        applicationSettings.Firstrun = false;
                        applicationSettings.SaveSettings();
                        // Reopens the license so VSILicense reflects the path just chosen in the
                        // form.
                        SelectLicense();
                    }
                }
                else
                {
                    // Requests shutdown when the form is cancelled or closed; the form is still
                    // disposed below.
                    Application.Exit();
                }
                standardSettingsForm.Dispose();
            }
        }
        /// <summary>
        /// Always replaces VSILicense with a new handler and returns a title suffix. A valid
        /// Professional license gives " - Professional Edition". Every other case, including an
        /// invalid or unknown version, gives " - Express Edition". A blank or whitespace-only path
        /// is not opened and marks the license NOTFOUND.
        /// </summary>
        public string SelectLicense()
        {
            string Title = " - Express Edition";
            VSILicense = new VSILicenseHandler();
            if (applicationSettings.VSIlicenseFile.Trim() != "")
            {
                VSILicense.OpenLicenseFile(applicationSettings.VSIlicenseFile);
                if (VSILicense.LicenseInformation.IsValid == LicenseValid.VALID)
                {
                    switch (VSILicense.LicenseInformation.Version)
                    {
                        case VSIVersion.EXPRESS:
                            Title = " - Express Edition";
                            break;
                        case VSIVersion.PROFESSIONAL:
                            Title = " - Professional Edition";
                            break;
                        default:
                            Title = " - Express Edition";
                            break;
                    }
                }
                else
                {
                    Title = " - Express Edition";
                }
            }
            else
            {
                VSILicense.LicenseInformation.IsValid = LicenseValid.NOTFOUND;
            }
            return Title;
        }
        #endregion

        #region private variables
        private string _inifile = "";
        private string _VSIShare = "";
        private string _DataSetName;
        /// <summary>
        /// Each Data owns a separate ApplicationSettings, but all of them share one local ini file.
        /// </summary>
        private ApplicationSettings applicationSettings = new ApplicationSettings();
        private VSILicenseHandler _VSILicense;
        private bool _SkipAllWelcomeScreens = false;
        private bool _AutoLoggOff = false;

        #endregion
    }
}
