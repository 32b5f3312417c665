using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.Management;
using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms.Wizards.StartTest
{
    /// <summary>
    /// Session monitor status: the monitor runs while it keeps touching its heartbeat file
    /// (_SessionMonitorStatus\Running.txt, written within the last 5 seconds). The step is done
    /// only while it runs; the button starts _VSI_Binaries\Launcher\SessionMonitor.exe.
    /// </summary>
    public class wzdSTStep5 : WizardForm
    {
        public frmWizard parentForm;
        private FormattedLabel lblSessionMonitorStatus;
        private FlatButton btnStartSessionMonitor;
        private Timer timerSessionMonitor;

        public wzdSTStep5()
        {
            lblSessionMonitorStatus = new FormattedLabel { AutoSize = true, Font = new System.Drawing.Font("Segoe UI", 8F), Location = new System.Drawing.Point(12, 12), Name = "lblSessionMonitorStatus", Text = "" };
            btnStartSessionMonitor = new FlatButton { Location = new System.Drawing.Point(12, 40), Name = "btnStartSessionMonitor", Size = new System.Drawing.Size(160, 28), Text = "Start session monitor" };
            timerSessionMonitor = new Timer { Interval = 1000 };
            btnStartSessionMonitor.Click += new EventHandler(btnStartSessionMonitor_Click);
            timerSessionMonitor.Tick += new EventHandler(timerSessionMonitor_Tick);
            Controls.Add(lblSessionMonitorStatus);
            Controls.Add(btnStartSessionMonitor);
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(513, 355);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnStartSessionMonitor, this);
            WizardStepLoaded += new WizardStepLoadedHandler(wzdSTStep5_WizardStepLoaded);
            WizardStepUnloaded += new WizardStepUnLoadedHandler(wzdSTStep5_WizardStepUnloaded);
        }

        public static bool SessionMonitorRunning()
        {
            string file = FileRegistry.Instance.Status.MonitorRunning;
            return File.Exists(file) && (DateTime.Now - new FileInfo(file).LastWriteTime).TotalSeconds <= 5;
        }

        private void wzdSTStep5_WizardStepLoaded(object sender)
        {
            parentForm = (frmWizard)Parent.Parent;
            timerSessionMonitor_Tick(this, EventArgs.Empty);
            timerSessionMonitor.Start();
        }

        private void wzdSTStep5_WizardStepUnloaded(object sender)
        {
            timerSessionMonitor.Stop();
        }

        private void timerSessionMonitor_Tick(object sender, EventArgs e)
        {
            if (SessionMonitorRunning())
            {
                lblSessionMonitorStatus.Text = "The session monitor is running.";
                btnStartSessionMonitor.Enabled = false;
                parentForm.StepDone();
            }
            else
            {
                lblSessionMonitorStatus.Text = "The session monitor is not running.";
                btnStartSessionMonitor.Enabled = File.Exists(FileRegistry.Instance.Binaries.SessionMonitor);
                parentForm.StepNotDone();
            }
        }

        private void btnStartSessionMonitor_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo(FileRegistry.Instance.Binaries.SessionMonitor));
            btnStartSessionMonitor.Enabled = false;
        }
    }
}
