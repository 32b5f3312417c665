/*
 * Holds a colour, an integer value and a text label together as one value.
 */
using System.Drawing;

namespace Login.Libraries.Library.Structures
{
    public struct StripLineInfo
    {
        public Color col;
        public int value;
        public string text;
    }
}
