/*
 * Shows each enabled launcher in a grid with its status and error text, and lets the wizard move
 * on only once all of them report ready. On load the grid is filled from stored statuses; if any
 * launcher is not ready, Next is disabled and a timer polls the live status. With the launcher
 * workflow on, a background thread starts one worker per enabled launcher, with at most
 * maxConcurrent running at once. A local launcher gets its agent restarted; a remote one has its
 * sessions logged off and is reconnected through the RDPConnect tool. Once all are ready, the
 * pre-test script runs and the wizard closes itself or enables Next.
 */
using Login.ControlLibrary.Controls;
using Login.Libraries.DataTypes;
using Login.Libraries.DataTypes.Enums;
using Login.Libraries.Management;
using Login.Libraries.VSIRoamingData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Net;
using System.Linq;

namespace MideZa_Management_Suite.Forms.Wizards.StartTest
{
   public class wzdSTStep6 : WizardForm
   {
      #region R e g i o n   V a r i a b l e s

      /// <summary>
      /// This machine's addresses, each followed by a comma, so two addresses give "A,B,". The
      /// static constructor builds it once per process, and IsLocal searches it.
      /// </summary>
      static string localIPs = "";
      private IContainer components = null;
      /// <summary>
      /// Count of worker threads now running. The workflow thread raises it and each worker lowers
      /// it. It is volatile so that the workflow's wait loop rereads it on every pass.
      /// </summary>
      private volatile int curConcurrent = 0;
      /// <summary>
      /// Copied from the wizard settings on load. The workflow waits whenever this many workers are
      /// running.
      /// </summary>
      private int maxConcurrent;
      public frmWizard parentForm;
      private System.Windows.Forms.Timer timerLauncherStatus;

      #endregion

      #region R e g i o n   C o n s t r u c t o r s

      public wzdSTStep6()
      {
         InitializeComponent();
      }

      static wzdSTStep6()
      {
         IPHostEntry Host = Dns.GetHostEntry(Dns.GetHostName());

         foreach (IPAddress ip in Host.AddressList)
         {
            localIPs += ip.ToString();
            localIPs += ",";
         }
      }
      #endregion R e g i o n   C o n s t r u c t o r s

      #region R e g i o n   E v e n t   H a n d l e r s

