using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NorreVan.Controls;

namespace NorreVan.Forms
{
    /// <summary>
    /// Dialog for choosing the tab that external data is added to
    /// </summary>
    public partial class frmMergeExternalTo : Form
    {
        /// <summary>
        /// Selected item. null if NEW should added
        /// </summary>
        public TabPageControl selected;

        /// <summary>
        /// Selected name i NEW
        /// </summary>
        public String NameSelected = "";

        /// <summary>
        /// List of selectable items
        /// </summary>
        public List<TabPageControl> selectedList;

        /// <summary>
        /// Standard constructor. Build a list of radioButtons to displey
        /// </summary>
        /// <param name="list"></param>
        public frmMergeExternalTo(List<TabPageControl> list)
        {
            InitializeComponent();
            selectedList = list;
            int yy = 5;
            RadioButton rb = new RadioButton();
            rb.Text = "new";
            rb.Name = "RBNew";
            rb.Location = new Point(5, yy);
            scSpliter.Panel1.Controls.Add(rb);
            // Each button sits 5 pixels below the previous one; Panel1 scrolls when the list
            // outgrows it.
            yy += rb.Height + 5;
            rb.CheckedChanged += Rbnew_CheckedChanged;
            int count = 0;

            foreach (TabPageControl item in list)
            {

                RadioButton rbi = new RadioButton();
                rbi.Text = item.tabPage.Text;
                rbi.Tag = item;
                // TabIndex and the name suffix share the counter, so the first tab is RB1 with
                // TabIndex 1, the second RB2, and so on.
                rbi.TabIndex = ++count;
                rbi.Name = "RB" + count;
                rbi.Location = new Point(5, yy);
                rbi.CheckedChanged += Rbnew_CheckedChanged;
                scSpliter.Panel1.Controls.Add(rbi);
                yy += rbi.Height + 5;
            }
        }

        /// <summary>
        /// rbi checked event. Sets selected and NameSelected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rbnew_CheckedChanged(object sender, EventArgs e)
        {
            // Also fires for the button being unchecked; only the newly checked one updates the
            // selection.
            if (((RadioButton)sender).Checked)
            {
                // The "new" button has no Tag, so checking it resets selected to null and
                // NameSelected to an empty string.
                selected = ((RadioButton)sender).Tag != null ? (TabPageControl)((RadioButton)sender).Tag : null;
                NameSelected = ((RadioButton)sender).Tag != null ? ((TabPageControl)((RadioButton)sender).Tag).tabPage.Text : "";
            }
        }

        /// <summary>
        /// Selects the tab of the clicked button and closes the dialog
        /// </summary>
        /// <param name="sender"></param>
        public void clicked(TabButton sender)
        {
            selected = (TabPageControl)sender.Tag;
            // Uses tabPage.Name here, while the radio buttons use tabPage.Text.
            NameSelected = ((TabPageControl)sender.Tag).tabPage.Name;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // No means cancel and Yes means open, so callers test these values rather than OK or
            // Cancel.
            DialogResult = DialogResult.No;
            Close();
        }

        /// <summary>
        /// Open button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        ///keyPress event. Used for keyboard short cut alternatives
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMergeExternalTo_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Keys 1, 2 and 3 check the "new" button, then the first and second tab buttons; the
            // name lookups depend on the "RBNew" and "RB"+count naming from the constructor. Other
            // keys do nothing.
            if (Char.ToUpper(e.KeyChar).Equals('1'))
            {
                ((RadioButton)scSpliter.Panel1.Controls[scSpliter.Panel1.Controls.IndexOfKey("RBNew")]).Checked = true;

            }
            // The ContainsKey guard skips the key when fewer tabs were passed in, so IndexOfKey
            // never returns -1 here.
            if (Char.ToUpper(e.KeyChar).Equals('2') && scSpliter.Panel1.Controls.ContainsKey("RB1"))
            {
                ((RadioButton)scSpliter.Panel1.Controls[scSpliter.Panel1.Controls.IndexOfKey("RB1")]).Checked = true;

            }
            if (Char.ToUpper(e.KeyChar).Equals('3') && scSpliter.Panel1.Controls.ContainsKey("RB2"))
            {
                ((RadioButton)scSpliter.Panel1.Controls[scSpliter.Panel1.Controls.IndexOfKey("RB2")]).Checked = true;

            }


        }

    }
}
