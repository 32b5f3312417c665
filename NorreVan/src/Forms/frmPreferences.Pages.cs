using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Login.Libraries.Library;
using Login.Libraries.Library.Enums;
using Login.Libraries.LicenseHandler;
using Login.Libraries.LicenseHandler.Enums;
using Login.Libraries.VSIRoamingData;
// The JALDANIX names of this file stand for the VSI types of Login.Libraries.Library and Login.Libraries.
using JALDANIXVersion = Login.Libraries.LicenseHandler.Enums.VSIVersion;
using JALDANIXMultipliersType = Login.Libraries.Library.Enums.VSIMultipliersType;

namespace NorreVan.Forms
{
    public partial class frmPreferences : Form
    {
        #region DrawPreferencePage
        /// <summary>
        /// Rebuilds the preference page named by the Tag of the first selected cell in dgPrefPages.
        /// Each page is created from scratch on every call, so control state lives only in the
        /// Settings and DataCorrection values read here.
        /// </summary>
        private void DrawPreferencePage()
        {
            // Old page controls must be removed first; otherwise controls with the same Name, such
            // as "dgMultipliers" or "nrDCRemoveTop", would sit side by side on the form.
            ClearControls();
            // Needs at least one selected cell with a non-null Tag; an empty selection or a
            // missing Tag throws here before anything is drawn.
            string the_Page = dgPrefPages.SelectedCells[0].Tag.ToString();
            // Left margin inside group boxes. Child controls use coordinates relative to their
            // box, so they start at 10 rather than at LeftPosition.
            int the_parentLeft = 10;
            // The page keys are tested in separate if blocks and compared case-sensitively with
            // ==. A Tag that matches none of them draws nothing after ClearControls, yet
            // CurrentPage is still set to that Tag at the end.
            if (the_Page == "general")
            {
                CheckBox the_cbSplash = new CheckBox();
                the_cbSplash.Text = "Show &splash screen on startup";
                the_cbSplash.Location = new Point(LeftPosition, TopPosition);
                // AutoSize is set before the Height is read for the next row, so the row spacing
                // follows the checkbox's fitted size and not its default size.
                the_cbSplash.AutoSize = true;
                the_cbSplash.TextAlign = ContentAlignment.MiddleLeft;
                the_cbSplash.Name = "cbSplash";
                // Only the Enterprise edition may turn the splash screen off. Other editions show
                // it checked and locked, and attach no change handler, so nothing is recorded as
                // changed.
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    // This value comes from the roaming data set rather than from Settings like
                    // the rest of the page.
                    the_cbSplash.Checked = Roamingdata.Instance.ActiveDataSet.ApplicationSettings.ShowSplashScreen;
                    the_cbSplash.CheckedChanged += SettingChanged_Handler;
                }
                else
                {
                    the_cbSplash.Checked = true;
                    the_cbSplash.Enabled = false;
                }

                CheckBox the_cbShowDialog = new CheckBox();
                the_cbShowDialog.Text = "Show log dialog on startup";
                // Each row is placed below the previous one (its Y plus its Height plus a 5 px
                // gap), so a change in one control's height shifts everything under it.
                the_cbShowDialog.Location = new Point(LeftPosition, the_cbSplash.Location.Y + the_cbSplash.Height + 5);
                the_cbShowDialog.AutoSize = true;
                the_cbShowDialog.TextAlign = ContentAlignment.MiddleLeft;
                the_cbShowDialog.Name = "cbShowDialog";
                // Like the splash option, this value comes from the roaming data set. Unlike it,
                // this option is editable in every edition.
                the_cbShowDialog.Checked = Roamingdata.Instance.ActiveDataSet.ApplicationSettings.ShowDialogAtStartup;
                the_cbShowDialog.CheckedChanged += SettingChanged_Handler;

                Label the_lblShare = new Label();
                the_lblShare.Text = "VSIshare location:";
                // AutoSize is set before Width is read on the next lines, so the text-box indent
                // follows the label text. A longer caption moves both the share and the license
                // text boxes.
                the_lblShare.AutoSize = true;
                the_lblShare.Location = new Point(LeftPosition, the_cbShowDialog.Location.Y + the_cbShowDialog.Height + 5);
                TextBox the_tbShare = new TextBox();
                the_tbShare.Name = "txtJALDANIXShare";
                // The text box is shifted up 2 px so that its text lines up with the label
                // baseline. This row indents by the share label's width.
                the_tbShare.Location = new Point(LeftPosition + the_lblShare.Width, the_cbShowDialog.Location.Y + the_cbShowDialog.Height + 5 - 2);
                // Text box width of 210 px. The Browse button is placed from this width, so a
                // change here moves the button with it.
                the_tbShare.Width = 210;
                // The cast requires the stored value to be a string. A null value leaves the box
                // empty; any other type throws.
                the_tbShare.Text = (string)Settings["VSIShare"];
                the_tbShare.TextChanged += SettingChanged_Handler;
                Button the_btnShare = new Button();
                the_btnShare.Text = "&Browse";
                // The button sits 5 px right of the text box and 2 px higher. For example, with a
                // 100 px label it starts at LeftPosition + 100 + 210 + 5.
                the_btnShare.Location = new Point(the_tbShare.Location.X + the_tbShare.Width + 5, the_tbShare.Location.Y - 2);
                the_btnShare.Name = "btnBrowse";
                the_btnShare.Click += btnBrowse_Click;

                Label the_lblLic = new Label();
                the_lblLic.Text = "License file:";
                the_lblLic.AutoSize = true;
                // The license row is placed below the share label, not below its text box or
                // button.
                the_lblLic.Location = new Point(LeftPosition, the_lblShare.Location.Y + the_lblShare.Height + 5);
                TextBox the_tbLic = new TextBox();
                the_tbLic.Name = "txtJALDANIXLicense";
                // The licence text box is indented by the share label's width, not its own label's
                // width, so both text boxes start in the same column.
                the_tbLic.Location = new Point(LeftPosition + the_lblShare.Width, the_lblShare.Location.Y + the_lblShare.Height + 5 - 2);
                the_tbLic.Width = 210;
                // The value must be a string or null, the same rule as for the share location.
                the_tbLic.Text = (string)Settings["VSILicense"];
                the_tbLic.TextChanged += SettingChanged_Handler;

                Button the_btnLic = new Button();
                the_btnLic.Text = "&Browse";
                the_btnLic.Location = new Point(the_tbLic.Location.X + the_tbLic.Width + 5, the_tbLic.Location.Y - 2);
                the_btnLic.Name = "btnBrowseLic";
                the_btnLic.Click += btnBrowseLic_Click;

                GroupBox the_boxCache = new GroupBox();
                // The cache box is placed below the license label, using the label's height rather
                // than the text box's.
                the_boxCache.Location = new Point(LeftPosition, the_lblLic.Location.Y + the_lblLic.Height + 5);
                the_boxCache.Width = 390;
                the_boxCache.Height = 88;
                the_boxCache.Text = "Local Cache Settings";
                the_boxCache.Name = "gbLocalCache";

                Label the_lblCache = new Label();
                the_lblCache.Text = "Local cache location:";
                the_lblCache.AutoSize = true;
                // Coordinates are relative to the cache group box, which is added as a single unit
                // later.
                the_lblCache.Location = new Point(the_parentLeft, TopPosition);
                TextBox the_tbCache = new TextBox();
                the_tbCache.Name = "txtCacheLocation";
                // The cache text box starts 20 px right of its label, inside the box's own
                // coordinates.
                the_tbCache.Location = new Point(the_lblCache.Left + the_lblCache.Width + 20, the_lblCache.Location.Y - 2);
                the_tbCache.Width = 165;
                // The value must be a string or null. Any other type throws at the cast.
                the_tbCache.Text = (string)Settings["LocalCacheLocation"];
                the_tbCache.TextChanged += SettingChanged_Handler;
                Button the_btnCache = new Button();
                the_btnCache.Text = "&Browse";
                the_btnCache.Location = new Point(the_tbCache.Left + the_tbCache.Width + 5, the_tbCache.Location.Y - 2);
                the_btnCache.Name = "btnBrowseCache";
                the_btnCache.Click += btnBrowseCache_Click;

                Label the_lblOver = new Label();
                the_lblOver.Text = "Overwrite cache entry:";
                the_lblOver.AutoSize = true;
                the_lblOver.Location = new Point(the_parentLeft, the_lblCache.Location.Y + the_lblCache.Height + 5);
                ComboBox the_cbOver = new ComboBox();
                the_cbOver.Name = "boxOverwrite";
                // The combo box shares the text box's X, so both fields of the cache box line up.
                // It is raised 4 px to sit level with its label.
                the_cbOver.Location = new Point(the_tbCache.Location.X, the_lblOver.Location.Y - 4);
                the_cbOver.Width = 244;
                the_cbOver.DropDownStyle = ComboBoxStyle.DropDownList;
                // The item order is the index mapping used by the switch below: 0 is "ask", 1 is
                // "neveroverwrite" and 2 is "alwaysoverwrite". Reordering the items without
                // changing the switch would select the wrong option.
                the_cbOver.Items.Add("Always prompt user");
                the_cbOver.Items.Add("Never overwrite");
                the_cbOver.Items.Add("Always overwrite");
                // Matches case-insensitively. Any unknown stored value falls back to "Always
                // prompt user" (index 0). A null setting throws at ToString.
                switch (Settings["LocalCacheOverwrite"].ToString().ToLower())
                {
                    case "ask":
                        the_cbOver.SelectedIndex = 0;
                        break;
                    case "neveroverwrite":
                        the_cbOver.SelectedIndex = 1;
                        break;
                    case "alwaysoverwrite":
                        the_cbOver.SelectedIndex = 2;
                        break;
                    default:
                        the_cbOver.SelectedIndex = 0;
                        break;
                }
                // The handler is attached after SelectedIndex is set, so the initial selection is
                // not reported as a user change. The same order is used throughout this method.
                the_cbOver.SelectedIndexChanged += SettingChanged_Handler;

                // The children are added to the group box before the box is added to the form.
                // Their coordinates are relative to the box.
                the_boxCache.Controls.Add(the_lblCache);
                the_boxCache.Controls.Add(the_tbCache);
                the_boxCache.Controls.Add(the_btnCache);
                the_boxCache.Controls.Add(the_lblOver);
                the_boxCache.Controls.Add(the_cbOver);

                // Adds controls to whichever form is active, not necessarily this one. The dialog
                // must have focus when a page is drawn.
                Form.ActiveForm.Controls.Add(the_cbSplash);
                Form.ActiveForm.Controls.Add(the_cbShowDialog);
                Form.ActiveForm.Controls.Add(the_lblShare);
                Form.ActiveForm.Controls.Add(the_tbShare);
                Form.ActiveForm.Controls.Add(the_btnShare);
                Form.ActiveForm.Controls.Add(the_lblLic);
                Form.ActiveForm.Controls.Add(the_tbLic);
                Form.ActiveForm.Controls.Add(the_btnLic);
                Form.ActiveForm.Controls.Add(the_boxCache);
            }
            if (the_Page == "axis")
            {
                Label the_lblWindow = new Label();
                the_lblWindow.Text = "Chart window size:";
                the_lblWindow.AutoSize = true;
                // The first row of every page starts at LeftPosition and TopPosition. Each later
                // row is derived from the row above it.
                the_lblWindow.Location = new Point(LeftPosition, TopPosition);
                ComboBox the_cbSize = new ComboBox();
                the_cbSize.Name = "boxOpenSize";
                // The combo box starts at the label's right edge with no gap.
                the_cbSize.Location = new Point(the_lblWindow.Location.X + the_lblWindow.Width, the_lblWindow.Location.Y - 4);
                the_cbSize.DropDownStyle = ComboBoxStyle.DropDownList;
                the_cbSize.Width = 100;
                // The item order is the index mapping used by the switch below: 0 is CW_NORMAL, 1
                // is CW_MAXIMIZE and 2 is CW_MINIMIZE.
                the_cbSize.Items.Add("Normal");
                the_cbSize.Items.Add("Maximized");
                the_cbSize.Items.Add("Minimized");
                // A stored value that is not one of the three CW_ tokens falls back to "Normal".
                // This match is case-sensitive, unlike the cache overwrite setting.
                switch ((string)Settings["ChartStartupSize"])
                {
                    case "CW_NORMAL":
                        the_cbSize.SelectedIndex = 0;
                        break;
                    case "CW_MAXIMIZE":
                        the_cbSize.SelectedIndex = 1;
                        break;
                    case "CW_MINIMIZE":
                        the_cbSize.SelectedIndex = 2;
                        break;
                    default:
                        the_cbSize.SelectedIndex = 0;
                        break;
                }
                the_cbSize.SelectedIndexChanged += SettingChanged_Handler;

                Label the_lblLineSize = new Label();
                the_lblLineSize.Text = "Graph line width:";
                the_lblLineSize.AutoSize = true;
                the_lblLineSize.Location = new Point(LeftPosition, the_lblWindow.Location.Y + the_lblWindow.Height + 5);
                NumericUpDown the_UDLineSize = new NumericUpDown();
                the_UDLineSize.Name = "nrLineSize";
                the_UDLineSize.Location = new Point(the_lblLineSize.Location.X + the_lblLineSize.Width, the_lblLineSize.Location.Y - 4);
                the_UDLineSize.Width = 40;
                the_UDLineSize.Minimum = 1;
                the_UDLineSize.Maximum = 100;
                // NumericUpDown throws ArgumentOutOfRangeException if the stored value is outside
                // 1..100. The same applies to every Value assignment on this page, each against
                // its own range.
                the_UDLineSize.Value = (int)Settings["ChartLineSize"];
                the_UDLineSize.ValueChanged += SettingChanged_Handler;

                CheckBox the_cbAutoValues = new CheckBox();
                the_cbAutoValues.Text = "Automatically detect axis values";
                the_cbAutoValues.Name = "cbAutoValues";
                the_cbAutoValues.AutoSize = true;
                the_cbAutoValues.Location = new Point(LeftPosition, the_lblLineSize.Location.Y + the_lblLineSize.Height + 15);
                // "auto" mode disables all manual axis fields below. cbAutoValues_CheckedChanged
                // is expected to toggle them again.
                the_cbAutoValues.Checked = ((string)Settings["ChartAxisType"]).ToLower() == "auto";
                the_cbAutoValues.CheckedChanged += cbAutoValues_CheckedChanged;

                Label the_lblSxHdr = new Label();
                the_lblSxHdr.Name = "lblHdrSessions";
                the_lblSxHdr.Text = "Sessions Axis:";
                the_lblSxHdr.AutoSize = true;
                // A fixed X of 215 puts the axis headers in a column to the right, away from the
                // left-hand labels.
                the_lblSxHdr.Location = new Point(215, the_cbAutoValues.Location.Y + the_cbAutoValues.Height + 5);
                the_lblSxHdr.Font = new Font(the_lblSxHdr.Font, FontStyle.Bold);
                the_lblSxHdr.Enabled = ((string)Settings["ChartAxisType"]).ToLower() != "auto";
                Label the_lblSxMin = new Label();
                the_lblSxMin.Name = "lblMinSessions";
                the_lblSxMin.Text = "Minimum:";
                the_lblSxMin.AutoSize = true;
                // The Minimum and Maximum labels take the header's Left of 215, so they sit in the
                // right-hand column under their header.
                the_lblSxMin.Location = new Point(the_lblSxHdr.Left, the_lblSxHdr.Location.Y + the_lblSxHdr.Height + 5);
                the_lblSxMin.Enabled = ((string)Settings["ChartAxisType"]).ToLower() != "auto";
                NumericUpDown the_UDSxMin = new NumericUpDown();
                the_UDSxMin.Name = "nrMinSessions";
                // The up-down controls are aligned to the line-size control's X, so every numeric
                // field on the page shares one column.
                the_UDSxMin.Location = new Point(the_UDLineSize.Location.X, the_lblSxMin.Location.Y - 4);
                the_UDSxMin.Minimum = 0;
                the_UDSxMin.Maximum = 100000;
                the_UDSxMin.Width = 75;
                // Both axis bounds accept 0..100000. Nothing here keeps the minimum below the
                // maximum.
                the_UDSxMin.Value = (int)Settings["ChartXMinValue"];
                the_UDSxMin.Enabled = ((string)Settings["ChartAxisType"]).ToLower() != "auto";
                the_UDSxMin.ValueChanged += SettingChanged_Handler;

                Label the_lblSxMax = new Label();
                the_lblSxMax.Name = "lblMaxSessions";
                the_lblSxMax.Text = "Maximum:";
                the_lblSxMax.AutoSize = true;
                the_lblSxMax.Location = new Point(the_lblSxHdr.Left, the_lblSxMin.Location.Y + the_lblSxMin.Height + 5);
                the_lblSxMax.Enabled = ((string)Settings["ChartAxisType"]).ToLower() != "auto";
                NumericUpDown the_UDSxMax = new NumericUpDown();
                the_UDSxMax.Name = "nrMaxSessions";
                the_UDSxMax.Location = new Point(the_UDSxMin.Location.X, the_lblSxMax.Location.Y - 4);
                the_UDSxMax.Minimum = 0;
                the_UDSxMax.Maximum = 100000;
                the_UDSxMax.Width = 75;
                the_UDSxMax.Value = (int)Settings["ChartXMaxValue"];
                the_UDSxMax.Enabled = ((string)Settings["ChartAxisType"]).ToLower() != "auto";
                the_UDSxMax.ValueChanged += SettingChanged_Handler;

                Label the_lblResponseHdr = new Label();
                the_lblResponseHdr.Name = "lblHdrResponse";
                the_lblResponseHdr.Text = "Response Axis:";
                the_lblResponseHdr.AutoSize = true;
                the_lblResponseHdr.Location = new Point(215, the_lblSxMax.Location.Y + the_lblSxMax.Height + 5);
                // The new font is built from the sessions header's font, which is already bold, so
                // both headers get the same bold font.
                the_lblResponseHdr.Font = new Font(the_lblSxHdr.Font, FontStyle.Bold);
                the_lblResponseHdr.Enabled = ((string)Settings["ChartAxisType"]).ToLower() != "auto";
                Label the_lblResponseMin = new Label();
                the_lblResponseMin.Name = "lblMinResponse";
                the_lblResponseMin.Text = "Minimum:";
                the_lblResponseMin.AutoSize = true;
                the_lblResponseMin.Location = new Point(the_lblResponseHdr.Left, the_lblResponseHdr.Location.Y + the_lblResponseHdr.Height + 5);
                the_lblResponseMin.Enabled = ((string)Settings["ChartAxisType"]).ToLower() != "auto";
                NumericUpDown the_UDResponseMin = new NumericUpDown();
                the_UDResponseMin.Name = "nrMinResponse";
                // The response fields also align to the line-size up-down, so all numeric fields
                // share the column that the "Graph line width:" label width sets.
                the_UDResponseMin.Location = new Point(the_UDLineSize.Location.X, the_lblResponseMin.Location.Y - 4);
                the_UDResponseMin.Minimum = 0;
                the_UDResponseMin.Maximum = 100000;
                the_UDResponseMin.Width = 75;
                the_UDResponseMin.Value = (int)Settings["ChartYMinValue"];
                the_UDResponseMin.Enabled = ((string)Settings["ChartAxisType"]).ToLower() != "auto";
                the_UDResponseMin.ValueChanged += SettingChanged_Handler;

                Label the_lblResponseMax = new Label();
                the_lblResponseMax.Name = "lblMaxResponse";
                the_lblResponseMax.Text = "Maximum:";
                the_lblResponseMax.AutoSize = true;
                the_lblResponseMax.Location = new Point(the_lblResponseHdr.Left, the_lblResponseMin.Location.Y + the_lblResponseMin.Height + 5);
                the_lblResponseMax.Enabled = ((string)Settings["ChartAxisType"]).ToLower() != "auto";
                NumericUpDown the_UDResponseMax = new NumericUpDown();
                the_UDResponseMax.Name = "nrMaxResponse";
                the_UDResponseMax.Location = new Point(the_UDResponseMin.Location.X, the_lblResponseMax.Location.Y - 4);
                the_UDResponseMax.Minimum = 0;
                the_UDResponseMax.Maximum = 100000;
                the_UDResponseMax.Width = 75;
                the_UDResponseMax.Value = (int)Settings["ChartYMaxValue"];
                the_UDResponseMax.Enabled = ((string)Settings["ChartAxisType"]).ToLower() != "auto";
                the_UDResponseMax.ValueChanged += SettingChanged_Handler;

                Label the_lblSaveW = new Label();
                the_lblSaveW.Name = "lblSaveResolutionWidth";
                the_lblSaveW.Text = "Chart saving width:";
                the_lblSaveW.AutoSize = true;
                // The extra 5 px leaves a wider gap between the axis block and the save-size
                // fields.
                the_lblSaveW.Location = new Point(LeftPosition, the_lblResponseMax.Location.Y + the_lblResponseMax.Height + 5 + 5);
                // The save-size fields stay enabled in both auto and manual axis mode.
                the_lblSaveW.Enabled = true;
                TextBox the_tbSaveW = new TextBox();
                the_tbSaveW.Name = "tbSaveResolutionWidth";
                the_tbSaveW.Location = new Point(the_UDResponseMax.Location.X, the_lblSaveW.Location.Y - 4);
                // Save width and height are plain text boxes, so their input is not limited to
                // numbers here. The stored values must be boxed ints for the cast to work.
                the_tbSaveW.Text = ((int)Settings["ChartSaveWidth"]).ToString();
                the_tbSaveW.TextChanged += SettingChanged_Handler;

                Label the_lblSaveH = new Label();
                the_lblSaveH.Name = "lblSaveResolutionHeigth";
                the_lblSaveH.Text = "Chart saving heigth:";
                the_lblSaveH.AutoSize = true;
                the_lblSaveH.Location = new Point(LeftPosition, the_lblSaveW.Location.Y + the_lblSaveW.Height + 5);
                the_lblSaveH.Enabled = true;
                TextBox the_tbSaveH = new TextBox();
                the_tbSaveH.Name = "tbSaveResolutionHeigth";
                the_tbSaveH.Location = new Point(the_tbSaveW.Location.X, the_lblSaveH.Location.Y - 4);
                // ChartSaveHeight must be a boxed int, as ChartSaveWidth is.
                the_tbSaveH.Text = ((int)Settings["ChartSaveHeight"]).ToString();
                the_tbSaveH.TextChanged += SettingChanged_Handler;

                Form.ActiveForm.Controls.Add(the_lblWindow);
                Form.ActiveForm.Controls.Add(the_cbSize);
                Form.ActiveForm.Controls.Add(the_lblLineSize);
                Form.ActiveForm.Controls.Add(the_UDLineSize);
                Form.ActiveForm.Controls.Add(the_cbAutoValues);
                Form.ActiveForm.Controls.Add(the_lblSxHdr);
                Form.ActiveForm.Controls.Add(the_lblSxMin);
                Form.ActiveForm.Controls.Add(the_UDSxMin);
                Form.ActiveForm.Controls.Add(the_lblSxMax);
                Form.ActiveForm.Controls.Add(the_UDSxMax);
                Form.ActiveForm.Controls.Add(the_lblResponseHdr);
                Form.ActiveForm.Controls.Add(the_lblResponseMin);
                Form.ActiveForm.Controls.Add(the_UDResponseMin);
                Form.ActiveForm.Controls.Add(the_lblResponseMax);
                Form.ActiveForm.Controls.Add(the_UDResponseMax);
                Form.ActiveForm.Controls.Add(the_lblSaveW);
                Form.ActiveForm.Controls.Add(the_tbSaveW);
                Form.ActiveForm.Controls.Add(the_lblSaveH);
                Form.ActiveForm.Controls.Add(the_tbSaveH);
            }
            if (the_Page == "datacorrection")
            {
                Label the_lblJALDANIXMax = new Label();
                the_lblJALDANIXMax.Text = "VSImax Value:";
                the_lblJALDANIXMax.AutoSize = true;
                the_lblJALDANIXMax.Location = new Point(LeftPosition, TopPosition);
                NumericUpDown the_UDVSIMax = new NumericUpDown();
                the_UDVSIMax.Name = "nrVSImaxValue";
                // The up-down sits 90 px right of the "VSImax Value:" label. The two rows below
                // reuse this X, so this label's width sets the column for all three.
                the_UDVSIMax.Location = new Point(the_lblJALDANIXMax.Location.X + the_lblJALDANIXMax.Width + 90, the_lblJALDANIXMax.Location.Y - 4);
                the_UDVSIMax.Minimum = 0;
                the_UDVSIMax.Maximum = 1000000;
                the_UDVSIMax.Width = 75;
                // VSImaxValue must be a boxed int in 0..1000000, or the cast or the range check
                // throws.
                the_UDVSIMax.Value = (int)Settings["VSImaxValue"];
                the_UDVSIMax.ValueChanged += SettingChanged_Handler;
                // A fixed VSImax value is only editable while dynamic VSImax is off. The setting
                // uses 1 to mean on.
                the_UDVSIMax.Enabled = ((int)Settings["VSIMaxDynamic"] != 1);

                Label the_lblJALDANIXMaxExceedC = new Label();
                the_lblJALDANIXMaxExceedC.Text = "VSImax exceed count:";
                the_lblJALDANIXMaxExceedC.AutoSize = true;
                the_lblJALDANIXMaxExceedC.Location = new Point(LeftPosition, the_lblJALDANIXMax.Location.Y + the_lblJALDANIXMax.Height + 5);
                NumericUpDown the_UDVSIMaxExceedC = new NumericUpDown();
                the_UDVSIMaxExceedC.Name = "nrVSImaxExceed";
                the_UDVSIMaxExceedC.Location = new Point(the_UDVSIMax.Location.X, the_lblJALDANIXMaxExceedC.Location.Y - 4);
                // A minimum of 1 keeps the exceed count and the average sample count from being
                // zero.
                the_UDVSIMaxExceedC.Minimum = 1;
                the_UDVSIMaxExceedC.Maximum = 1000000;
                the_UDVSIMaxExceedC.Width = 75;
                // The exceed count must be a boxed int of at least 1. A stored 0 throws even on
                // editions where the field is locked.
                the_UDVSIMaxExceedC.Value = (int)Settings["VSImaxExceedCount"];
                // Editions below Enterprise see the stored value but cannot change it. Without the
                // handler, edits are never recorded.
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_UDVSIMaxExceedC.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_UDVSIMaxExceedC.Enabled = false;
                }

