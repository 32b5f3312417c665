/*
 * Groups a reached flag with a session count, value, correction and the time it was reached.
 */
using System;

namespace Login.Libraries.Library.Structures
{
    public struct VSIMax
    {
        public bool Reached;
        public int Sessions;
        public int Value;
        public int Correction;

        public DateTime VSIMaxReached;
    }
}
