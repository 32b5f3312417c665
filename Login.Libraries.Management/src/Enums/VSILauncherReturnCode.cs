namespace Login.Libraries.Management.Enums
{
    /// <summary>
    /// This enum contains different return values when starting a LoadTestLauncher.
    /// </summary>
    public enum VSILauncherReturnCode
    {
        /// <summary>
        /// The LoadTestLauncher has been successfully started.
        /// </summary>
        OK = 1,
        /// <summary>
        /// The LoadTestLauncher is not correctly configured or the share of the LoadTestLauncher is not available.
        /// </summary>
        VSIShareNotAvailable = 2,
        /// <summary>
        /// The required LoadTestLauncher is unavailable.
        /// </summary>
        LauncherFileNotAvailable = 4,
        /// <summary>
        /// Two or more LoadTestLaunchers with the same name are detected.
        /// </summary>
        DuplicateLaunchers = 8,
    }

}//namespace
