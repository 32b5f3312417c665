/*
 * Shows a borderless splash window that reads the license held by the shared Roamingdata dataset,
 * fills in the licensee labels and title, and closes itself with OK after a timer. Load fills the
 * labels, and Shown retries HandleActions until it returns true. On a first run, or while the
 * license is not VALID, a modal frmFirstUse collects folders and a license path. The Settings
 * table is passed to that dialog and taken back from it. Cancelling that dialog exits the process
 * (FirstRun) or asks the application to exit (LicenseCheck).
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Login.Libraries.LicenseHandler;

namespace Login.Libraries.VSIRoamingData.Forms
{
  public partial class frmSplashScreen : Form
  {
    /// <summary>
    /// Handed to each frmFirstUse and taken back after OK, so the VSILicense, LocalCacheLocation
    /// and VSIShare entries written there end up here.
    /// </summary>
    public Hashtable Settings = new Hashtable();
    private string title = "MideZa Analyzer " + Application.ProductVersion;
    /// <summary>
    /// Starts as a new handler, but SetLicenseInfo replaces it with the dataset's handler, so every
    /// check after Load reads the license that OpenLicenseFile last loaded.
    /// </summary>
    private VSILicenseHandler VSILicense = new VSILicenseHandler();

    public frmSplashScreen()
    {
      InitializeComponent();
    }

    private void frmSplashScreen_Load(object sender, EventArgs e)
    {
      this.SetLicenseInfo();
    }

    /// <summary>
    /// A false result means a dialog was accepted but the license is still not VALID, so the loop
    /// shows the dialog again; ShowDialog pumps messages, so the window stays responsive meanwhile.
    /// </summary>
    private void frmSplashScreen_Shown(object sender, EventArgs e)
    {
      while (this.HandleActions() == false)
      {
        // Wait for the user to see if he has to select a VSIshare and/or Local cache folder
      }
    }

    /// <summary>
    /// SetLicenseInfo picks up the license that frmFirstUse opened on Save. Returns false if that
    /// license is not VALID; the title gets its Professional or Express suffix only when it is.
    /// </summary>
    private bool FirstRun()
    {
      frmFirstUse frmFirstUse = new frmFirstUse();
      frmFirstUse.Settings = Settings;
      frmFirstUse.StartPosition = FormStartPosition.CenterParent;

      if (frmFirstUse.ShowDialog() == DialogResult.OK)
      {
        Settings = frmFirstUse.Settings;
        this.SetLicenseInfo();

        if (VSILicense.LicenseInformation.IsValid == Login.Libraries.LicenseHandler.Enums.LicenseValid.VALID)
        {
          if (VSILicense.LicenseInformation.Version == Login.Libraries.LicenseHandler.Enums.VSIVersion.PROFESSIONAL)
          {
            lblTitle.Text = title + " Professional";
          }
          else
          {
            lblTitle.Text = title + " Express";
          }
        }
        else
        {
          return false;
        }
      }
      else
      {
        DialogResult = DialogResult.Cancel;
        // Ends the process with code 12 straight away, so HandleActions never sees a result from
        // this branch.
        Environment.Exit(12);
      }

      return true;
    }

    /// <summary>
    /// Returns true at once when the license is VALID. Otherwise it maps the state to a message and
    /// colour and shows frmFirstUse with that error. After OK it reopens the configured license
    /// file and returns whether the license is now VALID.
    /// </summary>
    private bool LicenseCheck()
    {
      if (VSILicense.LicenseInformation.IsValid != Login.Libraries.LicenseHandler.Enums.LicenseValid.VALID)
      {
        string licenseMessage = "";
        Color licenseMessageColor = Color.Red;

        // Any non-VALID state outside these five leaves the message empty, which keeps the error
        // label hidden further down.
        if ((VSILicense.LicenseInformation.IsValid == Login.Libraries.LicenseHandler.Enums.LicenseValid.INVALID) || (VSILicense.LicenseInformation.IsValid == Login.Libraries.LicenseHandler.Enums.LicenseValid.LICENSEFILENOTFOUND) || (VSILicense.LicenseInformation.IsValid == Login.Libraries.LicenseHandler.Enums.LicenseValid.EXPIRED) || (VSILicense.LicenseInformation.IsValid == Login.Libraries.LicenseHandler.Enums.LicenseValid.NOLICENSEFILESELECTED) || (VSILicense.LicenseInformation.IsValid == Login.Libraries.LicenseHandler.Enums.LicenseValid.NOTALLOWEDTOUPGRADE))
        {
          switch (VSILicense.LicenseInformation.IsValid)
          {
            case Login.Libraries.LicenseHandler.Enums.LicenseValid.INVALID:
              licenseMessage = "Your license file contains invalid data, please contact MideZa";
              licenseMessageColor = Color.Red;
              break;
            case Login.Libraries.LicenseHandler.Enums.LicenseValid.EXPIRED:
              licenseMessage = "Your license has expired";
              licenseMessageColor = Color.OrangeRed;
              break;
            case Login.Libraries.LicenseHandler.Enums.LicenseValid.LICENSEFILENOTFOUND:
              licenseMessage = "The selected license file doesn't exist, please modify your settings";
              licenseMessageColor = Color.Red;
              break;
            case Login.Libraries.LicenseHandler.Enums.LicenseValid.NOLICENSEFILESELECTED:
              licenseMessage = "No license file has been selected, please modify your settings";
              licenseMessageColor = Color.Red;
              break;
            case Login.Libraries.LicenseHandler.Enums.LicenseValid.NOTALLOWEDTOUPGRADE:
              licenseMessage = string.Format("Your license does not allowed to upgrade to MideZa {0} . Please contact your account manager or re-seller.", "4.1");
              licenseMessageColor = Color.Red;
              break;
            default:
              licenseMessage = "";
              licenseMessageColor = Color.Red;
              break;
          }
        }

        frmFirstUse frmFirstUse = new frmFirstUse();
        frmFirstUse.Settings = Settings;
        frmFirstUse.StartPosition = FormStartPosition.CenterParent;

        frmFirstUse.lblErrorLabel.Text = licenseMessage;
        frmFirstUse.lblErrorLabel.ForeColor = licenseMessageColor;
        frmFirstUse.lblErrorLabel.Visible = !String.IsNullOrEmpty(licenseMessage);

        if (frmFirstUse.ShowDialog() == DialogResult.OK)
        {
          Settings = frmFirstUse.Settings;
          // Reopens the license from the stored path so that SetLicenseInfo reads the state of the
          // file just chosen.
          Roamingdata.Instance.ActiveDataSet.VSILicense.OpenLicenseFile(Roamingdata.Instance.ActiveDataSet.ApplicationSettings.VSIlicenseFile);

          this.SetLicenseInfo();

          if (VSILicense.LicenseInformation.IsValid != Login.Libraries.LicenseHandler.Enums.LicenseValid.VALID)
          {
            return false;
          }
          else
          {
            if (VSILicense.LicenseInformation.Version == Login.Libraries.LicenseHandler.Enums.VSIVersion.PROFESSIONAL)
            {
              lblTitle.Text = title + " Professional";
            }
            else
            {
              lblTitle.Text = title + " Express";
            }
          }
        }
        else
        {
          DialogResult = DialogResult.Cancel;
          // Unlike FirstRun, this asks the message loops to close and then still falls through to
          // return true.
          Application.Exit();
        }
      }

      return true;
    }

    /// <summary>
    /// Rebuilds the title from the base text on each call, so retries never stack suffixes. The
    /// delay is 4000 ms, cut to 1500 ms only for a Professional license on a first run. On a first
    /// run, FirstRun and LicenseCheck both run before the shared LicenseCheck, which returns true
    /// at once if the license is already VALID. The close timer starts only after every check has
    /// passed.
    /// </summary>
    private bool HandleActions()
    {
      this.lblTitle.Text = title;
      int sleepInterval = 4000;

      if (this.VSILicense.LicenseInformation.Version == Login.Libraries.LicenseHandler.Enums.VSIVersion.PROFESSIONAL)
      {
        this.lblTitle.Text = this.lblTitle.Text + " Professional";
        if (Roamingdata.Instance.ActiveDataSet.ApplicationSettings.Firstrun == true)
        {
          sleepInterval = 1500;
        }
      }
      else
      {
        this.lblTitle.Text = title + " Express";
      }

      if (Roamingdata.Instance.ActiveDataSet.ApplicationSettings.Firstrun == true)
      {
        if (this.FirstRun() == false)
        {
          return false;
        }

        if (this.LicenseCheck() == false)
        {
          return false;
        }
      }

      if (this.LicenseCheck() == false)
      {
        return false;
      }

      // A Windows Forms timer raises Tick on the UI thread, so the handler can touch the form
      // directly.
      System.Windows.Forms.Timer timeOutTimer = new System.Windows.Forms.Timer();
      timeOutTimer.Interval = sleepInterval;
      timeOutTimer.Tick += new EventHandler(SplashTimeOut_Tick);
      timeOutTimer.Start();

      return true;
    }

    private void SplashTimeOut_Tick(object sender, EventArgs e)
    {
      // The caller of ShowDialog receives OK as the splash result.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// EXPIRED is grouped with VALID so the user still sees the name, company, email and expiry
    /// date. The date format writes the full weekday, full month name, the unpadded day and a
    /// four-digit year. Other states change only the name label and leave the expiry header hidden.
    /// </summary>
    private void SetLicenseInfo()
    {
      VSILicense = Roamingdata.Instance.ActiveDataSet.VSILicense;

      if ((VSILicense.LicenseInformation.IsValid == Login.Libraries.LicenseHandler.Enums.LicenseValid.VALID) || (VSILicense.LicenseInformation.IsValid == Login.Libraries.LicenseHandler.Enums.LicenseValid.EXPIRED))
      {
        lblLicenseName.Text = VSILicense.LicenseInformation.LicensedTo + ", " + VSILicense.LicenseInformation.Company;
        lblLicenseEmail.Text = VSILicense.LicenseInformation.Email;
        lblLicenseExpires.Text = String.Format("{0:dddd, MMMM d, yyyy}", this.VSILicense.LicenseInformation.ExpireDate);
        lblExpiresHeader.Visible = true;
      }
      else
      {
        lblLicenseName.Text = "Invalid License Information";
      }
    }
  }
}
