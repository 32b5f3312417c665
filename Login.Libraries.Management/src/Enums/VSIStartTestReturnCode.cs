namespace Login.Libraries.Management.Enums
{
    /// <summary>
    /// This enum contains different return values from calling the StartTest function of a VSIServer object.
    /// </summary>
    public enum VSIStartTestReturnCode
    {
        /// <summary>
        /// All went successful, the test has been started.
        /// </summary>
        OK = 1,
        /// <summary>
        /// Another test is now running for the given project.
        /// </summary>
        TestRunning = 2,
        /// <summary>
        /// A test with the given name already exists.
        /// </summary>
        TestnameExists = 4,
        /// <summary>
        /// The directory for the test could not be created.
        /// </summary>
        DirectoryNotCreated = 8,
        /// <summary>
        /// An unknown error has occured while starting the test.
        /// </summary>
        Unknown = 16,

        // The same return codes under the spellings the console and the start-test wizard use.
        Success = OK,
        Sucessful = OK,
        ActiveTest = TestRunning,
        ActiveTestRunning = TestRunning,
        ExistTestname = TestnameExists,
        DirectoryAlreadyExists = TestnameExists,
        Exists = DirectoryNotCreated,
        CouldNotCreateLogDirectory = DirectoryNotCreated,
        UnknownError = Unknown,
        UnKnownError = Unknown,
    }
}//namespace
