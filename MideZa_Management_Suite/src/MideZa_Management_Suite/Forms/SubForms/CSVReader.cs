/*
 * Loads a delimited text file into a list of rows, each a dictionary from column key to raw field
 * text. The path constructor reads at once, using the default comma separator and a header row.
 * The empty constructor lets a caller set CSVFile, SplitChar and FirstRowContaisHeaders first and
 * then call ReadData. Rows is one live list that ReadData clears and refills, so each read
 * replaces the earlier results.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace MideZa_Management_Suite.Forms.SubForms
{
    public class CSVReader
    {
        private string sCSVFile = null;

        private char cSplitChar = ',';

        private string[] sColumns = null;
        private List<Dictionary<string, string>> lRows = new List<Dictionary<string, string>>();

        private bool bFirstRowContaisHeaders = true;

        public CSVReader() {
        }

        /// <summary>
        /// Reads immediately, so a missing or null path throws FileNotFoundException from here.
        /// </summary>
        public CSVReader(string CSVFile){
            sCSVFile = CSVFile;
            ReadData();
        }

        public string CSVFile {
            get { return sCSVFile; }
            set { sCSVFile = value; }
        }

        public List<Dictionary<string, string>> Rows {
            get { return lRows; }
        }

        public string[] Columns {
            get { return sColumns; }
        }

        public char SplitChar {
            get { return cSplitChar; }
            set { cSplitChar = value; }
        }

        public bool FirstRowContaisHeaders {
            get { return bFirstRowContaisHeaders; }
            set { bFirstRowContaisHeaders = value; }
        }

        public void ReadData() {
            lRows.Clear();
            if (File.Exists(sCSVFile))
            {
                // FileShare.ReadWrite lets the file be read while another process has it open for
                // writing.
                using (FileStream fs = File.Open(sCSVFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader r = new StreamReader(fs))
                    {
                        string strLine;
                        // A local copy, so using up the header line leaves the
                        // FirstRowContaisHeaders setting unchanged for the next read.
                        bool bHeaders = bFirstRowContaisHeaders;
                        while ((strLine = r.ReadLine()) != null)
                        {
                            // This is a plain split with no quote handling: x,"a,b" gives three
                            // fields.
                            string[] sKeyValues = strLine.Split(cSplitChar);
                            if (strLine.Trim() != "" && sKeyValues.Length > 0) {

                                // When FirstRowContaisHeaders is set, the first non-blank line becomes
                                // Columns. Blank or whitespace-only lines are skipped everywhere.
                                if (bHeaders) {
                                    
                                    sColumns = sKeyValues;
                                    bHeaders = false;
                                } else {

                                    Dictionary<string, string> row = new Dictionary<string, string>();
                                    // Fields map to headers by position. A row with fewer fields
                                    // simply lacks the trailing keys. Fields past the last header
                                    // (such as the parts of a quoted field with a separator in it)
                                    // have no key and are left out.
                                    for (int x = 0; x < sKeyValues.Length && (!bFirstRowContaisHeaders || x < sColumns.Length); x++)
                                    {
                                        // Without headers, keys are positions, so the line a,b
                                        // becomes {"0":"a","1":"b"}. A header name that appears
                                        // twice makes Add throw ArgumentException on any data row
                                        // with enough fields to reach the second copy.
                                        row.Add(bFirstRowContaisHeaders ? sColumns[x] : x.ToString(), sKeyValues[x]);
                                    }

                                    lRows.Add(row);
                                }
                            }
                        }
                    }
                }
            } else {

                throw new FileNotFoundException();
            }
        }
    }
}
