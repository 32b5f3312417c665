/*
 * Launches the monitor unless another process with the same executable name is running. It then
 * parses the command-line switches and either shows the main form, runs a message loop with no
 * form, or reports invalid arguments.
 */
using System;
using System.Windows.Forms;
 
namespace SessionMonitor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Ensure that Session Monitor is run once per machine
            string processName = System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetEntryAssembly().Location);
            // The current process is counted too, so more than one match means another instance
            // exists.
            bool isAlreadyRunning = System.Diagnostics.Process.GetProcessesByName(processName).Length > 1;
            if (isAlreadyRunning)
            {
                MessageBox.Show("Application is already running.");
            }
            else
            {
       
              Application.EnableVisualStyles();
              Application.SetCompatibleTextRenderingDefault(false);
              // The form is constructed before parsing, so it exists even when it is never shown.
              frmMain frmMain = new frmMain();
              // Read command arguments and check to see if "-vsishare" and "-autostart" is there. 
              // if "-vsishare" is there, it would be followed by the display name which would not start with "-".
              string[] arguments = System.Environment.GetCommandLineArgs();

              bool autostart = true;
              bool invalid_option = false;
              string vsi_friendly_name = "";

              if (arguments.Length == 1) {
                  autostart = true;
              }
              else {
                  for (int i = 1; i < arguments.Length; i++) {
                      // Switch comparisons ignore case because each token is lowercased.
                      if (arguments[i].ToLower() == "-autostart") {
                          // Passing -autostart clears the flag, which makes the later branch run
                          // the loop without showing the form.
                          autostart = false;
                      }
                      else if (arguments[i].ToLower() == "-vsishare") {
                          // When -vsishare is the last token, it is accepted and no name is read.
                          if (arguments.Length > (i + 1)) {
                              if (arguments[i + 1].StartsWith("-")) {
                                  invalid_option = true;
                                  // A following token that starts with "-" marks the arguments
                                  // invalid. The continue lets the loop examine that token as the
                                  // next switch.
                                  continue;
                              }
                              else {
                                  vsi_friendly_name = arguments[i + 1];
                                  if (i + 1 >= arguments.Length)
                                      break;
                                  // Skips the consumed display name so it is not treated as a
                                  // switch.
                                  i++;
                              }
                          }
                      }
                      else {
                          // Any other token, such as a bare word, makes the arguments invalid.
                          invalid_option = true;
                      }
                  }
              }

              if (invalid_option) {
                  MessageBox.Show(
                      "MideZa Session Monitor started with invalid arguments",
                      "Invalid arguments",
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Error
                  );
              }
              else if (autostart) {
                  Application.Run(frmMain);
              }
              else {
                  // Runs a message loop without a main form. It ends only through Application.Exit
                  // or ExitThread.
                  Application.Run();
              }
            }
        }
    }
}
