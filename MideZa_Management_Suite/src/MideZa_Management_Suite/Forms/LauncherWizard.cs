using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.DataTypes;
using Login.Libraries.Reader;
using Login.Libraries.VSIRoamingData;
using MideZa_Management_Suite.Forms.Wizards.AddLauncher;

namespace MideZa_Management_Suite.Forms
{
    /// <summary>
    /// The add-launcher wizard: welcome, names, settings, the generated batch (editable) and a
    /// review; on Finish the batch's new launchers join DataLaunchers and Launchers.ini.
    /// </summary>
    public static class LauncherWizard
    {
        public static void LauncherWizardLaunch()
        {
            Data data = DataManager.Instance.ActiveDataSet;
            frmWizard wizard = new frmWizard("wizardThisAddLaunchers");
            bool skip = data.WizardAddLaunchers.skipWelcomeScreen || data.SkipAllWelcomeScreens;

            wizard.WizardSteps.Add(new WizardStep("Welcome to the add launchers wizard", "Welcome", new wzdALStep1(), true, !skip));
            wizard.WizardSteps.Add(new WizardStep("Launcher names", "Launcher names", new wzdALStep2(), true, skip));
            wizard.WizardSteps.Add(new WizardStep("Launcher settings", "Launcher settings", new wzdALStep3()));
            wizard.WizardSteps.Add(new WizardStep("Launchers to add", "Launchers to add", new wzdALStep4_1()));
            wizard.WizardSteps.Add(new WizardStep("Review", "Review", new wzdALStep5_1()));

            if (wizard.ShowDialog() == DialogResult.OK && data.WizardAddLaunchers.toAddBatchEntry)
            {
                // A name that is already in the list is not added twice.
                foreach (VSILauncher launcher in data.WizardAddLaunchers.batchEntry)
                {
                    if (!data.DataLaunchers.LauncherExists(launcher))
                        data.DataLaunchers.LaunchersList.Add(launcher);
                }
                data.WizardAddLaunchers.toAddBatchEntry = false;
                data.DataLaunchers.SaveLaunchers();
            }

            if ((wizard.CheckBoxStatus.Count > 1) && (wizard.CheckBoxStatus.ContainsKey(1)))
            {
                data.WizardAddLaunchers.skipWelcomeScreen = wizard.CheckBoxStatus[1].Checked;
                VSIIniReader.WriteValue("VSI", "SkipAddLaunchersScreen", data.WizardAddLaunchers.skipWelcomeScreen ? "1" : "0", data.IniFile);
            }
        }
    }
}
