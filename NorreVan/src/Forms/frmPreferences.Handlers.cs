using Login.Libraries.LicenseHandler;
using Login.Libraries.LicenseHandler.Enums;
using Login.Libraries.Library;
using Login.Libraries.Library.Enums;
// The JALDANIX names of this file stand for the VSI types of Login.Libraries.Library and Login.Libraries.
using JALDANIXVersion = Login.Libraries.LicenseHandler.Enums.VSIVersion;
using JALDANIXDataMultiplier = Login.Libraries.Library.VSIDataMultiplier;
using JALDANIXMultipliersType = Login.Libraries.Library.Enums.VSIMultipliersType;
using JALDANIXMultiplayerData = Login.Libraries.Library.VSIMultiplayerData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace NorreVan.Forms
{
    public partial class frmPreferences : Form
    {
        private void timeInsteadOfProcent_CheckedChanged(object sender, EventArgs e)
        {
            // Tag carries the version number that builds the setting keys, so one handler serves
            // every version's checkbox; the mode is stored as 1 or 0.
            Settings[$"V{((CheckBox)sender).Tag}TimeCalculation"] = ((CheckBox)sender).Checked ? 1 : 0;
            ((Label)((CheckBox)sender).Parent.Controls["lblSessionSamplesLowest"]).Text =
                ((CheckBox)sender).Checked
                    ? "Timeframe for samples to calculate VSImax average"
                    : "Aditional Samples % of SessionNr:";
            ((NumericUpDown)((CheckBox)sender).Parent.Controls[$"V{((CheckBox)sender).Tag}ProcentigeSamples"]).Location =
                            ((CheckBox)sender).Checked
                                ? new Point(275, ((NumericUpDown)((CheckBox)sender).Parent.Controls[$"V{((CheckBox)sender).Tag}ProcentigeSamples"]).Location.Y)
                                : new Point(190, ((NumericUpDown)((CheckBox)sender).Parent.Controls[$"V{((CheckBox)sender).Tag}ProcentigeSamples"]).Location.Y);

            ((NumericUpDown)((CheckBox)sender).Parent.Controls[$"V{((CheckBox)sender).Tag}ProcentigeSamples"]).Value =
                            ((CheckBox)sender).Checked
                                ? int.Parse(Settings[$"V{((CheckBox)sender).Tag}TimeForCalculation"].ToString())
                                : int.Parse(Settings[$"V{((CheckBox)sender).Tag}ProcentigeSamples"].ToString());

            btnApply.Enabled = true;
        }
        private void tbAxisXStart_ValueChanged(object sender, EventArgs e)
        {
            // Keep start no greater than end by swapping them. For example, start 8 and end 5
            // become start 5 and end 8. Setting Start re-enters this handler, but then start
            // equals end, so no second swap happens.
            if (Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["AutoReportingResponseTimeStart"]).Value) >
                Convert.ToInt32(((NumericUpDown)Form.ActiveForm.Controls["AutoReportingResponseTimeEnd"]).Value))
            {
                decimal oldValue = ((NumericUpDown)Form.ActiveForm.Controls["AutoReportingResponseTimeStart"]).Value;
                ((NumericUpDown)Form.ActiveForm.Controls["AutoReportingResponseTimeStart"]).Value = ((NumericUpDown)Form.ActiveForm.Controls["AutoReportingResponseTimeEnd"]).Value;
                ((NumericUpDown)Form.ActiveForm.Controls["AutoReportingResponseTimeEnd"]).Value = oldValue;
            }
        }
        private void cbJALDANIXMaxDynamic_CheckedChanged(object sender, EventArgs e)
        {
            SettingChanged_Handler(sender, e);
            CheckBox cb = sender as CheckBox;
            Form.ActiveForm.Controls["gbDynamicJALDANIXMax"].Enabled = cb.Checked;
        }
        /// <summary>
        /// Skipping the base phase swaps the base-line controls for the entire-test ones.
        /// </summary>
        private void cbSkipBasephase_CheckChanged(object sender, EventArgs e)
        {
            SettingChanged_Handler(sender, e);
            bool skip = ((CheckBox)sender).Checked;
            foreach (Control c in new Control[] { lblVSImaxExceed, nrBaseLineSessions, lblVSImaxSamplesTop, nrBaselineSamplesperSessionTop, lblVSImaxSamplesBottom, nrBaselineSamplesperSessionBottom })
            {
                c.Visible = !skip;
            }
            foreach (Control c in new Control[] { lblLowestSamplesEntireTest, nrBaseLineSessionsEntireTest, lblVSImaxSamplesBottomEntireTest, nrBaselineSamplesperSessionBottomEntireTest })
            {
                c.Visible = skip;
            }
        }
        private void dgMultipliers_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // MultipliersLoaded is false while LoadMultipliers fills the grid, so filling it by
            // code does not count as a user edit.
            if (MultipliersLoaded)
            {
                btnApply.Enabled = true;
            }
        }
        private void SettingChanged_Handler(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }
        private void btnRemove_Click(object sender, EventArgs e)
        {
            SettingChanged_Handler(sender, e);
            DataGridView dg = (DataGridView)Form.ActiveForm.Controls["dgMultipliers"];
            foreach (DataGridViewRow row in dg.SelectedRows)
            {
                dg.Rows.Remove(row);
            }
        }
        private void boxShowMultipliers_SelectedValueChanged(object sender, EventArgs e)
        {

            // Save before the list changes, so edits to the previously shown multipliers are kept.
            SaveSettings();
            ComboBox cb = (ComboBox)Form.ActiveForm.Controls["boxShowMultipliers"];
        }
        private void dgMultipliers_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            // Open the drop-down as soon as column 1 is entered, so one click picks a value
            // instead of two.
            if (e.ColumnIndex == 1 && dg.EditingControl != null && dg.EditingControl is ComboBox)
            {
                ComboBox cb = dg.EditingControl as ComboBox;
                cb.DroppedDown = true;
            }

        }
        private void dgMultipliers_MouseEnter(object sender, EventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            // Give the grid focus on hover so mouse-wheel input scrolls it.
            dg.Focus();
        }
        private void cbUseCustom_CheckedChanged(object sender, EventArgs e)
        {
            SettingChanged_Handler(sender, e);
            CheckBox cb = (CheckBox)sender;
            // Add and the grid follow the custom checkbox. Remove is handled in
            // dgMultipliers_SelectionChanged.
            Form.ActiveForm.Controls["dgMultipliers"].Enabled = cb.Checked;
            Form.ActiveForm.Controls["btnAdd"].Enabled = cb.Checked;
        }
        private void dgMultipliers_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == 2)
            {
                double result = 0.0;
                // Only column 2 must be numeric. An empty cell fails the parse too, and cancelling
                // keeps the user in the cell until a number is entered.
                if (!double.TryParse(e.FormattedValue.ToString(), out result))
                {
                    MessageBox.Show("Only numeric values may be used", "Invalid Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
            }
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            SettingChanged_Handler(sender, e);
            DataGridView dg = (DataGridView)Form.ActiveForm.Controls["dgMultipliers"];
            int iRow = dg.Rows.Add();
            // A new row starts with "0" in column 1 rather than an empty value.
            dg.Rows[iRow].Cells[1].Value = "0";
        }
        private void dgMultipliers_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            Button btn = (Button)Form.ActiveForm.Controls["btnRemove"];
            if (((CheckBox)Form.ActiveForm.Controls["cbUseCustom"]).Checked)
            {
                // Remove is available only while custom multipliers are in use and at least one
                // row is selected.
                btn.Enabled = (dg.SelectedRows.Count > 0);
            }
            else
            {
                btn.Enabled = false;
            }
        }
        private void LoadMultipliers(JALDANIXMultipliersType type)
        {
            // Multipliers load only for the Complete licence version; for any other version the
            // grid keeps its current rows.
            if (this.JALDANIXLicense.LicenseInformation.Version == JALDANIXVersion.Complete)
            {
                // Clear the flag before touching the grid and set it again only after the rows and
                // selection are final. Otherwise every loaded cell would enable Apply.
                MultipliersLoaded = false;
                List<JALDANIXDataMultiplier> lData = JALDANIXMultiplayerData.Multiplayers.GetMultipliersByType(type);
                DataGridView dg = (DataGridView)Form.ActiveForm.Controls["dgMultipliers"];
                dg.Rows.Clear();

                int rIndex;
                foreach (JALDANIXDataMultiplier mdm in lData)
                {
                    rIndex = dg.Rows.Add();
                    dg.Rows[rIndex].Cells[0].Value = mdm.Name;
                    dg.Rows[rIndex].Cells[1].Value = mdm.Value;
                }
                // Start with nothing selected so Remove stays disabled until the user picks a row.
                dg.ClearSelection();
                MultipliersLoaded = true;
            }

        }
        private void cbAutoValues_CheckedChanged(object sender, EventArgs e)
        {
            SettingChanged_Handler(sender, e);

            // Manual session and response limits are editable only when automatic values are off.
            bool enableUserDef = (((CheckBox)Form.ActiveForm.Controls["cbAutoValues"]).Checked ? false : true);

            Form.ActiveForm.Controls["lblHdrSessions"].Enabled = enableUserDef;
            Form.ActiveForm.Controls["lblMinSessions"].Enabled = enableUserDef;
            Form.ActiveForm.Controls["nrMinSessions"].Enabled = enableUserDef;
            Form.ActiveForm.Controls["lblMaxSessions"].Enabled = enableUserDef;
            Form.ActiveForm.Controls["nrMaxSessions"].Enabled = enableUserDef;
            Form.ActiveForm.Controls["lblHdrResponse"].Enabled = enableUserDef;
            Form.ActiveForm.Controls["lblMinResponse"].Enabled = enableUserDef;
            Form.ActiveForm.Controls["nrMinResponse"].Enabled = enableUserDef;
            Form.ActiveForm.Controls["lblMaxResponse"].Enabled = enableUserDef;
            Form.ActiveForm.Controls["nrMaxResponse"].Enabled = enableUserDef;
        }
        private void btnBrowseCache_Click(object sender, EventArgs e)
        {
            GroupBox gb = (GroupBox)Form.ActiveForm.Controls["gbLocalCache"];
            TextBox tb = ((TextBox)gb.Controls["txtCacheLocation"]);
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            // The stored path may contain environment variables. They are expanded only for the
            // dialog, and the chosen path replaces the text as an absolute path.
            fbd.SelectedPath = Environment.ExpandEnvironmentVariables(tb.Text);
            fbd.Description = "Please select the location where the JALDANIX Analyzer Cache file should be saved:";
            fbd.ShowNewFolderButton = true;

            if (fbd.ShowDialog() == DialogResult.OK)
            {
                tb.Text = fbd.SelectedPath;
            }
        }
        private void btnBrowseLic_Click(object sender, EventArgs e)
        {
            TextBox tb = ((TextBox)Form.ActiveForm.Controls["txtJALDANIXLicense"]);
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "JALDANIX License File|*.lic";
            // Skip an empty path, because FileInfo throws on an empty string.
            if (tb.Text.Trim() != "")
            {
                FileInfo fi = new FileInfo(tb.Text);
                ofd.InitialDirectory = fi.DirectoryName;
            }
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                tb.Text = ofd.FileName;
            }
        }
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            TextBox tb = ((TextBox)Form.ActiveForm.Controls["txtJALDANIXShare"]);
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = tb.Text;
            fbd.Description = "Please select the location of the JALDANIX Share:";
            fbd.ShowNewFolderButton = true;

            if (fbd.ShowDialog() == DialogResult.OK)
            {
                tb.Text = fbd.SelectedPath;
            }
        }
        private void dgPrefPages_SelectionChanged(object sender, EventArgs e)
        {
            // FormLoaded stays false until Shown, so selection changes while the grid is being
            // built neither save settings nor redraw a page. Mono also raises the event between
            // deselecting the old row and selecting the new one, with nothing selected.
            if (FormLoaded && dgPrefPages.SelectedCells.Count > 0)
            {
                // Save the current page before drawing the next one, so its edits are not lost.
                SaveSettings();
                DrawPreferencePage();
            }
        }
        private void frmPreferences_Shown(object sender, EventArgs e)
        {
            FormLoaded = true;
            DrawPreferencePage();
        }
    }
}
