/*
 * Offers a drop-down of screen resolutions written as width x height strings and reports when the
 * selection changes. At construction, the list is seeded with 1024x768 and extended with each
 * distinct mode that the Win32 EnumDisplaySettings call returns for the current display device. It
 * is topped up with four standard sizes when fewer than five entries exist, then sorted by integer
 * key and copied into the combo box. Text reads or forces the selection, and TextChanged forwards
 * the combo box's SelectedIndexChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    public partial class ResolutionSelect : UserControl
    {

        const int ENUM_CURRENT_SETTINGS = -1;
        const int ENUM_REGISTRY_SETTINGS = -2;

        Dictionary<int, string> _resolutionItems;
        /// <summary>
        /// Managed copy of the Win32 DEVMODE display layout, passed by reference to native code
        /// with the default sequential layout, so field order and sizes must stay as they are.
        /// </summary>
        public struct DEVMODE
        {
            private const int CCHDEVICENAME = 32;
            private const int CCHFORMNAME = 32;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;

            public int dmPositionX;
            public int dmPositionY;
            public ScreenOrientation dmDisplayOrientation;
            public int dmDisplayFixedOutput;

            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHFORMNAME)]
            public string dmFormName;

            public short dmLogPixels;

            public int dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;
            public int dmDisplayFlags;
            public int dmDisplayFrequency;

            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            public int dmReserved1;
            public int dmReserved2;

            public int dmPanningWidth;
            public int dmPanningHeight;
        }

        /// <summary>
        /// No CharSet is given, so strings marshal as ANSI and the ANSI entry point is bound,
        /// matching the 32-character ByValTStr fields. A null device name queries the current
        /// display device, and the call returns false once modeNum passes the last mode.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool EnumDisplaySettings(string deviceName, int modeNum, ref DEVMODE devMode);


        public ResolutionSelect()
        {
            // Must run first because it creates cbResolutions, which LoadResolutions fills.
            InitializeComponent();
            LoadResolutions();
            cbResolutions.SelectedIndexChanged += new EventHandler(cbResolutions_SelectedIndexChanged);
        }

        /// <summary>
        /// Hides rather than overrides the inherited Text, so code holding the control through a
        /// base type gets the base property. Setting a string not yet in the list appends it at the
        /// end. Selecting it then raises SelectedIndexChanged and so TextChanged.
        /// </summary>
        public string Text
        {
            get { return cbResolutions.Text; }
            set
            {
                if (!cbResolutions.Items.Contains(value))
                {
                    cbResolutions.Items.Add(value);
                }
                cbResolutions.SelectedIndex = cbResolutions.Items.IndexOf(value);
            }
        }
        private void LoadResolutions()
        {
            _resolutionItems = new Dictionary<int, string>();

            _resolutionItems.Add(1024, "1024x768");


            DEVMODE vDevMode = new DEVMODE();
            // The native call reads dmSize to know which structure size it was given, so it is set
            // before the first call.
            vDevMode.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
            int i = 0;
            string Res;
            while (EnumDisplaySettings(null, i, ref vDevMode))
            {
                Res = string.Format("{0}x{1}", vDevMode.dmPelsWidth, vDevMode.dmPelsHeight);

                // One size appears once per bit depth and refresh rate, and ContainsValue keeps
                // only the first. The key is width plus mode index, so equal widths get distinct
                // keys: 1280x720 at index 5 gives 1285, 1280x1024 at index 9 gives 1289.
                // AddResolution bumps a key further on a collision.
                if (!_resolutionItems.ContainsValue(Res) && Res.Trim() != "")
                    AddResolution(vDevMode.dmPelsWidth + i, Res);
                i++;
            }



            // Fewer than five entries means enumeration yielded little, so the four standard sizes
            // are added with their width as key.
            if (_resolutionItems.Count < 5)
                LoadDefaultResolutions();


            // Sorting by key orders the entries mainly by width, with equal widths in enumeration
            // order.
            var resolutions = from key in _resolutionItems orderby key.Key select key;


            Dictionary<int, string> orderedResolutions = resolutions.ToDictionary(keyItem => keyItem.Key, valueItem => valueItem.Value);

            foreach (KeyValuePair<int, string> test in orderedResolutions)
            {
                cbResolutions.Items.Add(test.Value);
            }


        }
        private void LoadDefaultResolutions()
        {
            if (!_resolutionItems.ContainsValue("640x480"))
                AddResolution(640, "640x480");
            if (!_resolutionItems.ContainsValue("800x600"))
                AddResolution(800, "800x600");
            if (!_resolutionItems.ContainsValue("1280x1024"))
                AddResolution(1280, "1280x1024");
            if (!_resolutionItems.ContainsValue("1600x1200"))
                AddResolution(1600, "1600x1200");
        }

        private void AddResolution(int key, string value)
        {
            // Linear probe upward: if 800 is already a key, the entry goes in at 801.
            while (_resolutionItems.ContainsKey(key))
                key++;
            _resolutionItems.Add(key, value);
        }

        EventHandler d;
        public event EventHandler TextChanged
        {
            // A separate backing delegate, so this event hides the inherited TextChanged instead
            // of using it.
            add { d = (EventHandler)Delegate.Combine(d, value); }
            remove { d = (EventHandler)Delegate.Remove(d, value); }
        }

        private void cbResolutions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Handlers receive the inner combo box as sender, not this control.
            if (d != null)
                d(sender, e);
        }
    }
}
