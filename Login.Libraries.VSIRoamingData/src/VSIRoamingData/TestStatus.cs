/*
 * Declares TestStatus, an internal class with no members.
 */
using System.Windows.Forms;

namespace Login.Libraries.VSIRoamingData
{
    class TestStatus
    {
    }
}
