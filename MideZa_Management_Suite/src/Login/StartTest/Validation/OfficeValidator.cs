/*
 * Sets an error flag and a localized message when any workload setting with ID Office_version has
 * the value "0", leaving both untouched otherwise.
 */
using System;
using Login.Validation;

namespace Login.StartTest.Validation
{
    public class OfficeValidator : InputValidator
    {
        internal override bool Validate()
        {

            foreach (Libraries.DataTypes.JALDANIXSetting cWorkloadSetting in this.dataManager.ActiveDataSet.ConfigurationSettings.WorkloadSettings)
            {
                //+++++++ Validate values of office application+++++++
                if (cWorkloadSetting.ID.Equals("Office_version") && cWorkloadSetting.Value.ToString().Equals("0"))
                {
                    this._message = this.dataManager.ActiveDataSet.MLT.UpdateText("NoOfficeVersionText");
                    this._isError = true;
                }
            }

            // The result is true in every case, so callers must read the error flag to learn the
            // outcome.
            return true;
        }
    }
}
