/*
 * Builds a wizard page at runtime from one group of settings read from a connection definition
 * file. Each setting gets a label and an input control, laid out top to bottom, and optional
 * settings also get a checkbox that enables the input and marks the setting used. Each value
 * change reruns validate. Validate blocks the step while a mandatory text box is empty; otherwise
 * it copies every control's value into its setting's setValue and reports the step done to the
 * wizard. Inputs are found again by name, which is the setting ID plus a suffix for each control
 * type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Login.ControlLibrary.Controls;
using Login.Libraries.DataTypes;
using Login.Libraries.DataTypes.Enums;
using Login.Libraries;

namespace MideZa_Management_Suite.Forms.Wizards.CLWizard
{
    public partial class XMLPage : WizardForm
    {
        /// <summary>
        /// Column layout: labels at x=0, inputs from x=200 with a 300 wide field, so rows end at
        /// x=500.
        /// </summary>
        private const int labelWidth = 200;
        private const int controlWidth = 300;

        /// <summary>
        /// Read back by frmCLWStepFinish from each XMLPage step to build the command line, so
        /// setValue and used must be up to date here.
        /// </summary>
        public List<CLWizardSetting> settings;

        public frmWizard parentForm;

        /// <summary>
        /// Running vertical position. Each drawn row moves it down by its control's height plus a
        /// 15 px gap.
        /// </summary>
        private int positionY = 5;

        public XMLPage(int id, string file)
        {
            InitializeComponent();

            CLXmlReader read = new CLXmlReader(file);
            // The result is keyed by page ID, and this page keeps only the list for id.
            settings = read.ReadCLWizardSetting()[id];

            drawPage();
        }

        private void drawPage()
        {

            for(int i =0; i < settings.Count;i++)
            {
                Label lbl = new Label();
                lbl.AutoSize = true;
                lbl.Text = settings[i].DisplayName + ":";
                lbl.Location = new System.Drawing.Point(0, positionY);
                // The label uses the bare ID while inputs add a suffix, so the name lookups in
                // use_CheckedChanged and validate find the input rather than the label.
                lbl.Name = settings[i].ID;
                this.Controls.Add(lbl);

                int left = labelWidth;
                int width = controlWidth;

                //check the activation map
                if (!settings[i].Mandatory)
                {
                    // The checkbox carries the setting in Tag so use_CheckedChanged can set used
                    // and find the matching input.
                    CheckBox box = new CheckBox();
                    box.Location = new System.Drawing.Point(labelWidth, positionY);
                    box.Checked = false;
                    box.Width = 15;
                    box.Tag = settings[i];
                    box.CheckedChanged += new EventHandler(use_CheckedChanged);
                    this.Controls.Add(box);

                    // Shifts the input right past the checkbox: 200 + 15 + 15 = 230, width 300 -
                    // 30 = 270. The row still ends at 500 like mandatory rows.
                    left = labelWidth + box.Width + 15;
                    width = controlWidth - 2 * 15;
                }

                Control toControl = null;
                switch (settings[i].ValueType)
                {
                    case SettingType.TextBox:
                        {
                            toControl = drawTextBox(i, left, width);
                            break;
                        }
                    case SettingType.CheckBox:
                        {
                            toControl = drawCheckBox(i, left);
                            break;
                        }
                    case SettingType.NumericUpDown:
                        {
                            toControl = drawNumericUpDown(i, left);
                            break;
                        }
                    case SettingType.ComboBox:
                        {
                            toControl = drawComboBox(i, left, width);   
                            break;
                        }
                    case SettingType.HiddenTextBox:
                        {
                            toControl = drawHiddenTextBox(i, left, width);
                            break;   
                        }
                    case SettingType.None:
                        {
                            break;
                        }
                }
                // For SettingType.None only the label is added, and positionY is not advanced, so
                // the next row is drawn at the same height.
                if (toControl == null)
                {
                    continue;
                }
                this.Controls.Add(toControl);

                if (!settings[i].Mandatory)
                {
                    // Optional inputs start disabled, matching their unchecked checkbox.
                    toControl.Enabled = false;
                }

                positionY+=15 + toControl.Height;
            }
        }

        /// <summary>
        /// Sets the setting's used flag and enables or disables its input. It does not call
        /// validate, so setValue changes only on the next value change.
        /// </summary>
        private void use_CheckedChanged(object sender, EventArgs e)
        {
            //Set the Used Value
            (((sender as CheckBox).Tag as CLWizardSetting)).used = (sender as CheckBox).Checked;

            //Activited the Controll
            string ext = "";

            switch (((sender as CheckBox).Tag as CLWizardSetting).ValueType)
            {
                // Suffixes must match the names given in the draw methods, or the lookup below
                // finds no control.
                case SettingType.TextBox:           ext ="tValue";  break;
                case SettingType.HiddenTextBox:     ext ="pValue";  break;
                case SettingType.CheckBox:          ext ="bValue";  break;
                case SettingType.NumericUpDown:     ext ="iValue";  break;
                case SettingType.ComboBox:          ext ="cValue";  break;
                case SettingType.None:                              break;
            }

            // With SettingType.None the empty suffix makes the lookup hit the label named by the
            // bare ID.
            this.Controls[((sender as CheckBox).Tag as CLWizardSetting).ID + ext].Enabled = ((sender as CheckBox).Checked);
        }

        private Control drawTextBox(int i, int positionX, int width)
        {
            TextBox box = new TextBox();
            box.Name = settings[i].ID + "tValue";
            box.Location = new System.Drawing.Point(positionX, positionY);
            box.Width = width;
            // Text is set before TextChanged is hooked, so filling in the default does not run
            // validate before parentForm is set in Shown.
            box.Text = settings[i].DefaultValue;
            box.Tag = settings[i];
            box.TextChanged += new EventHandler(controll_TextChanged);
            return box;
        }

        private Control drawHiddenTextBox(int i, int positionX, int width)
        {
            TextBox box = new TextBox();
            box.Name = settings[i].ID + "pValue";
            box.Location = new System.Drawing.Point(positionX, positionY);
            box.Width = width;
            box.UseSystemPasswordChar = true;
            box.Text = settings[i].DefaultValue;
            box.Tag = settings[i];
            box.TextChanged += new EventHandler(controll_TextChanged);
            return box;
        }

        private Control drawCheckBox(int i, int positionX)
        {
            CheckBox box = new CheckBox();
            box.Name = settings[i].ID + "bValue";
            box.Location = new System.Drawing.Point(positionX, positionY);
            // InsertValue holds the checked and unchecked values as "first|second". With "yes|no"
            // and default "yes" the box starts checked, and validate maps it back the same way.
            box.Checked = (settings[i].DefaultValue.Equals(settings[i].InsertValue.Split('|')[0]));
            box.Tag = settings[i];
            box.CheckedChanged += new EventHandler(controll_TextChanged);
            return box;
        }

        private Control drawNumericUpDown(int i, int positionX)
        {
            NumericUpDown box = new NumericUpDown();
            box.Name = settings[i].ID + "iValue";
            box.Location = new System.Drawing.Point(positionX, positionY);
            // Range is set before Value because NumericUpDown rejects a value outside
            // Minimum..Maximum. The default must also parse as an int.
            box.Maximum = settings[i].max;
            box.Minimum = settings[i].min;
            box.Value = int.Parse(settings[i].DefaultValue);
            box.Tag = settings[i];
            box.Width = 75;
            box.ValueChanged += new EventHandler(controll_TextChanged);
            return box;   
        }

        private Control drawComboBox(int i, int positionX, int width)
        {
            ComboBox box = new ComboBox();
            box.Name = settings[i].ID + "cValue";
            box.Location = new System.Drawing.Point(positionX, positionY);
            box.Tag = settings[i];
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Width = width;

            // The '|'-separated InsertValue entries become the drop-down choices, in order.
            string[] values = settings[i].InsertValue.Split('|');
            for (int c = 0; c < values.Length; c++)
            {
                box.Items.Add(values[c]);
            }
            // If the default is not one of the listed values nothing is selected, and validate
            // then stores an empty value.
            box.SelectedItem = settings[i].DefaultValue;
            box.SelectedIndexChanged += new EventHandler(controll_TextChanged);
            return box;
        }


        /// <summary>
        /// Only mandatory plain text boxes (suffix "tValue") block the step when empty. Hidden text
        /// boxes and optional fields are not checked.
        /// </summary>
        private void validate()
        {
            bool ok = true;
            //check if one textbox is empty.

            foreach (Control box in this.Controls)
            {
                if (box.Name.EndsWith("tValue") && string.IsNullOrEmpty((box as TextBox).Text) && (box.Tag as CLWizardSetting).Mandatory)
                {
                    ok = false;
                }
            }


            if (ok)
            {
                // Values are copied for every setting, used or not. frmCLWStepFinish decides from
                // Mandatory and used which ones reach the command line.
                foreach (CLWizardSetting set in settings)
                {
                    switch (set.ValueType)
                    {
                        case SettingType.TextBox:
                            {
                                set.setValue = (this.Controls[set.ID + "tValue"] as TextBox).Text;
                                break;
                            }
                        case SettingType.CheckBox:
                            {
                                // Checked stores the first '|' entry of InsertValue, unchecked the
                                // second.
                                set.setValue = (this.Controls[set.ID + "bValue"] as CheckBox).Checked ? set.InsertValue.Split('|')[0] : set.InsertValue.Split('|')[1];
                                break;
                            }
                        case SettingType.NumericUpDown:
                            {
                                // The decimal value is cast to int before formatting, so 3 is
                                // stored as "3" rather than a decimal string.
                                set.setValue = ((int)((this.Controls[set.ID + "iValue"] as NumericUpDown).Value)).ToString();
                                break;
                            }
                        case SettingType.ComboBox:
                            {
                                set.setValue = Convert.ToString((this.Controls[set.ID + "cValue"] as ComboBox).SelectedItem);
                                break;
                            }
                        case SettingType.HiddenTextBox:
                            {
                                set.setValue = (this.Controls[set.ID + "pValue"] as TextBox).Text;
                                break;
                            }
                        case SettingType.None:
                            {
                                break;
                            }
                    }
                }
                // Reports the outcome to the wizard, which holds this page, on each validation
                // pass.
                parentForm.StepDone();
            }
            else
            {
                parentForm.StepNotDone();
            }
        }

        /// <summary>
        /// Shared by the change events of every input control, so any edit revalidates the whole
        /// page.
        /// </summary>
        private void controll_TextChanged(object sender, EventArgs e)
        {
            validate();
        }

        private void XMLPage_Shown(object sender, EventArgs e)
        {
            // The page is hosted two levels below the wizard form, so Parent.Parent must be a
            // frmWizard. Validating on show sets the step state from the default values.
            parentForm = ((frmWizard)Parent.Parent);
            validate();
        }
    }
}
