/*
 * Turns strings into hex-encoded RC4 ciphertext and back, for passwords and licence text.
 * EncryptHelper runs each value through an RC4Engine, then StringConverter writes each resulting
 * char as uppercase hex digits; decryption undoes those two steps in the opposite order. Password
 * and licence values use separate engine instances. Because RC4 only XORs the input with a
 * keystream rebuilt from the key on every call, encrypting and decrypting are the same operation.
 */
using System;
using System.Text;

namespace Login.Libraries.Encrypt
{
    public class EncryptHelper
    {
        public const string START_TAG = "enc:";
        public const string END_TAG = ":enc";

        /// <summary>
        /// Each Encrypt call rebuilds the RC4 state from the stored key, so these shared static
        /// engines carry no state from one call to the next.
        /// </summary>
        private static IEncryptEngine passwordEngine = new RC4Engine("YOUR_RC4_KEY");
        private static IEncryptEngine licenseEngine = new RC4Engine("YOUR_RC4_KEY");

        public static string EncryptPassword(string clearPasword)
        {
            if (clearPasword == null) return null;
            // The value is encrypted first and hex-encoded second, because the ciphertext chars
            // can take any value and hex keeps the result printable. Null in gives null out.
            return StringConverter.Stirng2Hex(passwordEngine.Encrypt(clearPasword));


        }

        public static string DecryptPassword(string encryptedPassword)
        {
            if (encryptedPassword == null) return null;
            // The steps run in the reverse order of EncryptPassword: hex pairs go back to chars,
            // then RC4 undoes its own encryption.
            return passwordEngine.Decrypt(StringConverter.Hex2Stirng(encryptedPassword));


        }

        public static string EncryptPasswordWithTags(string clearPasword)
        {
            if (clearPasword == null) return null;
            return START_TAG + EncryptPassword(clearPasword) + END_TAG;
        }

        /// <summary>
        /// Each tag is removed only when it is present, so plain untagged hex decrypts the same
        /// way, and a value like "enc:4142" loses only its start tag.
        /// </summary>
        public static string DecryptPasswordWithTags(string encryptedPassword)
        {
            if (encryptedPassword == null) return null;
            if (encryptedPassword.StartsWith(START_TAG))
            {
                encryptedPassword = encryptedPassword.Substring(START_TAG.Length);
            }
            if (encryptedPassword.EndsWith(END_TAG))
            {
                encryptedPassword = encryptedPassword.Substring(0, encryptedPassword.Length - END_TAG.Length);
            }
            return DecryptPassword(encryptedPassword);

        }

        public static string EncryptLicense(string clearLicense)
        {
            if (clearLicense == null) return null;
            return StringConverter.Stirng2Hex(licenseEngine.Encrypt(clearLicense));
        }

        public static string DecryptLicense(string encryptedLicense)
        {
            if (encryptedLicense == null) return null;
            return licenseEngine.Decrypt(StringConverter.Hex2Stirng(encryptedLicense));
        }
    }

    public class StringConverter
    {
        /// <summary>
        /// Each char becomes its code as at least two uppercase hex digits, so "AB" (65, 66) gives
        /// "4142". Hex2Stirng reads fixed pairs, so only chars up to 0xFF round-trip.
        /// </summary>
        public static string Stirng2Hex(string InputString)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < InputString.Length; i++)
            {
                int tmp = Convert.ToInt32(InputString[i]);
                sb.Append(String.Format("{0:X2}", tmp));
            }
            return sb.ToString();
        }

        public static string Hex2Stirng(string hexString)
        {

            StringBuilder sb = new StringBuilder();

            // Two digits are read per char. An odd-length string makes the final Substring throw
            // ArgumentOutOfRangeException, and a non-hex digit makes ToUInt32 throw
            // FormatException.
            for (int i = 0; i < hexString.Length; i += 2)
            {
                string Tmp = hexString.Substring(i, 2);
                sb.Append(Convert.ToChar(Convert.ToUInt32(Tmp, 16)));
            }

            return sb.ToString();
        }
    }


    public class RC4Engine : IEncryptEngine
    {
        public const string LICENSE_KEY = "YOUR_RC4_KEY";
        public const string PASSWORD_KEY = "YOUR_RC4_KEY";

        private string _key;

        public RC4Engine()
        {
            _key = LICENSE_KEY;
        }

        public RC4Engine(string key)
        {
            _key = key;
        }

        #region IEncryptEngine Members

        /// <summary>
        /// Standard RC4 builds a 256-entry permutation from the key, then XORs each input char with
        /// one keystream byte. The key's chars repeat by i % length to fill the 256 slots, so a
        /// 3-char key fills slots 0,1,2,0,1,2 and so on.
        /// </summary>
        public string Encrypt(string inputValue)
        {
            int[] iS = new int[256];
            int[] iK = new int[256];


            for (int i = 0; i < 256; i++)
            {
                iK[i] = _key[(i % _key.Length)];
                iS[i] = i;
            }


            int j = 0;
            for (int i = 0; i < 256; i++)
            {
                // The key schedule scrambles the identity permutation by swapping with a
                // key-driven index. The mod keeps j in 0..255 even when a key char's code is above
                // 255.
                j = (j + iS[i] + iK[i]) % 256;

                int tmp = iS[i];
                iS[i] = iS[j];
                iS[j] = tmp;

            }


            j = 0;
            int pos = 0;
            string output = "";

            // To make the keystream, pos and j step through the permutation and swap entries as
            // they go, and the entry at the sum of the two becomes k (0..255). XOR changes only
            // the low 8 bits, so chars up to 0xFF stay within 0xFF.
            for (int i = 0; i < inputValue.Length; i++)
            {
                pos = (pos + 1) % 256;
                j = (j + iS[pos]) % 256;

                int tmp1 = iS[pos];
                iS[pos] = iS[j];
                iS[j] = tmp1;

                int k = iS[(iS[pos] + iS[j]) % 256];

                output += (char)(inputValue[i] ^ k);
            }


            return output;
        }

        /// <summary>
        /// XOR with the same keystream twice gives back the input, so decrypting is simply
        /// encrypting again with the same key.
        /// </summary>
        public string Decrypt(string encryptedValue)
        {

            return this.Encrypt(encryptedValue);


        }

        #endregion
    }
}