      private void wzdSTStep5_WizardStepLoaded(object sender)
      {

         // The step is hosted two control levels below the wizard form, and this cast depends on
         // that nesting.
         parentForm = (frmWizard)Parent.Parent;

         cbContinue.Checked = DataManager.Instance.ActiveDataSet.WizardStartTest.LauncherWorkflow;

         maxConcurrent = DataManager.Instance.ActiveDataSet.WizardStartTest.limitConcurrent;

         int totalLaunchers = 0;
         int errorCount = 0;
         int readyCount = 0;

         // Rows are rebuilt on every load, one per enabled launcher in list order. The timer later
         // finds them by name.
         dgLaunchers.Rows.Clear();

         foreach (VSILauncher launcher in DataManager.Instance.ActiveDataSet.DataLaunchers.LaunchersList)
         {
            if (launcher.Enabled)
            {
               totalLaunchers++;

               int rowId = dgLaunchers.Rows.Add();

               dgLaunchers.Rows[rowId].ReadOnly = true;
               dgLaunchers.Rows[rowId].Cells[0].Value = launcher.Name;

               // This uses the stored preparation status; the timer later replaces it with the
               // live status from the launcher share.
               switch (launcher.Status)
               {
                  case LauncherPrepStatus.waiting:
                     dgLaunchers.Rows[rowId].Cells[1].Value = "waiting";
                     dgLaunchers.Rows[rowId].Cells[1].Style.ForeColor = Color.DarkOrange;
                     break;

                  case LauncherPrepStatus.ready:
                     dgLaunchers.Rows[rowId].Cells[1].Value = "ready";
                     dgLaunchers.Rows[rowId].Cells[1].Style.ForeColor = Color.DarkGreen;
                     readyCount++;
                     break;

                  case LauncherPrepStatus.error:
                     dgLaunchers.Rows[rowId].Cells[1].Value = "error";
                     dgLaunchers.Rows[rowId].Cells[1].Style.ForeColor = Color.DarkRed;
                     errorCount++;
                     break;
               }

               if (launcher.Status == LauncherPrepStatus.error)
               {
                  string errorFile = FileRegistry.Instance.Status.Fail(launcher.Name);

                  if (File.Exists(errorFile))
                  {
                     dgLaunchers.Rows[rowId].Cells[2].Value = File.ReadAllText(errorFile);
                  }
               }
            }



         }

         // With no enabled launchers both counts are 0, so 0 >= 0 holds and the step counts as
         // ready at once.
         if (readyCount >= totalLaunchers)
         {
            LaunchersReady();
         }
         else
         {
            // Remove Next button click until all launchers are ready
            parentForm.DisableNext();

            // Start timer for periodic launcher status request
            timerLauncherStatus.Start();

            if (DataManager.Instance.ActiveDataSet.WizardStartTest.launcherWorkflow)
            {
               pgbLauncherWorkflow.Visible = true;

               // The grid shrinks and moves down to make room for the progress bar above it. In
               // the other branch it takes that space back.
               this.dgLaunchers.Size = new System.Drawing.Size(489, 292);
               this.dgLaunchers.Location = new System.Drawing.Point(12, 31);

               if (File.Exists(FileRegistry.Instance.Binaries.RDPConnect))
               {
                  // The workflow gets its own thread so its wait loop does not block the UI; it
                  // reaches controls through BeginInvoke.
                  Thread workflow = new Thread(new ThreadStart(startLauncherWorkflow));
                  workflow.Start();
               }
               else
               {
                  // Without the connector binary no worker starts, but the timer still polls and
                  // Next still waits for every launcher to be ready.
                  MessageBox.Show(DataManager.Instance.ActiveDataSet.MLT.UpdateText("msgBoxRPDConnectorNotFoundText"),
                                 DataManager.Instance.ActiveDataSet.MLT.UpdateText("msgBoxRPDConnectorNotFoundTitle"),
                                 MessageBoxButtons.OK, MessageBoxIcon.Hand);
               }
            }
            else
            {
               pgbLauncherWorkflow.Visible = false;

               this.dgLaunchers.Size = new System.Drawing.Size(489, 311);
               this.dgLaunchers.Location = new System.Drawing.Point(12, 12);
            }
         }
      }

      /// <summary>
      /// Runs on the UI thread at each timer tick while the step is shown. It asks the launcher
      /// share for each enabled launcher's live status and updates that launcher's row.
      /// </summary>
      private void timerLauncherStatus_Tick(object sender, EventArgs e)
      {
         int totalLaunchers = 0;
         int errorCount = 0;
         int readyCount = 0;

         foreach (VSILauncher launcher in DataManager.Instance.ActiveDataSet.DataLaunchers.LaunchersList)
         {
            if (launcher.Enabled)
            {
               totalLaunchers++;

               // This expects the row that load added for every enabled launcher. Rows are matched
               // by name, ignoring case.
               DataGridViewRow row = GetLauncherRow(launcher.Name);

               LauncherStatus cStatus = VSIManagementLibrary.GetLauncherStatus(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare, launcher);

               Color statusColor = Color.DarkOrange;
               string statusText = "waiting";

               switch (cStatus)
               {
                  case LauncherStatus.waiting:
                     statusText = "waiting";
                     statusColor = Color.DarkOrange;
                     break;

                  case LauncherStatus.ready:
                     statusText = "ready";
                     statusColor = Color.DarkGreen;
                     readyCount++;
                     break;

                  case LauncherStatus.fail:
                  case LauncherStatus.agentfail:
                     errorCount++;
                     statusText = "error";
                     statusColor = Color.DarkRed;
                     break;
               }

               // Comparing with the current text avoids rewriting the cell and its color on every
               // tick.
               if (row.Cells[1].Value.ToString() != statusText)
               {
                  row.Cells[1].Value = statusText;
                  row.Cells[1].Style.ForeColor = statusColor;
               }

               if (cStatus == LauncherStatus.fail || cStatus == LauncherStatus.agentfail)
               {
                  string errorFile = FileRegistry.Instance.Status.Fail(launcher.Name);

                  if (File.Exists(errorFile))
                  {
                     row.Cells[2].Value = File.ReadAllText(errorFile);
                  }
               }
            }
         }

         // The timer keeps running after all launchers are ready, so LaunchersReady may be called
         // on each later tick. The PreTestScriptRan flag keeps the script from running a second
         // time.
         if (readyCount >= totalLaunchers)
         {
            LaunchersReady();
         }
         else
         {
            parentForm.DisableNext();
         }
      }

