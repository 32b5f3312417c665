/*
 * Shows a borderless splash form that reports the license named in Settings, keeps sending the
 * user to the first-use dialog until a valid license is configured, and then closes itself after a
 * short delay. The caller must fill Settings with the "VSILicense" path and a numeric "FirstRun"
 * flag before the form loads. Load reads the license through SetLicenseInfo, and Shown drives
 * HandleActions, FirstRun and LicenseCheck, which all share the VSILicense handler and the
 * Settings table. Cancelling any license dialog ends the whole process with exit code 12;
 * otherwise a timer sets DialogResult.OK and closes the form.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using Login.Libraries.DataTypes;
using Login.Libraries.Reader;
using Login.Libraries.LicenseHandler;
using Login.Libraries.Encrypt;

namespace Login.Libraries.VSIRoamingData.Forms
{
   public partial class frmSplashScreen : Form
   {
      /// <summary>
      /// The keys read here are "VSILicense" and "FirstRun", and both must be present because their
      /// values are converted with ToString without a null check. The whole table is replaced by
      /// the first-use dialog's table whenever that dialog is accepted.
      /// </summary>
      public Hashtable Settings = new Hashtable();
      public bool firstRun;
      private LicenseHandler.VSILicenseHandler VSILicense = new LicenseHandler.VSILicenseHandler();
      /// <summary>
      /// Base title text, which HandleActions, FirstRun and LicenseCheck extend with "
      /// Professional" or " Express", replacing the designer's fixed title.
      /// </summary>
      private string LabelText = "Contoso VSI Management Console " + Application.ProductVersion;

      public frmSplashScreen()
      {
         InitializeComponent();
      }

      private void frmSplashScreen_Load(object sender, EventArgs e)
      {
         SetLicenseInfo();
      }

      /// <summary>
      /// Runs after the form first appears, so the dialogs open over a visible splash. A false from
      /// HandleActions means a dialog was accepted but the license is still not valid, so the loop
      /// sets the title and shows the dialogs again. The loop ends only when a timer has been
      /// started or the process exits.
      /// </summary>
      private void frmSplashScreen_Shown(object sender, EventArgs e)
      {
         do
         {

         } while (!HandleActions());
      }

      /// <summary>
      /// Raised by the timer from HandleActions once ShowTime milliseconds have passed, for example
      /// 1500 ms for a returning Professional user.
      /// </summary>
      private void SplashTimeOut_Tick(object sender, EventArgs e)
      {
         this.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.Close();
      }

      private void SetLicenseInfo()
      {
         // The file is opened before the empty check, so an empty path first gets whatever status
         // the handler gives and is then forced to NoFileSelected.
         VSILicense.OpenLicenseFile(Settings["VSILicense"].ToString());
         if (Settings["VSILicense"].ToString().Trim() == "")
            this.VSILicense.LicenseInformation.IsValid = LicenseHandler.Enums.LicenseValid.NoFileSelected;
         // Expired and UpgradeNotAllowed licenses still carry readable owner data, so they are
         // shown like valid ones; every other status falls back to the generic text.
         if (this.VSILicense.LicenseInformation.IsValid == LicenseHandler.Enums.LicenseValid.Valid
            || this.VSILicense.LicenseInformation.IsValid == LicenseHandler.Enums.LicenseValid.Expired
            || this.VSILicense.LicenseInformation.IsValid == LicenseHandler.Enums.LicenseValid.UpgradeNotAllowed)
         {
            this.lblLicenseName.Text = this.VSILicense.LicenseInformation.LicensedTo + ", " + this.VSILicense.LicenseInformation.Company;
            this.lblLicenseEmail.Text = this.VSILicense.LicenseInformation.Email;
            this.lblLicenseExpires.Text = string.Format("{0:dddd, MMMM d, yyyy}", this.VSILicense.LicenseInformation.ExpireDate);
            this.lblExpiresHeader.Visible = true;
         }
         else
         {
            this.lblLicenseName.Text = "Invalid License Information";
         }

      }

      private bool FirstRun()
      {
         frmFirstUse FirstUse = new frmFirstUse();
         FirstUse.Settings = this.Settings;
         FirstUse.StartPosition = FormStartPosition.CenterParent;
         // Accepting the dialog copies its settings back and re-reads the license; a result other
         // than Valid returns false, so the Shown loop tries again.
         if (FirstUse.ShowDialog() == DialogResult.OK)
         {
            Settings = FirstUse.Settings;
            SetLicenseInfo();
            if (this.VSILicense.LicenseInformation.IsValid == LicenseHandler.Enums.LicenseValid.Valid)
            {
               if (this.VSILicense.LicenseInformation.Version == LicenseHandler.Enums.VSIVersion.Professional)
               {
                  this.lblTitle.Text = this.LabelText + " Professional";
               }
               else
               {
                  this.lblTitle.Text = this.LabelText + " Express";
               }
            }
            else
            {
               return false;
            }
         }
         else
         {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // Cancelling ends the process at once with exit code 12, so nothing after this line
            // runs.
            Environment.Exit(12);
         }
         return true;
      }

      private bool LicenseCheck()
      {
         // A valid license passes straight through without a dialog, which is why HandleActions
         // can call this twice on a first run.
         if (VSILicense.LicenseInformation.IsValid != LicenseHandler.Enums.LicenseValid.Valid)
         {
            string ErrorMessage = "";
            Color ErrorColor = Color.Red;
            // For example, an Expired license shows its text in OrangeRed, while a status with no
            // case keeps an empty message in red.
            switch (VSILicense.LicenseInformation.IsValid)
            {
               case LicenseHandler.Enums.LicenseValid.Expired:
                  ErrorMessage = "Your license has expired";
                  ErrorColor = Color.OrangeRed;
                  break;
               case LicenseHandler.Enums.LicenseValid.InvalidData:
                  ErrorMessage = "Your license file contains invalid data, please contact Contoso VSI";
                  ErrorColor = Color.Red;
                  break;
               case LicenseHandler.Enums.LicenseValid.FileNotFound:
                  ErrorMessage = "The selected license file doesn't exist, please modify your settings";
                  ErrorColor = Color.Red;
                  break;
               case LicenseHandler.Enums.LicenseValid.NoFileSelected:
                  ErrorMessage = "No license file has been selected, please modify your settings";
                  ErrorColor = Color.Red;
                  break;
               case LicenseHandler.Enums.LicenseValid.UpgradeNotAllowed:
                  ErrorMessage = string.Format("Your license does not allowed to upgrade to Contoso VSI {0} . Please contact your account manager or re-seller.", "4.1");
                  ErrorColor = Color.Red;
                  break;
               default:
                  break;
            }
            frmFirstUse FirstUse = new frmFirstUse();
            FirstUse.Settings = this.Settings;
            FirstUse.lblError.Visible = true;
            FirstUse.lblError.Text = ErrorMessage;
            FirstUse.lblError.ForeColor = ErrorColor;
            FirstUse.StartPosition = FormStartPosition.CenterParent;
            if (FirstUse.ShowDialog() == DialogResult.OK)
            {
               Settings = FirstUse.Settings;
               SetLicenseInfo();
               if (this.VSILicense.LicenseInformation.IsValid == LicenseHandler.Enums.LicenseValid.Valid)
               {
                  if (this.VSILicense.LicenseInformation.Version == LicenseHandler.Enums.VSIVersion.Professional)
                  {
                     this.lblTitle.Text = this.LabelText + " Professional";
                  }
                  else
                  {
                     this.lblTitle.Text = this.LabelText + " Express";
                  }
               }
               else
               {
                  return false;
               }
            }
            else
            {
               this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
               Environment.Exit(12);
            }
         }
         return true;
      }

      private bool HandleActions()
      {
         // Display time in milliseconds: 4000 by default, cut to 1500 only for Professional
         // licenses when FirstRun is not 1.
         int ShowTime = 4000;
         if (this.VSILicense.LicenseInformation.Version == LicenseHandler.Enums.VSIVersion.Professional)
         {
            this.lblTitle.Text = this.LabelText + " Professional";
            // int.Parse throws if the stored flag is not a whole number.
            if (int.Parse(Settings["FirstRun"].ToString()) != 1)
            {
               ShowTime = 1500;
            }
         }
         else
         {
            this.lblTitle.Text = this.LabelText + " Express";
         }

         // On a first run the first-use dialog opens even if a license is already valid, and its
         // result is then checked again.
         if (int.Parse(Settings["FirstRun"].ToString()) == 1)
         {
            if (!FirstRun())
            {
               return false;
            }
            if (!LicenseCheck())
            {
               return false;
            }
         }

         if (!LicenseCheck())
         {
            return false;
         }

         // The timer is created only after every check has passed; its tick closes the form with
         // DialogResult.OK.
         Timer timer = new Timer();
         timer.Interval = ShowTime;
         timer.Tick += new EventHandler(SplashTimeOut_Tick);
         timer.Start();
         return true;
      }
   }
}
