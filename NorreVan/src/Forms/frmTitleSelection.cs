using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NorreVan.Forms
{
    /// <summary>
    /// Lets the user pick the columns of an external CSV file to import. The first column is the
    /// time column and always stays picked; titles.xml defaults give the display names.
    /// </summary>
    public class frmTitleSelection : Form
    {
        public TitleObject[] titles;
        public Dictionary<string, Title> defaultTitles = new Dictionary<string, Title>();
        public List<CSVColumn> PickedTitles = new List<CSVColumn>();
        /// <summary>
        /// 0 = by time, 1 = by session count.
        /// </summary>
        public int type = 0;

        private string source = "";
        private CheckedListBox clbTitles;
        private TextBox tbFilter;
        private RadioButton rbTime;
        private RadioButton rbSessions;
        private Button btnOK;
        private Button btnCancel;

        public frmTitleSelection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the list (series already on the chart are locked when merging), shows the dialog
        /// and, on OK, builds PickedTitles in column order.
        /// </summary>
        public void LoadTitles(bool merge, List<SerieClass> series, string source)
        {
            this.source = source;
            LoadCVSTitles load = new LoadCVSTitles();
            load.titlesToShow = titles;
            load._filename = source;
            load.titlesCheckedListBox = clbTitles;
            load._merge = merge && series != null;
            load._listOfSelectedMetrics = series;
            load.progressBar1.Maximum = titles.Length;
            load.ShowDialog();
            // Copies the ticks the loader set into titles before the user changes anything.
            StoreStates();
            // ItemCheck fires before the new state is applied, so StoreStates is deferred to read
            // the changed state.
            clbTitles.ItemCheck += (s, e) => BeginInvoke(new MethodInvoker(StoreStates));

            // On cancel, PickedTitles and type keep their previous values.
            if (ShowDialog() != DialogResult.OK)
            {
                return;
            }
            type = rbTime.Checked ? 0 : 1;
            PickedTitles.Clear();
            for (int i = 0; i < titles.Length; i++)
            {
                // Only Unchecked is skipped, so indeterminate (locked) items still count as
                // picked.
                if (titles[i].Checked == CheckState.Unchecked)
                {
                    continue;
                }
                // Assumes each Text ends with source: "CPU data.csv" with source "data.csv" gives
                // "CPU"; a shorter Text throws.
                string name = titles[i].Text.Substring(0, titles[i].Text.Length - source.Length).Trim();
                Title title;
                if (defaultTitles != null && defaultTitles.ContainsKey(name))
                {
                    Title d = defaultTitles[name];
                    // A copy, so edits to the picked title leave the defaults alone.
                    title = new Title() { Type = d.Type, ColumnTitle = d.ColumnTitle, DisplayName = d.DisplayName, Multiplier = d.Multiplier };
                }
                else
                {
                    title = new Title() { ColumnTitle = name, DisplayName = name };
                }
                // index is the position in titles, so PickedTitles keeps column order.
                PickedTitles.Add(new CSVColumn() { title = title, index = i, originalName = name, displayName = title.DisplayName, SourceName = title.DisplayName + source });
            }
        }

        /// <summary>
        /// Copies the ticks of the shown (maybe filtered) list back to the titles.
        /// </summary>
        private void StoreStates()
        {
            for (int i = 0; i < clbTitles.Items.Count; i++)
            {
                foreach (TitleObject t in titles)
                {
                    // Matched by text, so titles with the same text all take this state.
                    if (t.Text == clbTitles.Items[i].ToString())
                    {
                        t.Checked = clbTitles.GetItemCheckState(i);
                        t.Enabled = t.Checked != CheckState.Indeterminate;
                    }
                }
            }
        }

        private void tbFilter_TextChanged(object sender, EventArgs e)
        {
            // Saves the ticks of the current list first, since the filter rebuilds it.
            StoreStates();
            FilterCVSTitles filter = new FilterCVSTitles();
            filter.titlesToShow = titles;
            filter._filename = source;
            filter.titlesCheckedListBox = clbTitles;
            filter.textBox1 = tbFilter;
            filter.progressBar1.Maximum = titles.Length;
            filter.ShowDialog();
        }

        private void InitializeComponent()
        {
            this.tbFilter = new TextBox();
            this.clbTitles = new CheckedListBox();
            this.rbTime = new RadioButton();
            this.rbSessions = new RadioButton();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // tbFilter
            // 
            this.tbFilter.Location = new Point(12, 12);
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.Size = new Size(360, 20);
            this.tbFilter.TextChanged += new EventHandler(this.tbFilter_TextChanged);
            // 
            // clbTitles
            // 
            this.clbTitles.CheckOnClick = true;
            this.clbTitles.Location = new Point(12, 38);
            this.clbTitles.Name = "clbTitles";
            this.clbTitles.Size = new Size(360, 260);
            // 
            // rbTime
            // 
            this.rbTime.AutoSize = true;
            this.rbTime.Checked = true;
            this.rbTime.Location = new Point(12, 306);
            this.rbTime.Name = "rbTime";
            this.rbTime.Text = "By time";
            // 
            // rbSessions
            // 
            this.rbSessions.AutoSize = true;
            this.rbSessions.Location = new Point(120, 306);
            this.rbSessions.Name = "rbSessions";
            this.rbSessions.Text = "By session count";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(216, 334);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(297, 334);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "&Cancel";
            // 
            // frmTitleSelection
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 369);
            this.Controls.Add(this.tbFilter);
            this.Controls.Add(this.clbTitles);
            this.Controls.Add(this.rbTime);
            this.Controls.Add(this.rbSessions);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTitleSelection";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select the data to import";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
