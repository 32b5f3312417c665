/*
 * Copies the values from whichever preferences page is showing into the form's Settings and
 * DataCorrection hashtables, the roaming application settings or the multiplier lists, then writes
 * the changed table entries to an INI file. The Apply and OK buttons both go through
 * StoreSettings. StoreSettings first calls SaveSettings for the current page, then compares each
 * table with its Original copy. It writes only the keys that differ, under the Analyzer section,
 * and copies them into the Original table, so a second Apply with no edits writes nothing.
 * Controls are found by name on each page, so renaming a control in the page layout makes the save
 * throw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using Login.Libraries.LicenseHandler.Enums;
using Login.Libraries.VSIRoamingData;
using Login.Libraries;
using Login.Libraries.Library;
using System.Windows;
using Login.Libraries.LicenseHandler;
using Login.Libraries.Reader;

namespace NorreVan.Forms
{
    public partial class frmPreferences : Form
    {
        /// <summary>
        /// save the settings that are on the form
        /// </summary>
        private void SaveSettings()
        {
            // Exactly one branch runs, chosen by CurrentPage. A page name that matches no branch
            // reads no controls, but StoreSettings still writes any earlier table changes.
            if (this.CurrentPage == "general")
            {

                // The splash screen option is taken only for VSI4 licenses. For other versions
                // ShowSplashScreen keeps its previous value.
                if (this.JALDANIXLicense.LicenseInformation.Version == VSIVersion.VSI4)
                {
                    // These controls are looked up on Form.ActiveForm rather than on this form, so
                    // the preferences dialog must be the active form when saving.
                    Roamingdata.Instance.ActiveDataSet.ApplicationSettings.ShowSplashScreen = ((CheckBox)Form.ActiveForm.Controls["cbSplash"]).Checked;
                }

                // ShowDialogAtStartup is saved for every license version.
                Roamingdata.Instance.ActiveDataSet.ApplicationSettings.ShowDialogAtStartup = ((CheckBox)Form.ActiveForm.Controls["cbShowDialog"]).Checked;

                // The share path goes into the Settings table, where StoreSettings builds the INI
                // file path from it, and also into the roaming data set.
                this.Settings["VSIShare"] = ((TextBox)Form.ActiveForm.Controls["txtJALDANIXShare"]).Text;
                Roamingdata.Instance.ActiveDataSet.VSIShare = ((TextBox)Form.ActiveForm.Controls["txtJALDANIXShare"]).Text;
                // The license text goes only into Settings, so unlike the share it reaches the INI
                // file but not the roaming data set.
                this.Settings["VSILicense"] = ((TextBox)Form.ActiveForm.Controls["txtJALDANIXLicense"]).Text;
                // The cache path and overwrite choice sit inside the gbLocalCache group box, so
                // they are found in its Controls, not the form's.
                GroupBox localcache = (GroupBox)Form.ActiveForm.Controls["gbLocalCache"];
                this.Settings["LocalCacheLocation"] = ((TextBox)localcache.Controls["txtCacheLocation"]).Text;

                String overwrite = "Ask";
                
                // Index 0 stores Ask, 1 stores NeverOverwrite and 2 stores AlwaysOverwrite.
                // SelectedIndex is -1 when nothing is chosen, which falls to the default and also
                // stores Ask. The item order in the combo box must match these indexes.
                switch (((ComboBox)localcache.Controls["boxOverwrite"]).SelectedIndex)
                {
                    case 0:
                        overwrite = "Ask";
                        break;
                    case 1:
                        overwrite = "NeverOverwrite";
                        break;
                    case 2:
                        overwrite = "AlwaysOverwrite";
                        break;
                    default:
                        overwrite = "Ask";
                        break;
                }

                this.Settings["LocalCacheOverwrite"] = overwrite;

                // Persists the roaming application settings changed above. The Settings table
                // entries are written later, by StoreSettings.
                Roamingdata.Instance.ActiveDataSet.ApplicationSettings.SaveSettings();

            }
            else if (this.CurrentPage == "axis")
            {
                /// open size
                String openSize = "";
                // Index 0, 1 and 2 give CW_NORMAL, CW_MAXIMIZE and CW_MINIMIZE. No selection (-1)
                // or any other index stores CW_NORMAL.
                switch (((ComboBox)Form.ActiveForm.Controls["boxOpenSize"]).SelectedIndex)
                {
                    case 0:
                        openSize = "CW_NORMAL";
                        break;
                    case 1:
                        openSize = "CW_MAXIMIZE";
                        break;
                    case 2:
                        openSize = "CW_MINIMIZE";
                        break;
                    default:
                        openSize = "CW_NORMAL";
                        break;

                }
                this.Settings["ChartStartupSize"] = openSize;
                // NumericUpDown.Value is a decimal, and Convert.ToInt32 rounds it to the nearest
                // whole number with ties going to even, so 2.5 becomes 2 and 3.5 becomes 4.
                this.Settings["ChartLineSize"] = Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["nrLineSize"]).Value);
                // Stored as the text Auto or Custom rather than 1 or 0 like the other check boxes.
                // The minimum and maximum values below are saved either way.
                this.Settings["ChartAxisType"] = ((CheckBox)Form.ActiveForm.Controls["cbAutoValues"]).Checked == true ? "Auto" : "Custom";
                this.Settings["ChartXMaxValue"] = Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["nrMaxSessions"]).Value);
                this.Settings["ChartXMinValue"] = Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["nrMinSessions"]).Value);
                this.Settings["ChartYMaxValue"] = Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["nrMaxResponse"]).Value);
                this.Settings["ChartYMinValue"] = Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["nrMinResponse"]).Value);
                // The save resolution comes from free text boxes, so each value is only stored when
                // its text is a whole number; otherwise the earlier value stays.
                int saveWidth, saveHeight;
                // For example, the text 1920 stores 1920, while 1920px or an empty box leaves
                // ChartSaveWidth untouched.
                if (int.TryParse(((TextBox)Form.ActiveForm.Controls["tbSaveResolutionWidth"]).Text, out saveWidth))
                    this.Settings["ChartSaveWidth"] = saveWidth;
                if (int.TryParse(((TextBox)Form.ActiveForm.Controls["tbSaveResolutionHeigth"]).Text, out saveHeight))
                    this.Settings["ChartSaveHeight"] = saveHeight;


            }
            else if (this.CurrentPage == "datacorrection")
            {
                // On non-VSI4 licenses nothing on this page is read, so the tables keep their
                // earlier values for these keys.
                if (this.JALDANIXLicense.LicenseInformation.Version == VSIVersion.VSI4)
                {
                    this.Settings["VSImaxValue"] = Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["nrVSImaxValue"]).Value);
                    this.Settings["VSImaxExceedCount"] = Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["nrVSImaxExceed"]).Value);
                    this.Settings["VSIAverageSamples"] = Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["nrVSImaxSamples"]).Value);

                    // The percentages, minimum counts, thresholds and spike threshold go to the
                    // DataCorrection table rather than Settings. StoreSettings compares that table
                    // separately against OriginalDataCorrection.
                    GroupBox gp = (GroupBox)Form.ActiveForm.Controls["gbDataCorrection"];
                    this.DataCorrection["RemoveTopPercentage"] = Convert.ToInt32(((NumericUpDown)gp.Controls["nrDCRemoveTop"]).Value);
                    this.DataCorrection["RemoveBottomPercentage"] = Convert.ToInt32(((NumericUpDown)gp.Controls["nrDCRemoveBottom"]).Value);

                    this.DataCorrection["RemoveMinimumTopValues"] = Convert.ToInt32(((NumericUpDown)gp.Controls["nrDCRemoveMinTop"]).Value);
                    this.DataCorrection["RemoveMinimumBottomValues"] = Convert.ToInt32(((NumericUpDown)gp.Controls["nrDCRemoveMinBottom"]).Value);
                    this.DataCorrection["RemoveTopThreshold"] = Convert.ToInt32(((NumericUpDown)gp.Controls["nrDCRemoveTopThreshold"]).Value);
                    this.DataCorrection["RemoveBottomThreshold"] = Convert.ToInt32(((NumericUpDown)gp.Controls["nrDCRemoveBottomThreshold"]).Value);

                    this.DataCorrection["SpikeThreshold"] = Convert.ToInt32(((NumericUpDown)gp.Controls["nrDCRemoveSpikeThreshold"]).Value);
                }

            }
            else if (this.CurrentPage == "multipliers4")
            {
                if (this.JALDANIXLicense.LicenseInformation.Version == VSIVersion.VSI4)
                {
                    // The three multiplier pages share the control names cbUseCustom and
                    // dgMultipliers. Only the stored key and the target list differ between them.
                    this.Settings["UseCustomMultipliers"] = ((CheckBox)Form.ActiveForm.Controls["cbUseCustom"]).Checked ? 1 : 0;

                    // A new list is built from the grid each time, so rows removed from the grid
                    // disappear from the saved multipliers, and the list order follows the grid
                    // rows.
                    List<VSIDataMultiplier> custommultipliers = new List<VSIDataMultiplier>();

                    DataGridView dgm = (DataGridView)Form.ActiveForm.Controls["dgMultipliers"];

                    // Each kept row becomes one VSIDataMultiplier, with column 0 holding the name
                    // and column 1 the value text.
                    foreach (DataGridViewRow row in dgm.Rows)
                    {
                        VSIDataMultiplier m = new VSIDataMultiplier();
                        if (row.Cells[0].Value != null)
                        {
                            m.Name = row.Cells[0].Value.ToString();
                        }

                        // Drops the grid's blank new-entry row and any row whose value cell is
                        // null or empty, even if a name was typed. Convert.ToString turns a null
                        // cell into an empty string, so both cases meet this test.
                        if (row.IsNewRow || Convert.ToString(row.Cells[1].Value) == "")
                        {
                            continue;
                        }

                        // Cleans the value so that comma and dot decimals both parse. Spaces are
                        // removed and commas become dots. Then only the last dot is kept as the
                        // decimal separator, and earlier dots are treated as grouping and removed.
                        String val = row.Cells[1].Value.ToString();

                        val = val.Replace(" ", "");
                        val = val.Replace(',', '.');

                        // Only done when a dot is present; a value such as 7 is passed on
                        // unchanged.
                        if (val.Contains('.'))
                        {
                            // Worked example: 1.234,5 becomes 1.234.5, then 1.234@.5 with @
                            // marking the last dot, then 1234@5 once the dots are removed, and
                            // finally 1234.5. A plain 12,5 ends as 12.5.
                            val = val.Substring(0, val.LastIndexOf('.')) + "@" + val.Substring(val.LastIndexOf('.'));
                            val = val.Replace(".", "");
                            val = val.Replace("@", ".");
                        }

                        CultureInfo ci = System.Windows.Forms.Application.CurrentCulture;
                        System.Windows.Forms.Application.CurrentCulture = new CultureInfo("en-us");
                        m.Value = Convert.ToDouble(val);
                        System.Windows.Forms.Application.CurrentCulture = ci;

                        custommultipliers.Add(m);
                    }



                    // Replaces the whole V4 list at once. The list lives in VSIMultiplayerData,
                    // not in the hashtables, so StoreSettings puts only the UseCustomMultipliers
                    // flag into the INI file.
                    VSIMultiplayerData.Multiplayers.MultipliersV4 = custommultipliers;
                }
            }
            else if (this.CurrentPage == "multipliers41")
            {
                // Same steps as the multipliers4 page, storing the flag under
                // UseCustomMultipliers41 and the list in MultipliersV41.
                if (this.JALDANIXLicense.LicenseInformation.Version == VSIVersion.VSI4)
                {
                    this.Settings["UseCustomMultipliers41"] = ((CheckBox)Form.ActiveForm.Controls["cbUseCustom"]).Checked ? 1 : 0;

                    List<VSIDataMultiplier> custommultipliers = new List<VSIDataMultiplier>();

                    DataGridView dgm = (DataGridView)Form.ActiveForm.Controls["dgMultipliers"];

                    foreach (DataGridViewRow row in dgm.Rows)
                    {
                        VSIDataMultiplier m = new VSIDataMultiplier();
                        if (row.Cells[0].Value != null)
                        {
                            m.Name = row.Cells[0].Value.ToString();
                        }
                        if (row.IsNewRow || Convert.ToString(row.Cells[1].Value) == "")
                        {
                            continue;
                        }
                        String val = row.Cells[1].Value.ToString();

                        val = val.Replace(" ", "");
                        val = val.Replace(',', '.');

                        if (val.Contains('.'))
                        {
                            val = val.Substring(0, val.LastIndexOf('.')) + "@" + val.Substring(val.LastIndexOf('.'));
                            val = val.Replace(".", "");
                            val = val.Replace("@", ".");
                        }
                        CultureInfo ci = System.Windows.Forms.Application.CurrentCulture;
                        System.Windows.Forms.Application.CurrentCulture = new CultureInfo("en-us");
                        m.Value = Convert.ToDouble(val);
                        System.Windows.Forms.Application.CurrentCulture = ci;

                        custommultipliers.Add(m);
                    }



                    VSIMultiplayerData.Multiplayers.MultipliersV41 = custommultipliers;
                }
            }
            else if (this.CurrentPage == "multipliersSTR")
            {
                // Same steps again for the STR page, ending in MultipliersVSTR.
                if (this.JALDANIXLicense.LicenseInformation.Version == VSIVersion.VSI4)
                {
                    this.Settings["UseCustomMultipliersSTR"] = ((CheckBox)Form.ActiveForm.Controls["cbUseCustom"]).Checked ? 1 : 0;

                    List<VSIDataMultiplier> custommultipliers = new List<VSIDataMultiplier>();

                    DataGridView dgm = (DataGridView)Form.ActiveForm.Controls["dgMultipliers"];

                    foreach (DataGridViewRow row in dgm.Rows)
                    {
                        VSIDataMultiplier m = new VSIDataMultiplier();
                        if (row.Cells[0].Value != null)
                        {
                            m.Name = row.Cells[0].Value.ToString();
                        }
                        if (row.IsNewRow || Convert.ToString(row.Cells[1].Value) == "")
                        {
                            continue;
                        }
                        String val = row.Cells[1].Value.ToString();

                        val = val.Replace(" ", "");
                        val = val.Replace(',', '.');

                        if (val.Contains('.'))
                        {
                            val = val.Substring(0, val.LastIndexOf('.')) + "@" + val.Substring(val.LastIndexOf('.'));
                            val = val.Replace(".", "");
                            val = val.Replace("@", ".");
                        }
                        CultureInfo ci = System.Windows.Forms.Application.CurrentCulture;
                        System.Windows.Forms.Application.CurrentCulture = new CultureInfo("en-us");
                        m.Value = Convert.ToDouble(val);
                        System.Windows.Forms.Application.CurrentCulture = ci;

                        custommultipliers.Add(m);
                    }



                    VSIMultiplayerData.Multiplayers.MultipliersVSTR = custommultipliers;
                }
            }
            else if (this.CurrentPage == "vsimaxdynamic")
            {
                // Both check boxes are saved as 1 or 0 whatever the license version.
                this.Settings["VSIMaxDynamic"] = ((CheckBox)Form.ActiveForm.Controls["cbJALDANIXMaxDynamic"]).Checked ? 1 : 0;
                this.Settings["VSIMaxTypeAsk"] = ((CheckBox)Form.ActiveForm.Controls["cbJALDANIXMaxTypeAsk"]).Checked ? 1 : 0;
                // Here the group box is looked up with as and a null check, so when
                // gbDynamicJALDANIXMax is not on the form the four sample and multiplier values
                // are skipped instead of throwing.
                GroupBox gpdynamic = Form.ActiveForm.Controls["gbDynamicJALDANIXMax"] as GroupBox;
                if (gpdynamic != null)
                {
                    this.DataCorrection["VSIMaxDynamicSamples"] = Convert.ToInt32(((NumericUpDown)gpdynamic.Controls["nrSessionSamples"]).Value);
                    this.DataCorrection["VSIMaxDynamicMultiply"] = Convert.ToInt32(((NumericUpDown)gpdynamic.Controls["nrMultiplier"]).Value);
                    this.DataCorrection["VSIMaxDynamicAbsolute"] = Convert.ToInt32(((NumericUpDown)gpdynamic.Controls["nrAbsolute"]).Value);
                    // This value is converted to Int16, so it is held as a short, and values
                    // outside -32768 to 32767 throw OverflowException.
                    this.DataCorrection["VSIMaxDynamicSamplesLowest"] = Convert.ToInt16(((NumericUpDown)gpdynamic.Controls["nrSessionSamplesLowest"]).Value);
                }
            }
            else if (this.CurrentPage == "newsettings")
            {
                // The V4, V41 and STR pages look up their controls on this form itself rather than
                // through Form.ActiveForm.
                this.Settings["V4BaseLineSessions"] = Convert.ToInt32(((NumericUpDown)this.Controls["V4BaseLineSessions"]).Value);
                this.Settings["V4RemoveBottomBaseLineValues"] = Convert.ToInt32(((NumericUpDown)this.Controls["V4RemoveBottomBaseLineValues"]).Value);
                this.Settings["V4RemoveTopBaseLineValues"] = Convert.ToInt32(((NumericUpDown)this.Controls["V4RemoveTopBaseLineValues"]).Value);
                // Convert.ToInt32 of a bool gives 1 for checked and 0 for unchecked, the same
                // values the other check boxes store with the conditional operator.
                this.Settings["V4SkipBasephase"] = Convert.ToInt32(((CheckBox)this.Controls["V4SkipBasephase"]).Checked);
                this.Settings["V4BaseLineSessionsEntireTest"] = Convert.ToInt32(((NumericUpDown)this.Controls["V4BaseLineSessionsEntireTest"]).Value);
                this.Settings["V4RemoveBottomBaseLineValuesEntireTest"] = Convert.ToInt32(((NumericUpDown)this.Controls["V4RemoveBottomBaseLineValuesEntireTest"]).Value);

                // Tolerance, minimum samples, percentage, multiplier and the time option are read
                // from inside gbDynamicJALDANIXMax. Its cast has no null check, so the group box
                // must be present on this page.
                GroupBox gpv4 = (GroupBox)this.Controls["gbDynamicJALDANIXMax"];
                this.Settings["V4Tolerance"] = Convert.ToInt32(((NumericUpDown)gpv4.Controls["V4Tolerance"]).Value);
                this.Settings["V4MinSamples"] = Convert.ToInt32(((NumericUpDown)gpv4.Controls["V4MinSamples"]).Value);
                this.Settings["V4ProcentigeSamples"] = Convert.ToInt32(((NumericUpDown)gpv4.Controls["V4ProcentigeSamples"]).Value);
                this.Settings["V4Multiplayer"] = Convert.ToInt32(((NumericUpDown)gpv4.Controls["V4Multiplayer"]).Value);
                // When the time box is checked, the V4ProcentigeSamples box value is also saved as
                // V4TimeForCalculation, so the same numeric box serves as either a time or a
                // percentage depending on the check box.
                this.Settings["V4TimeCalculation"] = ((CheckBox)gpv4.Controls["cbtimeInsteadOfProcent"]).Checked? 1:0;
                if (((CheckBox)gpv4.Controls["cbtimeInsteadOfProcent"]).Checked) {
                    this.Settings["V4TimeForCalculation"] = Convert.ToInt32(((NumericUpDown)gpv4.Controls["V4ProcentigeSamples"]).Value);
                }
                else { 
                    this.Settings["V4ProcentigeSamples"] = Convert.ToInt32(((NumericUpDown)gpv4.Controls["V4ProcentigeSamples"]).Value); 
                }

                // Uses the same data correction controls as the datacorrection page but saves them
                // under V4-prefixed keys. It adds a minimum sample count before filtering.
                GroupBox gpv4dc = (GroupBox)this.Controls["gbDataCorrection"];
                this.DataCorrection["V4RemoveTopPercentage"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCRemoveTop"]).Value);
                this.DataCorrection["V4RemoveBottomPercentage"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCRemoveBottom"]).Value);

                this.DataCorrection["V4RemoveMinimumTopValues"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCRemoveMinTop"]).Value);
                this.DataCorrection["V4RemoveMinimumBottomValues"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCRemoveMinBottom"]).Value);
                this.DataCorrection["V4MinimumSamplesBeforeFiltering"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCMinimumSamplesBeforeFiltering"]).Value);

                this.DataCorrection["V4SpikeThreshold"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCRemoveSpikeThreshold"]).Value);
                
            }
            else if (this.CurrentPage == "settings41")
            {
                // Mirrors the newsettings page, using V41 keys and V41-named controls inside the
                // same group boxes.
                this.Settings["V41BaseLineSessions"] = Convert.ToInt32(((NumericUpDown)this.Controls["V41BaseLineSessions"]).Value);
                this.Settings["V41RemoveBottomBaseLineValues"] = Convert.ToInt32(((NumericUpDown)this.Controls["V41RemoveBottomBaseLineValues"]).Value);
                this.Settings["V41RemoveTopBaseLineValues"] = Convert.ToInt32(((NumericUpDown)this.Controls["V41RemoveTopBaseLineValues"]).Value);
                this.Settings["V41SkipBasephase"] = Convert.ToInt32(((CheckBox)this.Controls["V41SkipBasephase"]).Checked);
                this.Settings["V41BaseLineSessionsEntireTest"] = Convert.ToInt32(((NumericUpDown)this.Controls["V41BaseLineSessionsEntireTest"]).Value);
                this.Settings["V41RemoveBottomBaseLineValuesEntireTest"] = Convert.ToInt32(((NumericUpDown)this.Controls["V41RemoveBottomBaseLineValuesEntireTest"]).Value);

                GroupBox gpv4 = (GroupBox)this.Controls["gbDynamicJALDANIXMax"];
                this.Settings["V41Tolerance"] = Convert.ToInt32(((NumericUpDown)gpv4.Controls["V41Tolerance"]).Value);
                this.Settings["V41MinSamples"] = Convert.ToInt32(((NumericUpDown)gpv4.Controls["V41MinSamples"]).Value);
                // Unlike the V4 page, V41ProcentigeSamples is written only when the time box is
                // unchecked. When it is checked, the box value goes to V41TimeForCalculation and
                // the earlier percentage stays.
                this.Settings["V41TimeCalculation"] = ((CheckBox)gpv4.Controls["cbtimeInsteadOfProcent"]).Checked ? 1 : 0;
                if (((CheckBox)gpv4.Controls["cbtimeInsteadOfProcent"]).Checked)
                {
                    this.Settings["V41TimeForCalculation"] = Convert.ToInt32(((NumericUpDown)gpv4.Controls["V41ProcentigeSamples"]).Value);
                }
                else
                {
                    this.Settings["V41ProcentigeSamples"] = Convert.ToInt32(((NumericUpDown)gpv4.Controls["V41ProcentigeSamples"]).Value);
                }
                this.Settings["V41Multiplayer"] = Convert.ToInt32(((NumericUpDown)gpv4.Controls["V41Multiplayer"]).Value);

                GroupBox gpv4dc = (GroupBox)this.Controls["gbDataCorrection"];
                this.DataCorrection["V41RemoveTopPercentage"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCRemoveTop"]).Value);
                this.DataCorrection["V41RemoveBottomPercentage"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCRemoveBottom"]).Value);

                this.DataCorrection["V41RemoveMinimumTopValues"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCRemoveMinTop"]).Value);
                this.DataCorrection["V41RemoveMinimumBottomValues"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCRemoveMinBottom"]).Value);
                this.DataCorrection["V41MinimumSamplesBeforeFiltering"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCMinimumSamplesBeforeFiltering"]).Value);

                this.DataCorrection["V41SpikeThreshold"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCRemoveSpikeThreshold"]).Value);
            }
            else if (this.CurrentPage == "settingsSTR")
            {
                // The STR page has no time check box, so tolerance, minimum samples, percentage
                // and multiplier are always stored directly.
                this.Settings["VSTRBaseLineSessions"] = Convert.ToInt32(((NumericUpDown)this.Controls["VSTRBaseLineSessions"]).Value);
                this.Settings["VSTRRemoveBottomBaseLineValues"] = Convert.ToInt32(((NumericUpDown)this.Controls["VSTRRemoveBottomBaseLineValues"]).Value);
                this.Settings["VSTRRemoveTopBaseLineValues"] = Convert.ToInt32(((NumericUpDown)this.Controls["VSTRRemoveTopBaseLineValues"]).Value);
                this.Settings["VSTRSkipBasephase"] = Convert.ToInt32(((CheckBox)this.Controls["VSTRSkipBasephase"]).Checked);
                this.Settings["VSTRBaseLineSessionsEntireTest"] = Convert.ToInt32(((NumericUpDown)this.Controls["VSTRBaseLineSessionsEntireTest"]).Value);
                this.Settings["VSTRRemoveBottomBaseLineValuesEntireTest"] = Convert.ToInt32(((NumericUpDown)this.Controls["VSTRRemoveBottomBaseLineValuesEntireTest"]).Value);

                GroupBox gpv4 = (GroupBox)this.Controls["gbDynamicJALDANIXMax"];
                this.Settings["VSTRTolerance"] = Convert.ToInt32(((NumericUpDown)gpv4.Controls["VSTRTolerance"]).Value);
                this.Settings["VSTRMinSamples"] = Convert.ToInt32(((NumericUpDown)gpv4.Controls["VSTRMinSamples"]).Value);
                this.Settings["VSTRProcentigeSamples"] = Convert.ToInt32(((NumericUpDown)gpv4.Controls["VSTRProcentigeSamples"]).Value);
                this.Settings["VSTRMultiplayer"] = Convert.ToInt32(((NumericUpDown)gpv4.Controls["VSTRMultiplayer"]).Value);

                GroupBox gpv4dc = (GroupBox)this.Controls["gbDataCorrection"];
                this.DataCorrection["VSTRRemoveTopPercentage"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCRemoveTop"]).Value);
                this.DataCorrection["VSTRRemoveBottomPercentage"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCRemoveBottom"]).Value);

                this.DataCorrection["VSTRRemoveMinimumTopValues"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCRemoveMinTop"]).Value);
                this.DataCorrection["VSTRRemoveMinimumBottomValues"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCRemoveMinBottom"]).Value);
                this.DataCorrection["VSTRMinimumSamplesBeforeFiltering"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCMinimumSamplesBeforeFiltering"]).Value);

                this.DataCorrection["VSTRSpikeThreshold"] = Convert.ToInt32(((NumericUpDown)gpv4dc.Controls["nrDCRemoveSpikeThreshold"]).Value);
            }
            else if (this.CurrentPage == "autorep")
            {
                // Auto reporting values are stored whatever the license version. The chart size
                // and the session and response time ranges are whole numbers from the boxes, and
                // the four display flags are 1 or 0.
                this.Settings["AutoReportingChartWidth"] = Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["AutoReportingChartWidth"]).Value);
                this.Settings["AutoReportingChartHeigth"] = Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["AutoReportingChartHeigth"]).Value);
                this.Settings["AutoReportingSessionStart"] = Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["AutoReportingSessionStart"]).Value);
                this.Settings["AutoReportingSessionEnd"] = Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["AutoReportingSessionEnd"]).Value);
                this.Settings["AutoReportingResponseTimeStart"] = Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["AutoReportingResponseTimeStart"]).Value);
                this.Settings["AutoReportingResponseTimeEnd"] = Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["AutoReportingResponseTimeEnd"]).Value);
                this.Settings["AutoReportingShowLegend"] = ((CheckBox)Form.ActiveForm.Controls["AutoReportingShowLegend"]).Checked ? 1 : 0;
                this.Settings["AutoReportingShowBaseline"] = ((CheckBox)Form.ActiveForm.Controls["AutoReportingShowBaseline"]).Checked ? 1 : 0;
                this.Settings["AutoReportingShowThreshold"] = ((CheckBox)Form.ActiveForm.Controls["AutoReportingShowThreshold"]).Checked ? 1 : 0;
                this.Settings["AutoReportingShowInfo"] =((CheckBox)Form.ActiveForm.Controls["AutoReportingShowInfo"]).Checked ? 1 : 0;
            }
        }

        /// <summary>
        /// Takes the shown page into the tables, then writes every changed value to [Analyzer] of
        /// the share's AnalyzerSettings.ini, which frmMain reads again after the dialog.
        /// </summary>
        private void StoreSettings()
        {
            // SaveSettings must run first so the shown page's controls are in the tables before
            // the comparison. It also refreshes VSIShare, so a share changed on the general page
            // is written into the new share's file.
            SaveSettings();
            string iniFile = this.Settings["VSIShare"] + @"\_VSI_Configuration\AnalyzerSettings.ini";
            // Pairs each current table with its Original copy. Index 0 holds the value just taken
            // from the form, and index 1 holds what was last loaded or written.
            foreach (Hashtable[] tables in new[] { new[] { this.Settings, this.OriginalSettings }, new[] { this.DataCorrection, this.OriginalDataCorrection } })
            {
                foreach (string key in tables[0].Keys)
                {
                    // object.Equals compares boxed values by type and content. A key missing from
                    // the Original table reads as null there, so it is always written.
                    if (!object.Equals(tables[0][key], tables[1][key]))
                    {
                        // Values are written as their ToString text, so the flags become 1 and 0
                        // and the share path is written as typed.
                        VSIIniReader.WriteValue("Analyzer", key, tables[0][key].ToString(), iniFile);
                        // Updating the Original copy means the next Apply skips this key unless it
                        // changes again. Only tables[1] changes here, so enumerating
                        // tables[0].Keys stays valid.
                        tables[1][key] = tables[0][key];
                    }
                }
            }
            // Apply is disabled after writing, and nothing in this method enables it again.
            btnApply.Enabled = false;
        }

        /// <summary>
        /// event fired when the user clicks on apply
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Keeps the dialog open after writing, unlike OK.
            this.StoreSettings();
        }

        /// <summary>
        /// event fired when the user clicks on ok
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Writes before closing. If StoreSettings throws, DialogResult is not set and the
            // dialog stays open.
            this.StoreSettings();
            // Setting DialogResult to OK tells the caller of ShowDialog that the values were
            // accepted and stored.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }


    }
}
