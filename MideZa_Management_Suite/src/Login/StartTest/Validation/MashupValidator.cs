/*
 * Warns when the comma-separated workload mashup list has more entries than there are sessions,
 * since some workloads would then go unused. An empty or null list is skipped, and the method
 * always returns true.
 */
using System;

using Login.Validation;
namespace Login.StartTest.Validation
{
    class MashupValidator : InputValidator
    {
        internal override bool Validate()
        {
            //+++++++ Mashup workloads only work in an selected number of workload mashups. +++++++
            string mash = dataManager.ActiveDataSet.TestSetupScenario.sWorkloadMeshup;
            int sessions = (int)dataManager.ActiveDataSet.TestSetupScenario.dTotalSessions;

            if (!string.IsNullOrEmpty(mash))
            {
                // Every comma-separated piece counts, including empty ones. "a,b,c" with 2
                // sessions gives 3 > 2 and raises the warning.
                string[] mashups = mash.Split(',');
                if (mashups.Length > sessions)
                {
                    this._isWarning = true;
                    this._message = "Not enough sessions to run all mashup workloads. Some workloads will be not used.";
                }
            }

            return true;
        }
    }
}
