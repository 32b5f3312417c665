/*
 * Checks that the configured total session count fits within both the licence's maximum users and
 * the enabled launcher capacity. For each limit that is too low it appends a localized text to the
 * message and flags an error. It returns true even on error, so ValidationManager goes on to the
 * next validator.
 */
using Login.Validation;

namespace Login.StartTest.Validation
{
    public class CapacityValidator : InputValidator
    {
        internal override bool Validate()
        {
            //+++++++ Test the licence for sessions +++++++
            if (dataManager.ActiveDataSet.VSILicense.LicenseInformation.MaxUsers < dataManager.ActiveDataSet.TestSetupScenario.dTotalSessions ||
                dataManager.ActiveDataSet.DataLaunchers.ActiveCapasity < dataManager.ActiveDataSet.TestSetupScenario.dTotalSessions)
            {
                string text = "";
                // Each shortfall adds its own text, so when both limits are too low the message
                // holds both, with a blank line between them.
                if (dataManager.ActiveDataSet.VSILicense.LicenseInformation.MaxUsers < dataManager.ActiveDataSet.TestSetupScenario.dTotalSessions)
                    text += dataManager.ActiveDataSet.MLT.UpdateText("LicenseMaxUsersTooLowText") + "\n\n";
                if (dataManager.ActiveDataSet.DataLaunchers.ActiveCapasity < dataManager.ActiveDataSet.TestSetupScenario.dTotalSessions)
                    text += dataManager.ActiveDataSet.MLT.UpdateText("EnabledCapacityTooLowText");

                this._message = text;
                this._isError = true;
            }
            return true;
        }
    }
}
