/*
 * Reads and writes Windows INI files through kernel32 profile functions, as static methods sharing
 * no state. Section and key lists come back as null-separated byte buffers that are decoded, split
 * on '\0' and stripped of empty pieces. Single values come back through a StringBuilder, and
 * writes pass straight to the API.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

using System.IO;
using System.Security.Principal;
using Login.Libraries.Versioning;

namespace Login.Libraries.Reader
{
    public class VSIIniReader
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, EntryPoint = "GetPrivateProfileSectionNamesA")]
        private static extern int GetSectionNamesListA(byte[] lpszReturnBuffer, int nSize, string lpFileName);
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, EntryPoint = "GetPrivateProfileStringA")]
        private static extern int GetKeyValueA(string strSection, string strKeyName, string strDefault, System.Text.StringBuilder RetVal, int nSize, string strFileName);
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, EntryPoint = "WritePrivateProfileStringA")]
        private static extern long WriteValueA(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSection")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpszReturnBuffer, int nSize, string lpFileName);

        public static List<string> GetKeys(string iniFile, string category)
        {
            string[] keys;
            // The 2048-byte buffer receives the section's "key=value" lines, each ended by '\0',
            // with a second '\0' closing the list.
            byte[] ret1 = new byte[1024 * 2];
            GetPrivateProfileSection(category, ret1, 1024 * 2, iniFile);
            string temp = Encoding.ASCII.GetString(ret1);
            // Trimming the nulls first keeps the zero padding from becoming entries, e.g.
            // "a=1\0b=2\0\0..." splits into "a=1" and "b=2".
            keys = temp.Trim('\0').Split('\0');
            List<String> e = new List<String>();
            foreach (string s in keys)
            {
                // The key is the text before the first '=', so "ID=4=2" yields "ID".
                if (!String.IsNullOrEmpty(s) && s.IndexOf("=") >= 0)
                {
                    // Each entry is "key=value"; an entry with no '=' is skipped.
                    e.Add(s.Substring(0, s.IndexOf("=")));
                }
            }
            return e;
        }


        /**
         * This is how to use this class:
         * VSIIniReader.GetSections("C:\\Path\\To\\My\\File.ini") // filename is the path to the ini file.
         * Returns: A list of the section names
         */
        public static ArrayList GetSections(String Filename)
        {
            ArrayList sections = new ArrayList();
            const int SIZE = 8192;
            byte[] byReturn = new byte[SIZE];
            GetSectionNamesListA(byReturn, byReturn.Length, Filename);
            // Names are decoded with Encoding.Default, not ASCII as in GetKeys. The empty pieces
            // left by the buffer's unused zeros are skipped below.
            string strReturn = Encoding.Default.GetString(byReturn);
            foreach (string item in strReturn.Split('\0'))
            {
                if (item != string.Empty)
                    sections.Add(item);
            }
            return sections;
        }

        /**
         * This is how to use this class:
         * VSIIniReader.GetValue("FACEBOOK", "ID", "C:\\Path\\To\\My\\File.ini", "Unknown" /* IF OMITTED, DEFAULT VALUE IS EMPTY! *);
         * Returns: The Value of the Key defined.
         */
        public static String GetValue(String Section, String Key, String Filename, string DefaultValue)
        {
            // The StringBuilder capacity matches the 32767 size passed to the API. A missing
            // section or key makes the API copy DefaultValue into the buffer instead.
            System.Text.StringBuilder LoginKeyValue = new System.Text.StringBuilder(32767);
            var e = GetKeyValueA(Section, Key, DefaultValue, LoginKeyValue, 32767, Filename);
            return LoginKeyValue.ToString();
        }
        public static String GetValue(String Section, String Key, String Filename)
        {
            // Without a default, a missing key reads back as an empty string.
            return GetValue(Section, Key, Filename, "");
        }

        public static void WriteValue(String Section, String Key, String Value, String Filename)
        {
            // WritePrivateProfileStringA creates the section and key when they are absent.
            var e = WriteValueA(Section, Key, Value, Filename);
        }
    }
}
