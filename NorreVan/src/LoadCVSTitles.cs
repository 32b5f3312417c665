/*
 * Fills a checked list box with the column titles of a loaded file and locks some entries, then
 * closes at once. Titles that are nothing but the file name, or blank once it is removed, are
 * skipped. Entry 0, and while merging any title that an already opened series uses as its data
 * source, is set to Indeterminate, which the ItemCheck handler keeps the user from changing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using NorreVan.Forms;
using NorreVan;
using System.Linq;

namespace NorreVan
{
    class LoadCVSTitles : frmProgress
    {
        public TitleObject[] titlesToShow;
        public string _filename;
        public CheckedListBox titlesCheckedListBox;
        public bool _merge;
        public List<SerieClass> _listOfSelectedMetrics;

        protected override void OnShown(EventArgs e)
        {
            for (int i = 0; i < titlesToShow.Length; i++)
            {
                // For example, if a title's text is just _filename, removing it and trimming
                // leaves an empty string, so that title is skipped.
                if (!String.IsNullOrEmpty(titlesToShow[i].Text.Replace(_filename, "").Trim()))
                    titlesCheckedListBox.Items.Add(titlesToShow[i].Text);
                // The bar moves for each title, shown or skipped, so its Maximum is expected to be
                // titlesToShow.Length.
                progressBar1.Value++;
                Application.DoEvents();
            }

            // At least one title must have been added, or index 0 does not exist.
            titlesCheckedListBox.SetItemChecked(0, true);
            titlesCheckedListBox.SetItemCheckState(0, CheckState.Indeterminate);
        
            titlesCheckedListBox.ItemCheck += (s, w) =>
            {
                // Once an entry is Indeterminate, any click is reverted, so it stays fixed.
                if (w.CurrentValue == CheckState.Indeterminate)
                    w.NewValue = CheckState.Indeterminate;
            };

            if (_merge)
            {
                //Check the ones that we already have opened
                foreach (SerieClass serieClass in _listOfSelectedMetrics)
                {
                    if (serieClass.Title != null && titlesCheckedListBox.Items.Contains(serieClass.Title.DataSourceName))
                    {
                        // IndexOf returns the first matching entry, so only that one is locked
                        // when a title appears twice.
                        titlesCheckedListBox.SetItemChecked(titlesCheckedListBox.Items.IndexOf(serieClass.Title.DataSourceName), true);
                        titlesCheckedListBox.SetItemCheckState(titlesCheckedListBox.Items.IndexOf(serieClass.Title.DataSourceName), CheckState.Indeterminate);
                    }
                }
            }

            Close();

        }
    }
}