                Label the_lblJALDANIXMaxAverageS = new Label();
                the_lblJALDANIXMaxAverageS.Text = "VSImax average samples:";
                the_lblJALDANIXMaxAverageS.AutoSize = true;
                the_lblJALDANIXMaxAverageS.Location = new Point(LeftPosition, the_lblJALDANIXMaxExceedC.Location.Y + the_lblJALDANIXMaxExceedC.Height + 5);
                NumericUpDown the_UDVSIMaxAverageS = new NumericUpDown();
                the_UDVSIMaxAverageS.Name = "nrVSImaxSamples";
                the_UDVSIMaxAverageS.Location = new Point(the_UDVSIMax.Location.X, the_lblJALDANIXMaxAverageS.Location.Y - 4);
                the_UDVSIMaxAverageS.Minimum = 1;
                the_UDVSIMaxAverageS.Maximum = 1000000;
                the_UDVSIMaxAverageS.Width = 75;
                // Same rule as the exceed count: a boxed int in 1..1000000, whatever the edition.
                the_UDVSIMaxAverageS.Value = (int)Settings["VSIAverageSamples"];
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_UDVSIMaxAverageS.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_UDVSIMaxAverageS.Enabled = false;
                }

                // Data Correction Group box
                GroupBox the_boxDataCorrection = new GroupBox();
                the_boxDataCorrection.Name = "gbDataCorrection";
                the_boxDataCorrection.Text = "VSImax Data Correction";
                // The data-correction box starts below the average-samples label.
                the_boxDataCorrection.Location = new Point(LeftPosition, the_lblJALDANIXMaxAverageS.Location.Y + the_lblJALDANIXMaxAverageS.Height + 5);
                the_boxDataCorrection.Width = 390;
                the_boxDataCorrection.Height = 240;
                Label the_lblRemoveTop = new Label();
                the_lblRemoveTop.Text = "Remove top values:";
                the_lblRemoveTop.AutoSize = true;
                the_lblRemoveTop.Location = new Point(the_parentLeft, TopPosition);
                NumericUpDown the_udRemoveTop = new NumericUpDown();
                the_udRemoveTop.Name = "nrDCRemoveTop";
                // The percentage up-down sits 80 px right of "Remove top values:". Every other
                // up-down in the box copies this X, so that label's width sets the column.
                the_udRemoveTop.Location = new Point(the_lblRemoveTop.Location.X + the_lblRemoveTop.Width + 80, the_lblRemoveTop.Location.Y - 4);
                the_udRemoveTop.Minimum = 0;
                the_udRemoveTop.Maximum = 100;
                the_udRemoveTop.Width = 50;
                // Convert.ToInt32 accepts string or numeric values from DataCorrection. The
                // percentage must still fall in 0..100.
                the_udRemoveTop.Value = Convert.ToInt32(DataCorrection["RemoveTopPercentage"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemoveTop.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemoveTop.Enabled = false;
                }
                Label the_lblRemoveTopPercentage = new Label();
                the_lblRemoveTopPercentage.Text = "%";
                the_lblRemoveTopPercentage.AutoSize = true;
                // The "%" label starts at the up-down's right edge on the label's own Y, so it
                // shares the text baseline of "Remove top values:".
                the_lblRemoveTopPercentage.Location = new Point(the_udRemoveTop.Location.X + the_udRemoveTop.Width, the_lblRemoveTop.Location.Y);

                Label the_lblRemoveBottom = new Label();
                the_lblRemoveBottom.Text = "Remove bottom values:";
                the_lblRemoveBottom.AutoSize = true;
                the_lblRemoveBottom.Location = new Point(the_parentLeft, the_lblRemoveTop.Location.Y + the_lblRemoveTop.Height + 5);
                NumericUpDown the_udRemoveBottom = new NumericUpDown();
                the_udRemoveBottom.Name = "nrDCRemoveBottom";
                the_udRemoveBottom.Location = new Point(the_udRemoveTop.Location.X, the_lblRemoveBottom.Location.Y - 4);
                the_udRemoveBottom.Minimum = 0;
                the_udRemoveBottom.Maximum = 100;
                the_udRemoveBottom.Width = 50;
                // A null value converts to 0, which lies inside 0..100, so it shows as 0 instead
                // of throwing. A double is rounded to the nearest even integer on a tie: 2.5
                // becomes 2 and 3.5 becomes 4. A string must hold a whole number, otherwise it
                // throws.
                the_udRemoveBottom.Value = Convert.ToInt32(DataCorrection["RemoveBottomPercentage"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemoveBottom.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemoveBottom.Enabled = false;
                }
                Label the_lblRemoveBottomPercentage = new Label();
                the_lblRemoveBottomPercentage.Text = "%";
                the_lblRemoveBottomPercentage.AutoSize = true;
                the_lblRemoveBottomPercentage.Location = new Point(the_udRemoveBottom.Location.X + the_udRemoveBottom.Width, the_lblRemoveBottom.Location.Y);

                Label the_lblRemMinTB = new Label();
                the_lblRemMinTB.Text = "Remove minimum top values:";
                the_lblRemMinTB.AutoSize = true;
                // The extra 15 px gap separates the percentage rows from the absolute-count rows.
                the_lblRemMinTB.Location = new Point(the_parentLeft, the_lblRemoveBottom.Location.Y + the_lblRemoveBottom.Height + 15);
                NumericUpDown the_udRemMinTop = new NumericUpDown();
                the_udRemMinTop.Name = "nrDCRemoveMinTop";
                the_udRemMinTop.Location = new Point(the_udRemoveTop.Location.X, the_lblRemMinTB.Location.Y - 4);
                the_udRemMinTop.Minimum = 0;
                // The absolute counts accept up to 1000000, but the field is only 50 px wide, the
                // same as the percentage fields.
                the_udRemMinTop.Maximum = 1000000;
                the_udRemMinTop.Width = 50;
                the_udRemMinTop.Value = Convert.ToInt32(DataCorrection["RemoveMinimumTopValues"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemMinTop.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemMinTop.Enabled = false;
                }
                Label the_lblRemMinBB = new Label();
                the_lblRemMinBB.Text = "Remove minimum bottom values:";
                the_lblRemMinBB.AutoSize = true;
                the_lblRemMinBB.Location = new Point(the_parentLeft, the_lblRemMinTB.Location.Y + the_lblRemMinTB.Height + 5);
                NumericUpDown the_udRemMinBottom = new NumericUpDown();
                the_udRemMinBottom.Name = "nrDCRemoveMinBottom";
                the_udRemMinBottom.Location = new Point(the_udRemoveTop.Location.X, the_lblRemMinBB.Location.Y - 4);
                the_udRemMinBottom.Minimum = 0;
                the_udRemMinBottom.Maximum = 1000000;
                the_udRemMinBottom.Width = 50;
                the_udRemMinBottom.Value = Convert.ToInt32(DataCorrection["RemoveMinimumBottomValues"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemMinBottom.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemMinBottom.Enabled = false;
                }

                Label the_lblTopThr = new Label();
                the_lblTopThr.Text = "Remove top values threshold:";
                the_lblTopThr.AutoSize = true;
                the_lblTopThr.Location = new Point(the_parentLeft, the_lblRemMinBB.Location.Y + the_lblRemMinBB.Height + 15);
                NumericUpDown the_udTopThr = new NumericUpDown();
                the_udTopThr.Name = "nrDCRemoveTopThreshold";
                the_udTopThr.Location = new Point(the_udRemoveTop.Location.X, the_lblTopThr.Location.Y - 4);
                the_udTopThr.Minimum = 0;
                the_udTopThr.Maximum = 100;
                the_udTopThr.Width = 50;
                // The threshold is a percentage limited to 0..100, like the remove percentages
                // above.
                the_udTopThr.Value = Convert.ToInt32(DataCorrection["RemoveTopThreshold"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udTopThr.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udTopThr.Enabled = false;
                }
                Label the_lblPercentTop = new Label();
                the_lblPercentTop.Text = "%";
                the_lblPercentTop.AutoSize = true;
                the_lblPercentTop.Location = new Point(the_udTopThr.Location.X + the_udTopThr.Width, the_lblTopThr.Location.Y);

                Label the_lblBottomThr = new Label();
                the_lblBottomThr.Text = "Remove bottom values threshold:";
                the_lblBottomThr.AutoSize = true;
                the_lblBottomThr.Location = new Point(the_parentLeft, the_lblTopThr.Location.Y + the_lblTopThr.Height + 5);
                NumericUpDown the_udBottomThr = new NumericUpDown();
                the_udBottomThr.Name = "nrDCRemoveBottomThreshold";
                the_udBottomThr.Location = new Point(the_udRemoveTop.Location.X, the_lblBottomThr.Location.Y - 4);
                the_udBottomThr.Minimum = 0;
                the_udBottomThr.Maximum = 100;
                the_udBottomThr.Width = 50;
                the_udBottomThr.Value = Convert.ToInt32(DataCorrection["RemoveBottomThreshold"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udBottomThr.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udBottomThr.Enabled = false;
                }
                Label the_lblPercentBottom = new Label();
                the_lblPercentBottom.Text = "%";
                the_lblPercentBottom.AutoSize = true;
                the_lblPercentBottom.Location = new Point(the_udBottomThr.Location.X + the_udBottomThr.Width, the_lblBottomThr.Location.Y);

                Label the_lblSpikeThreshold = new Label();
                the_lblSpikeThreshold.Text = "Ignore spikes of threshold:";
                the_lblSpikeThreshold.AutoSize = true;
                // This row is placed from the bottom of the threshold up-down, not from its label.
                // That gives a 15 px gap: 5 px plus an extra 10 px.
                the_lblSpikeThreshold.Location = new Point(the_parentLeft, the_udBottomThr.Location.Y + the_udBottomThr.Height + 5 + 10);
                NumericUpDown the_udSpikeThreshold = new NumericUpDown();
                the_udSpikeThreshold.Name = "nrDCRemoveSpikeThreshold";
                the_udSpikeThreshold.Location = new Point(the_udRemoveTop.Location.X, the_lblSpikeThreshold.Location.Y - 4);
                // Spike thresholds below 500% cannot be set. A stored value under 500 throws when
                // assigned.
                the_udSpikeThreshold.Minimum = 500;
                // The spike threshold accepts 500..100000.
                the_udSpikeThreshold.Maximum = 100000;
                the_udSpikeThreshold.Width = 50;
                // Convert.ToInt32 turns a null value into 0. That is below the 500 minimum, so a
                // null spike threshold throws here instead of showing an empty field.
                the_udSpikeThreshold.Value = Convert.ToInt32(DataCorrection["SpikeThreshold"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udSpikeThreshold.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udSpikeThreshold.Enabled = false;
                }
                Label the_lblSpikePercentage = new Label();
                the_lblSpikePercentage.Text = "%";
                the_lblSpikePercentage.AutoSize = true;
                // The spike "%" label is placed at the up-down's Y plus 4, which is the label's
                // own row. Other "%" labels use the label's Y directly.
                the_lblSpikePercentage.Location = new Point(the_udSpikeThreshold.Location.X + the_udSpikeThreshold.Width, the_udSpikeThreshold.Location.Y + 4);

                the_boxDataCorrection.Controls.Add(the_lblRemoveTop);
                the_boxDataCorrection.Controls.Add(the_udRemoveTop);
                the_boxDataCorrection.Controls.Add(the_lblRemoveTopPercentage);
                the_boxDataCorrection.Controls.Add(the_lblRemoveBottom);
                the_boxDataCorrection.Controls.Add(the_udRemoveBottom);
                the_boxDataCorrection.Controls.Add(the_lblRemoveBottomPercentage);
                the_boxDataCorrection.Controls.Add(the_lblRemMinTB);
                the_boxDataCorrection.Controls.Add(the_udRemMinTop);
                the_boxDataCorrection.Controls.Add(the_lblRemMinBB);
                the_boxDataCorrection.Controls.Add(the_udRemMinBottom);
                the_boxDataCorrection.Controls.Add(the_lblTopThr);
                the_boxDataCorrection.Controls.Add(the_udTopThr);
                the_boxDataCorrection.Controls.Add(the_lblPercentTop);
                the_boxDataCorrection.Controls.Add(the_lblBottomThr);
                the_boxDataCorrection.Controls.Add(the_udBottomThr);
                the_boxDataCorrection.Controls.Add(the_lblPercentBottom);
                the_boxDataCorrection.Controls.Add(the_lblSpikeThreshold);
                the_boxDataCorrection.Controls.Add(the_udSpikeThreshold);
                the_boxDataCorrection.Controls.Add(the_lblSpikePercentage);

                Form.ActiveForm.Controls.Add(the_lblJALDANIXMax);
                Form.ActiveForm.Controls.Add(the_UDVSIMax);
                Form.ActiveForm.Controls.Add(the_lblJALDANIXMaxExceedC);
                Form.ActiveForm.Controls.Add(the_UDVSIMaxExceedC);
                Form.ActiveForm.Controls.Add(the_lblJALDANIXMaxAverageS);
                Form.ActiveForm.Controls.Add(the_UDVSIMaxAverageS);
                Form.ActiveForm.Controls.Add(the_boxDataCorrection);
            }
            if (the_Page == "multipliers4")
            {
                CheckBox the_cbUseCustom = new CheckBox();
                the_cbUseCustom.Name = "cbUseCustom";
                the_cbUseCustom.Text = "&Use custom multipliers";
                the_cbUseCustom.AutoSize = true;
                the_cbUseCustom.Location = new Point(LeftPosition, TopPosition);
                // Custom multipliers are an Enterprise-only feature. Other editions see the box
                // unchecked and locked, whatever is stored.
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    // Only the value 1 means custom multipliers are on. Any other stored int
                    // leaves the box unchecked, and a non-int value throws at the cast.
                    the_cbUseCustom.Checked = ((int)Settings["UseCustomMultipliers"] == 1);
                    the_cbUseCustom.CheckedChanged += new EventHandler(cbUseCustom_CheckedChanged);
                    // Enabled is set explicitly so both license branches state the lock state of
                    // the checkbox.
                    the_cbUseCustom.Enabled = true;
                }
                else
                {
                    the_cbUseCustom.Checked = false;
                    the_cbUseCustom.Enabled = false;
                }

                DataGridView the_dgMultipliers = new DataGridView();
                the_dgMultipliers.Name = "dgMultipliers";
                the_dgMultipliers.Location = new Point(LeftPosition, the_cbUseCustom.Location.Y + the_cbUseCustom.Height + 5);
                // The grid is 396 px wide, 6 px wider than the 390 px group boxes on the other
                // pages.
                the_dgMultipliers.Width = 396;
                the_dgMultipliers.Height = 250;
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_dgMultipliers.SelectionChanged += new EventHandler(dgMultipliers_SelectionChanged);
                    the_dgMultipliers.CellValidating += new DataGridViewCellValidatingEventHandler(dgMultipliers_CellValidating);
                    the_dgMultipliers.CellEnter += new DataGridViewCellEventHandler(dgMultipliers_CellEnter);
                    // The grid, Add and Remove are enabled only while UseCustomMultipliers is 1.
                    // cbUseCustom_CheckedChanged is expected to keep them in step after that.
                    the_dgMultipliers.Enabled = ((int)Settings["UseCustomMultipliers"] == 1);
                }
                else
                {
                    the_dgMultipliers.Enabled = false;
                }
                // Rows change only through the Add and Remove buttons, and the layout is fixed.
                the_dgMultipliers.AllowUserToAddRows = false;
                the_dgMultipliers.AllowUserToDeleteRows = false;
                the_dgMultipliers.AllowUserToOrderColumns = false;
                the_dgMultipliers.AllowUserToResizeColumns = false;
                the_dgMultipliers.AllowUserToResizeRows = false;
                the_dgMultipliers.RowHeadersVisible = false;
                the_dgMultipliers.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
                the_dgMultipliers.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                the_dgMultipliers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Value changes and mouse enter are wired for every edition. Only the selection,
                // validation and cell-enter handlers are limited to Enterprise.
                the_dgMultipliers.CellValueChanged += new DataGridViewCellEventHandler(dgMultipliers_CellValueChanged);
                the_dgMultipliers.MouseEnter += new EventHandler(dgMultipliers_MouseEnter);

                DataGridViewTextBoxColumn the_colField = new DataGridViewTextBoxColumn();
                the_colField.Name = "colField";
                the_colField.HeaderText = "Field";
                DataGridViewComboBoxColumn the_colCalculation = new DataGridViewComboBoxColumn();
                the_colCalculation.Name = "colCalculation";
                the_colCalculation.HeaderText = "Calculation Type";
                // With AutoSizeColumnsMode.Fill, width is shared by FillWeight. Field keeps the
                // default 100 and Value gets 70, so Field takes about 100/170 of the width. For a
                // 396 px grid that is roughly 233 px for Field and 163 px for Value, before
                // borders.
                the_colCalculation.FillWeight = 70.0F;
                DataGridViewTextBoxColumn the_colValue = new DataGridViewTextBoxColumn();
                the_colValue.Name = "colValue";
                the_colValue.HeaderText = "Value";
                the_colValue.FillWeight = 70.0F;

                // Only the Field and Value columns are added. The Calculation Type column is built
                // but never added to the grid.
                the_dgMultipliers.Columns.Add(the_colField);
                the_dgMultipliers.Columns.Add(the_colValue);

                Button the_btnRemove = new Button();
                the_btnRemove.Name = "btnRemove";
                the_btnRemove.Text = "&Remove";
                // Remove is right-aligned under the grid. Add is placed directly to its left, with
                // a 5 px gap, using Remove's width.
                the_btnRemove.Location = new Point(the_dgMultipliers.Location.X + the_dgMultipliers.Width - the_btnRemove.Width,
                    the_dgMultipliers.Location.Y + the_dgMultipliers.Height + 5);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_btnRemove.Click += new EventHandler(btnRemove_Click);
                    the_btnRemove.Enabled = ((int)Settings["UseCustomMultipliers"] == 1);
                }
                else
                {
                    the_btnRemove.Enabled = false;
                }

                Button the_btnAdd = new Button();
                the_btnAdd.Name = "btnAdd";
                the_btnAdd.Text = "&Add";
                the_btnAdd.Location = new Point(the_dgMultipliers.Location.X + the_dgMultipliers.Width - the_btnRemove.Width - the_btnAdd.Width - 5,
                    the_dgMultipliers.Location.Y + the_dgMultipliers.Height + 5);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_btnAdd.Click += new EventHandler(btnAdd_Click);
                    the_btnAdd.Enabled = ((int)Settings["UseCustomMultipliers"] == 1);
                }
                else
                {
                    the_btnAdd.Enabled = false;
                }

                Form.ActiveForm.Controls.Add(the_cbUseCustom);
                Form.ActiveForm.Controls.Add(the_dgMultipliers);
                Form.ActiveForm.Controls.Add(the_btnAdd);
                Form.ActiveForm.Controls.Add(the_btnRemove);

                // Runs after the grid is on the form, so LoadMultipliers can fill the grid in
                // place. Each multiplier page passes its own type.
                LoadMultipliers(JALDANIXMultipliersType.Multipliers4);
            }
            // Same layout as the multipliers4 page, but backed by the UseCustomMultipliers41
            // setting and the Multipliers41 set.
            if (the_Page == "multipliers41")
            {
                CheckBox the_cbUseCustom = new CheckBox();
                the_cbUseCustom.Name = "cbUseCustom";
                the_cbUseCustom.Text = "&Use custom multipliers";
                the_cbUseCustom.AutoSize = true;
                the_cbUseCustom.Location = new Point(LeftPosition, TopPosition);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_cbUseCustom.Checked = ((int)Settings["UseCustomMultipliers41"] == 1);
                    the_cbUseCustom.CheckedChanged += new EventHandler(cbUseCustom_CheckedChanged);
                    the_cbUseCustom.Enabled = true;
                }
                else
                {
                    the_cbUseCustom.Checked = false;
                    the_cbUseCustom.Enabled = false;
                }

                DataGridView the_dgMultipliers = new DataGridView();
                the_dgMultipliers.Name = "dgMultipliers";
                the_dgMultipliers.Location = new Point(LeftPosition, the_cbUseCustom.Location.Y + the_cbUseCustom.Height + 5);
                the_dgMultipliers.Width = 396;
                the_dgMultipliers.Height = 250;
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    // Same Enterprise-only wiring as on the multipliers4 page. The grid's enabled
                    // state follows UseCustomMultipliers41, not UseCustomMultipliers.
                    the_dgMultipliers.SelectionChanged += new EventHandler(dgMultipliers_SelectionChanged);
                    the_dgMultipliers.CellValidating += new DataGridViewCellValidatingEventHandler(dgMultipliers_CellValidating);
                    the_dgMultipliers.CellEnter += new DataGridViewCellEventHandler(dgMultipliers_CellEnter);
                    the_dgMultipliers.Enabled = ((int)Settings["UseCustomMultipliers41"] == 1);
                }
                else
                {
                    the_dgMultipliers.Enabled = false;
                }
                the_dgMultipliers.AllowUserToAddRows = false;
                the_dgMultipliers.AllowUserToDeleteRows = false;
                the_dgMultipliers.AllowUserToOrderColumns = false;
                the_dgMultipliers.AllowUserToResizeColumns = false;
                the_dgMultipliers.AllowUserToResizeRows = false;
                the_dgMultipliers.RowHeadersVisible = false;
                the_dgMultipliers.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
                the_dgMultipliers.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                the_dgMultipliers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                the_dgMultipliers.CellValueChanged += new DataGridViewCellEventHandler(dgMultipliers_CellValueChanged);
                the_dgMultipliers.MouseEnter += new EventHandler(dgMultipliers_MouseEnter);

                DataGridViewTextBoxColumn the_colField = new DataGridViewTextBoxColumn();
                the_colField.Name = "colField";
                the_colField.HeaderText = "Field";
                DataGridViewComboBoxColumn the_colCalculation = new DataGridViewComboBoxColumn();
                the_colCalculation.Name = "colCalculation";
                the_colCalculation.HeaderText = "Calculation Type";
                the_colCalculation.FillWeight = 70.0F;
                DataGridViewTextBoxColumn the_colValue = new DataGridViewTextBoxColumn();
                the_colValue.Name = "colValue";
                the_colValue.HeaderText = "Value";
                the_colValue.FillWeight = 70.0F;

                the_dgMultipliers.Columns.Add(the_colField);
                the_dgMultipliers.Columns.Add(the_colValue);

                Button the_btnRemove = new Button();
                the_btnRemove.Name = "btnRemove";
                the_btnRemove.Text = "&Remove";
                the_btnRemove.Location = new Point(the_dgMultipliers.Location.X + the_dgMultipliers.Width - the_btnRemove.Width,
                    the_dgMultipliers.Location.Y + the_dgMultipliers.Height + 5);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_btnRemove.Click += new EventHandler(btnRemove_Click);
                    // Add and Remove read the same setting as the grid, so all three start either
                    // enabled or disabled together.
                    the_btnRemove.Enabled = ((int)Settings["UseCustomMultipliers41"] == 1);
                }
                else
                {
                    the_btnRemove.Enabled = false;
                }

