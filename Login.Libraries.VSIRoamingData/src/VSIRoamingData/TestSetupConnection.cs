/*
 * Holds the launcher connection settings and moves them between these public fields and the
 * [Launcher] section of VSILauncher.ini in the share's _VSI_Configuration\_CurrentTest folder.
 * loadConfinguration must run first, because it sets the ini path that saveConfiguration writes
 * to. Passwords are decrypted with tags on load and encrypted with tags on save.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using Login.Libraries.DataTypes;
using Login.Libraries.Reader;
using System.IO;
using Login.Libraries.LicenseHandler;
using Login.Libraries.Encrypt;

namespace Login.Libraries.VSIRoamingData
{
   public class TestSetupConnection
   {
      public DataTypes.Enums.VSIConnectionType iConnectionMethod = DataTypes.Enums.VSIConnectionType.NameWithSyntax;
      public string sCommandline = "";
      public string sCSVFile = "";
      public string sServer = "";
      public string sUserName = "";
      public string sTempServer = "";
      public string sTempUserName = "";
      public string sTempPassword = "";
      public string sTempDomain = "";
      public string sPassword = "";
      public string sDomain = "";
      private string inifile;

      public bool bUseCSV;
      public bool bCommandLineShow;

      public void loadConfinguration()
      {
         // The "VSIShare" application setting must be present, since its value is converted with
         // ToString.
         inifile = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "VSILauncher.ini";

         this.sServer = VSIIniReader.GetValue("Launcher", "Servername", this.inifile, "");
         this.sUserName = VSIIniReader.GetValue("Launcher", "Username", this.inifile, "");
         this.sPassword = VSIIniReader.GetValue("Launcher", "Password", this.inifile, "");
         this.sPassword = EncryptHelper.DecryptPasswordWithTags(VSIIniReader.GetValue("Launcher", "Password", this.inifile, ""));
         this.sDomain = VSIIniReader.GetValue("Launcher", "Domain", this.inifile, "");
         this.sCommandline = VSIIniReader.GetValue("Launcher", "CCL", this.inifile, "");
         // The command line is stored with a trailing '#', which is stripped here; for example,
         // "run.exe /x#" becomes "run.exe /x".
         if (this.sCommandline.EndsWith("#"))
            this.sCommandline = this.sCommandline.Substring(0, this.sCommandline.Length - 1);
         this.sCSVFile = VSIIniReader.GetValue("Launcher", "CSV", this.inifile, "");
         // A missing key reads as "0", and any value other than "0" counts as true.
         this.bUseCSV = (VSIIniReader.GetValue("Launcher", "useCSV", this.inifile, "0") == "0" ? false : true);
      }

      public void saveConfiguration()
      {
			//bij opslaan moet garbled zijn
         Random rnd = new Random();
         Reader.VSIIniReader.WriteValue("Launcher", "Servername", this.sServer, this.inifile);
         VSIIniReader.WriteValue("Launcher", "Username", this.sUserName, this.inifile);
         VSIIniReader.WriteValue("Launcher", "Password", EncryptHelper.EncryptPasswordWithTags(this.sPassword), this.inifile);
         // The show flag is stored as an encrypted random number whose sign carries it: 10000 to
         // 99999 when shown, and -100000 to -10001 when not.
         VSIIniReader.WriteValue("Launcher", "ShowPassword", (this.bCommandLineShow ? EncryptHelper.EncryptPassword(rnd.Next(10000, 100000).ToString()) : EncryptHelper.EncryptPassword(rnd.Next(-100000,-10000).ToString())), this.inifile);
         VSIIniReader.WriteValue("Launcher", "Domain", this.sDomain, this.inifile);
         VSIIniReader.WriteValue("Launcher", "useCSV", (this.bUseCSV ? "1" : "0"), this.inifile);
         // Appending '#' matches the strip in loadConfinguration, so a save followed by a load
         // returns the command line unchanged.
         VSIIniReader.WriteValue("Launcher", "CCL", this.sCommandline + "#", this.inifile);
         VSIIniReader.WriteValue("Launcher", "CSV", this.sCSVFile, this.inifile);
      }
   }
}
