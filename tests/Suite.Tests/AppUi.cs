using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.VSIRoamingData;
using MideZa_Management_Suite;

namespace Suite.Tests
{
    /// <summary>
    /// The suite behind its licence check: the "dos" data set (Suite.Load, as the console loads it)
    /// also serves as the main window's "Main" set, whose own load would show the licence dialogs.
    /// Dialogs are driven from a timer while they run modally.
    /// </summary>
    public static class AppUi
    {
        public static string Share
        {
            get { return Suite.Share; }
        }

        public static Data Data
        {
            get { return DataManager.Instance.ActiveDataSet; }
        }

        public static void Load()
        {
            Suite.Load();
            var sets = (Dictionary<string, Data>)typeof(DataManager).GetField("_DataList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(DataManager.Instance);
            sets["Main"] = sets["dos"];
        }

        public static frmMain Main()
        {
            frmMain main = new frmMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        public static FormMain Menu(frmMain main)
        {
            return Find<FormMain>(main, "ctrMain");
        }

        /// <summary>
        /// Raises Click as a mouse click on the control would.
        /// </summary>
        public static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Runs <paramref name="drive"/> on each dialog that opens while <paramref name="open"/> runs,
        /// in the order given; returns the texts of the message boxes met.
        /// </summary>
        public static List<string> WithDialogs(Action open, params Action<Form>[] drive)
        {
            List<string> messages = new List<string>();
            HashSet<Form> known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int next = 0;
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && !known.Contains(f));
                if (dialog == null || next >= drive.Length)
                    return;
                known.Add(dialog);
                if (dialog.GetType().Name == "MessageBoxForm")
                    messages.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                drive[next++](dialog);
            };
            t.Start();
            try { open(); }
            finally { t.Stop(); }
            Assert(next == drive.Length, "dialogs seen: " + next + " of " + drive.Length);
            return messages;
        }

        /// <summary>
        /// Presses the button with this text (message boxes) or this name.
        /// </summary>
        public static Action<Form> Press(string button)
        {
            return f => AllControls(f).OfType<Button>().First(b => b.Name == button || b.Text.Replace("&", "") == button).PerformClick();
        }

        public static IEnumerable<Control> AllControls(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control inner in AllControls(child))
                    yield return inner;
            }
        }

        private static void Assert(bool condition, string message)
        {
            if (!condition)
                throw new InvalidOperationException(message);
        }

        public static string Ini(string relative)
        {
            string file = Path.Combine(Share, relative);
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }
    }
}
