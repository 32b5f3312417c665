/*
 * Wraps an XmlTextReader over one file. The constructor creates it, Read advances one node, and
 * ReadVSIObjectMLTDetail copies the current element's attributes into a VSIObjectMLTDetail.
 */
using System.IO;
using System.Xml;
using System.Windows.Forms;
using Login.Libraries.DataTypes;

namespace Login.Libraries
{
    public class XMLReader
        {
            string _fileName;
            XmlTextReader textReader;



            public bool Read
           {
               get
               {
                  try
                  {
                      return textReader.Read();
                  }catch( System.IO.FileNotFoundException )
                  {
                      // A missing file shows a warning box and ends reading by returning false;
                      // other exceptions propagate.
                      MessageBox.Show("Multilanguage file not found", "Multilanguage file not found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      return false;
                  }
               }
           }
            public XMLReader( string fileName )
            {
                _fileName = fileName;
                textReader = new XmlTextReader(_fileName);
            }

            public VSIObjectMLTDetail ReadVSIObjectMLTDetail()
            {
               // Returns null when the current node has no id attribute or an empty one. The
               // HTMLLink attribute maps to Link.
               if( ! string.IsNullOrEmpty( textReader.GetAttribute("id")) )
                {

                    VSIObjectMLTDetail item = new VSIObjectMLTDetail()
                {
                    id = textReader.GetAttribute("id"),
                    name = textReader.GetAttribute("name"),
                    TooltipTitle = textReader.GetAttribute("TooltipTitle"),
                    TooltipDesctiption = textReader.GetAttribute("TooltipDescription"),
                    Link = textReader.GetAttribute("HTMLLink"),
                };
                    return item;
                }
               return null;
            }
        /// <summary>
        /// Only constructs a reader over Items.xml and returns 0 without reading.
        /// </summary>
        private static int Main()
        {
            XMLReader read = new XMLReader("Items.xml");

            return 0;
        }
    }
}
