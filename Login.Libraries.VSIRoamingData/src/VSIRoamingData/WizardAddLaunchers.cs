/*
 * Field-only holder for adding launchers, either as one entry through singleBatchEntry or as a
 * batch described by the batch fields; it has no methods.
 */
using System.Collections.Generic;
using Login.Libraries.Reader;
using Login.Libraries.DataTypes;
using Login.Libraries.Encrypt;

namespace Login.Libraries.VSIRoamingData
{
    public class WizardAddLaunchers
    {

        public bool toAddSingleBatchEntry;
        public VSILauncher singleBatchEntry = new VSILauncher();

        public bool toAddBatchEntry;
        public string batchName = "";
        /// <summary>
        /// Defaults: the batch starts at 1, steps by 1 and has a capacity of 50.
        /// </summary>
        public int batchStart = 1;
        public int batchIncreastment = 1;
        public int batchCount;
        public int batchFormating;
        public int batchCapacity = 50;
        public List<VSILauncher> batchEntry = new List<VSILauncher>();
        public bool batchEnabled = true;
        public bool skipWelcomeScreen;

    }
}
