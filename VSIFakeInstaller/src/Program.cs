/*
 * Starts the Windows Forms message loop on a new frmMain and returns once that form closes.
 */
using System;
using System.Windows.Forms;

namespace VSIFakeInstaller
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmMain());
        }
    }
}