      /// <summary>
      /// Returns the last row whose first cell matches the name, ignoring case, or null if none
      /// does.
      /// </summary>
      private DataGridViewRow GetLauncherRow(string Launcher)
      {
         DataGridViewRow dgvr = null;

         foreach (DataGridViewRow row in dgLaunchers.Rows)
         {
            if (row.Cells[0].Value.ToString().ToLower() == Launcher.ToLower())
            {
               dgvr = row;
            }
         }
         return dgvr;
      }

      private void LaunchPreTestScript()
      {
         // The script runs only if it has not run yet and its path is not blank. This method waits
         // for it to exit before setting the flag.
         if (!DataManager.Instance.ActiveDataSet.TestSettings.Settings.PreTestScriptRan &&
             DataManager.Instance.ActiveDataSet.TestSettings.Settings.PreTestScript.Trim() != "")
         {
            Process proc = new Process();
            proc.StartInfo = new ProcessStartInfo(DataManager.Instance.ActiveDataSet.TestSettings.Settings.PreTestScript);
            proc.Start();
            proc.WaitForExit();

            DataManager.Instance.ActiveDataSet.TestSettings.Settings.PreTestScriptRan = true;
         }
      }

      private void LaunchersReady()
      {
         LaunchPreTestScript();

         // With auto-continue on, the checkbox is locked and the wizard closes with OK. Otherwise
         // Next is enabled for the user.
         if (cbContinue.Checked)
         {
            cbContinue.Enabled = false;

            parentForm.DialogResult = DialogResult.OK;
            parentForm.Close();
         }
         else
         {
            parentForm.EnableNext();
         }
      }

      private void wzdSTStep5_WizardStepUnloaded(object sender)
      {
         // Stopping the timer keeps it from polling and changing the grid or the Next button after
         // the step is left.
         timerLauncherStatus.Stop();
      }

      #endregion R e g i o n   E v e n t   H a n d l e r s

      #region R e g i o n   L a u n c h e r   W o r k f l o w

      /// <summary>
      /// Background thread body. For each enabled launcher in list order, it waits in 5-second
      /// sleeps while curConcurrent equals maxConcurrent, then starts a worker and counts it.
      /// Example with maxConcurrent 2 and three launchers: the first two start at once, and the
      /// third waits until a worker calls decreaseConcurrent.
      /// </summary>
      private void startLauncherWorkflow()
      {
         // set progress bar to Marquee style
         if (this.pgbLauncherWorkflow.InvokeRequired)
         {
            // BeginInvoke queues the style change on the UI thread without waiting for it.
            pgbLauncherWorkflow.BeginInvoke((Action)(() => pgbLauncherWorkflow.Style = ProgressBarStyle.Marquee));
         }
         else
         {
            pgbLauncherWorkflow.Style = ProgressBarStyle.Marquee;
         }

         foreach (VSILauncher launcher in DataManager.Instance.ActiveDataSet.DataLaunchers.LaunchersList)
         {
            if (launcher.Enabled)
            {
               while (curConcurrent == maxConcurrent)
               {
                  Thread.Sleep(5000);
               }

               if (curConcurrent < maxConcurrent)
               {
                  Thread launcherWorkload = new Thread(new ParameterizedThreadStart(LauncherWorkload));
                  launcherWorkload.Start(launcher);
                  increaseConcurrent();
               }
            }
         }

         // set progress bar to continuous style
         if (pgbLauncherWorkflow.InvokeRequired)
         {
            // The bar is set full once every worker has been started, not when the workers finish.
            pgbLauncherWorkflow.BeginInvoke((Action)(() => { pgbLauncherWorkflow.Style = ProgressBarStyle.Continuous; pgbLauncherWorkflow.Value = 100; }));
         }
         else
         {
            pgbLauncherWorkflow.Style = ProgressBarStyle.Continuous;
            pgbLauncherWorkflow.Value = 100;
         }

      }

