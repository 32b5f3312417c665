using System;
using System.Collections;
using System.Data.OleDb;
using Login.Libraries.Library.Structures;

namespace Login.Libraries.Library.Structures
{
    /// <summary>
    /// Holds running figures for one calculated series; MinValue starts at -1 so a caller can tell
    /// that no minimum has been taken yet.
    /// </summary>
    public class CalculatedSessionInfo
    {
        public int MinValue = -1;
        public int MaxValue = 0;
        public int TotalValue = 0;
        public int AvrgValue = 0;
        public System.Collections.ArrayList CaclulatedValues = new System.Collections.ArrayList();
        public DateTime min = System.DateTime.Now;
    }

}
