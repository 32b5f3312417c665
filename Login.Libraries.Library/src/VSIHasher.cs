using System.Security.Cryptography;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Login.Libraries.Library
{
    /// <summary>
    /// Checks a folder tree's contents against a stored hash code.
    /// </summary>
    public class VSIHasher
    {
        /// <summary>
        /// Generates hashes of a file, directory, or a file in a directory recursively
        /// </summary>
        /// <param name="directoryInQuestion">Path to the directory being inspected</param>
        /// <param name="hashcode">Hashcode to compare the generated hash to</param>
        /// <returns>Whether or not the generated hash matches the provided hash code</returns>
        public static Boolean GenerateHasheForDirectory(string directoryInQuestion, int hashcode)
        {
            // A missing directory or an unreadable file gives false rather than an exception.
            try
            {
                List<byte[]> hashs = new List<byte[]>();
                List<String> paths = new List<string>();
                DirectoryInfo info = new DirectoryInfo(directoryInQuestion);

                // Get a list of hashes for the directory
                hashs = getFolderHases(info);
                // Get the concatenated hash code from each hash gotten from each file
                String hashsum = "";
                // Stays 0 for an empty tree with no files, so an expected code of 0 then matches.
                Int32 hashtotal = 0;
                for (int i = 0; i < hashs.Count(); i++)
                {
                    String printedInformation = PrintByteArray(hashs[i]);
                    hashsum += printedInformation;

                    // string.GetHashCode is not stable across .NET runtimes or processes with
                    // randomized hashing, so a stored code is only comparable where hashing is
                    // deterministic. The hex text of every file's hash is concatenated, so file
                    // order affects the result.
                    hashtotal = hashsum.GetHashCode();
                }

                // return whether this matches the hash we expected
                return hashtotal == hashcode;

            }
            catch (DirectoryNotFoundException)
            {

                Console.WriteLine("Error: The directory specified could not be found.");
            }
            catch (IOException)
            {
                Console.WriteLine("Error: A file in the directory could not be accessed.");
            }

            return false;
        }

        /// <summary>
        /// Subfolder hashes come before this folder's own files. The order follows GetDirectories
        /// and GetFiles, which the file system decides.
        /// </summary>
        private static List<byte[]> getFolderHases(DirectoryInfo di)
        {
            List<byte[]> hashs = new List<byte[]>();

            // Recursive call for each subdirectory.
            DirectoryInfo[] dis = di.GetDirectories();
            for (int i = 0; i < dis.Count(); i++)
                hashs.AddRange(getFolderHases(dis[i]));

            RIPEMD160 md = System.Security.Cryptography.RIPEMD160.Create();
            FileInfo[] files = di.GetFiles();
            for (int i = 0; i < files.Count(); i++)
            {
                // FileMode.Open with no FileAccess requests read/write access, so read-only or
                // locked files raise IOException.
                using (FileStream fs = files[i].Open(FileMode.Open))
                {
                    fs.Position = 0;
                    // Calculate and Display ComputeHash hash
                    hashs.Add(md.ComputeHash(fs));
                    fs.Close();
                }
            }

            return hashs;
        }

        /// <summary>
        /// Upper-case hex with two digits per byte, e.g. {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        public static string PrintByteArray(byte[] array)
        {
            string ret = "";
            for (int i = 0; i < array.Length; i++)
            {
                ret += String.Format("{0:X2}", array[i]);
            }

            return ret;
        }
    }
}
