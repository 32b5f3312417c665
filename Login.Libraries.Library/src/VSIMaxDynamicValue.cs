/*
 * Carries a baseline and a calculated integer, both 0 until set, with no logic of its own.
 */
namespace Login.Libraries.Library
{
    public class VSIMaxDynamicValue
    {
        private int _Calculated = 0;
        private int _Baseline = 0;


        public int BaselineValue
        {
            get { return _Baseline; }
            set { _Baseline = value; }
        }

        public int CalculatedValue
        {
            get { return _Calculated; }
            set { _Calculated = value; }
        }
    }
}
