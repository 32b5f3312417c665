/*
 * Simulates an installation by writing files of random bytes into a folder under the roaming
 * application-data path. A one-second timer counts down on whichever button is visible and clicks
 * it when the count drops below zero. Next starts a BackgroundWorker running install; its
 * completion swaps Next for Finish and restarts the same countdown, and Finish ends the process.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace VSIFakeInstaller
{
    /// <summary>
    /// Values are exponents of 1024 that writeData uses to size one unit: Byte 0, KB 1, MB 2.
    /// </summary>
    public struct ByteSize
    {
        public const int Byte = 0 ;
        public const int KB = 1;
        public const int MB = 2;
    }

    public partial class frmMain : Form
    {
        private Timer timer;
        /// <summary>
        /// Shared by both countdown stages and reset to 3 in finishInstall before the timer
        /// restarts.
        /// </summary>
        private int startCount = 3;
        private string btnNextText = "Next";
        private string btnFinishText = "Finish";
        private BackgroundWorker bw = new BackgroundWorker();

        public frmMain()
        {
            InitializeComponent();
            timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        void timer_Tick(object sender, EventArgs e)
        {
            this.startCount--;
            // Starting from 3, ticks show 2, 1 and 0, and the fourth tick reaches -1 and clicks,
            // about four seconds after the timer starts.
            if (this.startCount < 0)
            {
                timer.Stop();
                if (this.btnNext.Visible)
                {
                    btnNext_Click(this.btnNext, EventArgs.Empty);
                    return;
                }
                if (this.btnFinish.Visible)
                {
                    btnFinish_Click(this.btnFinish, EventArgs.Empty);
                    return;
                }
            }
            else
            {
                if (this.btnNext.Visible)
                {
                    this.btnNext.Text = String.Format("{0} ({1})", this.btnNextText, this.startCount);
                    return;
                }
                this.btnFinish.Text = String.Format("{0} ({1})", this.btnFinishText, startCount);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            //Disable button
            this.btnNext.Enabled = false;
            // Stops the countdown so a manual click is not followed by the timer calling this
            // handler again.
            this.timer.Stop();

            //Set moving progressbar
            this.prgInstallProgress.Style = ProgressBarStyle.Marquee;

            //Begin sim install
            this.bw.DoWork += new DoWorkEventHandler(install);
            this.bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(finishInstall);
            this.bw.RunWorkerAsync();
        }

        private void install(object sender, DoWorkEventArgs e)
        {
            // Every exception is caught and dropped, so the worker completes normally and
            // finishInstall runs even if writing stops partway.
            try
            {
                String fakeInstallFolder = Environment.ExpandEnvironmentVariables(@"%appdata%\VSI\FakeVSI");
                // An existing folder is deleted recursively and recreated, so each run starts with
                // an empty folder.
                if (Directory.Exists(fakeInstallFolder))
                {
                    //Clear folder
                    Directory.Delete(fakeInstallFolder, true);
                    Directory.CreateDirectory(fakeInstallFolder);
                }
                else
                {
                    Directory.CreateDirectory(fakeInstallFolder);
                }

                #region Read & Write Files

                // Total written: 10×10 MB plus 50×1 MB (150 MB), then 100×100 KB plus 200×4 KB
                // (10800 KB).
                for (int i = 0; i < 10; i++)
                {
                    //10MB EXE
                    this.writeData(ByteSize.MB, 10, fakeInstallFolder + @"\VSIFake_10MB_" + i + ".exe");
                }

                for (int i = 0; i < 50; i++)
                {
                    //1MB DLL
                    this.writeData(ByteSize.MB, 1, fakeInstallFolder + @"\VSIFake_1MB_" + i + ".dll");
                }

                for (int i = 0; i < 100; i++)
                {
                    //100k VSI
                    this.writeData(ByteSize.KB, 100, fakeInstallFolder + @"\VSIFake_100K_" + i + ".vsi");                    
                }

                for (int i = 0; i < 200; i++)
                {
                    //4K INI
                    this.writeData(ByteSize.KB, 4, fakeInstallFolder + @"\VSIFake_4K_" + i + ".ini");                    
                }

                #endregion
            }
            catch (OutOfMemoryException) { }
            catch (ArithmeticException) { }
            catch (Exception) { }
        }

        private void readData(string filePath)
        {
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                byte[] data = new byte[fs.Length];

                int remaining = (int)fs.Length;
                int position = 0;
                // Read may return fewer bytes than asked, so the loop advances position until the
                // whole length is filled; a zero read ends it early.
                while (remaining > 0)
                {
                    int read = fs.Read(data, position, remaining);
                    if (read == 0)
                        break;
                    position += read;
                    remaining -= read;
                }

                remaining = data.Length;
            }
        }

        private void writeData(int byteSize, int size, string filePath)
        {
            // Chunk is 8192 bytes for MB and Byte units, 1024 for KB.
            int chunks = 8192;
            if (byteSize == ByteSize.KB)
            {
                chunks /= 8;
            }
            // Chunks per unit: MB gives 1048576/8192 = 128, so size 10 writes 1280 chunks (10 MB);
            // KB gives 1024/1024 = 1, so size 4 writes 4 KB; Byte gives 0, raised to 1, so each
            // byte unit becomes one 8192-byte chunk.
            int loop = (int)(Math.Pow(1024, byteSize) / chunks);
            if (loop == 0)
                loop = 1;
            byte[] b = new byte[chunks];
            Random k = new Random();

            using (FileStream fs = System.IO.File.OpenWrite(Environment.ExpandEnvironmentVariables(filePath)))
            {
                //Loop in write chunk
                for (int i = 0; i < size * loop; i++)
                {
                    // Fresh random bytes fill the buffer before every chunk is written.
                    k.NextBytes(b);
                    fs.Write(b, 0, b.Length);
                }
                fs.Close();
            }
        }

        private void finishInstall(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after install returns; the marquee is replaced by a full bar,
            // since 100 is the default maximum.
            prgInstallProgress.Style = ProgressBarStyle.Continuous;
            prgInstallProgress.Value = 100;
            this.btnNext.Hide();
            this.btnFinish.Show();
            startCount = 3;
            timer.Start();
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            // Ends the whole process with exit code 0.
            Environment.Exit(0);
        }
    }
}
