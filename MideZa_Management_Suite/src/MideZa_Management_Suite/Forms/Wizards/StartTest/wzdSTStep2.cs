/*
 * Wizard page where the user names the test and adds an optional description; pressing Next starts
 * the test. Every edit of the name box strips disallowed characters and spaces, caps the length
 * and stores the result as WizardStartTest.testName. The description is stored on each change as
 * well. validatePage checks the name, creates and starts the test through the management library,
 * and writes description.txt into the new log directory. It then records testNameStarted and
 * preTestStarted, so revisiting with the same name starts nothing, while a changed name stops the
 * earlier test first. WizardStepLoaded sets parentForm, which the name handler needs.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using Login.Libraries;
using Login.Libraries.Management;
using Login.Libraries.VSIRoamingData;
using Login.Libraries.Management.Enums;

namespace MideZa_Management_Suite.Forms.Wizards.StartTest
{
    public partial class wzdSTStep2 : Login.ControlLibrary.Controls.WizardForm
    {
        public frmWizard parentForm;
        /// <summary>
        /// Matches the characters that are not allowed in Windows file names. The test name becomes
        /// a directory under _VSI_Logfiles.
        /// </summary>
        string _filterRegexPattern = @"[\\/:\*\?""<>\|]";

        public wzdSTStep2()
        {
            InitializeComponent();
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            //Block some values
            //{'\\'0x5c,'/'0x2f,':'0x3a,'*'0x2a,'?'0x3f,'"'0x22,'<'0x3c,'>'0x3e,'|'0x7c }

            //Trim off spaces that would lead to errors
            string originalText = tbName.Text;
            // For example, "My Test:1" becomes "MyTest1"; text longer than 256 characters is then
            // cut to 256.
            string cleanedText = Regex.Replace(tbName.Text, _filterRegexPattern, "");
            cleanedText = Regex.Replace(cleanedText, " ", "");

            // Shorten string to 256 chars
            if (cleanedText.Length > 256)
            {
                cleanedText = cleanedText.Substring(0, 256);
            }

            int curr_cursorloc = tbName.SelectionStart;
            int sel_len = tbName.SelectionLength;

            // When characters were removed, the caret moves back by one, whatever the number
            // removed. For example, typing "?" between a and b gives "a?b" with caret 2; the
            // cleaned "ab" has length 2, so the caret becomes 1 and stays between a and b.
            if (originalText.Length != cleanedText.Length && curr_cursorloc <= cleanedText.Length && curr_cursorloc > 0) {
                curr_cursorloc -= 1;
            }

            // Assigning a changed Text raises TextChanged again; that second pass finds nothing to
            // remove, so it stops there.
            tbName.Text = cleanedText;

            tbName.SelectionStart = curr_cursorloc;
            tbName.SelectionLength = sel_len;

            //Enable or disable next button
            if (!string.IsNullOrEmpty(tbName.Text))
            {
                // Next follows whether the cleaned name is non-empty. The stored testName comes
                // from sender, which is tbName, so it holds the cleaned text.
                parentForm.StepDone();
            }
            else
            {
                parentForm.StepNotDone();
            }
            //Pass var to datamanager
            DataManager.Instance.ActiveDataSet.WizardStartTest.testName = ((System.Windows.Forms.TextBox)sender).Text;
        }

        /// <summary>
        /// Suggestions are the last path segment of each log directory, e.g.
        /// "...\_VSI_Logfiles\Run1" gives "Run1". Directory.GetDirectories throws if the share
        /// path does not exist.
        /// </summary>
        private AutoCompleteStringCollection getTestNames()
        {
            string[] directories = Directory.GetDirectories(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare
                + Path.DirectorySeparatorChar + "_VSI_Logfiles");
            AutoCompleteStringCollection testNames = new AutoCompleteStringCollection();
            foreach (string s in directories)
            {
                string[] results = s.Split(Path.DirectorySeparatorChar);
                testNames.Add(results[results.Length - 1]);
            }
            return testNames;
        }

        private void tbDesciption_TextChanged(object sender, EventArgs e)
        {
            // The description is only held here; it reaches disk in validatePage once the test
            // starts.
            DataManager.Instance.ActiveDataSet.WizardStartTest.testDescription = ((System.Windows.Forms.TextBox)sender).Text;
        }

        public override bool ValidateOnNextPress()
        {
            bool result = validatePage();
            if (!result)
            {
                // On failure, focus goes back to the name box so the user can correct it.
                tbName.Focus();
            }
            return result;
        }

        public bool validatePage()
        {
            // If the name equals the one already started (the user went back and came forward
            // again), this returns true without starting anything. Otherwise any earlier started
            // test is stopped before the new name is checked.
            if (!(DataManager.Instance.ActiveDataSet.WizardStartTest.testName.Equals(DataManager.Instance.ActiveDataSet.WizardStartTest.testNameStarted)))
            {
                if (DataManager.Instance.ActiveDataSet.WizardStartTest.preTestStarted)
                {
                    JALDANIXManagementLibrary.StopActiveTest(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare);
                }
                bool myResult = true;
                if (string.IsNullOrEmpty(DataManager.Instance.ActiveDataSet.WizardStartTest.testName))
                {
                    MessageBox.Show("Please enter a test name to start the test", "Error starting test", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    myResult = false;

                }
                else if (String.Compare(DataManager.Instance.ActiveDataSet.WizardStartTest.testName.Substring(0, Math.Min(4, DataManager.Instance.ActiveDataSet.WizardStartTest.testName.Length)).ToUpper(), "_VSI") == 0)
                {
                    // Compares up to the first four characters in upper case: "_vsiRun" gives
                    // "_VSI" and is rejected, while Math.Min keeps shorter names such as "ab" from
                    // throwing in Substring.
                    MessageBox.Show("Test names starting with _vsi are not alowed.", "Error starting test", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    myResult = false;
                }
                else
                {
                    //Test initialization
                    JALDANIXManagementLibrary.CreateCurrentTest();

                    // Only Success continues; every other return code shows a message and keeps
                    // the user on this page.
                    JALDANIXStartTestReturnCode startTestResult = JALDANIXManagementLibrary.StartTest();
                    if (startTestResult == JALDANIXStartTestReturnCode.Success)
                    {
                        myResult = true;
                        // File.CreateText creates or overwrites description.txt in the test's log
                        // directory; an empty description gives an empty file.
                        StreamWriter descpFile = File.CreateText(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare
                            + Path.DirectorySeparatorChar + "_VSI_Logfiles"
                            + Path.DirectorySeparatorChar + DataManager.Instance.ActiveDataSet.WizardStartTest.testName
                            + Path.DirectorySeparatorChar + "description.txt");
                        descpFile.Write(DataManager.Instance.ActiveDataSet.WizardStartTest.testDescription);
                        descpFile.Close();
                        // Recording the started name and the flag makes later passes with the same
                        // name return early and lets a renamed retry stop this test first.
                        DataManager.Instance.ActiveDataSet.WizardStartTest.testNameStarted = DataManager.Instance.ActiveDataSet.WizardStartTest.testName;
                        DataManager.Instance.ActiveDataSet.WizardStartTest.preTestStarted = true;
                    }
                    else
                    {
                        // A return code not listed below leaves resultString empty, so the message
                        // ends after its line break.
                        string resultString = "";
                        switch (startTestResult)
                        {
                            case JALDANIXStartTestReturnCode.CouldNotCreateLogDirectory:
                                resultString = "could not create log directory";
                                break;
                            case JALDANIXStartTestReturnCode.DirectoryAlreadyExists:
                                resultString = "the specified testname already exists";
                                break;
                            case JALDANIXStartTestReturnCode.ActiveTestRunning:
                                resultString = "an active test is running";
                                break;
                            case JALDANIXStartTestReturnCode.UnknownError:
                                resultString = "an unknown error occured";
                                break;
                        }
                        MessageBox.Show("Could not start the test:\n" + resultString, "Error starting test", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        myResult = false;
                    }

                }
                return myResult;
            }
            else
            {
                return true;
            }

        }

        private void wzdSTStep2_WizardStepLoaded(object sender)
        {
            parentForm = (frmWizard)Parent.Parent;
            tbName.AutoCompleteCustomSource = getTestNames();
            // This clears the form's own Name property, not the name box.
            Name = "";
            // Restores the previously entered name. If this changes the text, TextChanged runs and
            // uses parentForm, which is why parentForm is set first.
            tbName.Text = DataManager.Instance.ActiveDataSet.WizardStartTest.testName;
            tbName.Enabled = true;
            tbDesciption.Text = "";
            tbDesciption.Enabled = true;
            // Runs after the restored text may already have called StepDone.
            parentForm.DisableNext();
        }
    }
}
