using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;

namespace NorreVan
{
    internal class FilterCVSTitles : NorreVan.Forms.frmProgress
    {
        public TitleObject[] titlesToShow;
        public string _filename;
        public System.Windows.Forms.CheckedListBox titlesCheckedListBox;
        public System.Windows.Forms.TextBox textBox1;

        protected override void OnShown(EventArgs e)
        {
            List<TitleObject> list = titlesToShow.ToList();
            titlesCheckedListBox.BeginUpdate();
            titlesCheckedListBox.Items.Clear();
            if (!String.IsNullOrEmpty(textBox1.Text))
            {
                foreach (TitleObject title in list)
                {
                    if (title.Text.ToUpper().Contains(textBox1.Text.ToUpper()))
                    {
                        titlesCheckedListBox.Items.Add(title.Text);
                        if (title.Checked == CheckState.Checked)
                        {
                            titlesCheckedListBox.SetItemChecked(titlesCheckedListBox.Items.IndexOf(title.Text), true);
                        }
                        if (!title.Enabled)
                        {
                            titlesCheckedListBox.SetItemCheckState(titlesCheckedListBox.Items.IndexOf(title.Text), System.Windows.Forms.CheckState.Indeterminate);
                        }
                    }
                    progressBar1.Value += 1;
                }
            }
            else
            {
                foreach (TitleObject title in list)
                {
                    titlesCheckedListBox.Items.Add(title.Text);
                    if (title.Checked == CheckState.Checked)
                    {
                        titlesCheckedListBox.SetItemChecked(titlesCheckedListBox.Items.IndexOf(title.Text), true);
                    }
                    if (!title.Enabled)
                    {
                        titlesCheckedListBox.SetItemCheckState(titlesCheckedListBox.Items.IndexOf(title.Text), System.Windows.Forms.CheckState.Indeterminate);
                    }
                    progressBar1.Value += 1;
                }
            }
            titlesCheckedListBox.EndUpdate();
            Close();
        }
    }
}
