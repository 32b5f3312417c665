/*
 * When the connection setup uses a CSV file, counts the file's lines and flags an error if there
 * are fewer lines than sessions to log on, or if the file cannot be read. It always returns true,
 * so validation continues either way.
 */
using System.IO;

using Login.Validation;
namespace Login.StartTest.Validation
{
    public class CsvFileValidator : InputValidator
    {
        internal override bool Validate()
        {
            if (dataManager.ActiveDataSet.TestSetupConnection.bUseCSV)
            {
                int sessions = (int)this.dataManager.ActiveDataSet.TestSetupScenario.dTotalSessions;

                string csvfile = this.dataManager.ActiveDataSet.TestSetupConnection.sCSVFile;
                try
                {
                    // Starting at -1 leaves the first line out of the count. A file of 11 lines
                    // gives 10 usable lines, and an empty file leaves the count at -1.
                    int csvFileSessions = -1;
                    string line;
                    StreamReader sr = new StreamReader(csvfile);
                    while ((line = sr.ReadLine()) != null)
                    {
                        csvFileSessions++;
                    }
                    sr.Close();


                    // Example: 10 sessions against a file of 10 lines counts 9, and 10 > 9 sets
                    // the error.
                    if (sessions > csvFileSessions)
                    {
                        this._isError = true;
                        this._message = "CSV file does not contains sufficient lines to logon all users.";
                    }
                }
                catch
                {
                    // Any exception while opening or reading the file, such as a missing path,
                    // ends up here.
                    this._isError = true;
                    this._message = "Could not read CSV file.";
                }
            }
            return true;
        }
    }
}
