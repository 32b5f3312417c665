/*
 * A preferences dialog: a grid lists named pages, and each row keeps a short key in its cell Tag.
 * The settings and data-correction tables are each held twice, as a working copy and an untouched
 * copy, both taken when the property is assigned. On load the form records the names of the
 * controls it holds at that moment, so ClearControls can later strip out any control added
 * afterwards. A license is selected on the shared roaming data set before the designer controls
 * are built.
 */
using Login.Libraries.LicenseHandler;
using Login.Libraries.VSIRoamingData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorreVan.Forms
{
    public partial class frmPreferences : Form
    {
        private const int LeftPosition = 200;
        private const int TopPosition = 25;
        private const int DefaultSpace = 5;

        private bool FormLoaded;
        private bool MultipliersLoaded;
        private Label lblVSImaxExceed;
        private NumericUpDown nrBaseLineSessions;
        private Label lblVSImaxSamplesTop;
        private NumericUpDown nrBaselineSamplesperSessionTop;
        private Label lblVSImaxSamplesBottom;
        private NumericUpDown nrBaselineSamplesperSessionBottom;
        private Label lblLowestSamplesEntireTest;
        private NumericUpDown nrBaseLineSessionsEntireTest;
        private Label lblVSImaxSamplesBottomEntireTest;
        private NumericUpDown nrBaselineSamplesperSessionBottomEntireTest;
        private IContainer components;
        private DataGridView dgPrefPages;
        private Button btnApply;
        private Button btnCancel;
        private Button btnOK;
        private DataGridViewTextBoxColumn PrefPage;

        internal Hashtable DefaultSettings
        {
            get { return Settings; }
            set
            {
                // Both tables are built fresh from value, so edits to Settings reach neither
                // OriginalSettings nor the caller's table; the entries themselves are shared, not
                // cloned.
                Settings = new Hashtable(value);
                OriginalSettings = new Hashtable(value);
            }
        }

        internal Hashtable DefaultDataCorrection
        {
            get { return DataCorrection; }
            set
            {
                DataCorrection = new Hashtable(value);
                OriginalDataCorrection = new Hashtable(value);
            }
        }

        private Hashtable Settings = new Hashtable();
        private Hashtable OriginalSettings = new Hashtable();
        private Hashtable DataCorrection = new Hashtable();
        private Hashtable OriginalDataCorrection = new Hashtable();
        private String CurrentPage = "";
        /// <summary>
        /// Holds control names, not references, so ClearControls matches controls by Name alone.
        /// </summary>
        private ArrayList SavedControls = new ArrayList();
        private ArrayList Multipliers = new ArrayList();
        private ArrayList LegacyMultipliers = new ArrayList();
        private ArrayList OriginalMultipliers = new ArrayList();
        private ArrayList OriginalLegacyMultipliers = new ArrayList();

        internal VSILicenseHandler JALDANIXLicense = new VSILicenseHandler();

        // The pages are built on and read from "Form.ActiveForm", which is this dialog while it is
        // shown; Mono without a window manager never has an active form, so the name points here.
        private frmPreferences Form { get { return this; } }
        private frmPreferences ActiveForm { get { return this; } }

        public frmPreferences()
        {
            //This is needed!
            Roamingdata.Instance.ActiveDataSet.SelectLicense();
            // Read only after SelectLicense has run on the same data set; it replaces the instance
            // made by the field initializer.
            JALDANIXLicense = Roamingdata.Instance.ActiveDataSet.VSILicense;

            InitializeComponent();
        }

        private void frmPreferences_Load(object sender, EventArgs e)
        {
            AddPreferencesPage("General", "general");
            AddPreferencesPage("Chart Settings", "axis");
            AddPreferencesPage("Custom Multipliers v4", "multipliers4");
            AddPreferencesPage("Custom Multipliers v4.1", "multipliers41");
            AddPreferencesPage("Custom Multipliers Storage", "multipliersSTR");
            AddPreferencesPage("VSImax v4", "newsettings");
            AddPreferencesPage("VSImax v4.1", "settings41");
            AddPreferencesPage("VSImax Storage", "settingsSTR");
            AddPreferencesPage("Automatic reporting", "autorep");
            // Only the form's direct children are listed, and this runs after the designer has
            // built them. Anything added later, including controls nested inside these, is not
            // recorded.
            foreach (Control C in this.Controls)
            {
                SavedControls.Add(C.Name);
            }
        }

        private void AddPreferencesPage(String Name, String Tag)
        {
            // Rows.Add() appends one empty row and returns its index, which the next two lines use
            // to fill in its first cell.
            int index = dgPrefPages.Rows.Add();
            dgPrefPages.Rows[index].Cells[0].Value = Name;
            dgPrefPages.Rows[index].Cells[0].Tag = Tag;
        }

        private void frmPreferences_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Works in two passes because removing from Controls while the foreach is still walking it
        /// would change the collection being enumerated. A later control that shares a name with a
        /// saved one, including an empty name, is kept.
        /// </summary>
        private void ClearControls()
        {
            ArrayList ControlsToKill = new ArrayList();
            foreach (Control a in this.Controls)
            {
                Boolean Killit = true;
                foreach (String b in SavedControls)
                {
                    if (b == a.Name)
                    {
                        Killit = false;
                        break;
                    }
                }
                if (Killit)
                    ControlsToKill.Add(a);
            }
            foreach (Control a in ControlsToKill)
                this.Controls.Remove(a);
        }
    }
}
