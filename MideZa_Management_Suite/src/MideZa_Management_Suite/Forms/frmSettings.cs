/*
 * Runs a settings dialog that reads its values from the shared DataManager.Instance.ActiveDataSet
 * and writes edited values back to the same object. The constructor localises control texts, fills
 * a language list from subfolders of DataFiles and shows license details, then the Load event
 * copies the editable settings into the controls. Interval settings are kept in milliseconds but
 * edited in whole seconds, so values are divided by 1000 on load and multiplied by 1000 on save.
 * OK checks that the license and share paths are filled, stores everything and closes with
 * DialogResult.OK. The language and welcome-screen controls write their change the moment they
 * change, without waiting for OK.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace MideZa_Management_Suite.Forms
{
	/// <summary>
	/// Summary description for frmSettings.
	/// </summary>
    public class frmSettings : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblVSIShareSettings;
        private System.Windows.Forms.Label lblVSILicense;
        private System.Windows.Forms.TextBox txtVSIShare;
        private System.Windows.Forms.TextBox txtVSILicense;
        private System.Windows.Forms.CheckBox cbShowSplash;
        private System.Windows.Forms.Label lblStatusRefresh;
        private System.Windows.Forms.Label lblSaveMessageTimeout;
        private System.Windows.Forms.NumericUpDown nrStatusRefresh;
        private System.Windows.Forms.NumericUpDown nrSaveMessageTimeout;
        private System.Windows.Forms.Label lblSecRefresh;
        private System.Windows.Forms.Label lblMessageTimoutSec;
        private System.Windows.Forms.Label lblLauncherCheckSec;
        private System.Windows.Forms.NumericUpDown nrLauncherCheckInterval;
        private System.Windows.Forms.Label lblLauncherCheck;
        private System.Windows.Forms.NumericUpDown nrMRUCount;
        private System.Windows.Forms.Label lblMRUCount;
        private System.Windows.Forms.Label lblVSIProfiles;
        private System.Windows.Forms.TextBox tbVSIProfile;
        private Login.ControlLibrary.Controls.FlatButton btnBrowseShare;
        private Login.ControlLibrary.Controls.FlatButton btnBrowseLicense;
        private Login.ControlLibrary.Controls.FlatButton btnCancel;
        private Login.ControlLibrary.Controls.FlatButton btnOK;
        private Login.ControlLibrary.Controls.FlatButton btnVsiProfiles;
        private System.Windows.Forms.ComboBox cbLanguages;
        private System.Windows.Forms.Label lblLanguageSelection;
        private System.Windows.Forms.CheckBox cbDisableAllWelcomeScreens;
        private System.Windows.Forms.Label lblLicTo;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Label lblIssued;
        private System.Windows.Forms.Label lblSite;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label lblProductUpdateDate;
        private System.Windows.Forms.Label lblMaxUsers;
        private System.Windows.Forms.Label lblExpiryDate;
        private System.Windows.Forms.Label lblVersionNumber;
        private System.Windows.Forms.Label lblVLiceTo;
        private System.Windows.Forms.Label lblVVSIVersion;
        private System.Windows.Forms.Label lblVIssued;
        private System.Windows.Forms.Label lblVMaxUsers;
        private System.Windows.Forms.Label lblVCompany;
        private System.Windows.Forms.Label lblVSite;
        private System.Windows.Forms.Label lblVStartDate;
        private System.Windows.Forms.Label lblVExpiryDate;
        private System.Windows.Forms.Label lblVEmail;
        private System.Windows.Forms.Label lblVProductUpdateDate;
        private System.Windows.Forms.Label lblVVersionNumber;
        internal Hashtable Settings = new Hashtable();
        internal Login.Libraries.LicenseHandler.VSILicenseHandler VSILicense = new Login.Libraries.LicenseHandler.VSILicenseHandler();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Controls must exist before anything touches them, so InitializeComponent runs first; the
        /// constructor then only sets texts and read-only information, leaving editable values to
        /// frmSettings_Load.
        /// </summary>
        public frmSettings()
		{
			InitializeComponent();

            // Each control is handed to MLT.UpdateControlText after InitializeComponent has set
            // its designer Text, so the designer text is what those calls start from.
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.cbShowSplash);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.lblLauncherCheck);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.lblLauncherCheckSec);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.lblMessageTimoutSec);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.lblMRUCount);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.lblSaveMessageTimeout);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.lblSecRefresh);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.lblStatusRefresh);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.lblVSILicense);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.lblVSIShareSettings);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.lblVSIProfiles);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.btnBrowseLicense);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.btnBrowseShare);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.btnCancel);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.btnOK);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.btnVsiProfiles);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.cbDisableAllWelcomeScreens);
            // The window title comes from UpdateText with a key string rather than from a control,
            // since the form itself is not passed in.
            this.Text = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateText("frmSettingsTitle");

            //Fill the language combobox
            if (Directory.Exists(string.Concat("DataFiles", Path.DirectorySeparatorChar)))
            {
                // The relative "DataFiles\" path resolves against the process's current directory,
                // so the list is empty if the program starts from another folder.
                string[] lookupDirectories = Directory.GetDirectories(string.Concat("DataFiles", Path.DirectorySeparatorChar));   
                for (int i = 0; i < lookupDirectories.Length; i++)
                {
                    // Splitting the full subfolder path on the separator and taking the last part
                    // keeps only the folder name, e.g. "DataFiles\de" splits into ["DataFiles",
                    // "de"] and "de" is added.
                    cbLanguages.Items.Add(lookupDirectories[i].Split(Path.DirectorySeparatorChar)[lookupDirectories[i].Split(Path.DirectorySeparatorChar).Length-1]);
                }
            }
            // The stored Culture value is selected before the handler is attached, so this first
            // selection does not call populateDictionary; if the value matches no item, nothing is
            // selected.
            cbLanguages.SelectedItem = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["Culture"];
            // Attaching the handler after the initial selection makes only user changes rewrite
            // Culture and reload the dictionary.
            cbLanguages.SelectedIndexChanged += new EventHandler(cbLanguages_SelectedIndexChanged);
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(this.lblLanguageSelection);

            // License labels are filled once at construction and are not refreshed if a different
            // license file is picked in this dialog.
            this.lblVCompany.Text = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.Company;
            this.lblVEmail.Text = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.Email;
            // ToShortDateString formats with the current thread culture, so the same date can read
            // differently per machine.
            this.lblVIssued.Text = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.IssuedDate.ToShortDateString();
            this.lblVExpiryDate.Text = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.ExpireDate.ToShortDateString();
            this.lblVLiceTo.Text = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.LicensedTo;
            this.lblVMaxUsers.Text = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.MaxUsers.ToString();
            this.lblVProductUpdateDate.Text = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.UpdateDate.ToShortDateString();
            this.lblVSite.Text = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.Site;
            this.lblVStartDate.Text = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.StartDate.ToShortDateString();
            this.lblVVersionNumber.Text = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.VersionNumber.ToString();
            this.lblVVSIVersion.Text = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version.ToString();
		}

        /// <summary>
        /// Applies a language pick at once: the Culture setting is overwritten and
        /// populateDictionary is called with the chosen folder name, so Cancel does not restore the
        /// previous language.
        /// </summary>
        void cbLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["Culture"] = cbLanguages.SelectedItem.ToString();
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.populateDictionary(cbLanguages.SelectedItem.ToString());
        }

        /// <summary>
        /// Runs when the form is first shown, after the constructor, and copies stored settings
        /// into the editable controls.
        /// </summary>
        private void frmSettings_Load(object sender, EventArgs e)
        {
            txtVSIShare.Text = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare;
            // The VSILicense and VSIProfileDirectory keys must be present; a missing Hashtable key
            // returns null and ToString then throws.
            txtVSILicense.Text = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSILicense"].ToString();
            tbVSIProfile.Text = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIProfileDirectory"].ToString();
            // Stored values are milliseconds; integer division truncates, e.g. 2500 becomes 2
            // seconds, and a result outside 1..100 (Minimum 1, default Maximum 100) makes the
            // Value setter throw ArgumentOutOfRangeException.
            nrSaveMessageTimeout.Value = Convert.ToInt32(Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["SaveMessageTimeout"])/1000;
            nrStatusRefresh.Value = Convert.ToInt32(Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["StatusInterval"])/1000;
            nrLauncherCheckInterval.Value = Convert.ToInt32(Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["LauncherCheckInterval"])/1000;
            // The MRU count is stored as a plain number, not milliseconds, so it is copied without
            // scaling but must still fall within 1..100.
            nrMRUCount.Value = Convert.ToInt32(Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["ShowMRUCount"]);
            // Setting Checked here fires cbDisableAllWelcomeScreens_CheckedChanged only when the
            // value differs from the designer default of true, which writes the same value
            // straight back.
            cbDisableAllWelcomeScreens.Checked = Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.SkipAllWelcomeScreens;
            // Only a Sentinel license lets the user toggle the splash screen; the stored flag is 1
            // for on and any other number for off.
            if (Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version == Login.Libraries.LicenseHandler.Enums.VSIVersion.Sentinel)
            {
                cbShowSplash.Visible = true;
                cbShowSplash.Enabled = true;
                cbShowSplash.Checked = (Convert.ToInt32(Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["ShowSplashScreen"]) == 1) ? true : false;
            }
            else
            {
                // For other license versions the box is shown checked but disabled, so btnOK_Click
                // always saves ShowSplashScreen as 1.
                cbShowSplash.Visible = true;
                cbShowSplash.Enabled = false;
                cbShowSplash.Checked = true;
            }
		}

		/// <summary>
		/// Opens a folder picker seeded with the current share text; a cancelled dialog leaves the
		/// text unchanged.
		/// </summary>
		private void btnBrowseShare_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog fd = new FolderBrowserDialog();
			fd.SelectedPath = txtVSIShare.Text;
			fd.Description = "Please select the location of the VSI Share:";
			fd.ShowNewFolderButton = true;
			if (fd.ShowDialog() == DialogResult.OK)
			{
				txtVSIShare.Text = fd.SelectedPath;
			}
		}

		/// <summary>
		/// Lets the user pick a .lic file, starting in the folder of the current license path when
		/// one is entered.
		/// </summary>
		private void btnBrowseLicense_Click(object sender, EventArgs e)
		{
			OpenFileDialog od = new OpenFileDialog();
			od.Filter = "VSI License File|*.lic";
			// With an empty path InitialDirectory is left unset, so the dialog opens at its own
			// default location.
			if (txtVSILicense.Text.Trim() != "")
			{
				FileInfo fi = new FileInfo(txtVSILicense.Text);
				od.InitialDirectory = fi.DirectoryName;
			}
			if (od.ShowDialog() == DialogResult.OK)
			{
				txtVSILicense.Text = od.FileName;
			}
		}

        /// <summary>
        /// Setting DialogResult on a modal form already ends it; the Escape key reaches here
        /// through CancelButton, and settings written earlier by the language and welcome-screen
        /// handlers stay changed.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

		/// <summary>
		/// Enter also reaches here through AcceptButton, so the same check applies to keyboard
		/// confirmation.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Trim makes whitespace-only paths count as empty; the profile directory is not
			// required and may be saved empty.
			if (txtVSILicense.Text.Trim() == "" || txtVSIShare.Text.Trim() == "")
			{
				MessageBox.Show("Not all required fields are filled in.\nPlease fill in all fields.", "Missing settings", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			else
			{
				Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSILicense"] = txtVSILicense.Text;
				Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"] = txtVSIShare.Text;
				Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIProfileDirectory"] = tbVSIProfile.Text;
				// The splash flag is saved as 1 or 0, matching the == 1 test in frmSettings_Load.
				Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["ShowSplashScreen"] = (cbShowSplash.Checked)?1:0;
				// Seconds are turned back into milliseconds, e.g. 5 becomes 5000; hidden spinners
				// are saved too, so a value loaded as 2500 returns as 2000.
				Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["SaveMessageTimeout"] = Convert.ToInt32(nrSaveMessageTimeout.Value)*1000;
				Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["StatusInterval"] = Convert.ToInt32(nrStatusRefresh.Value)*1000;
				Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["LauncherCheckInterval"] = Convert.ToInt32(nrLauncherCheckInterval.Value)*1000;
				Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["ShowMRUCount"] = Convert.ToInt32(nrMRUCount.Value);
				DialogResult = DialogResult.OK;
                this.Close();
			}
		}

		/// <summary>
		/// Opens a folder picker for the profile directory, seeded with the current text; only an
		/// OK result replaces it.
		/// </summary>
		private void btnVsiProfiles_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog fd = new FolderBrowserDialog();
			fd.SelectedPath = tbVSIProfile.Text;
			fd.Description = "Please select the location of the VSI Profiles:";
			fd.ShowNewFolderButton = true;
			if (fd.ShowDialog() == DialogResult.OK)
			{
				tbVSIProfile.Text = fd.SelectedPath;
			}
		}

        /// <summary>
        /// Writes SkipAllWelcomeScreens as soon as the box changes, so the value is already changed
        /// if the dialog is then cancelled.
        /// </summary>
        private void cbDisableAllWelcomeScreens_CheckedChanged(object sender, EventArgs e)
        {
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.SkipAllWelcomeScreens = cbDisableAllWelcomeScreens.Checked;
        }

        /// <summary>
        /// The shown code never assigns components, so only base.Dispose does any work here unless
        /// a container is added.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions every control; the status refresh, save message timeout, MRU count
        /// and language controls are created with Visible false but are still loaded and saved.
        /// BeginInit and EndInit bracket the NumericUpDown setup so Minimum and Value are applied
        /// together, and SuspendLayout and ResumeLayout hold off layout until all controls are
        /// added.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblVSIShareSettings = new System.Windows.Forms.Label();
            this.lblVSILicense = new System.Windows.Forms.Label();
            this.txtVSIShare = new System.Windows.Forms.TextBox();
            this.btnBrowseShare = new Login.ControlLibrary.Controls.FlatButton();
            this.txtVSILicense = new System.Windows.Forms.TextBox();
            this.btnBrowseLicense = new Login.ControlLibrary.Controls.FlatButton();
            this.cbShowSplash = new System.Windows.Forms.CheckBox();
            this.lblStatusRefresh = new System.Windows.Forms.Label();
            this.lblSaveMessageTimeout = new System.Windows.Forms.Label();
            this.nrStatusRefresh = new System.Windows.Forms.NumericUpDown();
            this.nrSaveMessageTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblSecRefresh = new System.Windows.Forms.Label();
            this.lblMessageTimoutSec = new System.Windows.Forms.Label();
            this.btnCancel = new Login.ControlLibrary.Controls.FlatButton();
            this.btnOK = new Login.ControlLibrary.Controls.FlatButton();
            this.lblLauncherCheckSec = new System.Windows.Forms.Label();
            this.nrLauncherCheckInterval = new System.Windows.Forms.NumericUpDown();
            this.lblLauncherCheck = new System.Windows.Forms.Label();
            this.nrMRUCount = new System.Windows.Forms.NumericUpDown();
            this.lblMRUCount = new System.Windows.Forms.Label();
            this.lblVSIProfiles = new System.Windows.Forms.Label();
            this.tbVSIProfile = new System.Windows.Forms.TextBox();
            this.btnVsiProfiles = new Login.ControlLibrary.Controls.FlatButton();
            this.cbLanguages = new System.Windows.Forms.ComboBox();
            this.lblLanguageSelection = new System.Windows.Forms.Label();
            this.cbDisableAllWelcomeScreens = new System.Windows.Forms.CheckBox();
            this.lblLicTo = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblIssued = new System.Windows.Forms.Label();
            this.lblSite = new System.Windows.Forms.Label();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.lblProductUpdateDate = new System.Windows.Forms.Label();
            this.lblMaxUsers = new System.Windows.Forms.Label();
            this.lblExpiryDate = new System.Windows.Forms.Label();
            this.lblVersionNumber = new System.Windows.Forms.Label();
            this.lblVLiceTo = new System.Windows.Forms.Label();
            this.lblVVSIVersion = new System.Windows.Forms.Label();
            this.lblVIssued = new System.Windows.Forms.Label();
            this.lblVMaxUsers = new System.Windows.Forms.Label();
            this.lblVCompany = new System.Windows.Forms.Label();
            this.lblVSite = new System.Windows.Forms.Label();
            this.lblVStartDate = new System.Windows.Forms.Label();
            this.lblVExpiryDate = new System.Windows.Forms.Label();
            this.lblVEmail = new System.Windows.Forms.Label();
            this.lblVProductUpdateDate = new System.Windows.Forms.Label();
            this.lblVVersionNumber = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nrStatusRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrSaveMessageTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrLauncherCheckInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMRUCount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblVSIShareSettings
            // 
            this.lblVSIShareSettings.AutoSize = true;
            this.lblVSIShareSettings.Location = new System.Drawing.Point(27, 96);
            this.lblVSIShareSettings.Name = "lblVSIShareSettings";
            this.lblVSIShareSettings.Size = new System.Drawing.Size(100, 13);
            this.lblVSIShareSettings.TabIndex = 3;
            this.lblVSIShareSettings.Text = "lblVSIShareSettings";
            // 
            // lblVSILicense
            // 
            this.lblVSILicense.AutoSize = true;
            this.lblVSILicense.Location = new System.Drawing.Point(27, 122);
            this.lblVSILicense.Name = "lblVSILicense";
            this.lblVSILicense.Size = new System.Drawing.Size(71, 13);
            this.lblVSILicense.TabIndex = 6;
            this.lblVSILicense.Text = "lblVSILicense";
            // 
            // txtVSIShare
            // 
            this.txtVSIShare.Location = new System.Drawing.Point(210, 93);
            this.txtVSIShare.Name = "txtVSIShare";
            this.txtVSIShare.Size = new System.Drawing.Size(201, 20);
            this.txtVSIShare.TabIndex = 4;
            // 
            // btnBrowseShare
            // 
            this.btnBrowseShare.ForeColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnBrowseShare.Location = new System.Drawing.Point(417, 91);
            this.btnBrowseShare.Name = "btnBrowseShare";
            this.btnBrowseShare.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseShare.TabIndex = 5;
            this.btnBrowseShare.Text = "btnBrowseShare";
            this.btnBrowseShare.UseVisualStyleBackColor = true;
            this.btnBrowseShare.Click += new System.EventHandler(this.btnBrowseShare_Click);
            // 
            // txtVSILicense
            // 
            this.txtVSILicense.Location = new System.Drawing.Point(210, 119);
            this.txtVSILicense.Name = "txtVSILicense";
            this.txtVSILicense.Size = new System.Drawing.Size(201, 20);
            this.txtVSILicense.TabIndex = 7;
            // 
            // btnBrowseLicense
            // 
            this.btnBrowseLicense.ForeColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnBrowseLicense.Location = new System.Drawing.Point(417, 117);
            this.btnBrowseLicense.Name = "btnBrowseLicense";
            this.btnBrowseLicense.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseLicense.TabIndex = 8;
            this.btnBrowseLicense.Text = "btnBrowseLicense";
            this.btnBrowseLicense.UseVisualStyleBackColor = true;
            this.btnBrowseLicense.Click += new System.EventHandler(this.btnBrowseLicense_Click);
            // 
            // cbShowSplash
            // 
            this.cbShowSplash.AutoSize = true;
            this.cbShowSplash.Checked = true;
            this.cbShowSplash.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowSplash.Location = new System.Drawing.Point(30, 22);
            this.cbShowSplash.Name = "cbShowSplash";
            this.cbShowSplash.Size = new System.Drawing.Size(97, 17);
            this.cbShowSplash.TabIndex = 1;
            this.cbShowSplash.Text = "cbShowSplash";
            this.cbShowSplash.UseVisualStyleBackColor = true;
            // 
            // lblStatusRefresh
            // 
            this.lblStatusRefresh.AutoSize = true;
            this.lblStatusRefresh.Location = new System.Drawing.Point(27, 213);
            this.lblStatusRefresh.Name = "lblStatusRefresh";
            this.lblStatusRefresh.Size = new System.Drawing.Size(84, 13);
            this.lblStatusRefresh.TabIndex = 14;
            this.lblStatusRefresh.Text = "lblStatusRefresh";
            this.lblStatusRefresh.Visible = false;
            // 
            // lblSaveMessageTimeout
            // 
            this.lblSaveMessageTimeout.AutoSize = true;
            this.lblSaveMessageTimeout.Location = new System.Drawing.Point(27, 239);
            this.lblSaveMessageTimeout.Name = "lblSaveMessageTimeout";
            this.lblSaveMessageTimeout.Size = new System.Drawing.Size(123, 13);
            this.lblSaveMessageTimeout.TabIndex = 16;
            this.lblSaveMessageTimeout.Text = "lblSaveMessageTimeout";
            this.lblSaveMessageTimeout.Visible = false;
            // 
            // nrStatusRefresh
            // 
            this.nrStatusRefresh.Location = new System.Drawing.Point(210, 211);
            this.nrStatusRefresh.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nrStatusRefresh.Name = "nrStatusRefresh";
            this.nrStatusRefresh.Size = new System.Drawing.Size(60, 20);
            this.nrStatusRefresh.TabIndex = 15;
            this.nrStatusRefresh.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nrStatusRefresh.Visible = false;
            // 
            // nrSaveMessageTimeout
            // 
            this.nrSaveMessageTimeout.Location = new System.Drawing.Point(210, 237);
            this.nrSaveMessageTimeout.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nrSaveMessageTimeout.Name = "nrSaveMessageTimeout";
            this.nrSaveMessageTimeout.Size = new System.Drawing.Size(60, 20);
            this.nrSaveMessageTimeout.TabIndex = 17;
            this.nrSaveMessageTimeout.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nrSaveMessageTimeout.Visible = false;
            // 
            // lblSecRefresh
            // 
            this.lblSecRefresh.AutoSize = true;
            this.lblSecRefresh.Location = new System.Drawing.Point(276, 213);
            this.lblSecRefresh.Name = "lblSecRefresh";
            this.lblSecRefresh.Size = new System.Drawing.Size(27, 13);
            this.lblSecRefresh.TabIndex = 11;
            this.lblSecRefresh.Text = "sec.";
            this.lblSecRefresh.Visible = false;
            // 
            // lblMessageTimoutSec
            // 
            this.lblMessageTimoutSec.AutoSize = true;
            this.lblMessageTimoutSec.Location = new System.Drawing.Point(276, 239);
            this.lblMessageTimoutSec.Name = "lblMessageTimoutSec";
            this.lblMessageTimoutSec.Size = new System.Drawing.Size(27, 13);
            this.lblMessageTimoutSec.TabIndex = 12;
            this.lblMessageTimoutSec.Text = "sec.";
            this.lblMessageTimoutSec.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnCancel.Location = new System.Drawing.Point(417, 556);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnOK.Location = new System.Drawing.Point(336, 556);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 22;
            this.btnOK.Text = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblLauncherCheckSec
            // 
            this.lblLauncherCheckSec.AutoSize = true;
            this.lblLauncherCheckSec.Location = new System.Drawing.Point(276, 190);
            this.lblLauncherCheckSec.Name = "lblLauncherCheckSec";
            this.lblLauncherCheckSec.Size = new System.Drawing.Size(27, 13);
            this.lblLauncherCheckSec.TabIndex = 17;
            this.lblLauncherCheckSec.Text = "sec.";
            // 
            // nrLauncherCheckInterval
            // 
            this.nrLauncherCheckInterval.Location = new System.Drawing.Point(210, 188);
            this.nrLauncherCheckInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nrLauncherCheckInterval.Name = "nrLauncherCheckInterval";
            this.nrLauncherCheckInterval.Size = new System.Drawing.Size(60, 20);
            this.nrLauncherCheckInterval.TabIndex = 13;
            this.nrLauncherCheckInterval.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblLauncherCheck
            // 
            this.lblLauncherCheck.AutoSize = true;
            this.lblLauncherCheck.Location = new System.Drawing.Point(27, 190);
            this.lblLauncherCheck.Name = "lblLauncherCheck";
            this.lblLauncherCheck.Size = new System.Drawing.Size(93, 13);
            this.lblLauncherCheck.TabIndex = 12;
            this.lblLauncherCheck.Text = "lblLauncherCheck";
            // 
            // nrMRUCount
            // 
            this.nrMRUCount.Location = new System.Drawing.Point(210, 264);
            this.nrMRUCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nrMRUCount.Name = "nrMRUCount";
            this.nrMRUCount.Size = new System.Drawing.Size(60, 20);
            this.nrMRUCount.TabIndex = 19;
            this.nrMRUCount.Value = new decimal(new int[] { 19, 0, 0, 0 });
            this.nrMRUCount.Visible = false;
            // 
            // lblMRUCount
            // 
            this.lblMRUCount.AutoSize = true;
            this.lblMRUCount.Location = new System.Drawing.Point(27, 266);
            this.lblMRUCount.Name = "lblMRUCount";
            this.lblMRUCount.Size = new System.Drawing.Size(70, 13);
            this.lblMRUCount.TabIndex = 18;
            this.lblMRUCount.Text = "lblMRUCount";
            this.lblMRUCount.Visible = false;
            // 
            // lblVSIProfiles
            // 
            this.lblVSIProfiles.AutoSize = true;
            this.lblVSIProfiles.Location = new System.Drawing.Point(27, 148);
            this.lblVSIProfiles.Name = "lblVSIProfiles";
            this.lblVSIProfiles.Size = new System.Drawing.Size(68, 13);
            this.lblVSIProfiles.TabIndex = 9;
            this.lblVSIProfiles.Text = "lblVSIProfiles";
            // 
            // tbVSIProfile
            // 
            this.tbVSIProfile.Location = new System.Drawing.Point(210, 145);
            this.tbVSIProfile.Name = "tbVSIProfile";
            this.tbVSIProfile.Size = new System.Drawing.Size(201, 20);
            this.tbVSIProfile.TabIndex = 10;
            // 
            // btnVsiProfiles
            // 
            this.btnVsiProfiles.ForeColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnVsiProfiles.Location = new System.Drawing.Point(417, 143);
            this.btnVsiProfiles.Name = "btnVsiProfiles";
            this.btnVsiProfiles.Size = new System.Drawing.Size(75, 23);
            this.btnVsiProfiles.TabIndex = 11;
            this.btnVsiProfiles.Text = "btnVsiProfiles";
            this.btnVsiProfiles.UseVisualStyleBackColor = true;
            this.btnVsiProfiles.Click += new System.EventHandler(this.btnVsiProfiles_Click);
            // 
            // cbLanguages
            // 
            this.cbLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguages.FormattingEnabled = true;
            this.cbLanguages.Location = new System.Drawing.Point(210, 304);
            this.cbLanguages.Name = "cbLanguages";
            this.cbLanguages.Size = new System.Drawing.Size(121, 21);
            this.cbLanguages.TabIndex = 21;
            this.cbLanguages.Visible = false;
            // 
            // lblLanguageSelection
            // 
            this.lblLanguageSelection.AutoSize = true;
            this.lblLanguageSelection.Location = new System.Drawing.Point(27, 307);
            this.lblLanguageSelection.Name = "lblLanguageSelection";
            this.lblLanguageSelection.Size = new System.Drawing.Size(109, 13);
            this.lblLanguageSelection.TabIndex = 20;
            this.lblLanguageSelection.Text = "lblLanguageSelection";
            this.lblLanguageSelection.Visible = false;
            // 
            // cbDisableAllWelcomeScreens
            // 
            this.cbDisableAllWelcomeScreens.AutoSize = true;
            this.cbDisableAllWelcomeScreens.Checked = true;
            this.cbDisableAllWelcomeScreens.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDisableAllWelcomeScreens.Location = new System.Drawing.Point(30, 56);
            this.cbDisableAllWelcomeScreens.Name = "cbDisableAllWelcomeScreens";
            this.cbDisableAllWelcomeScreens.Size = new System.Drawing.Size(168, 17);
            this.cbDisableAllWelcomeScreens.TabIndex = 2;
            this.cbDisableAllWelcomeScreens.Text = "cbDisableAllWelcomeScreens";
            this.cbDisableAllWelcomeScreens.UseVisualStyleBackColor = true;
            this.cbDisableAllWelcomeScreens.CheckedChanged += new System.EventHandler(this.cbDisableAllWelcomeScreens_CheckedChanged);
            // 
            // lblLicTo
            // 
            this.lblLicTo.AutoSize = true;
            this.lblLicTo.Location = new System.Drawing.Point(27, 364);
            this.lblLicTo.Name = "lblLicTo";
            this.lblLicTo.Size = new System.Drawing.Size(65, 13);
            this.lblLicTo.TabIndex = 24;
            this.lblLicTo.Text = "Licensed to:";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(27, 345);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(65, 13);
            this.lblVersion.TabIndex = 24;
            this.lblVersion.Text = "VSI Version:";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(27, 402);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(54, 13);
            this.lblCompany.TabIndex = 24;
            this.lblCompany.Text = "Company:";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(27, 383);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(35, 13);
            this.lblEmail.TabIndex = 24;
            this.lblEmail.Text = "Email:";
            // 
            // lblIssued
            // 
            this.lblIssued.AutoSize = true;
            this.lblIssued.Location = new System.Drawing.Point(27, 497);
            this.lblIssued.Name = "lblIssued";
            this.lblIssued.Size = new System.Drawing.Size(41, 13);
            this.lblIssued.TabIndex = 24;
            this.lblIssued.Text = "Issued:";
            // 
            // lblSite
            // 
            this.lblSite.AutoSize = true;
            this.lblSite.Location = new System.Drawing.Point(27, 421);
            this.lblSite.Name = "lblSite";
            this.lblSite.Size = new System.Drawing.Size(28, 13);
            this.lblSite.TabIndex = 24;
            this.lblSite.Text = "Site:";
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Location = new System.Drawing.Point(27, 535);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(56, 13);
            this.lblStartDate.TabIndex = 24;
            this.lblStartDate.Text = "Start date:";
            // 
            // lblProductUpdateDate
            // 
            this.lblProductUpdateDate.AutoSize = true;
            this.lblProductUpdateDate.Location = new System.Drawing.Point(27, 516);
            this.lblProductUpdateDate.Name = "lblProductUpdateDate";
            this.lblProductUpdateDate.Size = new System.Drawing.Size(107, 13);
            this.lblProductUpdateDate.TabIndex = 24;
            this.lblProductUpdateDate.Text = "Product update date:";
            // 
            // lblMaxUsers
            // 
            this.lblMaxUsers.AutoSize = true;
            this.lblMaxUsers.Location = new System.Drawing.Point(27, 440);
            this.lblMaxUsers.Name = "lblMaxUsers";
            this.lblMaxUsers.Size = new System.Drawing.Size(58, 13);
            this.lblMaxUsers.TabIndex = 24;
            this.lblMaxUsers.Text = "Max users:";
            // 
            // lblExpiryDate
            // 
            this.lblExpiryDate.AutoSize = true;
            this.lblExpiryDate.Location = new System.Drawing.Point(27, 478);
            this.lblExpiryDate.Name = "lblExpiryDate";
            this.lblExpiryDate.Size = new System.Drawing.Size(62, 13);
            this.lblExpiryDate.TabIndex = 24;
            this.lblExpiryDate.Text = "Expiry date:";
            // 
            // lblVersionNumber
            // 
            this.lblVersionNumber.AutoSize = true;
            this.lblVersionNumber.Location = new System.Drawing.Point(27, 459);
            this.lblVersionNumber.Name = "lblVersionNumber";
            this.lblVersionNumber.Size = new System.Drawing.Size(83, 13);
            this.lblVersionNumber.TabIndex = 24;
            this.lblVersionNumber.Text = "Version number:";
            // 
            // lblVLiceTo
            // 
            this.lblVLiceTo.AutoSize = true;
            this.lblVLiceTo.Location = new System.Drawing.Point(205, 364);
            this.lblVLiceTo.Name = "lblVLiceTo";
            this.lblVLiceTo.Size = new System.Drawing.Size(65, 13);
            this.lblVLiceTo.TabIndex = 24;
            this.lblVLiceTo.Text = "Licensed to:";
            // 
            // lblVVSIVersion
            // 
            this.lblVVSIVersion.AutoSize = true;
            this.lblVVSIVersion.Location = new System.Drawing.Point(205, 345);
            this.lblVVSIVersion.Name = "lblVVSIVersion";
            this.lblVVSIVersion.Size = new System.Drawing.Size(65, 13);
            this.lblVVSIVersion.TabIndex = 24;
            this.lblVVSIVersion.Text = "VSI Version:";
            // 
            // lblVIssued
            // 
            this.lblVIssued.AutoSize = true;
            this.lblVIssued.Location = new System.Drawing.Point(205, 497);
            this.lblVIssued.Name = "lblVIssued";
            this.lblVIssued.Size = new System.Drawing.Size(41, 13);
            this.lblVIssued.TabIndex = 24;
            this.lblVIssued.Text = "Issued:";
            // 
            // lblVMaxUsers
            // 
            this.lblVMaxUsers.AutoSize = true;
            this.lblVMaxUsers.Location = new System.Drawing.Point(205, 440);
            this.lblVMaxUsers.Name = "lblVMaxUsers";
            this.lblVMaxUsers.Size = new System.Drawing.Size(58, 13);
            this.lblVMaxUsers.TabIndex = 24;
            this.lblVMaxUsers.Text = "Max users:";
            // 
            // lblVCompany
            // 
            this.lblVCompany.AutoSize = true;
            this.lblVCompany.Location = new System.Drawing.Point(205, 402);
            this.lblVCompany.Name = "lblVCompany";
            this.lblVCompany.Size = new System.Drawing.Size(54, 13);
            this.lblVCompany.TabIndex = 24;
            this.lblVCompany.Text = "Company:";
            // 
            // lblVSite
            // 
            this.lblVSite.AutoSize = true;
            this.lblVSite.Location = new System.Drawing.Point(205, 421);
            this.lblVSite.Name = "lblVSite";
            this.lblVSite.Size = new System.Drawing.Size(28, 13);
            this.lblVSite.TabIndex = 24;
            this.lblVSite.Text = "Site:";
            // 
            // lblVStartDate
            // 
            this.lblVStartDate.AutoSize = true;
            this.lblVStartDate.Location = new System.Drawing.Point(205, 535);
            this.lblVStartDate.Name = "lblVStartDate";
            this.lblVStartDate.Size = new System.Drawing.Size(56, 13);
            this.lblVStartDate.TabIndex = 24;
            this.lblVStartDate.Text = "Start date:";
            // 
            // lblVExpiryDate
            // 
            this.lblVExpiryDate.AutoSize = true;
            this.lblVExpiryDate.Location = new System.Drawing.Point(205, 478);
            this.lblVExpiryDate.Name = "lblVExpiryDate";
            this.lblVExpiryDate.Size = new System.Drawing.Size(62, 13);
            this.lblVExpiryDate.TabIndex = 24;
            this.lblVExpiryDate.Text = "Expiry date:";
            // 
            // lblVEmail
            // 
            this.lblVEmail.AutoSize = true;
            this.lblVEmail.Location = new System.Drawing.Point(205, 383);
            this.lblVEmail.Name = "lblVEmail";
            this.lblVEmail.Size = new System.Drawing.Size(35, 13);
            this.lblVEmail.TabIndex = 24;
            this.lblVEmail.Text = "Email:";
            // 
            // lblVProductUpdateDate
            // 
            this.lblVProductUpdateDate.AutoSize = true;
            this.lblVProductUpdateDate.Location = new System.Drawing.Point(205, 516);
            this.lblVProductUpdateDate.Name = "lblVProductUpdateDate";
            this.lblVProductUpdateDate.Size = new System.Drawing.Size(107, 13);
            this.lblVProductUpdateDate.TabIndex = 24;
            this.lblVProductUpdateDate.Text = "Product update date:";
            // 
            // lblVVersionNumber
            // 
            this.lblVVersionNumber.AutoSize = true;
            this.lblVVersionNumber.Location = new System.Drawing.Point(205, 459);
            this.lblVVersionNumber.Name = "lblVVersionNumber";
            this.lblVVersionNumber.Size = new System.Drawing.Size(83, 13);
            this.lblVVersionNumber.TabIndex = 24;
            this.lblVVersionNumber.Text = "Version number:";
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(504, 591);
            this.Controls.Add(this.lblVVersionNumber);
            this.Controls.Add(this.lblVersionNumber);
            this.Controls.Add(this.lblVProductUpdateDate);
            this.Controls.Add(this.lblProductUpdateDate);
            this.Controls.Add(this.lblVEmail);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.lblVExpiryDate);
            this.Controls.Add(this.lblExpiryDate);
            this.Controls.Add(this.lblVStartDate);
            this.Controls.Add(this.lblStartDate);
            this.Controls.Add(this.lblVSite);
            this.Controls.Add(this.lblSite);
            this.Controls.Add(this.lblVCompany);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.lblVMaxUsers);
            this.Controls.Add(this.lblMaxUsers);
            this.Controls.Add(this.lblVIssued);
            this.Controls.Add(this.lblIssued);
            this.Controls.Add(this.lblVVSIVersion);
            this.Controls.Add(this.lblVLiceTo);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblLicTo);
            this.Controls.Add(this.lblLanguageSelection);
            this.Controls.Add(this.cbLanguages);
            this.Controls.Add(this.nrMRUCount);
            this.Controls.Add(this.lblMRUCount);
            this.Controls.Add(this.lblLauncherCheckSec);
            this.Controls.Add(this.nrLauncherCheckInterval);
            this.Controls.Add(this.lblLauncherCheck);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblMessageTimoutSec);
            this.Controls.Add(this.lblSecRefresh);
            this.Controls.Add(this.nrSaveMessageTimeout);
            this.Controls.Add(this.nrStatusRefresh);
            this.Controls.Add(this.lblSaveMessageTimeout);
            this.Controls.Add(this.lblStatusRefresh);
            this.Controls.Add(this.cbDisableAllWelcomeScreens);
            this.Controls.Add(this.cbShowSplash);
            this.Controls.Add(this.btnVsiProfiles);
            this.Controls.Add(this.btnBrowseLicense);
            this.Controls.Add(this.tbVSIProfile);
            this.Controls.Add(this.txtVSILicense);
            this.Controls.Add(this.btnBrowseShare);
            this.Controls.Add(this.lblVSIProfiles);
            this.Controls.Add(this.txtVSIShare);
            this.Controls.Add(this.lblVSILicense);
            this.Controls.Add(this.lblVSIShareSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nrStatusRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrSaveMessageTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrLauncherCheckInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMRUCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
