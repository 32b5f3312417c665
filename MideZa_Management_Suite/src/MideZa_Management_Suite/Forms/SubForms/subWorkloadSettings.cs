/*
 * Builds a scrollable page of workload settings at run time and writes each edit straight back to
 * the active data set. DrawWorkloadPage walks the WorkloadSettings list in order. An entry whose
 * ID is "-" becomes a bold section header. Every other entry becomes a row panel named "this"+ID
 * holding a label, a hidden use-default checkbox and a value control named "val"+ID, whose kind
 * follows the setting's Type. Each value control carries its JALDANIXSetting in Tag, and its
 * change handler copies the new value into that object, marks it Custom and saves the whole list.
 * The Office version and language handler also rewrites the print sequence row, finding rows by
 * those names, and the reset button restores defaults and rebuilds the page.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using System.Security.AccessControl;
using System.Security.Principal;
using Login.Libraries.DataTypes;
using Login.Libraries.VSIRoamingData;
using Login.Libraries.LicenseHandler.Enums;
using Login.Libraries.DataTypes.Enums;

namespace MideZa_Management_Suite.Forms.SubForms
{
    public partial class subWorkloadSettings : AbstractSubForm
    {
        /// <summary>
        /// Layout has to run after InitializeComponent, because DrawWorkloadPage sizes rows from
        /// this.Width, which the designer derives from a 661 by 620 client area.
        /// </summary>
        public subWorkloadSettings()         {
                        InitializeComponent();
                        DrawWorkloadPage();
        }

        /// <summary>
        /// Clears every control, including header labels and the reset panel, then draws the page
        /// again from the current setting objects, so the displayed values match whatever the
        /// settings now hold.
        /// </summary>
        private void reDrawWorkloadPage()
        {
            this.Controls.Clear();
            DrawWorkloadPage();
        }

        /// <summary>
        /// Positions everything by hand with a running y offset: each row panel starts where the
        /// previous one ended, headers add their label height plus 20, and the reset panel goes 10
        /// below the last item. Value controls get their initial state before their change handlers
        /// are attached, so drawing the page never triggers a save.
        /// </summary>
        private void DrawWorkloadPage()
        {
            ToolTip tlCheck = new ToolTip(new Container());
            int x1 = 15, x2 = 40;
            int x3_i = 220;
            int y = 0;
            int cmb_width = 200;
            int width = this.Width - 10;
            // Row panels are 200 narrower than the form, the same figure as the value controls'
            // width, and they are anchored left and right so they stretch when the form is
            // resized.
            int newWidth = this.Width - cmb_width;
            bool first = true;
            // Draw the screen
            foreach (JALDANIXSetting setting in DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings)
            {
                // An ID of "-" marks a section header rather than an editable setting; its Value
                // supplies both the header text and the label name.
                if (!setting.ID.Equals("-"))
                {
                    //  Check wether there is a case we have to disable it
                    JALDANIXRunningMode runningMode = DataManager.Instance.ActiveDataSet.RunningMode;
                    bool disabled = false;
                    // SettingLevel is a bit mask of running modes, and an AND with the current
                    // mode that gives zero disables the row. For example, a level of 3 against a
                    // mode value of 4 gives 0, so the row is disabled, while a mode value of 2
                    // gives 2 and leaves it enabled.
                    if ((setting.SettingLevel & (int)runningMode) == (int)0)
                    {
                        disabled = true;
                    }

                    Panel pnlItemContainer = new Panel();
                    pnlItemContainer.Location = new Point(0, y);
                    pnlItemContainer.Width = newWidth;
                    // The first row is one pixel taller (31 against 30), yet the label lands at 9
                    // in both cases, because 31 / 2 - 6 and 30 / 2 - 6 both give 9 with integer
                    // division.
                    if (first)
                    {
                        pnlItemContainer.Height = 28 + 3;
                        first = false;
                    }
                    else
                    {
                        pnlItemContainer.Height = 28 + 2;
                    }
                    pnlItemContainer.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
                    // These names are the keys the handlers use to find a row and its value
                    // control again through this.Controls, so renaming either one breaks the
                    // use-default toggle and the print sequence logic.
                    pnlItemContainer.Name = "this" + setting.ID;
                    pnlItemContainer.Tag = "ContainerPanel";
                    pnlItemContainer.MouseEnter += new EventHandler(pnlItemContainer_MouseEnter);


                    // Add the label
                    FormattedLabel lblConfig = new FormattedLabel();
                    lblConfig.AutoSize = true;
                    lblConfig.Text = setting.ID;
                    lblConfig.Location = new Point(0, (pnlItemContainer.Height / 2) - 6);
                    lblConfig.Name = setting.ID;
                    pnlItemContainer.Controls.Add(lblConfig);
                    DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblConfig, this, false);

                    // Add the checkbox
                    CheckBox useGlobal = new CheckBox();
                    useGlobal.AutoSize = true;
                    useGlobal.Name = "useDefault" + setting.ID;
                    useGlobal.Tag = setting;
                    // The use-default checkbox is created and wired for every setting but starts
                    // hidden, and mandatory settings never have it added to their panel at all.
                    useGlobal.Visible = false;
                    useGlobal.Checked = false;

                    useGlobal.Focus();

                    // Check wether its disabled causing this to be always checked and disabled
                    if (disabled)
                    {
                        useGlobal.Enabled = false;
                        useGlobal.Checked = true;
                    }

                    // This test runs after the disabled branch and overwrites its Checked value,
                    // so a disabled setting still shows unchecked when its Setting is Custom.
                    if (setting.Setting == SettingValue.Default)
                    {
                        useGlobal.Checked = true;
                    }
                    else
                    {
                        useGlobal.Checked = false;
                    }

                    // x3_i is shared across rows: it drops by 4 for every setting and is restored
                    // only for non-mandatory ones, so each mandatory setting lowers it for good.
                    // Starting at 220, one mandatory row leaves 216 for itself and for every later
                    // row, and the header's hidden label is centred on that shifted value too.
                    x3_i -= 4;
                    // Attached after Checked is set, so the initial state is neither written back
                    // nor saved.
                    useGlobal.CheckedChanged += new EventHandler(cbUseGlobal_CheckedChanged);
                    
                    if (!setting.Mandatory)
                    {
                        pnlItemContainer.Controls.Add(useGlobal);
                        x3_i += 4;
                    }
                    
                    useGlobal.Location = new Point(x3_i, lblConfig.Location.Y);
                    // If Type matches none of the branches below, this blank Control is the one
                    // placed in the row.
                    Control control = new Control();

                    // Depending on the contents of the value, decide what kind of control we want to use
                    if (setting.Type == SettingType.Password)
                    {
                        // For Password the stored value is the selected item text (see
                        // tmpBox_SelectedIndexChanged), and the initial selection here compares
                        // the item text with Value and DefaultValue, ignoring case.
                        string[] items = setting.Values.Split('|');
                        ComboBox tmpBox = new ComboBox();

                        tmpBox.Name = "val" + setting.ID;
                        tmpBox.Location = new Point(lblConfig.Location.X + lblConfig.Width + x2, lblConfig.Location.Y);
                        tmpBox.Width = cmb_width;
                        tmpBox.DropDownStyle = ComboBoxStyle.DropDownList;
                        tmpBox.Tag = setting;

                        foreach (string item in items)
                        {
                            int i = tmpBox.Items.Add(item);

                            if (setting.Setting == SettingValue.Default || disabled)
                            {
                                if (item.ToLower() == setting.DefaultValue.ToLower())
                                {
                                    tmpBox.SelectedIndex = i;
                                }
                            }
                            else
                            {
                                if (item.ToLower() == setting.Value.ToString().ToLower())
                                {
                                    tmpBox.SelectedIndex = i;
                                }
                            }
                        }
                        // Attached only after the initial selection, so filling the list saves
                        // nothing.
                        tmpBox.SelectedIndexChanged += new EventHandler(tmpBox_SelectedIndexChanged);

                        control = tmpBox;
                    }
                    else if (setting.Type == SettingType.PasswordAndHide)
                    {
                        // Values holds the text shown and SaveValues the text stored, matched by
                        // position: with Values "A|B" and SaveValues "1|2", a stored "2" selects
                        // B. SaveValues needs at least as many entries as Values, or
                        // hiddenItems[i] throws.
                        string[] items = setting.Values.Split('|');
                        string[] hiddenItems = setting.SaveValues.Split('|');
                        ComboBox tmpBox = new ComboBox();

                        tmpBox.Name = "val" + setting.ID;
                        tmpBox.Location = new Point(lblConfig.Location.X + lblConfig.Width + x2, lblConfig.Location.Y);
                        tmpBox.Width = cmb_width;
                        tmpBox.DropDownStyle = ComboBoxStyle.DropDownList;
                        tmpBox.Tag = setting;

                        for(int i = 0; i < items.Length; i++)
                        {
                            int index = tmpBox.Items.Add(items[i]);

                            // A disabled row always shows the default, whatever Setting says;
                            // comparisons ignore case, and when nothing matches, no item is
                            // selected.
                            if (setting.Setting == SettingValue.Default || disabled)
                            {
                                if (hiddenItems[i].ToLower() == setting.DefaultValue.ToLower())
                                {
                                    tmpBox.SelectedIndex = index;
                                }
                            }
                            else
                            {
                                if (hiddenItems[i].ToLower() == setting.Value.ToString().ToLower())
                                {
                                    tmpBox.SelectedIndex = index;
                                }
                            }
                        }
                        tmpBox.SelectedIndexChanged += new EventHandler(tmpBox_SelectedHiddenIndexChanged);

                        control = tmpBox;
                    }
                    else if (setting.Type == SettingType.Bool)
                    {
                        // The first entry of Values stands for the checked state and the second
                        // for unchecked. For Values "On|Off", a stored "on" checks the box, since
                        // the match ignores case.
                        string[] items = setting.Values.Split('|');
                        CheckBox tmpBox = new CheckBox();

                        tmpBox.Name = "val" + setting.ID;
                        tmpBox.Location = new Point(lblConfig.Location.X + lblConfig.Width + x2, lblConfig.Location.Y);
                        tmpBox.Tag = setting;
                        if (setting.Setting == SettingValue.Default || disabled)
                        {
                            tmpBox.Checked = (setting.DefaultValue.ToLower() == items[0].ToString().ToLower());
                        }
                        else
                        {
                            tmpBox.Checked = (setting.Value.ToString().ToLower() == items[0].ToString().ToLower());
                        }
                        tmpBox.CheckedChanged += new EventHandler(tmpBox_CheckedChanged);

                        control = tmpBox;
                    }
                    else if (setting.Type == SettingType.Numbers)
                    {
                        // The number starts from DefaultValue and is replaced by Value only for an
                        // enabled Custom setting; anything that fails to convert becomes 0.
                        int currentValue = 0;
                        try
                        {
                            currentValue = Convert.ToInt32(setting.DefaultValue);
                        }
                        catch
                        {
                            currentValue = 0;
                        }
                        if (!disabled)
                        {
                            if (setting.Setting == SettingValue.Custom)
                            {
                                try
                                {
                                    currentValue = Convert.ToInt32(setting.Value);
                                }
                                catch
                                {
                                    currentValue = 0;
                                }
                            }
                        }

                        NumericUpDown tmpBox = new NumericUpDown();

                        tmpBox.Name = "val" + setting.ID;
                        // Numeric and text controls are placed from the checkbox position instead
                        // of the label, 4 pixels higher, and the shared positioning step below
                        // raises them another 3.
                        tmpBox.Location = new Point(useGlobal.Location.X + useGlobal.Width + x2, useGlobal.Location.Y - 4);
                        tmpBox.Width = cmb_width;
                        tmpBox.Tag = setting;
                        // Value must lie between MinValue and MaxValue when it is assigned, or
                        // NumericUpDown throws ArgumentOutOfRangeException; this includes the
                        // fallback 0 when MinValue is above zero.
                        tmpBox.Minimum = setting.MinValue;
                        tmpBox.Maximum = setting.MaxValue;
                        tmpBox.Value = currentValue;
                        tmpBox.ValueChanged += new EventHandler(tmpBox_ValueChanged);
                        control = tmpBox;
                    }
                    else if (setting.Type == SettingType.FreeText)
                    {
                        // A '|' in Values turns free text into a fixed choice list; without one,
                        // the setting is edited as plain text.
                        if (setting.Values.Contains('|')) // It contains multiple options, use a dropdown
                        {
                            ComboBox tmpBox = new ComboBox();

                            tmpBox.Name = "val" + setting.ID;
                            tmpBox.Location = new Point(lblConfig.Location.X + lblConfig.Width + x2, lblConfig.Location.Y);
                            tmpBox.Width = cmb_width;
                            tmpBox.DropDownStyle = ComboBoxStyle.DropDownList;

                            string[] items = setting.Values.Split('|');
                            for (int i = 0; i < items.Length; i++)
                            {
                                tmpBox.Items.Add(items[i].ToString());
                            }
                            if (setting.Setting == SettingValue.Default || disabled)
                            {
                                // IndexOf matches items exactly and case-sensitively, so a stored
                                // value that differs in case or is absent gives -1, and no item is
                                // selected.
                                tmpBox.SelectedIndex = tmpBox.Items.IndexOf(setting.DefaultValue);
                            }
                            else
                            {
                                tmpBox.SelectedIndex = tmpBox.Items.IndexOf(setting.Value.ToString());
                            }
                            tmpBox.Tag = setting;
                            tmpBox.SelectedValueChanged += new EventHandler(cmbBox_SelectedValueChanged);

                            control = tmpBox;
                        }
                        else
                        {
                            TextBox tmpBox = new TextBox();

                            tmpBox.Name = "val" + setting.ID;
                            tmpBox.Location = new Point(useGlobal.Location.X + useGlobal.Width + x2, useGlobal.Location.Y - 4);
                            tmpBox.Width = cmb_width;
                            if (setting.Setting == SettingValue.Default || disabled)
                            {
                                tmpBox.Text = setting.DefaultValue;
                            }
                            else
                            {
                                tmpBox.Text = setting.Value.ToString();
                            }

                            tmpBox.Tag = setting;
                            tmpBox.Anchor = (AnchorStyles.Left | AnchorStyles.Top);
                            // TextChanged fires on every keystroke, so each typed character is
                            // stored and the whole settings list saved.
                            tmpBox.TextChanged += new EventHandler(tmpBox_TextChanged);

                            control = tmpBox;
                        }
                    }
                    
                    JALDANIXVersion version = DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version;

                    // Disabled rows show the default with the control greyed out. Any control left
                    // of 300 is pushed to 300 so the value column lines up: a label 120 wide puts
                    // a combo box at 0 + 120 + 40 = 160, which becomes 300.
                    control.Enabled = !disabled;
                    control.Location = new Point(Math.Max(300, control.Location.X), control.Location.Y - 3);
                    DataManager.Instance.ActiveDataSet.MLT.UpdateElement(control, this);
                    pnlItemContainer.Controls.Add(control);

                    // Rows stack with no gap, so the second row starts at 31, right under the
                    // first.
                    y = pnlItemContainer.Location.Y + pnlItemContainer.Height;

                    this.Controls.Add(pnlItemContainer);
                }
                else
                {
                    // Add the label
                    FormattedLabel lblDefaultHeader = new FormattedLabel();
                    lblDefaultHeader.Font = new Font(lblDefaultHeader.Font, FontStyle.Bold);
                    lblDefaultHeader.AutoSize = true;
                    lblDefaultHeader.Text = setting.Value.ToString();
                    // Headers sit 15 below the running y, and y then grows by the label height
                    // plus 20 to leave space before the next row.
                    lblDefaultHeader.Location = new Point(0, y + x1);
                    lblDefaultHeader.Name = setting.Value.ToString();
                    this.Controls.Add(lblDefaultHeader);
                    DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDefaultHeader, this, false);

                    FormattedLabel lblDefaultConfigure = new FormattedLabel();
                    lblDefaultConfigure.AutoSize = true;
                    lblDefaultConfigure.Text = "lblDefaultConfigure";
                    lblDefaultConfigure.Name = "lblDefaultConfigure";
                    lblDefaultConfigure.Visible = false;
                    this.Controls.Add(lblDefaultConfigure);
                    DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDefaultConfigure, this, false);
                    // Placed only after UpdateElement, so the centring on the current x3_i uses
                    // whatever auto-sized width the label has by then.
                    lblDefaultConfigure.Location = new Point((x3_i - (lblDefaultConfigure.Width / 2)), y + x1);

                    y += lblDefaultHeader.Height + 20;
                }
            }

            //  Reset button
            y += 10;
            Panel pnlResetSettings = new Panel();
            pnlResetSettings.Location = new Point(0, y);
            pnlResetSettings.Width = newWidth;

            FlatButton btnReset = new FlatButton();
            btnReset.Text = "btnResetToDefaultSettings";
            btnReset.Width = 140;
            btnReset.Location = new Point(2, 0);
            btnReset.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            btnReset.Name = "btnResetToDefaultSettings";
            btnReset.Click += new EventHandler(btnResetToDefault_Click);
            // Reset is enabled only in the LMV and Console running modes.
            btnReset.Enabled = (DataManager.Instance.ActiveDataSet.RunningMode == JALDANIXRunningMode.LMV ||
                        DataManager.Instance.ActiveDataSet.RunningMode == JALDANIXRunningMode.Console);

            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnReset, this);
            pnlResetSettings.Controls.Add(btnReset);
            this.Controls.Add(pnlResetSettings);
        }

        /// <summary>
        /// Moves focus to the form whenever the pointer enters a row, taking it away from whichever
        /// value control held it.
        /// </summary>
        private void pnlItemContainer_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }

        /// <summary>
        /// Restores defaults on the shared settings list, then rebuilds the page, because the
        /// existing controls still show the old values.
        /// </summary>
        private void btnResetToDefault_Click(object sender, EventArgs e)
        {
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.ResetToDefaultWorkloadSettings(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings);
            reDrawWorkloadPage();
        }

        /// <summary>
        /// Stores the chosen item text for a free-text choice list and marks the setting Custom.
        /// The use-default checkbox is not updated, and the whole list is saved on every change.
        /// </summary>
        private void cmbBox_SelectedValueChanged(object sender, EventArgs e)
        {
            ((JALDANIXSetting)((ComboBox)sender).Tag).Value = ((ComboBox)sender).SelectedItem.ToString();
            ((JALDANIXSetting)((ComboBox)sender).Tag).Setting = SettingValue.Custom;
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.SaveWorkloadSettings(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings);
        }

        private void tmpBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //  Disable inline keychanges
            e.Handled = true;
        }

        /// <summary>
        /// Ticking switches the setting to Default and greys out its value control; unticking makes
        /// it Custom and editable again. Either way, the value control keeps its current contents
        /// until the page is redrawn.
        /// </summary>
        private void cbUseGlobal_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox tmpValue = (CheckBox)sender;
            JALDANIXSetting setting = tmpValue.Tag as JALDANIXSetting;
            setting.Setting = tmpValue.Checked ? SettingValue.Default : SettingValue.Custom;

            this.Controls["this" + setting.ID].Controls["val" + setting.ID].Enabled = !(tmpValue.Checked);

            DataManager.Instance.ActiveDataSet.ConfigurationSettings.SaveWorkloadSettings(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings);
        }

        /// <summary>
        /// The decimal Value is cast to int, so this setting stores an integer rather than a string
        /// as the other handlers do.
        /// </summary>
        private void tmpBox_ValueChanged(object sender, EventArgs e)
        {
            ((JALDANIXSetting)((NumericUpDown)sender).Tag).Value = (int)((NumericUpDown)sender).Value;
            ((JALDANIXSetting)((NumericUpDown)sender).Tag).Setting = SettingValue.Custom;
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.SaveWorkloadSettings(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings);
        }

        private void tmpBox_TextChanged(object sender, EventArgs e)
        {
            ((JALDANIXSetting)((TextBox)sender).Tag).Value = ((TextBox)sender).Text;
            ((JALDANIXSetting)((TextBox)sender).Tag).Setting = SettingValue.Custom;
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.SaveWorkloadSettings(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings);
        }

        /// <summary>
        /// Checked stores the first entry of Values and unchecked the second, so Values needs at
        /// least two entries, or unchecking throws IndexOutOfRangeException.
        /// </summary>
        private void tmpBox_CheckedChanged(object sender, EventArgs e)
        {
            JALDANIXSetting setting = (JALDANIXSetting)((CheckBox)sender).Tag;

            string[] items = ((JALDANIXSetting)((CheckBox)sender).Tag).Values.Split('|');
            setting.Value = items[((CheckBox)sender).Checked ? 0 : 1];

            ((JALDANIXSetting)((CheckBox)sender).Tag).Setting = SettingValue.Custom;
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.SaveWorkloadSettings(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings);
        }

        /// <summary>
        /// Stores the visible item text; unlike the hidden variant, no other row is touched here.
        /// </summary>
        private void tmpBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ((JALDANIXSetting)((ComboBox)sender).Tag).Value = ((ComboBox)sender).SelectedItem.ToString();
            ((JALDANIXSetting)((ComboBox)sender).Tag).Setting = SettingValue.Custom;

            DataManager.Instance.ActiveDataSet.ConfigurationSettings.SaveWorkloadSettings(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings);
        }

        /// <summary>
        /// Stores the SaveValues entry at the selected position rather than the visible text. For
        /// the Office version and language settings, it then recalculates the office print sequence
        /// row before the final save.
        /// </summary>
        private void tmpBox_SelectedHiddenIndexChanged(object sender, EventArgs e)
        {
            ((JALDANIXSetting)((ComboBox)sender).Tag).Value = ((JALDANIXSetting)((ComboBox)sender).Tag).SaveValues.Split('|')[((ComboBox)sender).SelectedIndex];
            ((JALDANIXSetting)((ComboBox)sender).Tag).Setting = SettingValue.Custom;

            var printSequenceValueList = DataManager.Instance.ActiveDataSet.RegistrySettings.GetAllValuesForId("PrintSequence");

            // ID is compared case-sensitively here, while the Controls lookups below match names
            // ignoring case, as WinForms does for string keys.
            if (((JALDANIXSetting)((ComboBox)sender).Tag).ID.Equals("Office_version") || ((JALDANIXSetting)((ComboBox)sender).Tag).ID.Equals("Office_Language"))
            {
                // A version change overwrites the print sequence only when it is empty or one of
                // the registry's known PrintSequence values, so a sequence typed by hand is kept;
                // a language change always recalculates. The casts need these Values to be
                // strings.
                if (printSequenceValueList.Contains((string)((JALDANIXSetting)this.Controls["thisoffice_print_sequence"].Controls["valoffice_print_sequence"].Tag).Value) ||
                    string.IsNullOrEmpty(((JALDANIXSetting)this.Controls["thisoffice_print_sequence"].Controls["valoffice_print_sequence"].Tag).Value.ToString()) ||
                    ((JALDANIXSetting)((ComboBox)sender).Tag).ID.Equals("Office_Language"))
                {
                    // The print sequence row must be a FreeText setting with no '|' in Values,
                    // because its control is later cast to TextBox.
                    string printSequenceValue;
                    if (((JALDANIXSetting)((ComboBox)sender).Tag).ID.Equals("Office_Language"))
                    {
                        // While the stored version is "0", a language change leaves the print
                        // sequence value alone, though it is still marked Custom and copied into
                        // its text box.
                        if ((string)((JALDANIXSetting)this.Controls["thisoffice_version"].Controls["valoffice_version"].Tag).Value != "0")
                        {
                            // The lookup takes the id, then the language, then the version; a
                            // version change pairs the new version with the language already
                            // stored.
                            printSequenceValue = DataManager.Instance.ActiveDataSet.RegistrySettings.GetLanguageValueForId("PrintSequence", (string)((JALDANIXSetting)((ComboBox)sender).Tag).Value,
                                (string)((JALDANIXSetting)this.Controls["thisoffice_version"].Controls["valoffice_version"].Tag).Value);

                            // A result equal to the id itself is treated as no value and stored as
                            // empty.
                            if (printSequenceValue == "PrintSequence")
                            {
                                printSequenceValue = "";
                            }

                            ((JALDANIXSetting)this.Controls["thisoffice_print_sequence"].Controls["valoffice_print_sequence"].Tag).Value = printSequenceValue;
                        }
                    }
                    else
                    {
                        printSequenceValue = DataManager.Instance.ActiveDataSet.RegistrySettings.GetLanguageValueForId("PrintSequence",
                            (string)((JALDANIXSetting)this.Controls["thisoffice_language"].Controls["valoffice_language"].Tag).Value, (string)((JALDANIXSetting)((ComboBox)sender).Tag).Value);

                        if (printSequenceValue == "PrintSequence")
                        {
                            printSequenceValue = "";
                        }

                        ((JALDANIXSetting)this.Controls["thisoffice_print_sequence"].Controls["valoffice_print_sequence"].Tag).Value = printSequenceValue;
                    }

                    ((JALDANIXSetting)this.Controls["thisoffice_print_sequence"].Controls["valoffice_print_sequence"].Tag).Setting = SettingValue.Custom;

                    ((TextBox)this.Controls["thisoffice_print_sequence"].Controls["valoffice_print_sequence"]).Text = ((JALDANIXSetting)this.Controls["thisoffice_print_sequence"].Controls["valoffice_print_sequence"].Tag).Value.ToString();
                }
            }
            

            // Setting the print sequence text box raises its TextChanged handler, which also
            // stores and saves; this call then saves the whole list once more with every change in
            // place.
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.SaveWorkloadSettings(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings);
        }

        /// <summary>
        /// Saves the whole workload list, the same call that every change handler makes.
        /// </summary>
        private void btnSaveSettings_Click(object sender, EventArgs e)
        {
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.SaveWorkloadSettings(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings);
        }
    }
}
