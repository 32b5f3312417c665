/*
 * Runs one custom extension against each launcher in a list in turn. The constructor stores both,
 * and StartExtension passes each launcher's name to the management library.
 */
#region

using System.Collections;
using System.Threading;
using Login.Libraries.DataTypes;

#endregion

namespace Login.Libraries.Management {
    public class CustomExtensionLauncher {
        private ArrayList _Launchers = new ArrayList();
        private VSICustomExtension _Extension = new VSICustomExtension();

        public CustomExtensionLauncher(ArrayList Launchers, VSICustomExtension Extension) {
            _Launchers = Launchers;
            _Extension = Extension;
        }

        public void StartExtension() {
            foreach (VSILauncher Launcher in _Launchers) {
                VSIManagementLibrary.ExecuteCustomExtension(_Extension, Launcher.Name);
                // Blocks the calling thread for the extension's interval after every launcher,
                // including the last.
                Thread.Sleep(_Extension.Interval);
            }
        }
    }
}
