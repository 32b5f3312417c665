using System.Data.OleDb;
using System.Windows.Forms;
using ADOX;

namespace Login.Libraries.Library
{
    /// <summary>
    /// Holds the settings for cutting extreme samples from the top and bottom of a set; every value
    /// defaults to 0, and nothing is range-checked here.
    /// </summary>
    public class VSIDataCorrection
    {
        private int _RemoveTop = 0;
        private int _RemoveBottom = 0;
        private int _RemoveMinTopValues = 0;
        private int _RemoveMinBottomValues = 0;

        private int _RemoveTopThreshold = 0;
        private int _RemoveBottomThreshold = 0;

        private int _MinimumSamplesBeforeFiltering = 0;

        private int _SpikeThreshold = 0;


        /// <summary>
        /// These are stored as whole percentages; no bounds are enforced, so values outside 0 to
        /// 100 are kept as given.
        /// </summary>
        public int RemoveTopPercentage
        {
            get { return _RemoveTop; }
            set { _RemoveTop = value; }
        }

        public int RemoveBottomPercentage
        {
            get { return _RemoveBottom; }
            set { _RemoveBottom = value; }
        }

        public int RemoveMinimumTopValues
        {
            get { return _RemoveMinTopValues; }
            set { _RemoveMinTopValues = value; }
        }

        public int RemoveMinimumBottomValues
        {
            get { return _RemoveMinBottomValues; }
            set { _RemoveMinBottomValues = value; }
        }

        public int RemoveTopThreshold
        {
            get { return _RemoveTopThreshold; }
            set { _RemoveTopThreshold = value; }
        }

        public int RemoveBottomThreshold
        {
            get { return _RemoveBottomThreshold; }
            set { _RemoveBottomThreshold = value; }
        }

        /// <summary>
        /// This is only stored here; any check against the sample count happens wherever the
        /// setting is read.
        /// </summary>
        public int MinimumSamplesBeforeFiltering
        {
            get { return _MinimumSamplesBeforeFiltering; }
            set { _MinimumSamplesBeforeFiltering = value; }
        }

        public int SpikeThreshold
        {
            get { return _SpikeThreshold; }
            set { _SpikeThreshold = value; }
        }


    }
}