                Button the_btnAdd = new Button();
                the_btnAdd.Name = "btnAdd";
                the_btnAdd.Text = "&Add";
                the_btnAdd.Location = new Point(the_dgMultipliers.Location.X + the_dgMultipliers.Width - the_btnRemove.Width - the_btnAdd.Width - 5,
                    the_dgMultipliers.Location.Y + the_dgMultipliers.Height + 5);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_btnAdd.Click += new EventHandler(btnAdd_Click);
                    the_btnAdd.Enabled = ((int)Settings["UseCustomMultipliers41"] == 1);
                }
                else
                {
                    the_btnAdd.Enabled = false;
                }

                Form.ActiveForm.Controls.Add(the_cbUseCustom);
                Form.ActiveForm.Controls.Add(the_dgMultipliers);
                Form.ActiveForm.Controls.Add(the_btnAdd);
                Form.ActiveForm.Controls.Add(the_btnRemove);

                LoadMultipliers(JALDANIXMultipliersType.Multipliers41);
            }
            // Same layout as the multipliers4 page, but backed by the UseCustomMultipliersSTR
            // setting and the MultipliersSTR set.
            if (the_Page == "multipliersSTR")
            {
                CheckBox the_cbUseCustom = new CheckBox();
                the_cbUseCustom.Name = "cbUseCustom";
                the_cbUseCustom.Text = "&Use custom multipliers";
                the_cbUseCustom.AutoSize = true;
                the_cbUseCustom.Location = new Point(LeftPosition, TopPosition);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_cbUseCustom.Checked = ((int)Settings["UseCustomMultipliersSTR"] == 1);
                    the_cbUseCustom.CheckedChanged += new EventHandler(cbUseCustom_CheckedChanged);
                    the_cbUseCustom.Enabled = true;
                }
                else
                {
                    the_cbUseCustom.Checked = false;
                    the_cbUseCustom.Enabled = false;
                }

                DataGridView the_dgMultipliers = new DataGridView();
                the_dgMultipliers.Name = "dgMultipliers";
                the_dgMultipliers.Location = new Point(LeftPosition, the_cbUseCustom.Location.Y + the_cbUseCustom.Height + 5);
                the_dgMultipliers.Width = 396;
                the_dgMultipliers.Height = 250;
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    // Same Enterprise-only wiring again. Here the enabled state follows
                    // UseCustomMultipliersSTR.
                    the_dgMultipliers.SelectionChanged += new EventHandler(dgMultipliers_SelectionChanged);
                    the_dgMultipliers.CellValidating += new DataGridViewCellValidatingEventHandler(dgMultipliers_CellValidating);
                    the_dgMultipliers.CellEnter += new DataGridViewCellEventHandler(dgMultipliers_CellEnter);
                    the_dgMultipliers.Enabled = ((int)Settings["UseCustomMultipliersSTR"] == 1);
                }
                else
                {
                    the_dgMultipliers.Enabled = false;
                }
                the_dgMultipliers.AllowUserToAddRows = false;
                the_dgMultipliers.AllowUserToDeleteRows = false;
                the_dgMultipliers.AllowUserToOrderColumns = false;
                the_dgMultipliers.AllowUserToResizeColumns = false;
                the_dgMultipliers.AllowUserToResizeRows = false;
                the_dgMultipliers.RowHeadersVisible = false;
                the_dgMultipliers.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
                the_dgMultipliers.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                the_dgMultipliers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                the_dgMultipliers.CellValueChanged += new DataGridViewCellEventHandler(dgMultipliers_CellValueChanged);
                the_dgMultipliers.MouseEnter += new EventHandler(dgMultipliers_MouseEnter);

                DataGridViewTextBoxColumn the_colField = new DataGridViewTextBoxColumn();
                the_colField.Name = "colField";
                the_colField.HeaderText = "Field";
                DataGridViewComboBoxColumn the_colCalculation = new DataGridViewComboBoxColumn();
                the_colCalculation.Name = "colCalculation";
                the_colCalculation.HeaderText = "Calculation Type";
                the_colCalculation.FillWeight = 70.0F;
                DataGridViewTextBoxColumn the_colValue = new DataGridViewTextBoxColumn();
                the_colValue.Name = "colValue";
                the_colValue.HeaderText = "Value";
                the_colValue.FillWeight = 70.0F;

                the_dgMultipliers.Columns.Add(the_colField);
                the_dgMultipliers.Columns.Add(the_colValue);

                Button the_btnRemove = new Button();
                the_btnRemove.Name = "btnRemove";
                the_btnRemove.Text = "&Remove";
                the_btnRemove.Location = new Point(the_dgMultipliers.Location.X + the_dgMultipliers.Width - the_btnRemove.Width,
                    the_dgMultipliers.Location.Y + the_dgMultipliers.Height + 5);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_btnRemove.Click += new EventHandler(btnRemove_Click);
                    // Remove, Add and the grid all read UseCustomMultipliersSTR on this page.
                    the_btnRemove.Enabled = ((int)Settings["UseCustomMultipliersSTR"] == 1);
                }
                else
                {
                    the_btnRemove.Enabled = false;
                }

                Button the_btnAdd = new Button();
                the_btnAdd.Name = "btnAdd";
                the_btnAdd.Text = "&Add";
                the_btnAdd.Location = new Point(the_dgMultipliers.Location.X + the_dgMultipliers.Width - the_btnRemove.Width - the_btnAdd.Width - 5,
                    the_dgMultipliers.Location.Y + the_dgMultipliers.Height + 5);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_btnAdd.Click += new EventHandler(btnAdd_Click);
                    the_btnAdd.Enabled = ((int)Settings["UseCustomMultipliersSTR"] == 1);
                }
                else
                {
                    the_btnAdd.Enabled = false;
                }

                Form.ActiveForm.Controls.Add(the_cbUseCustom);
                Form.ActiveForm.Controls.Add(the_dgMultipliers);
                Form.ActiveForm.Controls.Add(the_btnAdd);
                Form.ActiveForm.Controls.Add(the_btnRemove);

                LoadMultipliers(JALDANIXMultipliersType.MultipliersSTR);
            }
            if (the_Page == "vsimaxdynamic")
            {
                CheckBox the_cbJALDANIXMaxDynamic = new CheckBox();
                the_cbJALDANIXMaxDynamic.Text = "Use &Dynamic VSImax calculation";
                the_cbJALDANIXMaxDynamic.AutoSize = true;
                the_cbJALDANIXMaxDynamic.Location = new Point(LeftPosition, TopPosition);
                the_cbJALDANIXMaxDynamic.Name = "cbJALDANIXMaxDynamic";
                // VSIMaxDynamic is the same setting that locks the fixed VSImax value on the
                // datacorrection page when it equals 1.
                the_cbJALDANIXMaxDynamic.Checked = ((int)Settings["VSIMaxDynamic"] == 1);
                // The dynamic checkbox is enabled in every edition. Its handler toggles the
                // dependent controls.
                the_cbJALDANIXMaxDynamic.CheckedChanged += cbJALDANIXMaxDynamic_CheckedChanged;

                CheckBox the_cbJALDANIXMaxTypeAsk = new CheckBox();
                the_cbJALDANIXMaxTypeAsk.Text = "&Ask me before calculation";
                the_cbJALDANIXMaxTypeAsk.AutoSize = true;
                the_cbJALDANIXMaxTypeAsk.Location = new Point(LeftPosition, the_cbJALDANIXMaxDynamic.Location.Y + the_cbJALDANIXMaxDynamic.Height + 5);
                the_cbJALDANIXMaxTypeAsk.Name = "cbJALDANIXMaxTypeAsk";
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    // Only the value 1 checks "Ask me". On other editions the box is shown
                    // unchecked and locked, whatever is stored.
                    the_cbJALDANIXMaxTypeAsk.Checked = ((int)Settings["VSIMaxTypeAsk"] == 1);
                    // On Enterprise changes to "Ask me" are reported through
                    // SettingChanged_Handler.
                    the_cbJALDANIXMaxTypeAsk.CheckedChanged += SettingChanged_Handler;
                }
                else
                {
                    the_cbJALDANIXMaxTypeAsk.Checked = false;
                    the_cbJALDANIXMaxTypeAsk.Enabled = false;
                }

                GroupBox the_boxJALDANIXMax = new GroupBox();
                the_boxJALDANIXMax.Name = "gbDynamicJALDANIXMax";
                the_boxJALDANIXMax.Text = "Dynamic VSImax Calculation";
                the_boxJALDANIXMax.Location = new Point(LeftPosition, the_cbJALDANIXMaxTypeAsk.Location.Y + the_cbJALDANIXMaxTypeAsk.Height + 5);
                the_boxJALDANIXMax.Width = 390;
                the_boxJALDANIXMax.Height = 140;
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    // The group box starts enabled only when dynamic calculation is on. Disabling
                    // the box also disables every child control inside it.
                    the_boxJALDANIXMax.Enabled = the_cbJALDANIXMaxDynamic.Checked;
                }
                else
                {
                    // On other editions the whole box stays disabled whatever VSIMaxDynamic holds.
                    // The disabled children below are therefore locked twice.
                    the_boxJALDANIXMax.Enabled = false;
                }

                Label the_lblSessSamples = new Label();
                the_lblSessSamples.Text = "Session samples:";
                the_lblSessSamples.AutoSize = true;
                the_lblSessSamples.Location = new Point(the_parentLeft, TopPosition);
                NumericUpDown the_udSessSamples = new NumericUpDown();
                the_udSessSamples.Name = "nrSessionSamples";
                // LeftPosition minus the box margin puts the inner fields in the column of the
                // outer fields once the box offset is added.
                the_udSessSamples.Location = new Point(LeftPosition - the_parentLeft, the_lblSessSamples.Location.Y - 4);
                the_udSessSamples.Minimum = 0;
                // The three sample and addition fields accept 0..99999. A stored value outside
                // that range throws when Value is assigned.
                the_udSessSamples.Maximum = 99999;
                the_udSessSamples.Width = 50;
                // VSIMaxDynamicSamples must be a boxed int. The datacorrection page reads its ints
                // the same way.
                the_udSessSamples.Value = (int)Settings["VSIMaxDynamicSamples"];
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udSessSamples.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udSessSamples.Enabled = false;
                }

                Label the_lblSessMinSamples = new Label();
                the_lblSessMinSamples.Text = "Session lowest samples:";
                the_lblSessMinSamples.AutoSize = true;
                the_lblSessMinSamples.Location = new Point(the_parentLeft, the_lblSessSamples.Location.Y + the_lblSessSamples.Height + 5);
                NumericUpDown the_udSessMinSamples = new NumericUpDown();
                the_udSessMinSamples.Name = "nrSessionSamplesLowest";
                the_udSessMinSamples.Location = new Point(LeftPosition - the_parentLeft, the_lblSessMinSamples.Location.Y - 4);
                the_udSessMinSamples.Minimum = 0;
                the_udSessMinSamples.Maximum = 99999;
                the_udSessMinSamples.Width = 50;
                // The lowest-samples count has the same 0..99999 range as the session samples.
                // Nothing here ties it to the session samples value.
                the_udSessMinSamples.Value = (int)Settings["VSIMaxDynamicSamplesLowest"];
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udSessMinSamples.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udSessMinSamples.Enabled = false;
                }

                Label the_lblMultiPercentage = new Label();
                the_lblMultiPercentage.Text = "Multiplier percentage:";
                the_lblMultiPercentage.AutoSize = true;
                the_lblMultiPercentage.Location = new Point(the_parentLeft, the_lblSessMinSamples.Location.Y + the_lblSessMinSamples.Height + 5);
                NumericUpDown the_udMultiPercentage = new NumericUpDown();
                the_udMultiPercentage.Name = "nrMultiplier";
                the_udMultiPercentage.Location = new Point(LeftPosition - the_parentLeft, the_lblMultiPercentage.Location.Y - 4);
                // The multiplier is a percentage with a floor of 100, so it never lowers the base
                // value. For example, 125 gives 1.25 times the base.
                the_udMultiPercentage.Minimum = 100;
                the_udMultiPercentage.Maximum = 99999;
                the_udMultiPercentage.Width = 50;
                // A stored multiplier below 100 throws, because 100 is the minimum.
                the_udMultiPercentage.Value = (int)Settings["VSIMaxDynamicMultiply"];
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udMultiPercentage.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udMultiPercentage.Enabled = false;
                }

                Label the_lblAbsAdd = new Label();
                the_lblAbsAdd.Text = "Absolute addition:";
                the_lblAbsAdd.AutoSize = true;
                the_lblAbsAdd.Location = new Point(the_parentLeft, the_lblMultiPercentage.Location.Y + the_lblMultiPercentage.Height + 5);
                NumericUpDown the_udAbsAdd = new NumericUpDown();
                the_udAbsAdd.Name = "nrAbsolute";
                the_udAbsAdd.Location = new Point(LeftPosition - the_parentLeft, the_lblAbsAdd.Location.Y - 4);
                the_udAbsAdd.Minimum = 0;
                the_udAbsAdd.Maximum = 99999;
                the_udAbsAdd.Width = 50;
                // The absolute addition may be 0, unlike the multiplier.
                the_udAbsAdd.Value = (int)Settings["VSIMaxDynamicAbsolute"];
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udAbsAdd.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udAbsAdd.Enabled = false;
                }

                the_boxJALDANIXMax.Controls.Add(the_lblSessSamples);
                the_boxJALDANIXMax.Controls.Add(the_udSessSamples);
                the_boxJALDANIXMax.Controls.Add(the_lblSessMinSamples);
                the_boxJALDANIXMax.Controls.Add(the_udSessMinSamples);
                the_boxJALDANIXMax.Controls.Add(the_lblMultiPercentage);
                the_boxJALDANIXMax.Controls.Add(the_udMultiPercentage);
                the_boxJALDANIXMax.Controls.Add(the_lblAbsAdd);
                the_boxJALDANIXMax.Controls.Add(the_udAbsAdd);

                Form.ActiveForm.Controls.Add(the_cbJALDANIXMaxDynamic);
                Form.ActiveForm.Controls.Add(the_cbJALDANIXMaxTypeAsk);
                Form.ActiveForm.Controls.Add(the_boxJALDANIXMax);
            }
            if (the_Page == "newsettings")
            {


                CheckBox the_cbSkipBasephase = new CheckBox();
                the_cbSkipBasephase.Text = "Skip basephase for calculation";
                // The skip checkbox and the base-phase and calculation up-downs are named after
                // the Settings keys they load. The data-correction up-downs instead reuse the nrDC
                // names of the datacorrection page.
                the_cbSkipBasephase.Name = "V4SkipBasephase";
                the_cbSkipBasephase.AutoSize = true;
                the_cbSkipBasephase.Location = new Point(LeftPosition, TopPosition);
                // The stored value may be a string or a number. int.Parse on its text accepts
                // both, but a null or non-numeric value throws.
                the_cbSkipBasephase.Checked = (int.Parse(Settings["V4SkipBasephase"].ToString()) == 1);
                // The handler is attached after Checked is set, so loading the stored value is not
                // reported as a change. The v4.1 and Storage pages attach the same handler to
                // their own skip checkbox.
                the_cbSkipBasephase.CheckedChanged += cbSkipBasephase_CheckChanged;
                //for not Enterprise
                the_cbSkipBasephase.Enabled = (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise);

                // V4 for not skipping the Basephase
                lblVSImaxExceed = new Label();
                lblVSImaxExceed.Text = "Take the first samples:";
                lblVSImaxExceed.AutoSize = true;
                lblVSImaxExceed.Location = new Point(LeftPosition, the_cbSkipBasephase.Location.Y + the_cbSkipBasephase.Height + 5);
                // Exactly one of the two control sets is visible: the first-samples set when the
                // base phase is used, and the entire-test set when it is skipped.
                lblVSImaxExceed.Visible = !the_cbSkipBasephase.Checked;

                nrBaseLineSessions = new NumericUpDown();
                nrBaseLineSessions.Name = "V4BaseLineSessions";
                // The up-down is 90 px right of "Take the first samples:". Every other base-phase
                // up-down copies this X.
                nrBaseLineSessions.Location = new Point(lblVSImaxExceed.Location.X + lblVSImaxExceed.Width + 90, lblVSImaxExceed.Location.Y - 4);
                // All base-phase counts start at 1. A stored 0 or a negative value throws when
                // Value is assigned below.
                nrBaseLineSessions.Minimum = 1;
                nrBaseLineSessions.Maximum = 1000000;
                nrBaseLineSessions.Width = 75;
                // int.Parse on the stored text accepts "5" but throws on "5.0" or an empty string.
                // A null setting throws at ToString.
                nrBaseLineSessions.Value = int.Parse(Settings["V4BaseLineSessions"].ToString());
                nrBaseLineSessions.ValueChanged += SettingChanged_Handler;
                // The visible state is fixed here from the stored value. Only
                // cbSkipBasephase_CheckChanged changes it after the page is drawn.
                nrBaseLineSessions.Visible = !the_cbSkipBasephase.Checked;

                lblVSImaxSamplesTop = new Label();
                lblVSImaxSamplesTop.Text = "Remove top samples:";
                lblVSImaxSamplesTop.AutoSize = true;
                lblVSImaxSamplesTop.Location = new Point(LeftPosition, lblVSImaxExceed.Location.Y + lblVSImaxExceed.Height + 5);
                lblVSImaxSamplesTop.Visible = !the_cbSkipBasephase.Checked;

                nrBaselineSamplesperSessionTop = new NumericUpDown();
                nrBaselineSamplesperSessionTop.Name = "V4RemoveTopBaseLineValues";
                nrBaselineSamplesperSessionTop.Location = new Point(nrBaseLineSessions.Location.X, lblVSImaxSamplesTop.Location.Y - 4);
                nrBaselineSamplesperSessionTop.Minimum = 1;
                nrBaselineSamplesperSessionTop.Maximum = 1000000;
                nrBaselineSamplesperSessionTop.Width = 75;
                // The top and bottom removal counts start at 1, so at least one sample is always
                // removed from each end.
                nrBaselineSamplesperSessionTop.Value = int.Parse(Settings["V4RemoveTopBaseLineValues"].ToString());
                nrBaselineSamplesperSessionTop.ValueChanged += SettingChanged_Handler;
                nrBaselineSamplesperSessionTop.Visible = !the_cbSkipBasephase.Checked;

                lblVSImaxSamplesBottom = new Label();
                lblVSImaxSamplesBottom.Text = "Remove Bottom samples:";
                lblVSImaxSamplesBottom.AutoSize = true;
                lblVSImaxSamplesBottom.Location = new Point(LeftPosition, nrBaselineSamplesperSessionTop.Location.Y + nrBaselineSamplesperSessionTop.Height + 5);
                lblVSImaxSamplesBottom.Visible = !the_cbSkipBasephase.Checked;

                nrBaselineSamplesperSessionBottom = new NumericUpDown();
                nrBaselineSamplesperSessionBottom.Name = "V4RemoveBottomBaseLineValues";
                nrBaselineSamplesperSessionBottom.Location = new Point(nrBaseLineSessions.Location.X, lblVSImaxSamplesBottom.Location.Y - 4);
                nrBaselineSamplesperSessionBottom.Minimum = 1;
                nrBaselineSamplesperSessionBottom.Maximum = 1000000;
                nrBaselineSamplesperSessionBottom.Width = 75;
                nrBaselineSamplesperSessionBottom.Value = int.Parse(Settings["V4RemoveBottomBaseLineValues"].ToString());
                nrBaselineSamplesperSessionBottom.ValueChanged += SettingChanged_Handler;
                nrBaselineSamplesperSessionBottom.Visible = !the_cbSkipBasephase.Checked;

                // V4 for skipping the Basephase
                lblLowestSamplesEntireTest = new Label();
                lblLowestSamplesEntireTest.Text = "Take the lowest sampels of entire test:";
                lblLowestSamplesEntireTest.AutoSize = true;
                // The entire-test controls reuse the same rows as the first-samples controls. Only
                // one set is visible at a time, so they never show together.
                lblLowestSamplesEntireTest.Location = new Point(LeftPosition, the_cbSkipBasephase.Location.Y + the_cbSkipBasephase.Height + 5);
                lblLowestSamplesEntireTest.Visible = the_cbSkipBasephase.Checked;

                nrBaseLineSessionsEntireTest = new NumericUpDown();
                nrBaseLineSessionsEntireTest.Name = "V4BaseLineSessionsEntireTest";
                // This control takes its position from lblVSImaxExceed, not from its own label, so
                // it lands at exactly the same spot as nrBaseLineSessions. Only one of the two is
                // visible at a time.
                nrBaseLineSessionsEntireTest.Location = new Point(lblVSImaxExceed.Location.X + lblVSImaxExceed.Width + 90, lblVSImaxExceed.Location.Y - 4);
                nrBaseLineSessionsEntireTest.Minimum = 1;
                nrBaseLineSessionsEntireTest.Maximum = 1000000;
                nrBaseLineSessionsEntireTest.Width = 75;
                nrBaseLineSessionsEntireTest.Value = int.Parse(Settings["V4BaseLineSessionsEntireTest"].ToString());
                nrBaseLineSessionsEntireTest.ValueChanged += SettingChanged_Handler;
                // This field shows only while the base phase is skipped, the reverse of
                // nrBaseLineSessions.
                nrBaseLineSessionsEntireTest.Visible = the_cbSkipBasephase.Checked;

                lblVSImaxSamplesBottomEntireTest = new Label();
                lblVSImaxSamplesBottomEntireTest.Text = "Remove bottom samples:";
                lblVSImaxSamplesBottomEntireTest.AutoSize = true;
                // This label sits on the second row, directly under the first-samples label, which
                // is the row of "Remove top samples", not the row of "Remove Bottom samples".
                lblVSImaxSamplesBottomEntireTest.Location = new Point(LeftPosition, lblVSImaxExceed.Location.Y + lblVSImaxExceed.Height + 5);
                lblVSImaxSamplesBottomEntireTest.Visible = the_cbSkipBasephase.Checked;

                nrBaselineSamplesperSessionBottomEntireTest = new NumericUpDown();
                nrBaselineSamplesperSessionBottomEntireTest.Name = "V4RemoveBottomBaseLineValuesEntireTest";
                // Sits on the "Remove top samples" row, which lines it up with its own label at
                // the second row.
                nrBaselineSamplesperSessionBottomEntireTest.Location = new Point(nrBaseLineSessions.Location.X, lblVSImaxSamplesTop.Location.Y - 4);
                nrBaselineSamplesperSessionBottomEntireTest.Minimum = 1;
                nrBaselineSamplesperSessionBottomEntireTest.Maximum = 1000000;
                nrBaselineSamplesperSessionBottomEntireTest.Width = 75;
                nrBaselineSamplesperSessionBottomEntireTest.Value = int.Parse(Settings["V4RemoveBottomBaseLineValuesEntireTest"].ToString());
                nrBaselineSamplesperSessionBottomEntireTest.ValueChanged += SettingChanged_Handler;
                nrBaselineSamplesperSessionBottomEntireTest.Visible = the_cbSkipBasephase.Checked;

                // Calculation Group box
                GroupBox the_boxJALDANIXMax = new GroupBox();
                the_boxJALDANIXMax.Name = "gbDynamicJALDANIXMax";
                the_boxJALDANIXMax.Text = "VSImax v4 calculation";
                // The group box is placed below the bottom-samples row even when that row is
                // hidden, so the layout does not move when the skip option changes.
                the_boxJALDANIXMax.Location = new Point(LeftPosition, nrBaselineSamplesperSessionBottom.Location.Y + nrBaselineSamplesperSessionBottom.Height + 5);
                the_boxJALDANIXMax.Width = 390;
                // The box is 160 px high to fit five rows, including the
                // time-instead-of-percentage checkbox.
                the_boxJALDANIXMax.Height = 160;

                Label the_lblv4Tolerance = new Label();
                the_lblv4Tolerance.Text = "Tolerance:";
                the_lblv4Tolerance.AutoSize = true;
                the_lblv4Tolerance.Location = new Point(the_parentLeft, TopPosition);
                NumericUpDown the_udv4Tolerance = new NumericUpDown();
                the_udv4Tolerance.Name = "V4Tolerance";
                the_udv4Tolerance.Location = new Point(LeftPosition - the_parentLeft, the_lblv4Tolerance.Location.Y - 4);
                the_udv4Tolerance.Minimum = 0;
                the_udv4Tolerance.Maximum = 1000000;
                the_udv4Tolerance.Width = 75;
                // Tolerance and the minimum sample count get their change handler in every
                // edition. Only the additional-samples field on this page is gated by the
                // Enterprise check.
                the_udv4Tolerance.Value = int.Parse(Settings["V4Tolerance"].ToString());
                the_udv4Tolerance.ValueChanged += SettingChanged_Handler;

                Label the_lblv4MinSamples = new Label();
                the_lblv4MinSamples.Text = "Min number of samples:";
                the_lblv4MinSamples.AutoSize = true;
                the_lblv4MinSamples.Location = new Point(the_parentLeft, the_lblv4Tolerance.Location.Y + the_lblv4Tolerance.Height + 5);
                NumericUpDown the_udv4MinSamples = new NumericUpDown();
                the_udv4MinSamples.Name = "V4MinSamples";
                the_udv4MinSamples.Location = new Point(LeftPosition - the_parentLeft, the_lblv4MinSamples.Location.Y - 4);
                the_udv4MinSamples.Minimum = 0;
                the_udv4MinSamples.Maximum = 99999;
                the_udv4MinSamples.Width = 50;
                the_udv4MinSamples.Value = int.Parse(Settings["V4MinSamples"].ToString());
                // The minimum sample count accepts 0..99999. A stored value outside that range
                // throws.
                the_udv4MinSamples.ValueChanged += SettingChanged_Handler;

                CheckBox the_cbV4TimeInsteadOfProcent = new CheckBox();
                the_cbV4TimeInsteadOfProcent.Name = "cbtimeInsteadOfProcent";
                // The Tag tells timeInsteadOfProcent_CheckedChanged which variant's setting ("4"
                // or "41") to update. The STR page has no such checkbox.
                the_cbV4TimeInsteadOfProcent.Tag = "4";
                the_cbV4TimeInsteadOfProcent.Text = "Use time instead of percentage for average calculation";
                the_cbV4TimeInsteadOfProcent.Location = new Point(the_parentLeft
                    , the_lblv4MinSamples.Location.Y + the_lblv4MinSamples.Height + 5);
                the_cbV4TimeInsteadOfProcent.CheckedChanged += timeInsteadOfProcent_CheckedChanged;

                Label the_lblSessSamples = new Label();
                // This label has a Name, unlike most labels on the page. The v4.1 page uses the
                // same Name, and the Storage page gives its label none.
                the_lblSessSamples.Name = "lblSessionSamplesLowest";
                the_lblSessSamples.Text = "Aditional Samples % of SessionNr:";
                the_lblSessSamples.AutoSize = true;
                the_lblSessSamples.Location = new Point(the_parentLeft, the_cbV4TimeInsteadOfProcent.Location.Y + the_cbV4TimeInsteadOfProcent.Height + 5);
                NumericUpDown the_udSessSamples = new NumericUpDown();
                the_udSessSamples.Name = "V4ProcentigeSamples";
                the_udSessSamples.Location = new Point(LeftPosition - the_parentLeft, the_lblSessSamples.Location.Y - 4);
                the_udSessSamples.Minimum = 0;
                the_udSessSamples.Maximum = 99999;
                the_udSessSamples.Width = 50;
                the_udSessSamples.Value = int.Parse(Settings["V4ProcentigeSamples"].ToString());
                // Of the fields in this box, only the additional-samples percentage is locked on
                // other editions.
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udSessSamples.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udSessSamples.Enabled = false;
                }

                Label the_lblMultiPercentage = new Label();
                the_lblMultiPercentage.Text = "Multiplier percentage:";
                the_lblMultiPercentage.AutoSize = true;
                the_lblMultiPercentage.Location = new Point(the_parentLeft, the_lblSessSamples.Location.Y + the_lblSessSamples.Height + 5);
                NumericUpDown the_udMultiPercentage = new NumericUpDown();
                the_udMultiPercentage.Name = "V4Multiplayer";
                the_udMultiPercentage.Location = new Point(LeftPosition - the_parentLeft, the_lblMultiPercentage.Location.Y - 4);
                the_udMultiPercentage.Minimum = 100;
                the_udMultiPercentage.Maximum = 99999;
                the_udMultiPercentage.Width = 50;
                // Unlike the other v4 fields, this one is cast straight to int. The stored value
                // must be a boxed int, and a string such as "150" throws InvalidCastException even
                // though int.Parse would accept it.
                the_udMultiPercentage.Value = (int)Settings["V4Multiplayer"];
                the_udMultiPercentage.ValueChanged += SettingChanged_Handler;

                the_boxJALDANIXMax.Controls.Add(the_lblv4Tolerance);
                the_boxJALDANIXMax.Controls.Add(the_udv4Tolerance);
                the_boxJALDANIXMax.Controls.Add(the_lblv4MinSamples);
                the_boxJALDANIXMax.Controls.Add(the_udv4MinSamples);
                the_boxJALDANIXMax.Controls.Add(the_cbV4TimeInsteadOfProcent);
                the_boxJALDANIXMax.Controls.Add(the_lblSessSamples);
                the_boxJALDANIXMax.Controls.Add(the_udSessSamples);
                the_boxJALDANIXMax.Controls.Add(the_lblMultiPercentage);
                the_boxJALDANIXMax.Controls.Add(the_udMultiPercentage);

                // Data Correction Group box
                GroupBox the_boxDataCorrection = new GroupBox();
                the_boxDataCorrection.Name = "gbDataCorrection";
                the_boxDataCorrection.Text = "VSImax v4 Data Correction";
                // The data-correction box is stacked 5 px under the calculation box. Its top is
                // the calculation box's Y + 160 + 5.
                the_boxDataCorrection.Location = new Point(LeftPosition, the_boxJALDANIXMax.Location.Y + the_boxJALDANIXMax.Height + 5);
                the_boxDataCorrection.Width = 390;
                the_boxDataCorrection.Height = 240;
                Label the_lblRemoveTop = new Label();
                the_lblRemoveTop.Text = "Remove top values:";
                the_lblRemoveTop.AutoSize = true;
                the_lblRemoveTop.Location = new Point(the_parentLeft, TopPosition);
                NumericUpDown the_udRemoveTop = new NumericUpDown();
                // The data-correction controls share their Names with the other pages but read
                // V4-prefixed keys. Anything that saves by control Name must know which page is
                // current.
                the_udRemoveTop.Name = "nrDCRemoveTop";
                the_udRemoveTop.Location = new Point(the_lblRemoveTop.Location.X + the_lblRemoveTop.Width + 80, the_lblRemoveTop.Location.Y - 4);
                the_udRemoveTop.Minimum = 0;
                the_udRemoveTop.Maximum = 100;
                the_udRemoveTop.Width = 50;
                // The v4 data-correction values read V4-prefixed keys from DataCorrection. A null
                // value converts to 0.
                the_udRemoveTop.Value = Convert.ToInt32(DataCorrection["V4RemoveTopPercentage"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemoveTop.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemoveTop.Enabled = false;
                }
                Label the_lblRemoveTopPercentage = new Label();
                the_lblRemoveTopPercentage.Text = "%";
                the_lblRemoveTopPercentage.AutoSize = true;
                the_lblRemoveTopPercentage.Location = new Point(the_udRemoveTop.Location.X + the_udRemoveTop.Width, the_lblRemoveTop.Location.Y);

                Label the_lblRemoveBottom = new Label();
                the_lblRemoveBottom.Text = "Remove bottom values:";
                the_lblRemoveBottom.AutoSize = true;
                the_lblRemoveBottom.Location = new Point(the_parentLeft, the_lblRemoveTop.Location.Y + the_lblRemoveTop.Height + 5);
                NumericUpDown the_udRemoveBottom = new NumericUpDown();
                the_udRemoveBottom.Name = "nrDCRemoveBottom";
                the_udRemoveBottom.Location = new Point(the_udRemoveTop.Location.X, the_lblRemoveBottom.Location.Y - 4);
                the_udRemoveBottom.Minimum = 0;
                the_udRemoveBottom.Maximum = 100;
                the_udRemoveBottom.Width = 50;
                the_udRemoveBottom.Value = Convert.ToInt32(DataCorrection["V4RemoveBottomPercentage"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemoveBottom.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemoveBottom.Enabled = false;
                }
                Label the_lblRemoveBottomPercentage = new Label();
                the_lblRemoveBottomPercentage.Text = "%";
                the_lblRemoveBottomPercentage.AutoSize = true;
                the_lblRemoveBottomPercentage.Location = new Point(the_udRemoveBottom.Location.X + the_udRemoveBottom.Width, the_lblRemoveBottom.Location.Y);

                Label the_lblRemMinTB = new Label();
                the_lblRemMinTB.Text = "Remove minimum top values:";
                the_lblRemMinTB.AutoSize = true;
                the_lblRemMinTB.Location = new Point(the_parentLeft, the_lblRemoveBottom.Location.Y + the_lblRemoveBottom.Height + 15);
                NumericUpDown the_udRemMinTop = new NumericUpDown();
                the_udRemMinTop.Name = "nrDCRemoveMinTop";
                the_udRemMinTop.Location = new Point(the_udRemoveTop.Location.X, the_lblRemMinTB.Location.Y - 4);
                the_udRemMinTop.Minimum = 0;
                the_udRemMinTop.Maximum = 1000000;
                the_udRemMinTop.Width = 50;
                the_udRemMinTop.Value = Convert.ToInt32(DataCorrection["V4RemoveMinimumTopValues"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemMinTop.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemMinTop.Enabled = false;
                }
                Label the_lblRemMinBB = new Label();
                the_lblRemMinBB.Text = "Remove minimum bottom values:";
                the_lblRemMinBB.AutoSize = true;
                the_lblRemMinBB.Location = new Point(the_parentLeft, the_lblRemMinTB.Location.Y + the_lblRemMinTB.Height + 5);
                NumericUpDown the_udRemMinBottom = new NumericUpDown();
                the_udRemMinBottom.Name = "nrDCRemoveMinBottom";
                the_udRemMinBottom.Location = new Point(the_udRemoveTop.Location.X, the_lblRemMinBB.Location.Y - 4);
                the_udRemMinBottom.Minimum = 0;
                the_udRemMinBottom.Maximum = 1000000;
                the_udRemMinBottom.Width = 50;
                the_udRemMinBottom.Value = Convert.ToInt32(DataCorrection["V4RemoveMinimumBottomValues"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemMinBottom.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemMinBottom.Enabled = false;
                }

                Label the_lblV4MinSampletoFilter = new Label();
                the_lblV4MinSampletoFilter.Text = "Minimum samples before filtering:";
                the_lblV4MinSampletoFilter.AutoSize = true;
                // This row is placed from the bottom of the minimum-bottom up-down, not from its
                // label.
                the_lblV4MinSampletoFilter.Location = new Point(the_parentLeft, the_udRemMinBottom.Location.Y + the_udRemMinBottom.Height + 5);
                NumericUpDown the_udV4MinSampletoFilter = new NumericUpDown();
                the_udV4MinSampletoFilter.Name = "nrDCMinimumSamplesBeforeFiltering";
                the_udV4MinSampletoFilter.Location = new Point(the_udRemoveTop.Location.X, the_lblV4MinSampletoFilter.Location.Y - 4);
                the_udV4MinSampletoFilter.Minimum = 0;
                the_udV4MinSampletoFilter.Maximum = 1000000;
                the_udV4MinSampletoFilter.Width = 50;
                // Minimum samples before filtering accepts 0..1000000. A null value shows as 0.
                the_udV4MinSampletoFilter.Value = Convert.ToInt32(DataCorrection["V4MinimumSamplesBeforeFiltering"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udV4MinSampletoFilter.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udV4MinSampletoFilter.Enabled = false;
                }

                Label the_lblSpikeThreshold = new Label();
                the_lblSpikeThreshold.Text = "Ignore spikes of threshold:";
                the_lblSpikeThreshold.AutoSize = true;
                the_lblSpikeThreshold.Location = new Point(the_parentLeft, the_udV4MinSampletoFilter.Location.Y + the_udV4MinSampletoFilter.Height + 5 + 10);
                NumericUpDown the_udSpikeThreshold = new NumericUpDown();
                the_udSpikeThreshold.Name = "nrDCRemoveSpikeThreshold";
                the_udSpikeThreshold.Location = new Point(the_udRemoveTop.Location.X, the_lblSpikeThreshold.Location.Y - 4);
                the_udSpikeThreshold.Minimum = 500;
                the_udSpikeThreshold.Maximum = 100000;
                the_udSpikeThreshold.Width = 50;
                // A null V4SpikeThreshold converts to 0 and throws against the 500 minimum.
                the_udSpikeThreshold.Value = Convert.ToInt32(DataCorrection["V4SpikeThreshold"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udSpikeThreshold.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udSpikeThreshold.Enabled = false;
                }
                Label the_lblSpikePercentage = new Label();
                the_lblSpikePercentage.Text = "%";
                the_lblSpikePercentage.AutoSize = true;
                the_lblSpikePercentage.Location = new Point(the_udSpikeThreshold.Location.X + the_udSpikeThreshold.Width, the_udSpikeThreshold.Location.Y + 4);

                the_boxDataCorrection.Controls.Add(the_lblRemoveTop);
                the_boxDataCorrection.Controls.Add(the_udRemoveTop);
                the_boxDataCorrection.Controls.Add(the_lblRemoveTopPercentage);
                the_boxDataCorrection.Controls.Add(the_lblRemoveBottom);
                the_boxDataCorrection.Controls.Add(the_udRemoveBottom);
                the_boxDataCorrection.Controls.Add(the_lblRemoveBottomPercentage);
                the_boxDataCorrection.Controls.Add(the_lblRemMinTB);
                the_boxDataCorrection.Controls.Add(the_udRemMinTop);
                the_boxDataCorrection.Controls.Add(the_lblRemMinBB);
                the_boxDataCorrection.Controls.Add(the_udRemMinBottom);
                the_boxDataCorrection.Controls.Add(the_lblV4MinSampletoFilter);
                the_boxDataCorrection.Controls.Add(the_udV4MinSampletoFilter);
                the_boxDataCorrection.Controls.Add(the_lblSpikeThreshold);
                the_boxDataCorrection.Controls.Add(the_udSpikeThreshold);
                the_boxDataCorrection.Controls.Add(the_lblSpikePercentage);

                Form.ActiveForm.Controls.Add(the_cbSkipBasephase);
                Form.ActiveForm.Controls.Add(lblVSImaxExceed);
                Form.ActiveForm.Controls.Add(nrBaseLineSessions);
                Form.ActiveForm.Controls.Add(lblVSImaxSamplesTop);
                Form.ActiveForm.Controls.Add(lblVSImaxSamplesBottom);
                Form.ActiveForm.Controls.Add(nrBaselineSamplesperSessionBottom);
                Form.ActiveForm.Controls.Add(nrBaselineSamplesperSessionTop);
                Form.ActiveForm.Controls.Add(lblLowestSamplesEntireTest);
                Form.ActiveForm.Controls.Add(nrBaseLineSessionsEntireTest);
                Form.ActiveForm.Controls.Add(lblVSImaxSamplesBottomEntireTest);
                Form.ActiveForm.Controls.Add(nrBaselineSamplesperSessionBottomEntireTest);
                Form.ActiveForm.Controls.Add(the_boxJALDANIXMax);
                Form.ActiveForm.Controls.Add(the_boxDataCorrection);
                // Checked is set only after every control is on the form, so the CheckedChanged
                // handler already attached can find the related controls and update them.
                the_cbV4TimeInsteadOfProcent.Checked = (int.Parse(Settings["V4TimeCalculation"].ToString()) == 1);
            }
            // Same layout as the newsettings page, with every Settings and DataCorrection key
            // prefixed V41 instead of V4.
            if (the_Page == "settings41")
            {
                CheckBox the_cbSkipBasephase = new CheckBox();
                the_cbSkipBasephase.Text = "Skip basephase for calculation";
                the_cbSkipBasephase.Name = "V41SkipBasephase";
                the_cbSkipBasephase.AutoSize = true;
                the_cbSkipBasephase.Location = new Point(LeftPosition, TopPosition);
                // A null V41SkipBasephase throws at ToString. Text that is not a whole number
                // throws in int.Parse.
                the_cbSkipBasephase.Checked = (int.Parse(Settings["V41SkipBasephase"].ToString()) == 1);
                the_cbSkipBasephase.CheckedChanged += cbSkipBasephase_CheckChanged;
                //for not Enterprise
                the_cbSkipBasephase.Enabled = (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise);

                // V41 for not skipping the Basephase
                lblVSImaxExceed = new Label();
                lblVSImaxExceed.Text = "Take the first samples:";
                lblVSImaxExceed.AutoSize = true;
                lblVSImaxExceed.Location = new Point(LeftPosition, the_cbSkipBasephase.Location.Y + the_cbSkipBasephase.Height + 5);
                lblVSImaxExceed.Visible = !the_cbSkipBasephase.Checked;

                nrBaseLineSessions = new NumericUpDown();
                nrBaseLineSessions.Name = "V41BaseLineSessions";
                nrBaseLineSessions.Location = new Point(lblVSImaxExceed.Location.X + lblVSImaxExceed.Width + 90, lblVSImaxExceed.Location.Y - 4);
                nrBaseLineSessions.Minimum = 1;
                nrBaseLineSessions.Maximum = 1000000;
                nrBaseLineSessions.Width = 75;
                // The V41 base-phase values follow the same 1..1000000 range as the v4 ones.
                nrBaseLineSessions.Value = int.Parse(Settings["V41BaseLineSessions"].ToString());
                nrBaseLineSessions.ValueChanged += SettingChanged_Handler;
                nrBaseLineSessions.Visible = !the_cbSkipBasephase.Checked;

                lblVSImaxSamplesTop = new Label();
                lblVSImaxSamplesTop.Text = "Remove top samples:";
                lblVSImaxSamplesTop.AutoSize = true;
                lblVSImaxSamplesTop.Location = new Point(LeftPosition, lblVSImaxExceed.Location.Y + lblVSImaxExceed.Height + 5);
                lblVSImaxSamplesTop.Visible = !the_cbSkipBasephase.Checked;

                nrBaselineSamplesperSessionTop = new NumericUpDown();
                nrBaselineSamplesperSessionTop.Name = "V41RemoveTopBaseLineValues";
                nrBaselineSamplesperSessionTop.Location = new Point(nrBaseLineSessions.Location.X, lblVSImaxSamplesTop.Location.Y - 4);
                nrBaselineSamplesperSessionTop.Minimum = 1;
                nrBaselineSamplesperSessionTop.Maximum = 1000000;
                nrBaselineSamplesperSessionTop.Width = 75;
                nrBaselineSamplesperSessionTop.Value = int.Parse(Settings["V41RemoveTopBaseLineValues"].ToString());
                nrBaselineSamplesperSessionTop.ValueChanged += SettingChanged_Handler;
                nrBaselineSamplesperSessionTop.Visible = !the_cbSkipBasephase.Checked;

                lblVSImaxSamplesBottom = new Label();
                lblVSImaxSamplesBottom.Text = "Remove Bottom samples:";
                lblVSImaxSamplesBottom.AutoSize = true;
                lblVSImaxSamplesBottom.Location = new Point(LeftPosition, nrBaselineSamplesperSessionTop.Location.Y + nrBaselineSamplesperSessionTop.Height + 5);
                lblVSImaxSamplesBottom.Visible = !the_cbSkipBasephase.Checked;

                nrBaselineSamplesperSessionBottom = new NumericUpDown();
                nrBaselineSamplesperSessionBottom.Name = "V41RemoveBottomBaseLineValues";
                nrBaselineSamplesperSessionBottom.Location = new Point(nrBaseLineSessions.Location.X, lblVSImaxSamplesBottom.Location.Y - 4);
                nrBaselineSamplesperSessionBottom.Minimum = 1;
                nrBaselineSamplesperSessionBottom.Maximum = 1000000;
                nrBaselineSamplesperSessionBottom.Width = 75;
                nrBaselineSamplesperSessionBottom.Value = int.Parse(Settings["V41RemoveBottomBaseLineValues"].ToString());
                nrBaselineSamplesperSessionBottom.ValueChanged += SettingChanged_Handler;
                nrBaselineSamplesperSessionBottom.Visible = !the_cbSkipBasephase.Checked;

                // V41 for skipping the Basephase
                lblLowestSamplesEntireTest = new Label();
                lblLowestSamplesEntireTest.Text = "Take the lowest sampels of entire test:";
                lblLowestSamplesEntireTest.AutoSize = true;
                lblLowestSamplesEntireTest.Location = new Point(LeftPosition, the_cbSkipBasephase.Location.Y + the_cbSkipBasephase.Height + 5);
                lblLowestSamplesEntireTest.Visible = the_cbSkipBasephase.Checked;

                nrBaseLineSessionsEntireTest = new NumericUpDown();
                nrBaseLineSessionsEntireTest.Name = "V41BaseLineSessionsEntireTest";
                nrBaseLineSessionsEntireTest.Location = new Point(lblVSImaxExceed.Location.X + lblVSImaxExceed.Width + 90, lblVSImaxExceed.Location.Y - 4);
                nrBaseLineSessionsEntireTest.Minimum = 1;
                nrBaseLineSessionsEntireTest.Maximum = 1000000;
                nrBaseLineSessionsEntireTest.Width = 75;
                nrBaseLineSessionsEntireTest.Value = int.Parse(Settings["V41BaseLineSessionsEntireTest"].ToString());
                nrBaseLineSessionsEntireTest.ValueChanged += SettingChanged_Handler;
                nrBaseLineSessionsEntireTest.Visible = the_cbSkipBasephase.Checked;

                lblVSImaxSamplesBottomEntireTest = new Label();
                lblVSImaxSamplesBottomEntireTest.Text = "Remove bottom samples:";
                lblVSImaxSamplesBottomEntireTest.AutoSize = true;
                lblVSImaxSamplesBottomEntireTest.Location = new Point(LeftPosition, lblVSImaxExceed.Location.Y + lblVSImaxExceed.Height + 5);
                lblVSImaxSamplesBottomEntireTest.Visible = the_cbSkipBasephase.Checked;

                nrBaselineSamplesperSessionBottomEntireTest = new NumericUpDown();
                nrBaselineSamplesperSessionBottomEntireTest.Name = "V41RemoveBottomBaseLineValuesEntireTest";
                nrBaselineSamplesperSessionBottomEntireTest.Location = new Point(nrBaseLineSessions.Location.X, lblVSImaxSamplesTop.Location.Y - 4);
                nrBaselineSamplesperSessionBottomEntireTest.Minimum = 1;
                nrBaselineSamplesperSessionBottomEntireTest.Maximum = 1000000;
                nrBaselineSamplesperSessionBottomEntireTest.Width = 75;
                nrBaselineSamplesperSessionBottomEntireTest.Value = int.Parse(Settings["V41RemoveBottomBaseLineValuesEntireTest"].ToString());
                nrBaselineSamplesperSessionBottomEntireTest.ValueChanged += SettingChanged_Handler;
                nrBaselineSamplesperSessionBottomEntireTest.Visible = the_cbSkipBasephase.Checked;

                // Calculation Group box
                GroupBox the_boxJALDANIXMax = new GroupBox();
                the_boxJALDANIXMax.Name = "gbDynamicJALDANIXMax";
                the_boxJALDANIXMax.Text = "VSImax v4.1 calculation";
                the_boxJALDANIXMax.Location = new Point(LeftPosition, nrBaselineSamplesperSessionBottom.Location.Y + nrBaselineSamplesperSessionBottom.Height + 5);
                the_boxJALDANIXMax.Width = 390;
                the_boxJALDANIXMax.Height = 160;

                Label the_lblv41Tolerance = new Label();
                the_lblv41Tolerance.Text = "Tolerance:";
                the_lblv41Tolerance.AutoSize = true;
                the_lblv41Tolerance.Location = new Point(the_parentLeft, TopPosition);
                NumericUpDown the_udv41Tolerance = new NumericUpDown();
                the_udv41Tolerance.Name = "V41Tolerance";
                the_udv41Tolerance.Location = new Point(LeftPosition - the_parentLeft, the_lblv41Tolerance.Location.Y - 4);
                the_udv41Tolerance.Minimum = 0;
                the_udv41Tolerance.Maximum = 1000000;
                the_udv41Tolerance.Width = 75;
                // V41Tolerance accepts 0..1000000 and is editable in every edition.
                the_udv41Tolerance.Value = int.Parse(Settings["V41Tolerance"].ToString());
                the_udv41Tolerance.ValueChanged += SettingChanged_Handler;

                Label the_lblv41MinSamples = new Label();
                the_lblv41MinSamples.Text = "Min number of samples:";
                the_lblv41MinSamples.AutoSize = true;
                the_lblv41MinSamples.Location = new Point(the_parentLeft, the_lblv41Tolerance.Location.Y + the_lblv41Tolerance.Height + 5);
                NumericUpDown the_udv41MinSamples = new NumericUpDown();
                the_udv41MinSamples.Name = "V41MinSamples";
                the_udv41MinSamples.Location = new Point(LeftPosition - the_parentLeft, the_lblv41MinSamples.Location.Y - 4);
                the_udv41MinSamples.Minimum = 0;
                the_udv41MinSamples.Maximum = 99999;
                the_udv41MinSamples.Width = 50;
                the_udv41MinSamples.Value = int.Parse(Settings["V41MinSamples"].ToString());
                the_udv41MinSamples.ValueChanged += SettingChanged_Handler;

                CheckBox the_cbV41TimeInsteadOfProcent = new CheckBox();
                the_cbV41TimeInsteadOfProcent.Name = "cbtimeInsteadOfProcent";
                the_cbV41TimeInsteadOfProcent.Tag = "41";
                the_cbV41TimeInsteadOfProcent.Text = "Use time instead of percentage for average calculation";
                the_cbV41TimeInsteadOfProcent.Location = new Point(the_parentLeft,
                    the_lblv41MinSamples.Location.Y + the_lblv41MinSamples.Height + 5);
                the_cbV41TimeInsteadOfProcent.CheckedChanged += timeInsteadOfProcent_CheckedChanged;

                Label the_lblSessSamples = new Label();
                the_lblSessSamples.Name = "lblSessionSamplesLowest";
                the_lblSessSamples.Text = "Aditional Samples % of SessionNr:";
                the_lblSessSamples.AutoSize = true;
                the_lblSessSamples.Location = new Point(the_parentLeft, the_cbV41TimeInsteadOfProcent.Location.Y + the_cbV41TimeInsteadOfProcent.Height + 5);
                NumericUpDown the_udSessSamples = new NumericUpDown();
                the_udSessSamples.Name = "V41ProcentigeSamples";
                the_udSessSamples.Location = new Point(LeftPosition - the_parentLeft, the_lblSessSamples.Location.Y - 4);
                the_udSessSamples.Minimum = 0;
                the_udSessSamples.Maximum = 99999;
                the_udSessSamples.Width = 50;
                the_udSessSamples.Value = int.Parse(Settings["V41ProcentigeSamples"].ToString());
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udSessSamples.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udSessSamples.Enabled = false;
                }

                Label the_lblMultiPercentage = new Label();
                the_lblMultiPercentage.Text = "Multiplier percentage:";
                the_lblMultiPercentage.AutoSize = true;
                the_lblMultiPercentage.Location = new Point(the_parentLeft, the_lblSessSamples.Location.Y + the_lblSessSamples.Height + 5);
                NumericUpDown the_udMultiPercentage = new NumericUpDown();
                the_udMultiPercentage.Name = "V41Multiplayer";
                the_udMultiPercentage.Location = new Point(LeftPosition - the_parentLeft, the_lblMultiPercentage.Location.Y - 4);
                the_udMultiPercentage.Minimum = 100;
                the_udMultiPercentage.Maximum = 99999;
                the_udMultiPercentage.Width = 50;
                // Same direct int cast as on the v4 page, so V41Multiplayer must be stored as a
                // boxed int, not as text.
                the_udMultiPercentage.Value = (int)Settings["V41Multiplayer"];
                the_udMultiPercentage.ValueChanged += SettingChanged_Handler;

                the_boxJALDANIXMax.Controls.Add(the_lblv41Tolerance);
                the_boxJALDANIXMax.Controls.Add(the_udv41Tolerance);
                the_boxJALDANIXMax.Controls.Add(the_lblv41MinSamples);
                the_boxJALDANIXMax.Controls.Add(the_udv41MinSamples);
                the_boxJALDANIXMax.Controls.Add(the_cbV41TimeInsteadOfProcent);
                the_boxJALDANIXMax.Controls.Add(the_lblSessSamples);
                the_boxJALDANIXMax.Controls.Add(the_udSessSamples);
                the_boxJALDANIXMax.Controls.Add(the_lblMultiPercentage);
                the_boxJALDANIXMax.Controls.Add(the_udMultiPercentage);

                // Data Correction Group box
                GroupBox the_boxDataCorrection = new GroupBox();
                the_boxDataCorrection.Name = "gbDataCorrection";
                the_boxDataCorrection.Text = "VSImax v4.1 Data Correction";
                the_boxDataCorrection.Location = new Point(LeftPosition, the_boxJALDANIXMax.Location.Y + the_boxJALDANIXMax.Height + 5);
                the_boxDataCorrection.Width = 390;
                the_boxDataCorrection.Height = 240;
                Label the_lblRemoveTop = new Label();
                the_lblRemoveTop.Text = "Remove top values:";
                the_lblRemoveTop.AutoSize = true;
                the_lblRemoveTop.Location = new Point(the_parentLeft, TopPosition);
                NumericUpDown the_udRemoveTop = new NumericUpDown();
                the_udRemoveTop.Name = "nrDCRemoveTop";
                the_udRemoveTop.Location = new Point(the_lblRemoveTop.Location.X + the_lblRemoveTop.Width + 80, the_lblRemoveTop.Location.Y - 4);
                the_udRemoveTop.Minimum = 0;
                the_udRemoveTop.Maximum = 100;
                the_udRemoveTop.Width = 50;
                // The v4.1 data-correction values come from V41-prefixed DataCorrection keys, but
                // the controls keep the shared nrDC names.
                the_udRemoveTop.Value = Convert.ToInt32(DataCorrection["V41RemoveTopPercentage"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemoveTop.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemoveTop.Enabled = false;
                }
                Label the_lblRemoveTopPercentage = new Label();
                the_lblRemoveTopPercentage.Text = "%";
                the_lblRemoveTopPercentage.AutoSize = true;
                the_lblRemoveTopPercentage.Location = new Point(the_udRemoveTop.Location.X + the_udRemoveTop.Width, the_lblRemoveTop.Location.Y);

                Label the_lblRemoveBottom = new Label();
                the_lblRemoveBottom.Text = "Remove bottom values:";
                the_lblRemoveBottom.AutoSize = true;
                the_lblRemoveBottom.Location = new Point(the_parentLeft, the_lblRemoveTop.Location.Y + the_lblRemoveTop.Height + 5);
                NumericUpDown the_udRemoveBottom = new NumericUpDown();
                the_udRemoveBottom.Name = "nrDCRemoveBottom";
                the_udRemoveBottom.Location = new Point(the_udRemoveTop.Location.X, the_lblRemoveBottom.Location.Y - 4);
                the_udRemoveBottom.Minimum = 0;
                the_udRemoveBottom.Maximum = 100;
                the_udRemoveBottom.Width = 50;
                the_udRemoveBottom.Value = Convert.ToInt32(DataCorrection["V41RemoveBottomPercentage"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemoveBottom.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemoveBottom.Enabled = false;
                }
                Label the_lblRemoveBottomPercentage = new Label();
                the_lblRemoveBottomPercentage.Text = "%";
                the_lblRemoveBottomPercentage.AutoSize = true;
                the_lblRemoveBottomPercentage.Location = new Point(the_udRemoveBottom.Location.X + the_udRemoveBottom.Width, the_lblRemoveBottom.Location.Y);

                Label the_lblRemMinTB = new Label();
                the_lblRemMinTB.Text = "Remove minimum top values:";
                the_lblRemMinTB.AutoSize = true;
                the_lblRemMinTB.Location = new Point(the_parentLeft, the_lblRemoveBottom.Location.Y + the_lblRemoveBottom.Height + 15);
                NumericUpDown the_udRemMinTop = new NumericUpDown();
                the_udRemMinTop.Name = "nrDCRemoveMinTop";
                the_udRemMinTop.Location = new Point(the_udRemoveTop.Location.X, the_lblRemMinTB.Location.Y - 4);
                the_udRemMinTop.Minimum = 0;
                the_udRemMinTop.Maximum = 1000000;
                the_udRemMinTop.Width = 50;
                the_udRemMinTop.Value = Convert.ToInt32(DataCorrection["V41RemoveMinimumTopValues"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemMinTop.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemMinTop.Enabled = false;
                }
                Label the_lblRemMinBB = new Label();
                the_lblRemMinBB.Text = "Remove minimum bottom values:";
                the_lblRemMinBB.AutoSize = true;
                the_lblRemMinBB.Location = new Point(the_parentLeft, the_lblRemMinTB.Location.Y + the_lblRemMinTB.Height + 5);
                NumericUpDown the_udRemMinBottom = new NumericUpDown();
                the_udRemMinBottom.Name = "nrDCRemoveMinBottom";
                the_udRemMinBottom.Location = new Point(the_udRemoveTop.Location.X, the_lblRemMinBB.Location.Y - 4);
                the_udRemMinBottom.Minimum = 0;
                the_udRemMinBottom.Maximum = 1000000;
                the_udRemMinBottom.Width = 50;
                the_udRemMinBottom.Value = Convert.ToInt32(DataCorrection["V41RemoveMinimumBottomValues"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemMinBottom.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemMinBottom.Enabled = false;
                }

                Label the_lblV41MinSampletoFilter = new Label();
                the_lblV41MinSampletoFilter.Text = "Minimum samples before filtering:";
                the_lblV41MinSampletoFilter.AutoSize = true;
                the_lblV41MinSampletoFilter.Location = new Point(the_parentLeft, the_udRemMinBottom.Location.Y + the_udRemMinBottom.Height + 5);
                NumericUpDown the_udV41MinSampletoFilter = new NumericUpDown();
                the_udV41MinSampletoFilter.Name = "nrDCMinimumSamplesBeforeFiltering";
                the_udV41MinSampletoFilter.Location = new Point(the_udRemoveTop.Location.X, the_lblV41MinSampletoFilter.Location.Y - 4);
                the_udV41MinSampletoFilter.Minimum = 0;
                the_udV41MinSampletoFilter.Maximum = 1000000;
                the_udV41MinSampletoFilter.Width = 50;
                the_udV41MinSampletoFilter.Value = Convert.ToInt32(DataCorrection["V41MinimumSamplesBeforeFiltering"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udV41MinSampletoFilter.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udV41MinSampletoFilter.Enabled = false;
                }

                Label the_lblSpikeThreshold = new Label();
                the_lblSpikeThreshold.Text = "Ignore spikes of threshold:";
                the_lblSpikeThreshold.AutoSize = true;
                the_lblSpikeThreshold.Location = new Point(the_parentLeft, the_udV41MinSampletoFilter.Location.Y + the_udV41MinSampletoFilter.Height + 5 + 10);
                NumericUpDown the_udSpikeThreshold = new NumericUpDown();
                the_udSpikeThreshold.Name = "nrDCRemoveSpikeThreshold";
                the_udSpikeThreshold.Location = new Point(the_udRemoveTop.Location.X, the_lblSpikeThreshold.Location.Y - 4);
                the_udSpikeThreshold.Minimum = 500;
                the_udSpikeThreshold.Maximum = 100000;
                the_udSpikeThreshold.Width = 50;
                // A null V41SpikeThreshold converts to 0 and throws against the 500 minimum.
                the_udSpikeThreshold.Value = Convert.ToInt32(DataCorrection["V41SpikeThreshold"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udSpikeThreshold.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udSpikeThreshold.Enabled = false;
                }
                Label the_lblSpikePercentage = new Label();
                the_lblSpikePercentage.Text = "%";
                the_lblSpikePercentage.AutoSize = true;
                the_lblSpikePercentage.Location = new Point(the_udSpikeThreshold.Location.X + the_udSpikeThreshold.Width, the_udSpikeThreshold.Location.Y + 4);

                the_boxDataCorrection.Controls.Add(the_lblRemoveTop);
                the_boxDataCorrection.Controls.Add(the_udRemoveTop);
                the_boxDataCorrection.Controls.Add(the_lblRemoveTopPercentage);
                the_boxDataCorrection.Controls.Add(the_lblRemoveBottom);
                the_boxDataCorrection.Controls.Add(the_udRemoveBottom);
                the_boxDataCorrection.Controls.Add(the_lblRemoveBottomPercentage);
                the_boxDataCorrection.Controls.Add(the_lblRemMinTB);
                the_boxDataCorrection.Controls.Add(the_udRemMinTop);
                the_boxDataCorrection.Controls.Add(the_lblRemMinBB);
                the_boxDataCorrection.Controls.Add(the_udRemMinBottom);
                the_boxDataCorrection.Controls.Add(the_lblV41MinSampletoFilter);
                the_boxDataCorrection.Controls.Add(the_udV41MinSampletoFilter);
                the_boxDataCorrection.Controls.Add(the_lblSpikeThreshold);
                the_boxDataCorrection.Controls.Add(the_udSpikeThreshold);
                the_boxDataCorrection.Controls.Add(the_lblSpikePercentage);

                Form.ActiveForm.Controls.Add(the_cbSkipBasephase);
                Form.ActiveForm.Controls.Add(lblVSImaxExceed);
                Form.ActiveForm.Controls.Add(nrBaseLineSessions);
                Form.ActiveForm.Controls.Add(lblVSImaxSamplesTop);
                Form.ActiveForm.Controls.Add(lblVSImaxSamplesBottom);
                Form.ActiveForm.Controls.Add(nrBaselineSamplesperSessionBottom);
                Form.ActiveForm.Controls.Add(nrBaselineSamplesperSessionTop);
                Form.ActiveForm.Controls.Add(lblLowestSamplesEntireTest);
                Form.ActiveForm.Controls.Add(nrBaseLineSessionsEntireTest);
                Form.ActiveForm.Controls.Add(lblVSImaxSamplesBottomEntireTest);
                Form.ActiveForm.Controls.Add(nrBaselineSamplesperSessionBottomEntireTest);
                Form.ActiveForm.Controls.Add(the_boxJALDANIXMax);
                Form.ActiveForm.Controls.Add(the_boxDataCorrection);
                // Set last for the same reason as on the v4 page. The handler tells this page
                // apart by the Tag "41".
                the_cbV41TimeInsteadOfProcent.Checked = (int.Parse(Settings["V41TimeCalculation"].ToString()) == 1);
            }
            // Same layout as the newsettings page with VSTR-prefixed keys. There is no
            // time-instead-of-percentage checkbox, so nothing is set after the controls are added.
            if (the_Page == "settingsSTR")
            {
                CheckBox the_cbSkipBasephase = new CheckBox();
                the_cbSkipBasephase.Text = "Skip basephase for calculation";
                the_cbSkipBasephase.Name = "VSTRSkipBasephase";
                the_cbSkipBasephase.AutoSize = true;
                the_cbSkipBasephase.Location = new Point(LeftPosition, TopPosition);
                // A null VSTRSkipBasephase throws at ToString, and a non-numeric one throws in
                // int.Parse.
                the_cbSkipBasephase.Checked = (int.Parse(Settings["VSTRSkipBasephase"].ToString()) == 1);
                the_cbSkipBasephase.CheckedChanged += cbSkipBasephase_CheckChanged;
                //for not Enterprise
                the_cbSkipBasephase.Enabled = (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise);

                // Storage for not skipping the Basephase
                lblVSImaxExceed = new Label();
                lblVSImaxExceed.Text = "Take the first samples:";
                lblVSImaxExceed.AutoSize = true;
                lblVSImaxExceed.Location = new Point(LeftPosition, the_cbSkipBasephase.Location.Y + the_cbSkipBasephase.Height + 5);
                lblVSImaxExceed.Visible = !the_cbSkipBasephase.Checked;

                nrBaseLineSessions = new NumericUpDown();
                nrBaseLineSessions.Name = "VSTRBaseLineSessions";
                nrBaseLineSessions.Location = new Point(lblVSImaxExceed.Location.X + lblVSImaxExceed.Width + 90, lblVSImaxExceed.Location.Y - 4);
                nrBaseLineSessions.Minimum = 1;
                nrBaseLineSessions.Maximum = 1000000;
                nrBaseLineSessions.Width = 75;
                nrBaseLineSessions.Value = int.Parse(Settings["VSTRBaseLineSessions"].ToString());
                nrBaseLineSessions.ValueChanged += SettingChanged_Handler;
                nrBaseLineSessions.Visible = !the_cbSkipBasephase.Checked;

                lblVSImaxSamplesTop = new Label();
                lblVSImaxSamplesTop.Text = "Remove top samples:";
                lblVSImaxSamplesTop.AutoSize = true;
                lblVSImaxSamplesTop.Location = new Point(LeftPosition, lblVSImaxExceed.Location.Y + lblVSImaxExceed.Height + 5);
                lblVSImaxSamplesTop.Visible = !the_cbSkipBasephase.Checked;

                nrBaselineSamplesperSessionTop = new NumericUpDown();
                nrBaselineSamplesperSessionTop.Name = "VSTRRemoveTopBaseLineValues";
                nrBaselineSamplesperSessionTop.Location = new Point(nrBaseLineSessions.Location.X, lblVSImaxSamplesTop.Location.Y - 4);
                nrBaselineSamplesperSessionTop.Minimum = 1;
                nrBaselineSamplesperSessionTop.Maximum = 1000000;
                nrBaselineSamplesperSessionTop.Width = 75;
                nrBaselineSamplesperSessionTop.Value = int.Parse(Settings["VSTRRemoveTopBaseLineValues"].ToString());
                nrBaselineSamplesperSessionTop.ValueChanged += SettingChanged_Handler;
                nrBaselineSamplesperSessionTop.Visible = !the_cbSkipBasephase.Checked;

                lblVSImaxSamplesBottom = new Label();
                lblVSImaxSamplesBottom.Text = "Remove Bottom samples:";
                lblVSImaxSamplesBottom.AutoSize = true;
                lblVSImaxSamplesBottom.Location = new Point(LeftPosition, nrBaselineSamplesperSessionTop.Location.Y + nrBaselineSamplesperSessionTop.Height + 5);
                lblVSImaxSamplesBottom.Visible = !the_cbSkipBasephase.Checked;

                nrBaselineSamplesperSessionBottom = new NumericUpDown();
                nrBaselineSamplesperSessionBottom.Name = "VSTRRemoveBottomBaseLineValues";
                nrBaselineSamplesperSessionBottom.Location = new Point(nrBaseLineSessions.Location.X, lblVSImaxSamplesBottom.Location.Y - 4);
                nrBaselineSamplesperSessionBottom.Minimum = 1;
                nrBaselineSamplesperSessionBottom.Maximum = 1000000;
                nrBaselineSamplesperSessionBottom.Width = 75;
                nrBaselineSamplesperSessionBottom.Value = int.Parse(Settings["VSTRRemoveBottomBaseLineValues"].ToString());
                nrBaselineSamplesperSessionBottom.ValueChanged += SettingChanged_Handler;
                nrBaselineSamplesperSessionBottom.Visible = !the_cbSkipBasephase.Checked;

                // Storage for skipping the Basephase
                lblLowestSamplesEntireTest = new Label();
                lblLowestSamplesEntireTest.Text = "Take the lowest sampels of entire test:";
                lblLowestSamplesEntireTest.AutoSize = true;
                lblLowestSamplesEntireTest.Location = new Point(LeftPosition, the_cbSkipBasephase.Location.Y + the_cbSkipBasephase.Height + 5);
                lblLowestSamplesEntireTest.Visible = the_cbSkipBasephase.Checked;

                nrBaseLineSessionsEntireTest = new NumericUpDown();
                nrBaseLineSessionsEntireTest.Name = "VSTRBaseLineSessionsEntireTest";
                nrBaseLineSessionsEntireTest.Location = new Point(lblVSImaxExceed.Location.X + lblVSImaxExceed.Width + 90, lblVSImaxExceed.Location.Y - 4);
                nrBaseLineSessionsEntireTest.Minimum = 1;
                nrBaseLineSessionsEntireTest.Maximum = 1000000;
                nrBaseLineSessionsEntireTest.Width = 75;
                nrBaseLineSessionsEntireTest.Value = int.Parse(Settings["VSTRBaseLineSessionsEntireTest"].ToString());
                nrBaseLineSessionsEntireTest.ValueChanged += SettingChanged_Handler;
                nrBaseLineSessionsEntireTest.Visible = the_cbSkipBasephase.Checked;

                lblVSImaxSamplesBottomEntireTest = new Label();
                lblVSImaxSamplesBottomEntireTest.Text = "Remove bottom samples:";
                lblVSImaxSamplesBottomEntireTest.AutoSize = true;
                lblVSImaxSamplesBottomEntireTest.Location = new Point(LeftPosition, lblVSImaxExceed.Location.Y + lblVSImaxExceed.Height + 5);
                lblVSImaxSamplesBottomEntireTest.Visible = the_cbSkipBasephase.Checked;

                nrBaselineSamplesperSessionBottomEntireTest = new NumericUpDown();
                nrBaselineSamplesperSessionBottomEntireTest.Name = "VSTRRemoveBottomBaseLineValuesEntireTest";
                nrBaselineSamplesperSessionBottomEntireTest.Location = new Point(nrBaseLineSessions.Location.X, lblVSImaxSamplesTop.Location.Y - 4);
                nrBaselineSamplesperSessionBottomEntireTest.Minimum = 1;
                nrBaselineSamplesperSessionBottomEntireTest.Maximum = 1000000;
                nrBaselineSamplesperSessionBottomEntireTest.Width = 75;
                nrBaselineSamplesperSessionBottomEntireTest.Value = int.Parse(Settings["VSTRRemoveBottomBaseLineValuesEntireTest"].ToString());
                nrBaselineSamplesperSessionBottomEntireTest.ValueChanged += SettingChanged_Handler;
                nrBaselineSamplesperSessionBottomEntireTest.Visible = the_cbSkipBasephase.Checked;

                // Calculation Group box
                GroupBox the_boxJALDANIXMax = new GroupBox();
                the_boxJALDANIXMax.Name = "gbDynamicJALDANIXMax";
                the_boxJALDANIXMax.Text = "VSImax Storage calculation";
                the_boxJALDANIXMax.Location = new Point(LeftPosition, nrBaselineSamplesperSessionBottom.Location.Y + nrBaselineSamplesperSessionBottom.Height + 5);
                the_boxJALDANIXMax.Width = 390;
                // This box is 20 px shorter than on the v4 pages because it has no
                // time-instead-of-percentage row.
                the_boxJALDANIXMax.Height = 140;

                Label the_lblvSTRTolerance = new Label();
                the_lblvSTRTolerance.Text = "Tolerance:";
                the_lblvSTRTolerance.AutoSize = true;
                the_lblvSTRTolerance.Location = new Point(the_parentLeft, TopPosition);
                NumericUpDown the_udvSTRTolerance = new NumericUpDown();
                the_udvSTRTolerance.Name = "VSTRTolerance";
                the_udvSTRTolerance.Location = new Point(LeftPosition - the_parentLeft, the_lblvSTRTolerance.Location.Y - 4);
                the_udvSTRTolerance.Minimum = 0;
                the_udvSTRTolerance.Maximum = 1000000;
                the_udvSTRTolerance.Width = 75;
                // VSTRTolerance accepts 0..1000000 and is editable in every edition.
                the_udvSTRTolerance.Value = int.Parse(Settings["VSTRTolerance"].ToString());
                the_udvSTRTolerance.ValueChanged += SettingChanged_Handler;

                Label the_lblvSTRMinSamples = new Label();
                the_lblvSTRMinSamples.Text = "Min number of samples:";
                the_lblvSTRMinSamples.AutoSize = true;
                the_lblvSTRMinSamples.Location = new Point(the_parentLeft, the_lblvSTRTolerance.Location.Y + the_lblvSTRTolerance.Height + 5);
                NumericUpDown the_udvSTRMinSamples = new NumericUpDown();
                the_udvSTRMinSamples.Name = "VSTRMinSamples";
                the_udvSTRMinSamples.Location = new Point(LeftPosition - the_parentLeft, the_lblvSTRMinSamples.Location.Y - 4);
                the_udvSTRMinSamples.Minimum = 0;
                the_udvSTRMinSamples.Maximum = 99999;
                the_udvSTRMinSamples.Width = 50;
                the_udvSTRMinSamples.Value = int.Parse(Settings["VSTRMinSamples"].ToString());
                the_udvSTRMinSamples.ValueChanged += SettingChanged_Handler;

                Label the_lblSessSamples = new Label();
                // The additional-samples row follows directly under the minimum-samples row,
                // because this page has no checkbox between them.
                the_lblSessSamples.Text = "Aditional Samples % of SessionNr:";
                the_lblSessSamples.AutoSize = true;
                the_lblSessSamples.Location = new Point(the_parentLeft, the_lblvSTRMinSamples.Location.Y + the_lblvSTRMinSamples.Height + 5);
                NumericUpDown the_udSessSamples = new NumericUpDown();
                the_udSessSamples.Name = "VSTRProcentigeSamples";
                the_udSessSamples.Location = new Point(LeftPosition - the_parentLeft, the_lblSessSamples.Location.Y - 4);
                the_udSessSamples.Minimum = 0;
                the_udSessSamples.Maximum = 99999;
                the_udSessSamples.Width = 50;
                the_udSessSamples.Value = int.Parse(Settings["VSTRProcentigeSamples"].ToString());
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udSessSamples.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udSessSamples.Enabled = false;
                }

                Label the_lblMultiPercentage = new Label();
                the_lblMultiPercentage.Text = "Multiplier percentage:";
                the_lblMultiPercentage.AutoSize = true;
                the_lblMultiPercentage.Location = new Point(the_parentLeft, the_lblSessSamples.Location.Y + the_lblSessSamples.Height + 5);
                NumericUpDown the_udMultiPercentage = new NumericUpDown();
                the_udMultiPercentage.Name = "VSTRMultiplayer";
                the_udMultiPercentage.Location = new Point(LeftPosition - the_parentLeft, the_lblMultiPercentage.Location.Y - 4);
                the_udMultiPercentage.Minimum = 100;
                the_udMultiPercentage.Maximum = 99999;
                the_udMultiPercentage.Width = 50;
                // VSTRMultiplayer must also be a boxed int, and it must be at least 100, the
                // minimum set above.
                the_udMultiPercentage.Value = (int)Settings["VSTRMultiplayer"];
                the_udMultiPercentage.ValueChanged += SettingChanged_Handler;

                the_boxJALDANIXMax.Controls.Add(the_lblvSTRTolerance);
                the_boxJALDANIXMax.Controls.Add(the_udvSTRTolerance);
                the_boxJALDANIXMax.Controls.Add(the_lblvSTRMinSamples);
                the_boxJALDANIXMax.Controls.Add(the_udvSTRMinSamples);
                the_boxJALDANIXMax.Controls.Add(the_lblSessSamples);
                the_boxJALDANIXMax.Controls.Add(the_udSessSamples);
                the_boxJALDANIXMax.Controls.Add(the_lblMultiPercentage);
                the_boxJALDANIXMax.Controls.Add(the_udMultiPercentage);

                // Data Correction Group box
                GroupBox the_boxDataCorrection = new GroupBox();
                the_boxDataCorrection.Name = "gbDataCorrection";
                the_boxDataCorrection.Text = "VSImax Storage Data Correction";
                the_boxDataCorrection.Location = new Point(LeftPosition, the_boxJALDANIXMax.Location.Y + the_boxJALDANIXMax.Height + 5);
                the_boxDataCorrection.Width = 390;
                the_boxDataCorrection.Height = 240;
                Label the_lblRemoveTop = new Label();
                the_lblRemoveTop.Text = "Remove top values:";
                the_lblRemoveTop.AutoSize = true;
                the_lblRemoveTop.Location = new Point(the_parentLeft, TopPosition);
                NumericUpDown the_udRemoveTop = new NumericUpDown();
                the_udRemoveTop.Name = "nrDCRemoveTop";
                the_udRemoveTop.Location = new Point(the_lblRemoveTop.Location.X + the_lblRemoveTop.Width + 80, the_lblRemoveTop.Location.Y - 4);
                the_udRemoveTop.Minimum = 0;
                the_udRemoveTop.Maximum = 100;
                the_udRemoveTop.Width = 50;
                // The Storage data-correction values come from VSTR-prefixed DataCorrection keys.
                the_udRemoveTop.Value = Convert.ToInt32(DataCorrection["VSTRRemoveTopPercentage"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemoveTop.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemoveTop.Enabled = false;
                }
                Label the_lblRemoveTopPercentage = new Label();
                the_lblRemoveTopPercentage.Text = "%";
                the_lblRemoveTopPercentage.AutoSize = true;
                the_lblRemoveTopPercentage.Location = new Point(the_udRemoveTop.Location.X + the_udRemoveTop.Width, the_lblRemoveTop.Location.Y);

                Label the_lblRemoveBottom = new Label();
                the_lblRemoveBottom.Text = "Remove bottom values:";
                the_lblRemoveBottom.AutoSize = true;
                the_lblRemoveBottom.Location = new Point(the_parentLeft, the_lblRemoveTop.Location.Y + the_lblRemoveTop.Height + 5);
                NumericUpDown the_udRemoveBottom = new NumericUpDown();
                the_udRemoveBottom.Name = "nrDCRemoveBottom";
                the_udRemoveBottom.Location = new Point(the_udRemoveTop.Location.X, the_lblRemoveBottom.Location.Y - 4);
                the_udRemoveBottom.Minimum = 0;
                the_udRemoveBottom.Maximum = 100;
                the_udRemoveBottom.Width = 50;
                the_udRemoveBottom.Value = Convert.ToInt32(DataCorrection["VSTRRemoveBottomPercentage"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemoveBottom.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemoveBottom.Enabled = false;
                }
                Label the_lblRemoveBottomPercentage = new Label();
                the_lblRemoveBottomPercentage.Text = "%";
                the_lblRemoveBottomPercentage.AutoSize = true;
                the_lblRemoveBottomPercentage.Location = new Point(the_udRemoveBottom.Location.X + the_udRemoveBottom.Width, the_lblRemoveBottom.Location.Y);

                Label the_lblRemMinTB = new Label();
                the_lblRemMinTB.Text = "Remove minimum top values:";
                the_lblRemMinTB.AutoSize = true;
                the_lblRemMinTB.Location = new Point(the_parentLeft, the_lblRemoveBottom.Location.Y + the_lblRemoveBottom.Height + 15);
                NumericUpDown the_udRemMinTop = new NumericUpDown();
                the_udRemMinTop.Name = "nrDCRemoveMinTop";
                the_udRemMinTop.Location = new Point(the_udRemoveTop.Location.X, the_lblRemMinTB.Location.Y - 4);
                the_udRemMinTop.Minimum = 0;
                the_udRemMinTop.Maximum = 1000000;
                the_udRemMinTop.Width = 50;
                the_udRemMinTop.Value = Convert.ToInt32(DataCorrection["VSTRRemoveMinimumTopValues"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemMinTop.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemMinTop.Enabled = false;
                }
                Label the_lblRemMinBB = new Label();
                the_lblRemMinBB.Text = "Remove minimum bottom values:";
                the_lblRemMinBB.AutoSize = true;
                the_lblRemMinBB.Location = new Point(the_parentLeft, the_lblRemMinTB.Location.Y + the_lblRemMinTB.Height + 5);
                NumericUpDown the_udRemMinBottom = new NumericUpDown();
                the_udRemMinBottom.Name = "nrDCRemoveMinBottom";
                the_udRemMinBottom.Location = new Point(the_udRemoveTop.Location.X, the_lblRemMinBB.Location.Y - 4);
                the_udRemMinBottom.Minimum = 0;
                the_udRemMinBottom.Maximum = 1000000;
                the_udRemMinBottom.Width = 50;
                the_udRemMinBottom.Value = Convert.ToInt32(DataCorrection["VSTRRemoveMinimumBottomValues"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udRemMinBottom.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udRemMinBottom.Enabled = false;
                }

                Label the_lblVSTRMinSampletoFilter = new Label();
                the_lblVSTRMinSampletoFilter.Text = "Minimum samples before filtering:";
                the_lblVSTRMinSampletoFilter.AutoSize = true;
                the_lblVSTRMinSampletoFilter.Location = new Point(the_parentLeft, the_udRemMinBottom.Location.Y + the_udRemMinBottom.Height + 5);
                NumericUpDown the_udVSTRMinSampletoFilter = new NumericUpDown();
                the_udVSTRMinSampletoFilter.Name = "nrDCMinimumSamplesBeforeFiltering";
                the_udVSTRMinSampletoFilter.Location = new Point(the_udRemoveTop.Location.X, the_lblVSTRMinSampletoFilter.Location.Y - 4);
                the_udVSTRMinSampletoFilter.Minimum = 0;
                the_udVSTRMinSampletoFilter.Maximum = 1000000;
                the_udVSTRMinSampletoFilter.Width = 50;
                the_udVSTRMinSampletoFilter.Value = Convert.ToInt32(DataCorrection["VSTRMinimumSamplesBeforeFiltering"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udVSTRMinSampletoFilter.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udVSTRMinSampletoFilter.Enabled = false;
                }
                Label the_lblSpikeThreshold = new Label();
                the_lblSpikeThreshold.Text = "Ignore spikes of threshold:";
                the_lblSpikeThreshold.AutoSize = true;
                the_lblSpikeThreshold.Location = new Point(the_parentLeft, the_udVSTRMinSampletoFilter.Location.Y + the_udVSTRMinSampletoFilter.Height + 5 + 10);
                NumericUpDown the_udSpikeThreshold = new NumericUpDown();
                the_udSpikeThreshold.Name = "nrDCRemoveSpikeThreshold";
                the_udSpikeThreshold.Location = new Point(the_udRemoveTop.Location.X, the_lblSpikeThreshold.Location.Y - 4);
                the_udSpikeThreshold.Minimum = 500;
                the_udSpikeThreshold.Maximum = 100000;
                the_udSpikeThreshold.Width = 50;
                // A null VSTRSpikeThreshold converts to 0 and throws against the 500 minimum.
                the_udSpikeThreshold.Value = Convert.ToInt32(DataCorrection["VSTRSpikeThreshold"]);
                if (JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Enterprise)
                {
                    the_udSpikeThreshold.ValueChanged += SettingChanged_Handler;
                }
                else
                {
                    the_udSpikeThreshold.Enabled = false;
                }
                Label the_lblSpikePercentage = new Label();
                the_lblSpikePercentage.Text = "%";
                the_lblSpikePercentage.AutoSize = true;
                the_lblSpikePercentage.Location = new Point(the_udSpikeThreshold.Location.X + the_udSpikeThreshold.Width, the_udSpikeThreshold.Location.Y + 4);

                the_boxDataCorrection.Controls.Add(the_lblRemoveTop);
                the_boxDataCorrection.Controls.Add(the_udRemoveTop);
                the_boxDataCorrection.Controls.Add(the_lblRemoveTopPercentage);
                the_boxDataCorrection.Controls.Add(the_lblRemoveBottom);
                the_boxDataCorrection.Controls.Add(the_udRemoveBottom);
                the_boxDataCorrection.Controls.Add(the_lblRemoveBottomPercentage);
                the_boxDataCorrection.Controls.Add(the_lblRemMinTB);
                the_boxDataCorrection.Controls.Add(the_udRemMinTop);
                the_boxDataCorrection.Controls.Add(the_lblRemMinBB);
                the_boxDataCorrection.Controls.Add(the_udRemMinBottom);
                the_boxDataCorrection.Controls.Add(the_lblVSTRMinSampletoFilter);
                the_boxDataCorrection.Controls.Add(the_udVSTRMinSampletoFilter);
                the_boxDataCorrection.Controls.Add(the_lblSpikeThreshold);
                the_boxDataCorrection.Controls.Add(the_udSpikeThreshold);
                the_boxDataCorrection.Controls.Add(the_lblSpikePercentage);

                Form.ActiveForm.Controls.Add(the_cbSkipBasephase);
                Form.ActiveForm.Controls.Add(lblVSImaxExceed);
                Form.ActiveForm.Controls.Add(nrBaseLineSessions);
                Form.ActiveForm.Controls.Add(lblVSImaxSamplesTop);
                Form.ActiveForm.Controls.Add(lblVSImaxSamplesBottom);
                Form.ActiveForm.Controls.Add(nrBaselineSamplesperSessionBottom);
                Form.ActiveForm.Controls.Add(nrBaselineSamplesperSessionTop);
                Form.ActiveForm.Controls.Add(lblLowestSamplesEntireTest);
                Form.ActiveForm.Controls.Add(nrBaseLineSessionsEntireTest);
                Form.ActiveForm.Controls.Add(lblVSImaxSamplesBottomEntireTest);
                Form.ActiveForm.Controls.Add(nrBaselineSamplesperSessionBottomEntireTest);
                Form.ActiveForm.Controls.Add(the_boxJALDANIXMax);
                Form.ActiveForm.Controls.Add(the_boxDataCorrection);
            }
            // This page applies no Enterprise check. Every auto-report field is editable in every
            // edition.
            if (the_Page == "autorep")
            {
                Label the_lblAutoReportChartWidth = new Label();
                the_lblAutoReportChartWidth.AutoSize = true;
                the_lblAutoReportChartWidth.Text = "Chart width";
                the_lblAutoReportChartWidth.Location = new Point(LeftPosition, TopPosition);
                NumericUpDown the_nudAutoReportChartWidth = new NumericUpDown();
                the_nudAutoReportChartWidth.Width = 125;
                // The auto-report controls attach no SettingChanged_Handler. Their values are not
                // reported as changes from this page.
                the_nudAutoReportChartWidth.Maximum = 2048;
                // Chart width is limited to 320..2048. A stored width outside that range throws
                // when Value is assigned.
                the_nudAutoReportChartWidth.Minimum = 320;
                the_nudAutoReportChartWidth.Name = "AutoReportingChartWidth";
                // AutoReportingChartWidth must be a boxed int. Every auto-report value on this
                // page is cast the same way.
                the_nudAutoReportChartWidth.Value = (int)Settings["AutoReportingChartWidth"];
                // The field starts at the label's right edge with no gap, so each row indents by
                // its own label's width.
                the_nudAutoReportChartWidth.Location = new Point(LeftPosition + the_lblAutoReportChartWidth.Width, the_lblAutoReportChartWidth.Location.Y - 4);

                Label the_lblAutoReportChartHeigth = new Label();
                the_lblAutoReportChartHeigth.AutoSize = true;
                the_lblAutoReportChartHeigth.Text = "Chart heigth";
                the_lblAutoReportChartHeigth.Location = new Point(LeftPosition, the_lblAutoReportChartWidth.Location.Y + the_lblAutoReportChartWidth.Height + 5);
                NumericUpDown the_nudAutoReportChartHeigth = new NumericUpDown();
                the_nudAutoReportChartHeigth.Width = 125;
                the_nudAutoReportChartHeigth.Maximum = 2048;
                // Chart height is limited to 240..2048.
                the_nudAutoReportChartHeigth.Minimum = 240;
                the_nudAutoReportChartHeigth.Name = "AutoReportingChartHeigth";
                the_nudAutoReportChartHeigth.Value = (int)Settings["AutoReportingChartHeigth"];
                the_nudAutoReportChartHeigth.Location = new Point(LeftPosition + the_lblAutoReportChartHeigth.Width, the_lblAutoReportChartHeigth.Location.Y - 4);

                Label the_lblAutoReportLowX = new Label();
                the_lblAutoReportLowX.AutoSize = true;
                the_lblAutoReportLowX.Text = "Sessions axis start";
                the_lblAutoReportLowX.Location = new Point(LeftPosition, the_lblAutoReportChartHeigth.Location.Y + the_lblAutoReportChartHeigth.Height + 5);
                NumericUpDown the_nudAutoReportLowX = new NumericUpDown();
                the_nudAutoReportLowX.Width = 125;
                the_nudAutoReportLowX.Name = "AutoReportingSessionStart";
                // The session start is limited to 19999 and the end to 20000, so the end can
                // always be set above any allowed start.
                the_nudAutoReportLowX.Maximum = 19999;
                the_nudAutoReportLowX.Minimum = 0;
                the_nudAutoReportLowX.Value = (int)Settings["AutoReportingSessionStart"];
                the_nudAutoReportLowX.Location = new Point(LeftPosition + the_lblAutoReportLowX.Width, the_lblAutoReportLowX.Location.Y - 4);

                Label the_lblAutoReportHighX = new Label();
                the_lblAutoReportHighX.AutoSize = true;
                the_lblAutoReportHighX.Text = "Sessions axis end";
                the_lblAutoReportHighX.Location = new Point(LeftPosition, the_lblAutoReportLowX.Location.Y + the_lblAutoReportLowX.Height + 5);
                NumericUpDown the_nudAutoReportHighX = new NumericUpDown();
                the_nudAutoReportHighX.Width = 125;
                the_nudAutoReportHighX.Maximum = 20000;
                the_nudAutoReportHighX.Minimum = 0;
                the_nudAutoReportHighX.Name = "AutoReportingSessionEnd";
                the_nudAutoReportHighX.Value = (int)Settings["AutoReportingSessionEnd"];
                the_nudAutoReportHighX.Location = new Point(LeftPosition + the_lblAutoReportHighX.Width, the_lblAutoReportHighX.Location.Y - 4);

                Label the_lblAutoReportLowY = new Label();
                the_lblAutoReportLowY.AutoSize = true;
                the_lblAutoReportLowY.Text = "Response time min";
                the_lblAutoReportLowY.Location = new Point(LeftPosition, the_lblAutoReportHighX.Location.Y + the_lblAutoReportHighX.Height + 5);
                NumericUpDown the_nudAutoReportLowY = new NumericUpDown();
                the_nudAutoReportLowY.Width = 125;
                // The response-time bounds accept 0..9000000. Nothing here keeps the minimum below
                // the maximum.
                the_nudAutoReportLowY.Maximum = 9000000;
                the_nudAutoReportLowY.Minimum = 0;
                the_nudAutoReportLowY.Name = "AutoReportingResponseTimeStart";
                the_nudAutoReportLowY.Value = (int)Settings["AutoReportingResponseTimeStart"];
                // Both response-time fields share tbAxisXStart_ValueChanged, despite its X name.
                the_nudAutoReportLowY.ValueChanged += tbAxisXStart_ValueChanged;
                the_nudAutoReportLowY.Location = new Point(LeftPosition + the_lblAutoReportLowY.Width, the_lblAutoReportLowY.Location.Y - 4);

                Label the_lblAutoReportHighY = new Label();
                the_lblAutoReportHighY.AutoSize = true;
                the_lblAutoReportHighY.Text = "Response time max";
                the_lblAutoReportHighY.Location = new Point(LeftPosition, the_lblAutoReportLowY.Location.Y + the_lblAutoReportLowY.Height + 5);
                NumericUpDown the_nudAutoReportHighY = new NumericUpDown();
                the_nudAutoReportHighY.Width = 125;
                the_nudAutoReportHighY.Maximum = 9000000;
                the_nudAutoReportHighY.Minimum = 0;
                the_nudAutoReportHighY.Name = "AutoReportingResponseTimeEnd";
                the_nudAutoReportHighY.Value = (int)Settings["AutoReportingResponseTimeEnd"];
                the_nudAutoReportHighY.ValueChanged += tbAxisXStart_ValueChanged;
                the_nudAutoReportHighY.Location = new Point(LeftPosition + the_lblAutoReportHighY.Width, the_lblAutoReportHighY.Location.Y - 4);

                Label the_lblAutoReportLegend = new Label();
                the_lblAutoReportLegend.AutoSize = true;
                the_lblAutoReportLegend.Text = "Show Legend";
                the_lblAutoReportLegend.Location = new Point(LeftPosition, the_lblAutoReportHighY.Location.Y + the_lblAutoReportHighY.Height + 5);
                CheckBox the_ckAutoReportLegend = new CheckBox();
                the_ckAutoReportLegend.Name = "AutoReportingShowLegend";
                // Only the value 1 checks the box. These checkboxes have no Text, so the label to
                // their left is their only caption.
                the_ckAutoReportLegend.Checked = (int)Settings["AutoReportingShowLegend"] == 1;
                the_ckAutoReportLegend.Location = new Point(LeftPosition + the_lblAutoReportLegend.Width, the_lblAutoReportLegend.Location.Y - 4);

                Label the_lblAutoReportBaseline = new Label();
                the_lblAutoReportBaseline.AutoSize = true;
                the_lblAutoReportBaseline.Text = "Show Baseline";
                the_lblAutoReportBaseline.Location = new Point(LeftPosition, the_lblAutoReportLegend.Location.Y + the_lblAutoReportLegend.Height + 5);
                CheckBox the_ckAutoReportBaseline = new CheckBox();
                the_ckAutoReportBaseline.Name = "AutoReportingShowBaseline";
                the_ckAutoReportBaseline.Checked = (int)Settings["AutoReportingShowBaseline"] == 1;
                the_ckAutoReportBaseline.Location = new Point(LeftPosition + the_lblAutoReportBaseline.Width, the_lblAutoReportBaseline.Location.Y - 4);

                Label the_lblAutoReportThreshold = new Label();
                the_lblAutoReportThreshold.AutoSize = true;
                the_lblAutoReportThreshold.Text = "Show Threshold";
                the_lblAutoReportThreshold.Location = new Point(LeftPosition, the_lblAutoReportBaseline.Location.Y + the_lblAutoReportBaseline.Height + 5);
                CheckBox the_ckAutoReportThreshold = new CheckBox();
                the_ckAutoReportThreshold.Name = "AutoReportingShowThreshold";
                the_ckAutoReportThreshold.Checked = (int)Settings["AutoReportingShowThreshold"] == 1;
                the_ckAutoReportThreshold.Location = new Point(LeftPosition + the_lblAutoReportThreshold.Width, the_lblAutoReportThreshold.Location.Y - 4);

                Label the_lblAutoReportInfo = new Label();
                the_lblAutoReportInfo.AutoSize = true;
                the_lblAutoReportInfo.Text = "Show Info";
                the_lblAutoReportInfo.Location = new Point(LeftPosition, the_lblAutoReportThreshold.Location.Y + the_lblAutoReportThreshold.Height + 5);
                CheckBox the_ckAutoReportInfo = new CheckBox();
                the_ckAutoReportInfo.Name = "AutoReportingShowInfo";
                the_ckAutoReportInfo.Checked = (int)Settings["AutoReportingShowInfo"] == 1;
                the_ckAutoReportInfo.Location = new Point(LeftPosition + the_lblAutoReportInfo.Width, the_lblAutoReportInfo.Location.Y - 4);

                Form.ActiveForm.Controls.Add(the_lblAutoReportChartWidth);
                Form.ActiveForm.Controls.Add(the_nudAutoReportChartWidth);
                Form.ActiveForm.Controls.Add(the_lblAutoReportChartHeigth);
                Form.ActiveForm.Controls.Add(the_nudAutoReportChartHeigth);
                Form.ActiveForm.Controls.Add(the_lblAutoReportLowX);
                Form.ActiveForm.Controls.Add(the_nudAutoReportLowX);
                Form.ActiveForm.Controls.Add(the_lblAutoReportHighX);
                Form.ActiveForm.Controls.Add(the_nudAutoReportHighX);
                Form.ActiveForm.Controls.Add(the_lblAutoReportLowY);
                Form.ActiveForm.Controls.Add(the_nudAutoReportLowY);
                Form.ActiveForm.Controls.Add(the_lblAutoReportHighY);
                Form.ActiveForm.Controls.Add(the_nudAutoReportHighY);
                Form.ActiveForm.Controls.Add(the_lblAutoReportLegend);
                Form.ActiveForm.Controls.Add(the_ckAutoReportLegend);
                Form.ActiveForm.Controls.Add(the_lblAutoReportBaseline);
                Form.ActiveForm.Controls.Add(the_ckAutoReportBaseline);
                Form.ActiveForm.Controls.Add(the_lblAutoReportThreshold);
                Form.ActiveForm.Controls.Add(the_ckAutoReportThreshold);
                Form.ActiveForm.Controls.Add(the_lblAutoReportInfo);
                Form.ActiveForm.Controls.Add(the_ckAutoReportInfo);
            }
            // Recorded last, after every control exists, so code that reads CurrentPage sees the
            // page that is actually shown.
            CurrentPage = the_Page;
        }
        #endregion
    }
}
