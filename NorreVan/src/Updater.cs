/*
 * Runs a one-time settings migration when constructed. When the stored update version is below
 * 591, it replaces the V41 multiplier list with eleven fixed entries and saves it. It also adds
 * V41Tolerance 1000 to the settings table and marks the version as 592 so later runs skip the
 * block. The settings are saved in every case.
 */
using System.Collections;
using System.Collections.Generic;

using Login.Libraries.Library;
using Login.Libraries.VSIRoamingData;
// The JALDANIX names of this file stand for the VSI types of Login.Libraries.Library.
using JALDANIXDataMultiplier = Login.Libraries.Library.VSIDataMultiplier;
using JALDANIXMultiplayerData = Login.Libraries.Library.VSIMultiplayerData;

namespace NorreVan
{
    public class Updater
    {
        /// <summary>
        /// Holds the caller's Hashtable itself, not a copy, so the V41Tolerance entry written below
        /// is also seen through the table passed in.
        /// </summary>
        public Hashtable updatedSettings;

        public Updater(Hashtable settings)
        {

            updatedSettings = settings;
            if (591 > Roamingdata.Instance.ActiveDataSet.ApplicationSettings.UpdateVersion)
            {
				List<JALDANIXDataMultiplier> mults = new List<JALDANIXDataMultiplier>();
				mults.Add(new JALDANIXDataMultiplier("NFP", 0));
				mults.Add(new JALDANIXDataMultiplier("NFO", 0.75));
				mults.Add(new JALDANIXDataMultiplier("NSLD", 0.2));
				mults.Add(new JALDANIXDataMultiplier("FCDL", 0));
				mults.Add(new JALDANIXDataMultiplier("ZHC", 0.125));
				mults.Add(new JALDANIXDataMultiplier("ZLC", 0.2));
				mults.Add(new JALDANIXDataMultiplier("CPU", 0.75));
                mults.Add(new JALDANIXDataMultiplier("IO", 0));
				mults.Add(new JALDANIXDataMultiplier("UMEM", 0));
                mults.Add(new JALDANIXDataMultiplier("FCTL", 0));
                mults.Add(new JALDANIXDataMultiplier("FCTS", 0));

				JALDANIXMultiplayerData.Multiplayers.MultipliersV41 = mults;
				JALDANIXMultiplayerData.Multiplayers.SaveMultiplayers();

                updatedSettings["V41Tolerance"] = 1000;
                updatedSettings = settings;
                // Raising the version past 591 is what keeps this block from running again once
                // SaveSettings below has stored it.
                Roamingdata.Instance.ActiveDataSet.ApplicationSettings.UpdateVersion = 592;
            }
            Roamingdata.Instance.ActiveDataSet.ApplicationSettings.SaveSettings();
        }


        
    }
}