      /// <summary>
      /// Worker body for one launcher. The launcher's Name is used as the host name.
      /// </summary>
      private void LauncherWorkload(object launcher)
      {
         VSILauncher rdpLauncher = (VSILauncher)launcher;
         string server = rdpLauncher.Name;

         if (IsLocal(server))
         {
            PrepareAgent(true);
         }
         else
         {
            // Only an enumeration error makes errlvl nonzero and skips the connection. A session
            // that fails to log off does not change errlvl.
            int errlvl = RemoteLogoff.LogoffSessions(server);

            if (errlvl == 0)
            {

               Process RDPConnect = new Process();
               RDPConnect.StartInfo.FileName = FileRegistry.Instance.Binaries.RDPConnect;
               // Builds the RDPConnect command line from the launcher name and the wizard's user
               // name, password and display resolution. The worker waits for the tool to exit, so
               // its slot stays taken until then.
               RDPConnect.StartInfo.Arguments = string.Format("/server {0} /user {1} /password {2} /nowarning /display {3}",
                                                               server,
                                                               DataManager.Instance.ActiveDataSet.WizardStartTest.launcherUsername,
                                                               DataManager.Instance.ActiveDataSet.WizardStartTest.launcherPassword,
                                                               DataManager.Instance.ActiveDataSet.WizardStartTest.launcherResolution);
               RDPConnect.Start();
               RDPConnect.WaitForExit();

            }
            else
            {
               // The grid belongs to the UI thread, so this workload thread writes the message
               // through BeginInvoke, as the workflow does with its progress bar.
               dgLaunchers.BeginInvoke((Action)(() =>
               {
                  DataGridViewRow Row = GetLauncherRow(rdpLauncher.Name);
                  // Codes 1722 and 5 get fixed messages. Any other code is shown with its system
                  // message text from Win32Exception(errlvl).
                  switch (errlvl)
                  {
                     case 1722:
                        Row.Cells[2].Value = "Launcher workflow: The launcher is either offline or is firewalled.";
                        break;
                     case 5:
                        Row.Cells[2].Value = "Launcher workflow: The current user does not have permission to enumerate and/or logoff the user sessions on the launcher.";
                        break;
                     default:
                        Win32Exception myexc = new Win32Exception(errlvl);
                        Row.Cells[2].Value = string.Format("Launcher workflow: {0} {1}", errlvl, myexc.Message);
                        break;
                  }
               }));
            }
         }

         // Reached after both the local and remote branches. It frees a slot for the workflow's
         // wait loop.
         decreaseConcurrent();
      }

      private bool IsLocal(string hostname)
      {
         hostname = hostname.ToLower();

         if (hostname.Equals("localhost") || hostname.Equals("127.0.0.1"))
         {
            return true;
         }
         else if (hostname.Equals(Environment.MachineName.ToLower()))
         {
            return true;
         }
         else if (localIPs.Contains(hostname))
         {
            return true;
         }

         return false;
      }

      /// <summary>
      /// Looks for a running process named "agent", ignoring case; the first one found when several
      /// run. With bRestart the found agent is killed, then a new one is started.
      /// </summary>
      private void PrepareAgent(bool bRestart)
      {
         Process[] processlist = Process.GetProcesses();
         Process agent = processlist.FirstOrDefault(p => p.ProcessName.ToLower() == "agent");

         // With bRestart, a running agent is killed and cleared so that the block below starts a
         // fresh one.
         if (bRestart && agent != null)
         {
             agent.Kill();
             agent = null;
         }

         if (agent == null)
         {
            agent = new Process();
            agent.StartInfo.FileName = FileRegistry.Instance.Binaries.Agent;
            agent.Start();
            // The calling worker waits here until the new agent exits, and keeps its concurrency
            // slot meanwhile.
            agent.WaitForExit();
         }
      }

      private void increaseConcurrent()
      {
         // Both counter methods lock on the same string literal. Interned literals are one shared
         // object, so every instance of this step shares this lock.
         lock ("Step4ConcurrentLock")
         {
            this.curConcurrent += 1;
         }
      }

      private void decreaseConcurrent()
      {
         lock ("Step4ConcurrentLock")
         {
            this.curConcurrent -= 1;
         }
      }

      #endregion R e g i o n   L a u n c h e r   W o r k f l o w

