/*
 * A modal dialog that collects a local cache folder, a share folder and a license file location,
 * and enables Save only while the fields it needs are non-blank. The caller fills Settings before
 * showing it. Load takes the cache path from Settings and the share from the shared Roamingdata
 * dataset. Save checks that the license file exists, writes the paths back into Settings and the
 * dataset, opens the license file and closes with OK. Cancel closes with Cancel.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Login.Libraries.LicenseHandler;

namespace Login.Libraries.VSIRoamingData.Forms
{
  public partial class frmFirstUse : Form
  {
    public Hashtable Settings = new Hashtable();

    public frmFirstUse()
    {
      InitializeComponent();
    }

    private void frmFirstUse_Load(object sender, EventArgs e)
    {
      // Settings must hold a LocalCacheLocation entry before Load runs, because a missing key
      // yields null and ToString then throws.
      txtLocalCacheLocation.Text = Settings["LocalCacheLocation"].ToString();
      txtVSIShare.Text = Roamingdata.Instance.ActiveDataSet.VSIShare;

      CheckEnableSaveBtn();
    }

    private void frmFirstUse_Paint(object sender, PaintEventArgs e)
    {

    }

    private void cbLicenseLocation_CheckedChanged(object sender, EventArgs e)
    {
      // Checked means the license sits under the share, so the separate license-path controls are
      // enabled only while the box is cleared.
      bool newState = !this.cbLicenseLocation.Checked;

      lblHdrLicenseLocation.Enabled = newState;
      txtLicenseLocation.Enabled = newState;
      btnBrowseLicense.Enabled = newState;

      CheckEnableSaveBtn();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      Close();
    }

    /// <summary>
    /// Save requires a non-blank cache path plus either a share (box checked) or a license path
    /// (box cleared). For example, a cache of "C:\c", a checked box and a blank share leaves Save
    /// disabled. Whitespace-only text counts as blank.
    /// </summary>
    private void CheckEnableSaveBtn()
    {
      bool newState = false;

      if (txtLocalCacheLocation.Text.Trim() != "")
      {
        if ((cbLicenseLocation.Checked) && (txtVSIShare.Text.Trim() != ""))
        {
          newState = true;
        } else if ((!cbLicenseLocation.Checked) && (txtLicenseLocation.Text.Trim() != ""))
        {
          newState = true;
        }
      }

      btnSave.Enabled = newState;
    }

    /// <summary>
    /// All three text boxes use this handler, so editing any of the paths re-evaluates Save.
    /// </summary>
    private void txtLocalCacheLocation_TextChanged(object sender, EventArgs e)
    {
      CheckEnableSaveBtn();
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
      // A failed existence check shows a message and leaves the dialog open with nothing written.
      bool saveOk = false;
      if (cbLicenseLocation.Checked)
      {
        // With the box checked the licence path is built from the share, e.g. share "S:\data"
        // gives "S:\data\_VSI_Configuration\MideZa.lic".
        if (File.Exists(txtVSIShare.Text + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "MideZa.lic"))
        {
          saveOk = true;
        }
        else
        {
          MessageBox.Show("The MideZa license file could not be located in the VSIshare location,\nplease modify your settings.", "License not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      } else if (File.Exists(txtLicenseLocation.Text))
      {
        saveOk = true;
      }
      else
      {
        MessageBox.Show("The selected MideZa license file could not be located,\nplease modify your settings.", "License not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      if (saveOk == true)
      {
        if (cbLicenseLocation.Checked)
        {
          Settings["VSILicense"] = txtVSIShare.Text + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "MideZa.lic";
        } else
        {
          Settings["VSILicense"] = txtLicenseLocation.Text;
        }

        Settings["LocalCacheLocation"] = txtLocalCacheLocation.Text;
        Settings["VSIShare"] = txtVSIShare.Text;
        Roamingdata.Instance.ActiveDataSet.VSIShare = txtVSIShare.Text;

        Roamingdata.Instance.ActiveDataSet.ApplicationSettings.VSIlicenseFile = Settings["VSILicense"].ToString();
        // Loading the file here is what lets the splash screen's SetLicenseInfo see the new
        // license once this dialog returns OK.
        Roamingdata.Instance.ActiveDataSet.VSILicense.OpenLicenseFile(Roamingdata.Instance.ActiveDataSet.ApplicationSettings.VSIlicenseFile);

        DialogResult = DialogResult.OK;
        Close();
      }
    }

    private void btnBrowseLicense_Click(object sender, EventArgs e)
    {
      if (txtLicenseLocation.Text.Trim() != "")
      {
        // Only the folder of the typed path is used, to start the file dialog there.
        System.IO.FileInfo fileInfo = new System.IO.FileInfo(txtLicenseLocation.Text);

        dlgLicense.InitialDirectory = fileInfo.DirectoryName;
      }

      if (dlgLicense.ShowDialog() == DialogResult.OK)
      {
        txtLicenseLocation.Text = dlgLicense.FileName;
      }
    }

    private void btnBrowseCache_Click(object sender, EventArgs e)
    {
      // Environment variables are expanded only to seed the dialog; the text box keeps what was
      // typed unless a folder is picked.
      string newFolder = Environment.ExpandEnvironmentVariables(txtLocalCacheLocation.Text);
      if ((newFolder.Trim() != "") && (Directory.Exists(newFolder)))
      {
        dlgFolder.SelectedPath = newFolder;
      }

      // dlgFolder is shared with the share picker, so when the typed folder does not exist the
      // dialog keeps its last SelectedPath. The Description is reset on every use.
      dlgFolder.ShowNewFolderButton = true;
      dlgFolder.Description = "Please select the location where the MideZa Analyzer cache file should be saved:";
      if (dlgFolder.ShowDialog() == DialogResult.OK)
      {
        txtLocalCacheLocation.Text = dlgFolder.SelectedPath;
      }
    }

    private void btnBrowseShare_Click(object sender, EventArgs e)
    {
      string newFolder = Environment.ExpandEnvironmentVariables(txtVSIShare.Text);
      if ((newFolder.Trim() != "") && (Directory.Exists(newFolder)))
      {
        dlgFolder.SelectedPath = newFolder;
      }

      dlgFolder.ShowNewFolderButton = true;
      dlgFolder.Description = "Please select the location of the VSIshare:";
      if (dlgFolder.ShowDialog() == DialogResult.OK)
      {
        txtVSIShare.Text = dlgFolder.SelectedPath;
      }
    }
  }
}
