/*
 * Reads a plain-text licence file, checks its fields against an RC4-and-hex signature and exposes
 * the result through a JALDANIXLicenseInfo object. OpenLicenseFile drives the sequence:
 * ReadLicenseData fills LicenseInformation from the file's lines, then ValidateLicense rebuilds
 * the signed string from those same fields, encrypts it with EncryptHelper.EncryptLicense and
 * compares the result with the stored value. A match gives Valid, which the dates can lower to
 * UpdateExpired or Expired; a mismatch gives InvalidData. HasUpdateRights compares a release's
 * date with the licence's update date.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using Login.Libraries.Encrypt;
using Login.Libraries.LicenseHandler.Enums;
using System.Globalization;
namespace Login.Libraries.LicenseHandler
{
    public class VSILicenseHandler
    {
        /// <summary>
        /// ReadLicenseData and ValidateLicense fill this object. Until OpenLicenseFile runs, it
        /// keeps JALDANIXLicenseInfo's defaults, including an IsValid of NoLicenseSelected.
        /// </summary>
        public JALDANIXLicenseInfo LicenseInformation = new JALDANIXLicenseInfo();

        private string _JALDANIXLicenseFile = "";
        private string _EncryptedValue = "";
        /// <summary>
        /// These names are recognised at the start of a line when followed by ": ". Matching
        /// ignores case, and the first matching name wins.
        /// </summary>
        private string[] _ValidFields = new string[] { "JALDANIX Version",
                                                        "Licensed to",
                                                        "Email",
                                                        "Company",
                                                        "Site",
                                                        "Expiry date",
                                                        "Version number",
                                                        "Issued",
                                                        "Product update date",
                                                        "Max users",
                                                        "Domain",
                                                        "Start date"};


        /// <summary>
        /// The file is opened and validated at once, so an unreadable date or number in the file
        /// throws out of this constructor.
        /// </summary>
        public VSILicenseHandler(string LicenseFile)
        {
            OpenLicenseFile(LicenseFile);
        }

        public VSILicenseHandler()
        { }

        /// <summary>
        /// A missing file never throws here: it sets Express and LicenseDoesntExist and keeps any
        /// earlier file path.
        /// </summary>
        public void OpenLicenseFile(string LicenseFile)
        {
            if (File.Exists(LicenseFile))
            {
                this._JALDANIXLicenseFile = LicenseFile;
                ReadLicenseData();
                LicenseInformation.IsValid = ValidateLicense();
                
                // When the signature fails, whatever edition the file claimed is discarded, so
                // after this method Pro remains only when the signature matched.
                if (LicenseInformation.IsValid == LicenseValid.InvalidData){
                    LicenseInformation.Version = JALDANIXVersion.Express;
                }

            }
            else
            {
                LicenseInformation.Version = JALDANIXVersion.Express;
                LicenseInformation.IsValid = LicenseValid.LicenseDoesntExist;
            }
        }

        private void ReadLicenseData()
        {
            if (File.Exists(_JALDANIXLicenseFile))
            {
                

                TextReader tr = new StreamReader(_JALDANIXLicenseFile);

                // The row counter counts every line, blank ones included, so the signature must
                // sit on the fourth physical line. If that line is blank, EncryptedValue stays
                // empty.
                int row = 1;
                string line = null;

                while ((line = tr.ReadLine()) != null)
                {
                    if (line.Trim().Length > 0)
                    {


                            if (row == 4)
                            {
                                // This drops the first three chars of the line, and
                                // ValidateLicense drops ten more, so the compared hex starts at
                                // the line's fourteenth char.
                                _EncryptedValue = line.Substring(3);
                                LicenseInformation.EncryptedValue = _EncryptedValue;
                            }
                            else
                            {

                                bool valid = false;
                                string specifier = "";
                                string value = "";

                            foreach (string spec in _ValidFields){
                                string fullspec = spec + ": ";

                                // The line must be strictly longer than the prefix, so a field
                                // with nothing after ": " is not recognised and keeps its default.
                                if (line.Length > fullspec.Length)
                                {
                                    if (line.Substring(0, fullspec.Length).ToLower() == fullspec.ToLower())
                                    {
                                        value = line.Substring(fullspec.Length);
                                        specifier = spec;
                                        valid = true;
                                        break;

                                    }
                                }

                            }

                                if (valid)
                                {
                                    switch (specifier.ToLower())
                                    {
                                            
                                        case "jaldanix version":
                                            // Any value other than "pro" in any case,
                                            // "Professional" for example, gives Express.
                                            LicenseInformation.Version = (value.ToLower() == "pro" ? JALDANIXVersion.Pro : JALDANIXVersion.Express);
                                        break;

                                        case "licensed to":
                                        LicenseInformation.LicensedTo = value;
                                        break;
                                    
                                        case "email":
                                        LicenseInformation.Email = value;
                                        break;

                                        case "company":
                                        LicenseInformation.Company = value;
                                        break;

                                        case "site":
                                        LicenseInformation.Site = value;
                                        break;

                                        case "expiry date":
                                        // The raw text goes into the Check* field for the
                                        // signature and the parsed date into ExpireDate.
                                        // DateTime.Parse uses the current culture and throws
                                        // FormatException on text it can't read, which ends the
                                        // read; the other dates behave the same way.
                                        LicenseInformation.CheckDate = value;
                                        LicenseInformation.ExpireDate = DateTime.Parse(value);
                                        break;

                                        case "version number":
                                        // Convert.ToInt32 throws FormatException on non-numeric
                                        // text, just as the date parses do.
                                        LicenseInformation.VersionNumber = Convert.ToInt32(value);
                                        break;

                                        case "issued":
                                        LicenseInformation.CheckIssuedDate = value;
                                        LicenseInformation.IssuedDate = DateTime.Parse(value);
                                        break;

                                        case "product update date":
                                        LicenseInformation.CheckUpdateDate = value;
                                        LicenseInformation.UpdateDate = DateTime.Parse(value);
                                        break;

                                        case "max users":
                                        LicenseInformation.MaxUsers = Convert.ToInt32(value);
                                        break;

                                        case "domain":
                                        LicenseInformation.Domain = value;
                                        break;

                                        case "start date":
                                        LicenseInformation.CheckStartDate = value;
                                        LicenseInformation.StartDate = DateTime.Parse(value);
                                        break;


                                    }
                                }

                            }

                        
                    }

                    row += 1;
                }

                tr.Close();
            }

        }

        /// <summary>
        /// Rebuilds the exact string the licence was signed over, encrypts it the same way and
        /// compares the hex text. A difference of one char in any field changes the hex and gives
        /// InvalidData.
        /// </summary>
        public LicenseValid ValidateLicense()
        {
            LicenseValid validationValue = LicenseValid.InvalidData;

            CultureInfo ci = Application.CurrentCulture;
            CultureInfo ecp = new CultureInfo("en-us");

            // The en-US culture is in force only while the string is built, so the number ToString
            // calls format the same on every machine. The user's culture is restored right after.
            Application.CurrentCulture = ecp;

            // The order and content must match the signer's: the edition name, then the raw date
            // texts, names and numbers, with CheckUpdateDate appearing both third and last.
            // Missing fields contribute "" or their numeric defaults.
            string strEncrypt = LicenseInformation.Version.ToString() +
                                    LicenseInformation.CheckDate +
                                    LicenseInformation.CheckIssuedDate +
                                    LicenseInformation.CheckUpdateDate +
                                    LicenseInformation.LicensedTo +
                                    LicenseInformation.Email +
                                    LicenseInformation.Company +
                                    LicenseInformation.Site +
                                    LicenseInformation.VersionNumber.ToString() +
                                    LicenseInformation.MaxUsers.ToString() +
                                    LicenseInformation.Domain +
                                    LicenseInformation.CheckStartDate +
                                    LicenseInformation.CheckUpdateDate;

            Application.CurrentCulture = ci;

            string newEncryption = EncryptHelper.EncryptLicense(strEncrypt);

            // The stored value is uppercased because Stirng2Hex emits uppercase hex. A stored
            // value shorter than ten chars, such as the empty default when row four is missing,
            // makes Substring throw ArgumentOutOfRangeException.
            string encyption = LicenseInformation.EncryptedValue.ToUpper().Substring(10);

            // This takes version 4.1's date from Release's table, and the licence's update date
            // must not be earlier than it.
            Release rel = new Release("4.1");

            if (newEncryption == encyption)
            {
                validationValue = LicenseValid.Valid;

                // A licence with no Product update date keeps UpdateDate at DateTime.MinValue,
                // which is earlier than any release date, so it gets UpdateExpired.
                if (LicenseInformation.UpdateDate.CompareTo(rel.ReleaseDate) < 0)
                {
                    validationValue = LicenseValid.UpdateExpired;
                }

                // This test runs after the update test, so Expired wins when both apply. An expiry
                // date of yesterday or earlier counts as expired, while one of today still passes.
                if (LicenseInformation.ExpireDate.CompareTo(DateTime.Today.AddDays(-1)) <= 0)
                {
                    validationValue = LicenseValid.Expired;
                }
            }
            else
            {
                validationValue = LicenseValid.InvalidData;
            }



            return validationValue;
        }

        /// <summary>
        /// A version missing from the table returns true. A listed version returns false only when
        /// its release date is strictly later than the licence's update date, so an equal date
        /// still grants the update.
        /// </summary>
        public bool HasUpdateRights(string version)
        {
            Dictionary<string, DateTime> ReleaseDates = GetReleaseDates();

            if (ReleaseDates.ContainsKey(version))
            {

                DateTime releaseDate = ReleaseDates[version];

                if (releaseDate > LicenseInformation.UpdateDate)
                    return false;
 
            }
            return true;
        }

        /// <summary>
        /// This holds the same table as Release.GetReleaseDates. ValidateLicense uses Release's
        /// copy, so both must list the same versions and dates or the two checks disagree.
        /// </summary>
        private Dictionary<string, DateTime> GetReleaseDates()
        {
            Dictionary<string, DateTime> dates = new Dictionary<string, DateTime>();
            dates.Add("4.1", Convert.ToDateTime("2014-04-01"));
            return dates;
        }



    }

    /// <summary>
    /// Holds one licence's fields. Each Check* string keeps the file's raw text for the signature,
    /// while the DateTime twin holds the parsed value; dates missing from the file stay at
    /// DateTime.MinValue.
    /// </summary>
    public class JALDANIXLicenseInfo
    {
        /// <summary>
        /// This stays NoLicenseSelected until a handler opens a file.
        /// </summary>
        private LicenseValid _IsValid = LicenseValid.NoLicenseSelected;


        public LicenseValid IsValid
        {
            get { return _IsValid; }
            set { _IsValid = value; }
        }

        private JALDANIXVersion _Version = JALDANIXVersion.Express;

        public JALDANIXVersion Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        private string _LicensedTo = "";

        public string LicensedTo
        {
            get { return _LicensedTo; }
            set { _LicensedTo = value; }
        }

        private string _Email = "";

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        private string _Company = "";

        public string Company
        {
            get { return _Company; }
            set { _Company = value; }
        }

        private string _Site = "";

        public string Site
        {
            get { return _Site; }
            set { _Site = value; }
        }
        private DateTime _ExpireDate;

        public DateTime ExpireDate
        {
            get { return _ExpireDate; }
            set { _ExpireDate = value; }
        }

        private int _VersionNumber = 0;

        public int VersionNumber
        {
            get { return _VersionNumber; }
            set { _VersionNumber = value; }
        }

        private DateTime _IssuedDate;

        public DateTime IssuedDate
        {
            get { return _IssuedDate; }
            set { _IssuedDate = value; }
        }

        private string _EncryptedValue = "";

        public string EncryptedValue
        {
            get { return _EncryptedValue; }
            set { _EncryptedValue = value; }
        }

        private DateTime _UpdateDate;

        public DateTime UpdateDate
        {
            get { return _UpdateDate; }
            set { _UpdateDate = value; }
        }

        /// <summary>
        /// A file without a Max users line leaves one user, and this default still enters the
        /// signed string as "1".
        /// </summary>
        private int _MaxUsers = 1;

        public int MaxUsers
        {
            get { return _MaxUsers; }
            set { _MaxUsers = value; }
        }

        private string _Domain = "";

        public string Domain
        {
            get { return _Domain; }
            set { _Domain = value; }
        }

        private string _CheckDate = "";

        public string CheckDate
        {
            get { return _CheckDate; }
            set { _CheckDate = value; }
        }

        private string _CheckIssuedDate = "";

        public string CheckIssuedDate
        {
            get { return _CheckIssuedDate; }
            set { _CheckIssuedDate = value; }
        }

        private string _CheckUpdateDate = "";

        public string CheckUpdateDate
        {
            get { return _CheckUpdateDate; }
            set { _CheckUpdateDate = value; }
        }

        private DateTime _StartDate;

        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        private string _CheckStartDate = "";

        public string CheckStartDate
        {
            get { return _CheckStartDate; }
            set { _CheckStartDate = value; }
        }

        private string _Country = "";

        public string Country
        {
            get { return _Country; }
            set { _Country = value; }
        }
    }

}