      #region R e g i o n   G e n e r a t e d   C o d e

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
            this.components = new System.ComponentModel.Container();
            this.timerLauncherStatus = new System.Windows.Forms.Timer(this.components);
            this.cbContinue = new System.Windows.Forms.CheckBox();
            this.dgLaunchers = new Login.ControlLibrary.Controls.FormattedGridView();
            this.colLauncher = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pgbLauncherWorkflow = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.dgLaunchers)).BeginInit();
            this.SuspendLayout();
            // 
            // timerLauncherStatus
            // 
            this.timerLauncherStatus.Tick += new System.EventHandler(this.timerLauncherStatus_Tick);
            // 
            // cbContinue
            // 
            this.cbContinue.AutoSize = true;
            this.cbContinue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbContinue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.cbContinue.Location = new System.Drawing.Point(12, 329);
            this.cbContinue.Name = "cbContinue";
            this.cbContinue.Size = new System.Drawing.Size(293, 17);
            this.cbContinue.TabIndex = 1;
            this.cbContinue.Text = "automatically &continue when all launchers are ready";
            this.cbContinue.UseVisualStyleBackColor = true;
            // 
            // dgLaunchers
            // 
            this.dgLaunchers.AllowUserToAddRows = false;
            this.dgLaunchers.AllowUserToDeleteRows = false;
            this.dgLaunchers.AllowUserToResizeColumns = false;
            this.dgLaunchers.AllowUserToResizeRows = false;
            this.dgLaunchers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgLaunchers.BackgroundColor = System.Drawing.Color.White;
            this.dgLaunchers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgLaunchers.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgLaunchers.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgLaunchers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgLaunchers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLauncher,
            this.colStatus,
            this.colMessage});
            this.dgLaunchers.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.dgLaunchers.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dgLaunchers.HeadersVisible = true;
            this.dgLaunchers.Location = new System.Drawing.Point(12, 31);
            this.dgLaunchers.MultiSelect = false;
            this.dgLaunchers.Name = "dgLaunchers";
            this.dgLaunchers.RowHeadersVisible = false;
            this.dgLaunchers.RowTemplate.Height = 28;
            this.dgLaunchers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgLaunchers.Size = new System.Drawing.Size(489, 292);
            this.dgLaunchers.TabIndex = 2;
            // 
            // colLauncher
            // 
            this.colLauncher.HeaderText = "launcher";
            this.colLauncher.Name = "colLauncher";
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "status";
            this.colStatus.Name = "colStatus";
            // 
            // colMessage
            // 
            this.colMessage.HeaderText = "message";
            this.colMessage.Name = "colMessage";
            // 
            // pgbLauncherWorkflow
            // 
            this.pgbLauncherWorkflow.Location = new System.Drawing.Point(12, 13);
            this.pgbLauncherWorkflow.Name = "pgbLauncherWorkflow";
            this.pgbLauncherWorkflow.Size = new System.Drawing.Size(489, 12);
            this.pgbLauncherWorkflow.TabIndex = 3;
            // 
            // wzdSTStep6
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(513, 355);
            this.Controls.Add(this.pgbLauncherWorkflow);
            this.Controls.Add(this.dgLaunchers);
            this.Controls.Add(this.cbContinue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "wzdSTStep6";
            this.Text = "wzdSTStep4";
            this.WizardStepLoaded += new Login.ControlLibrary.Controls.WizardForm.WizardStepLoadedHandler(this.wzdSTStep5_WizardStepLoaded);
            this.WizardStepUnloaded += new WizardForm.WizardStepUnLoadedHandler(this.wzdSTStep5_WizardStepUnloaded);
            ((System.ComponentModel.ISupportInitialize)(this.dgLaunchers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

      }

      #endregion R e g i o n   G e n e r a t e d   C o d e

      private CheckBox cbContinue;
      /// <summary>
      /// Column 0 holds the launcher name, column 1 the status text, and column 2 the message or
      /// the contents of the launcher's fail file.
      /// </summary>
      private FormattedGridView dgLaunchers;
      private DataGridViewTextBoxColumn colLauncher;
      private DataGridViewTextBoxColumn colStatus;
      private DataGridViewTextBoxColumn colMessage;
      private ProgressBar pgbLauncherWorkflow;
   }
}
