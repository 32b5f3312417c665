/*
 * Saves and restores named profiles by copying four ini files between the share's
 * _VSI_Configuration tree and a mirror of it under _VSI_Profiles. Every path is rebuilt from
 * DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare at each use, so both methods act on
 * whichever data set is active when they are called. A profile folder has the same layout as the
 * configuration folder, so source and destination paths differ only by the _VSI_Profiles and
 * profile name prefix. saveProfile creates the profile folders before copying into them;
 * loadProfile creates no folders and needs the share's own configuration folders to exist already.
 */
using System;
using System.IO;
using Login.Libraries.Reader;

namespace Login.Libraries.VSIRoamingData
{
    /// <summary>
    /// Saves and restores named profiles by copying the ini files between the configuration folder
    /// of the share and a folder under _VSI_Profiles.
    /// </summary>
    public class Profiles
    {
        /// <summary>
        /// Example on Windows with VSIShare "Share" and name "Night":
        /// Share\_VSI_Configuration\_CurrentTest\Global.ini is copied to
        /// Share\_VSI_Profiles\Night\_VSI_Configuration\_CurrentTest\Global.ini. Any exception from
        /// creating folders or copying goes to the caller, and files copied before the failure stay
        /// copied.
        /// </summary>
        public void saveProfile(String name)
        {
            // Check if our directories exist - if not - make them all.
            if (!Directory.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles"))
            {
                // This folder holds every saved profile, one subfolder per name, and loadProfile
                // returns false while it is missing.
                Directory.CreateDirectory(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles");
            }

            // The profile name is used directly as a folder name, so characters that are not valid
            // in a path cause an exception.
            if (!Directory.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name))
            {
                Directory.CreateDirectory(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name);
            }

            if (!Directory.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name))
            {
                Directory.CreateDirectory(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name);
            }

            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration"))
            {
                Directory.CreateDirectory(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration");
            }

            // File.Copy does not create folders, so _CurrentTest must exist before Global.ini,
            // VSILauncher.ini and DataLocations.ini are copied into it below.
            if (!Directory.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest"))
            {
                Directory.CreateDirectory(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest");
            }

            // Copy files to the profile directories.
            if (System.IO.File.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "Launchers.ini"))
            {
                // Launchers.ini is kept in the configuration folder itself, while the other three
                // files are kept in _CurrentTest.
                String originalLauncherINIPath = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "Launchers.ini";
                // Overwrite is true, so saving again under an existing name replaces the older
                // copy instead of throwing IOException. A read-only destination file still makes
                // the copy throw.
                System.IO.File.Copy(originalLauncherINIPath, DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "Launchers.ini", true);
            }

            // Each file is checked on its own, and a missing source is skipped without error. An
            // earlier copy of that file left in the profile is not deleted, so a re-saved profile
            // can mix new files with older ones.
            if (System.IO.File.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Global.ini"))
            {
                String originalGlobalINIPath = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Global.ini";
                // Global.ini keeps its place under _CurrentTest in the profile, so loadProfile can
                // copy it back to the same relative place.
                System.IO.File.Copy(originalGlobalINIPath, DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Global.ini", true);
            }

            if (System.IO.File.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "VSILauncher.ini"))
            {
                String originalVSILauncherINIPath = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "VSILauncher.ini";
                // Copied the same way as Global.ini, with overwrite on and only when the source
                // exists.
                System.IO.File.Copy(originalVSILauncherINIPath, DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "VSILauncher.ini", true);
            }

            if (System.IO.File.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "DataLocations.ini"))
            {
                String originalDataLocationsINIPath = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "DataLocations.ini";
                // DataLocations.ini is the last of the four copies. After it, the profile holds
                // whichever of the four files existed at save time.
                System.IO.File.Copy(originalDataLocationsINIPath, DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "DataLocations.ini", true);
            }

        }

        /// <summary>
        /// Returns false only when the profile folders are missing, and copy errors are thrown to
        /// the caller.
        /// </summary>
        public Boolean loadProfile(String name)
        {
            // Only the parent profiles folder and the named folder are checked. A profile folder
            // without _VSI_Configuration passes both checks, copies nothing and still returns
            // true.
            if (!(Directory.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles")))
            {
                return false;
            }

            // The name is joined into the path exactly as given, so it must match the folder name
            // that saveProfile created.
            if (!(Directory.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name)))
            {
                return false;
            }

            //copy the files from the profile back over the configuration directory.
            if (System.IO.File.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "Launchers.ini"))
            {
                String profileLauncherINIPath = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "Launchers.ini";
                // The destination folder in the share is not created here. If _VSI_Configuration
                // is missing, File.Copy throws DirectoryNotFoundException and the method does not
                // return.
                System.IO.File.Copy(profileLauncherINIPath, DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "Launchers.ini", true);
            }

            // A file missing from the profile is skipped, so the share's current copy of that file
            // stays in place rather than being removed. Loading a profile saved without Global.ini
            // keeps today's Global.ini.
            if (System.IO.File.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Global.ini"))
            {
                String profileGlobalINIPath = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Global.ini";
                // Overwrite is true, so the share's existing Global.ini is replaced. If this copy
                // throws, Launchers.ini has already been restored, which leaves the configuration
                // partly loaded.
                System.IO.File.Copy(profileGlobalINIPath, DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Global.ini", true);
            }

            if (System.IO.File.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "VSILauncher.ini"))
            {
                String profileVSILauncherINIPath = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "VSILauncher.ini";
                // Needs _VSI_Configuration\_CurrentTest to exist in the share, for the same reason
                // as the Global.ini copy above.
                System.IO.File.Copy(profileVSILauncherINIPath, DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "VSILauncher.ini", true);
            }

            if (System.IO.File.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "DataLocations.ini"))
            {
                String profileDataLocationsINIPath = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Profiles" + Path.DirectorySeparatorChar + name + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "DataLocations.ini";
                // This is the last restore step. Once it finishes, every file the profile held has
                // been written over the share's configuration, in the fixed order Launchers,
                // Global, VSILauncher, DataLocations.
                System.IO.File.Copy(profileDataLocationsINIPath, DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "DataLocations.ini", true);
            }

            // Returns true even when none of the four files was found in the profile.
            return true;
        }
    }
}
