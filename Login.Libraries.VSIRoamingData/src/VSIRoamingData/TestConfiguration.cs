/*
 * Holds a single workload selection number that starts at 2 and can be set to any integer without
 * checks.
 */
using Login.Libraries.Reader;
using System.Windows.Forms;

namespace Login.Libraries.VSIRoamingData
{
    public class TestConfiguration
    {
        private int _WorkloadSelection;
        public int WorkloadSelection
        {
            get { return _WorkloadSelection; }
            set { _WorkloadSelection = value; }
        }

        public TestConfiguration()
        {
            _WorkloadSelection = 2;
        }
    }
}
