/*
 * Holds only one flag, skipWelcomeScreen, and has no logic.
 */
using Login.Libraries.DataTypes;
using Login.Libraries.Reader;

namespace Login.Libraries.VSIRoamingData
{
    public class WizardCommandLine
    {
        public bool skipWelcomeScreen;
    }
}
