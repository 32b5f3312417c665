/*
 * Runs a console test start in three stages driven from Program. The constructor prints a banner,
 * ends the process if the license or EULA check fails, and defines the accepted switches.
 * PrepareTest parses the arguments, optionally loads a profile and runs input validation. It sets
 * TestReadyToStart only when an Office version, launcher capacity and a command line are
 * configured. StartTest then starts the test, writes its description and blocks on console
 * spinners until the session monitor and all enabled launchers report ready. The switch list in
 * _vsiParams is shared with the parser and the usage text, and _animationTick is shared by both
 * spinner loops.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Login.Libraries.DataTypes;
using Login.Libraries.LicenseHandler.Enums;
using Login.Libraries.Management;
using Login.Libraries.Management.Enums;
using Login.Libraries.DataTypes.Enums;
using Login.Libraries.VSIRoamingData;
using Login.StartTest.Validation;
using Login.Validation;
using MideZa_Management_Suite.Forms.SubForms;

namespace VSI_Managment_Suite_Console
{
    public class CommandLineTestStart
    {
        /// <summary>
        /// Four frames drawn in turn, each over the last with a backspace, so the console shows a
        /// turning bar.
        /// </summary>
        private readonly char[] _spinerArray = { '-', '\\', '|', '/' };
        /// <summary>
        /// Index of the next frame, 0 to 3; shared by Spinner and WaitForLaunchersToBeReady so the
        /// animation carries on from one wait to the next.
        /// </summary>
        private int _animationTick;
        private readonly String[] _arguments;
        /// <summary>
        /// Filled by ConstructValidArgumentsList; the same list object is handed to the parser,
        /// which writes parsed values into its entries, and is read by HelpText.
        /// </summary>
        private readonly List<VSIParam> _vsiParams = new List<VSIParam>();
        /// <summary>
        /// Set to true only at the end of a PrepareTest that passed every check; Program calls
        /// StartTest only when it is true.
        /// </summary>
        private Boolean _testReadyToStart;
        public Boolean TestReadyToStart { get { return _testReadyToStart; } }
        private VSIParameterFrameWork vsiParameter;

        private ValidationManager inputValidation = new ValidationManager();

        /// <summary>
        /// Order matters: the banner prints first, CheckEula may end the process before anything
        /// else runs, and the switch list must exist before PrepareTest builds the parser.
        /// </summary>
        public CommandLineTestStart(String[] args)
        {
            _arguments = args;
            Logo();
            CheckEula();
            ConstructValidArgumentsList();
        }

        private void CheckEula()
        {
            // Selects the data set that every later ActiveDataSet read in this class uses, so it
            // must come before the license check.
            DataManager.Instance.ActiveDataSetName = "dos";
            if (DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.IsValid != LicenseValid.Valid)
            {
                String invalidString="";
                switch (DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.IsValid)
                {
                    case LicenseValid.Expired:
                        invalidString = "Your license has expired";
                        break;
                    case LicenseValid.ContainsInvalidData:
                        invalidString = "Your license file contains invalid data, please contact MideZa";
                        break;
                    case LicenseValid.NoLicenseSelected:
                        invalidString = "No license file has been selected, please modify your settings";
                        break;
                    case LicenseValid.UpgradeVersionNotValid:
                        invalidString = string.Format(@"Your license does not allowed to upgrade to MideZa {0} . Please contact your account manager or re-seller.", "4.1");
                        break;
                    case LicenseValid.FileNotFound:
                        invalidString = "The selected license file doesn't exist, please modify your settings";
                        break;
                }
                // A license state not covered by the switch leaves the message empty, so only a
                // blank line prints before the prompt.
                Console.WriteLine(invalidString);
                Console.WriteLine("Press a key to continue...");
                // Waits for a key so the message stays visible before the process ends with exit
                // code 0.
                Console.ReadKey();
                Environment.Exit(0);
            }

            // The setting is parsed as an integer; 0 means not accepted and ends the process
            // without waiting for a key.
            if ((Int32.Parse(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["EULAAgreed"].ToString())) == 0)
            {
                Console.WriteLine("EULA not accepted, please accept the EULA via the Management Console Graphical User Interface.");
                Console.WriteLine("Program exits.");
                Console.WriteLine("");
                Environment.Exit(0);
            }
        }

        public void PrepareTest()
        {
            try
            {
                _testReadyToStart = false;
                // The constructor checks the argument count and throws on a mismatch; the catch
                // below prints the message and the usage, and TestReadyToStart stays false.
                vsiParameter = new VSIParameterFrameWork(_arguments, _vsiParams);
                // A required switch that is not given prints the usage as a wrong count does.
                if (vsiParameter.CheckArguments())
                {
                    HelpText();
                    return;
                }

                #region Load profile

                if (vsiParameter.ParameterExists("profile"))
                {
                    // Loading a profile replaces the active settings, so it happens before the
                    // configuration checks below read them.
                    DataManager.Instance.ActiveDataSet.Profiles.loadProfile(vsiParameter.GetParamValue("profile"));
                    DataManager.Instance.reloadSettings();
                }
                RunningMode mode = DataManager.Instance.ActiveDataSet.RunningMode;

                #endregion

                bool validated = true;
                bool officeSet = false;
                bool lunchersSet = false;
                bool commandlineSet = false;

                officeSet = OfficeVersionSet();
                // Counts as set only when the launchers offer capacity above zero, not merely when
                // launchers exist.
                lunchersSet = DataManager.Instance.ActiveDataSet.DataLaunchers.ActiveCapasity > 0;
                commandlineSet = !string.IsNullOrEmpty(DataManager.Instance.ActiveDataSet.TestSetupConnection.sCommandline);

                // Errors stop preparation with TestReadyToStart still false; warnings below are
                // printed but do not block.
                if (!inputValidation.ValidateAll())
                {
                    Console.Out.WriteLine("Error:");
                    foreach (IValidator validator in inputValidation.Errors)
                    {
                        Console.Out.WriteLine(validator.Message);
                    }
                    return;
                }

                if (inputValidation.IsWarnings)
                {
                    Console.Out.WriteLine("Warnings:");
                    foreach (IValidator validator in inputValidation.Warnings)
                    {
                        Console.Out.WriteLine(validator.Message);
                    }
                }


                // All three settings must hold; otherwise each missing one is reported on its own
                // line, so several lines may print.
                if (validated && officeSet != false && lunchersSet != false && commandlineSet != false)
                {
                    // An absent testname would give an empty string here, but the required-switch
                    // check above has already returned in that case.
                    DataManager.Instance.ActiveDataSet.WizardStartTest.testName = vsiParameter.GetParamValue("testname");
                    _testReadyToStart = true;
                }
                else
                {
                    Console.Out.WriteLine("Configuration error.");
                    Console.Out.WriteLine("The required settings are not configured.");
                    if (!lunchersSet)
                    {
                        Console.Out.WriteLine("No launchers added or no available cappasity in launchers.");
                    }

                    if (!commandlineSet)
                    {
                        Console.Out.WriteLine("No command line configured.");
                    }
                    
                    if (!officeSet)
                    {
                        Console.Out.WriteLine("No Office selected.");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                HelpText();
            }
        }

        private Boolean OfficeVersionSet()
        {

            var settings = DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings.ToArray().ToList();
            return settings.Any(setting =>
            {
                var vsiSetting = setting as VSISetting;
                // Example: a VSISetting with ID "Office_version" and Value "0" does not count,
                // while the same ID with any other value makes the method return true; entries
                // that are not VSISetting are skipped.
                return vsiSetting != null && (vsiSetting.ID.Equals("Office_version") && !vsiSetting.Value.Equals("0"));
            });
        }

        private void Spinner()
        {
            // The 62 ms pause paces the animation at about sixteen frames per second.
            Thread.Sleep(62);
            Console.Out.Write("\b" + _spinerArray[_animationTick]);
            // Modulo 4 wraps the index after the last frame, so 3 becomes 0.
            _animationTick = (_animationTick + 1) % 4;
        }

        private void WaitForFileToExist(String file)
        {
            // The do-while draws at least one frame, so even a file that already exists costs one
            // 62 ms pause.
            do
            {
                Spinner();
            } while (!File.Exists(file));
        }

        private void WaitForSessionMonitorToBeReady()
        {
           
            // Waits first for this file to appear, then for it to have been written recently.
            var file = FileRegistry.Instance.Status.MonitorRunning;
            WaitForFileToExist(file);
            TimeSpan age;
            // Polls until the file was last written no more than 5 seconds ago; a file last
            // written 7 seconds ago keeps the loop spinning until it is written again.
            do
            {
                var fileInfo = new FileInfo(file);
                age = DateTime.Now - fileInfo.LastWriteTime;
                Spinner();
            } while (age.TotalSeconds > 5); 
        }

        private void WaitForLaunchersToBeReady()
        {
            int total, ready;
            // Repeats until every enabled launcher reports Ready; with no enabled launchers both
            // counts are 0 and the loop ends after one pass.
            do
            {
                // Counts restart on every pass, so each pass reflects the launchers' current
                // state.
                total = 0;
                ready = 0;
                foreach (var vsiLauncher in DataManager.Instance.ActiveDataSet.DataLaunchers.LaunchersList.Where(vsiLauncher => vsiLauncher.Enabled))
                {
                    total++;
                    // Only enabled launchers are queried and counted.
                    var lancherStatus = VSIManagementLibrary.GetLauncherStatus(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare, vsiLauncher);
                    if (lancherStatus == LauncherStatus.Ready) ready++;
                }

                Thread.Sleep(62);
                // Erases the previous progress text before rewriting it; the count is 8 plus
                // total/10 plus ready/10, so total 12 and ready 3 give 9 backspaces.
                for (var i = 8 + (total / 10) + (ready / 10); i > 0; i--)
                {
                    Console.Out.Write("\b");
                }
                Console.Out.Write(ready + " / " + total + " ");
                Console.Out.Write(_spinerArray[_animationTick]);
                _animationTick = (_animationTick + 1) % 4;

            } while (total > ready);
        }

        public void StartTest()
        {
            Console.Out.WriteLine("Working VSIShare: " + DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare);

            Console.Out.WriteLine("Starting test " + DataManager.Instance.ActiveDataSet.WizardStartTest.testName);
            // Creates the current test, then starts it; the return code decides which branch runs.
            VSIManagementLibrary.CreateCurrentTest();
            VSIStartTestReturnCode returnTest = VSIManagementLibrary.StartTest();

            if (returnTest == VSIStartTestReturnCode.Sucessful)
            {
                // Writes the description into the test's folder under _VSI_Logfiles in the share,
                // named after the test; File.CreateText overwrites an existing description.txt.
                StreamWriter sw = File.CreateText(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Logfiles" + Path.DirectorySeparatorChar + DataManager.Instance.ActiveDataSet.WizardStartTest.testName + Path.DirectorySeparatorChar + "description.txt");
                sw.Write(DataManager.Instance.ActiveDataSet.WizardStartTest.testDescription);
                sw.Close();

                // Records in the shared data set which test was started and that the pre-test
                // phase is under way.
                DataManager.Instance.ActiveDataSet.WizardStartTest.testNameStarted = DataManager.Instance.ActiveDataSet.WizardStartTest.testName;
                DataManager.Instance.ActiveDataSet.WizardStartTest.preTestStarted = true;

                Console.Out.WriteLine("Prep-test successful.");
                Console.Out.Write("Waiting for session monitor to be ready.   ");
                WaitForSessionMonitorToBeReady();
                Console.Out.Write("\b Done.");
                Console.Out.WriteLine("");
                Console.Out.WriteLine("Waiting for Lanchers to be ready.");
                WaitForLaunchersToBeReady();
                // Twenty backspaces wipe the launcher progress text before the final message.
                for (var i = 0; i < 20; i++)
                {
                    Console.Out.Write("\b");
                }
                Console.Out.Write(" All Launchers are Ready.");
                Console.Out.WriteLine("");
                // Called only after both waits have returned.
                subStartTest.ConvertPrepToTest();
                Console.Out.WriteLine("Test " + DataManager.Instance.ActiveDataSet.WizardStartTest.testName + " was successfully launched.");
            }
            else
            {
                String resultString="";
                switch (returnTest)
                {
                    case VSIStartTestReturnCode.Exists:
                        resultString = "could not create log directory";
                        break;
                    case VSIStartTestReturnCode.ExistTestname:
                        resultString = "the specified testname already exists";
                        break;
                    case VSIStartTestReturnCode.ActiveTest:
                        resultString = "an active test is running";
                        break;
                    case VSIStartTestReturnCode.UnKnownError:
                        resultString = "an unknown error occured";
                        break;
                }
                Console.Out.WriteLine("Could not start the test:\n" + resultString);
            }
        }

        private void HelpText()
        {
            Console.Out.WriteLine("Usage:");
            // Prints the help line of every defined switch, whether or not it was given.
            foreach (VSIParam vsiParam in _vsiParams)
            {
                Console.Out.WriteLine(vsiParam.HelpLine);
            }
        }

        private void Logo()
        {
            Console.Out.WriteLine("===================================================");
            Console.Out.WriteLine("  _      _     ___  ___  _  _  __   __ ___  ___\t");
            Console.Out.WriteLine(" | |   / _ \\  / __||_ _|| \\| | \\ \\ / // __||_ _|\t");
            Console.Out.WriteLine(" | |__| (_) || (_ | | | | .` |  \\ V / \\__ \\ | |\t");
            Console.Out.WriteLine(" |____|\\___/  \\___||___||_|\\_|   \\_/  |___/|___|  ");
            Console.Out.WriteLine("===================================================");
            Console.Out.WriteLine("");
            Console.Out.WriteLine("VSI Managment Console automatic test starting utility.");
            Console.Out.WriteLine("");
        }

        private void ConstructValidArgumentsList()
        {
            // testname takes a value and is required, and profile takes a value and is optional;
            // with these two the parser accepts between 2 and 4 arguments.
            _vsiParams.Add(new VSIParam("testname", "", true, true, "SelroNix.exe -testname \"Name Of The Test\""));
            _vsiParams.Add(new VSIParam("profile", "", true, false, "SelroNix.exe -testname \"Name Of The Test\" -profile \"light\""));
        }
    }
}
