/*
 * Runs a Windows Forms wizard that builds one command line for a remote session client and prints
 * it to the console once the dialog closes. Main shows the form modally. The first page's radio
 * buttons set Environment, and btnNext_Click and btnBack_Click use Environment together with Page
 * to choose which page builder runs. Each page builder detaches all controls, re-adds the shared
 * buttons and title, then attaches that environment's controls, which InitializeComponent creates
 * once and every later visit reuses. TextChanged and CheckedChanged handlers rebuild a preview
 * label and decide whether Next is enabled. On Finish the command is stored in output and the form
 * closes, and CCLWizard_FormClosing prompts only while output is still empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace CCLWizard
{
    /// <summary>
    /// One form serves every page. Pages differ only in which prebuilt controls are attached, so
    /// every entered value lives in the controls themselves rather than in separate fields.
    /// </summary>
    public class CCLWizard : Form
    {
        /// <summary>
        /// Defaults to 0. The RDS and Xen branches never go past 1 and the View branch never past
        /// 2. btnBack_Click is the only code that lowers it: from 2 to 1 for View, and from 1 to 0
        /// for any environment.
        /// </summary>
        private int Page;
        /// <summary>
        /// Written only by a Finish step in btnNext_Click, just before Close. CCLWizard_FormClosing
        /// and Main read it through Output.
        /// </summary>
        private string output;
        /// <summary>
        /// Empty until browseForCSV stores a chosen path. createRDS reads it, and calls
        /// getCSVVariables only when it is non-empty.
        /// </summary>
        private string CSVFile = "";
        /// <summary>
        /// Empty until a radio button is checked. An empty value matches no branch in btnNext_Click
        /// or btnBack_Click, and btnNext starts disabled, so Next cannot act before a choice is
        /// made.
        /// </summary>
        private string Environment = string.Empty;
        
        /// <summary>
        /// Each of these becomes the first argument of a generated command. The RDS, View and Xen
        /// builders wrap it in double quotes, so a path with spaces such as ViewClient stays a
        /// single token.
        /// </summary>
        private string RDSClient = "RDSPlaceholder";
        private string ViewClient = "c:\\program files\\VMware\\VMWare View\\Client\\bin\\wswc.exe";
        private string QuestClient = "QuestPlaceholder";
        private string KavizaClient = "KavizaPlaceholder";
        private string XenClient = "IcaConnectPlaceholder";

        /// <summary>
        /// Owns the two ErrorProviders, which are constructed with it in InitializeComponent.
        /// Dispose releases it before calling the base class.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.RadioButton rdoRDS;
        private System.Windows.Forms.RadioButton rdoView;
        private System.Windows.Forms.RadioButton rdoXenApp;
        private System.Windows.Forms.RadioButton rdoXenDesktop;
        private System.Windows.Forms.RadioButton rdoQuest;
        private System.Windows.Forms.RadioButton rdoKaviza;
        private System.Windows.Forms.CheckBox chkCSV;
        private System.Windows.Forms.Label rdslblServerName;
        private System.Windows.Forms.TextBox rdsTxtServerName;
        private System.Windows.Forms.Label rdslblUserName;
        private System.Windows.Forms.TextBox rdstxtUserName;
        private System.Windows.Forms.Label rdslblPassword;
        private System.Windows.Forms.TextBox rdstxtPassword;
        private System.Windows.Forms.Label rdslblDomain;
        private System.Windows.Forms.TextBox rdstxtDomain;
        /// <summary>
        /// lblPreviewLbl and lblPreviewText are shared by the RDS page, View page 1 and both Xen
        /// pages. Every preview handler overwrites the text completely, so switching environments
        /// leaves no stale fragments once the page builder has called its handler.
        /// </summary>
        private System.Windows.Forms.Label lblPreviewLbl;
        private System.Windows.Forms.Label lblPreviewText;
        /// <summary>
        /// Attached only on the RDS page. It holds "%count%" and, when a CSV file was chosen, one
        /// "%CSV_name%" token for each header column.
        /// </summary>
        private System.Windows.Forms.ListBox SuggestionBox;
        private System.Windows.Forms.Label viewlblBrokerName;
        private System.Windows.Forms.TextBox viewtxtBrokerName;
        private System.Windows.Forms.Label viewlblUserName;
        private System.Windows.Forms.TextBox viewtxtUserName;
        private System.Windows.Forms.Label viewlblPassword;
        private System.Windows.Forms.TextBox viewtxtPassword;
        private System.Windows.Forms.Label viewlblDomain;
        private System.Windows.Forms.TextBox viewtxtDomain;
        private System.Windows.Forms.Label viewlblDesktop;
        private System.Windows.Forms.TextBox viewtxtDesktop;
        private System.Windows.Forms.Label xenlblServerName;
        private System.Windows.Forms.TextBox xentxtServerName;
        private System.Windows.Forms.Label xenlblUserName;
        private System.Windows.Forms.TextBox xentxtUserName;
        private System.Windows.Forms.Label xenlblPassword;
        private System.Windows.Forms.TextBox xentxtPassword;
        private System.Windows.Forms.Label xenlblDomain;
        private System.Windows.Forms.TextBox xentxtDomain;
        private System.Windows.Forms.Label xenlblResource;
        private System.Windows.Forms.TextBox xentxtResource;
        /// <summary>
        /// In InitializeComponent the standalone and noninteractive boxes start checked and the
        /// other two start unchecked. Those states decide the suffix of the default View command.
        /// </summary>
        private System.Windows.Forms.CheckBox viewchkStandalone;
        private System.Windows.Forms.CheckBox viewchkCurrentUser;
        private System.Windows.Forms.CheckBox viewchkUSB;
        private System.Windows.Forms.CheckBox viewchkNoninteractive;
        /// <summary>
        /// Holds the full View command built by viewchk_CheckedChanged. btnNext_Click returns this
        /// label's text as output on View page 2.
        /// </summary>
        private System.Windows.Forms.Label lblPreviewTextXtraLarge;
        private System.Windows.Forms.Label lblPreviewLblXtraLarge;
        /// <summary>
        /// Each warning check box has its own provider. Both use the form as ContainerControl and
        /// never blink, so the icon stays steady while the warning applies.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errStandalone;
        private System.Windows.Forms.ErrorProvider errCurrentUser;
        private System.Windows.Forms.ComboBox xencmbResolution;
        private System.Windows.Forms.Label xenlblResolution;
        private System.Windows.Forms.Label xenlblColor;
        private System.Windows.Forms.ComboBox xencmbColor;
        private System.Windows.Forms.Label xenlblLoadBalance;
        private System.Windows.Forms.ComboBox xencmbLoadBalance;
        /// <summary>
        /// Holds lblTitle, label1 and pictureBox1 when the form first opens. removeAllControls
        /// detaches it along with everything else.
        /// </summary>
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// InitializeComponent leaves the type selection controls attached, so the form opens on
        /// page 0 without calling createInitialPage.
        /// </summary>
        public CCLWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Windows Forms dialogs such as OpenFileDialog need a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // ShowDialog blocks until the form closes. Output is then printed, and a null Output
            // produces an empty console line.
            CCLWizard wizard = new CCLWizard();
            wizard.ShowDialog();
            Console.WriteLine(wizard.Output);
            // ShowDialog does not dispose the form. Left to its finalizer, Mono's Form.Dispose lays the
            // form out again (for the "Are you sure?" box it owns) with fonts already finalized.
            wizard.Dispose();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // On Mono the button's DialogResult has already raised FormClosing; after "No" it is None again
            if (DialogResult == DialogResult.Cancel)
            {
                this.Close();
            }
        }

        /// <summary>
        /// CancelButton and AcceptButton are reassigned on every page, so Esc closes the wizard and
        /// Enter acts like Next or Finish.
        /// </summary>
        private void createBaseControls()
        {
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            CancelButton = btnCancel;
            AcceptButton = btnNext;
        }

        /// <summary>
        /// Only createInitialPage calls this, so the CSV choice can be made or changed only on the
        /// type selection page.
        /// </summary>
        private void createCSVControls()
        {
            this.Controls.Add(this.chkCSV);
        }

        /// <summary>
        /// Detached radio buttons keep their Checked state, so the earlier choice still shows as
        /// selected when Back returns here.
        /// </summary>
        private void createInitialControls()
        {
            this.Controls.Add(this.rdoKaviza);
            this.Controls.Add(this.rdoQuest);
            this.Controls.Add(this.rdoXenDesktop);
            this.Controls.Add(this.rdoXenApp);
            this.Controls.Add(this.rdoView);
            this.Controls.Add(this.rdoRDS);
        }

        /// <summary>
        /// The preview labels are attached first and the field labels and boxes after. The order of
        /// Controls.Add sets z-order, and lower entries draw above earlier ones.
        /// </summary>
        private void createRDS()
        {
            this.Controls.Add(this.lblPreviewText);
            this.Controls.Add(this.lblPreviewLbl);
            
            this.Controls.Add(this.rdstxtDomain);
            this.Controls.Add(this.rdslblDomain);
            
            this.Controls.Add(this.rdstxtPassword);
            this.Controls.Add(this.rdslblPassword);

            this.Controls.Add(this.rdstxtUserName);
            this.Controls.Add(this.rdslblUserName);

            this.Controls.Add(this.rdsTxtServerName);
            this.Controls.Add(this.rdslblServerName);

            this.Controls.Add(SuggestionBox);
            // The list is cleared before refilling so repeated visits to this page do not
            // duplicate entries. "%count%" is always present, whether or not a CSV file was
            // chosen.
            SuggestionBox.Items.Clear();
            // The list sits at (7, 82) and overlaps the server, user and password boxes. Bringing
            // it to the front keeps it drawn above them.
            SuggestionBox.BringToFront();
            SuggestionBox.Items.Add("%count%");
            if (!string.IsNullOrEmpty(CSVFile))
            {
                // A string[] is accepted as object[] through array covariance, which AddRange
                // requires.
                SuggestionBox.Items.AddRange((object[])getCSVVariables());
            }
            // Sorting is switched on after the items are added, so "%count%" and the CSV tokens
            // end up in alphabetical order.
            SuggestionBox.Sorted = true;
        }

        /// <summary>
        /// Unlike createRDS, no SuggestionBox is attached here. Page 1 of View uses the same
        /// preview pair as RDS and Xen.
        /// </summary>
        private void createView()
        {
            // These are the same size and location InitializeComponent assigns. They are reapplied
            // before the labels are attached to this page.
            lblPreviewLbl.Size = new System.Drawing.Size(71, 13);
            lblPreviewLbl.Location = new System.Drawing.Point(4, 261);
            
            lblPreviewText.Location = new System.Drawing.Point(4, 278);
            lblPreviewText.Size = new System.Drawing.Size(377, 42);

            this.Controls.Add(this.lblPreviewText);
            this.Controls.Add(this.lblPreviewLbl);

            this.Controls.Add(this.viewtxtDomain);
            this.Controls.Add(this.viewlblDomain);

            this.Controls.Add(this.viewtxtPassword);
            this.Controls.Add(this.viewlblPassword);

            this.Controls.Add(this.viewtxtDesktop);
            this.Controls.Add(this.viewtxtUserName);
            this.Controls.Add(this.viewlblDesktop);
            this.Controls.Add(this.viewlblUserName);

            this.Controls.Add(this.viewtxtBrokerName);
            this.Controls.Add(this.viewlblBrokerName);
        }

        /// <summary>
        /// Uses the separate, taller preview pair (72 pixels high, from Y 236) in place of
        /// lblPreviewText. viewchk_CheckedChanged writes only to lblPreviewTextXtraLarge.
        /// </summary>
        private void createView2()
        {
            this.Controls.Add(this.lblPreviewTextXtraLarge);
            this.Controls.Add(this.lblPreviewLblXtraLarge);
            
            this.Controls.Add(this.viewchkNoninteractive);
            this.Controls.Add(this.viewchkUSB);
            this.Controls.Add(this.viewchkCurrentUser);
            this.Controls.Add(this.viewchkStandalone);
        }

        /// <summary>
        /// xentxtDomain and xenlblDomain are never attached. The Xen pages therefore offer server,
        /// resource, user and password, and xentxt_TextChanged never reads a domain.
        /// </summary>
        private void createXen()
        {
            this.Controls.Add(this.lblPreviewText);
            this.Controls.Add(this.lblPreviewLbl);

            this.Controls.Add(this.xentxtPassword);
            this.Controls.Add(this.xenlblPassword);

            this.Controls.Add(this.xentxtResource);
            this.Controls.Add(this.xentxtUserName);
            this.Controls.Add(this.xenlblResource);
            this.Controls.Add(this.xenlblUserName);

            this.Controls.Add(this.xentxtServerName);
            this.Controls.Add(this.xenlblServerName);
        }

        /// <summary>
        /// Controls are only detached, so entered text and check states survive switching pages.
        /// This also removes pnlHeader. createBaseControls then re-adds lblTitle straight onto the
        /// form, which moves it out of the header panel.
        /// </summary>
        private void removeAllControls()
        {
            this.Controls.Clear();
        }

        private void browseForCSV()
        {
            // The filter pairs a description with a pattern, so the dialog lists only .csv files.
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = "CSV file|*.csv";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                // CSVFile stays unchanged if the dialog is cancelled. createRDS then adds CSV
                // tokens only when a path was chosen.
                CSVFile = openFile.FileName;
            }
        }

        /// <summary>
        /// The file dialog opens only when the box becomes checked. Unchecking it leaves the
        /// previously chosen CSVFile in place.
        /// </summary>
        private void chkCSV_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCSV.Checked)
            {
                browseForCSV();
            }
        }

        private void createInitialPage()
        {
            // SuspendLayout and ResumeLayout bracket the whole control swap, so the form lays out
            // once after every control has been re-added.
            this.SuspendLayout();

            //Add all controls that stay the same
            removeAllControls();
            // No page builder re-adds pnlHeader. From the first rebuild on, the header's picture
            // and description label stay detached and only lblTitle is shown.
            createBaseControls();
            createCSVControls();
            createInitialControls();

            //Page locks
            btnBack.Enabled = false;
            // Environment keeps the last radio selection. On returning to this page Next is
            // re-enabled even though rdo_CheckedChanged does not fire again.
            if (!string.IsNullOrEmpty(Environment))
            {
                btnNext.Enabled = true;
            }
            //Text controls
            btnNext.Text = "Next >";

            lblTitle.Text = "Please select your environment type";
            // The type selection title uses 14.25 point bold, and every environment page switches
            // to 12 point bold. Each call assigns a new Font object.
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            this.ResumeLayout();
        }

        private void createRDSPage()
        {
            this.SuspendLayout();

            //Add all controls that stay the same
            removeAllControls();
            createBaseControls();
            
            //Add all controls that are unique to RDS Page1
            createRDS();
            
            //Page locks
            btnBack.Enabled = true;
            //Text controls
            lblTitle.Text = "To connect to your Microsoft RDS environment please provide the following details:";
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            
            // Sets Next from the same four boxes that rdsTxt_TextChanged checks. The call below
            // recomputes the same state again.
            if (rdsTxtServerName.Text == "" || rdstxtUserName.Text == "" || rdstxtPassword.Text == "" || rdstxtDomain.Text == "")
            {
                btnNext.Enabled = false;
            }
            else if (rdsTxtServerName.Text != "" && rdstxtUserName.Text != "" && rdstxtPassword.Text != "" && rdstxtDomain.Text != "")
            {
                btnNext.Enabled = true;
            }
            // RDS has one field page, so the next Next press on Page 1 builds the command and
            // closes the form.
            btnNext.Text = "Finish";
            // Recomputes the preview and the Next state from whatever text the boxes still hold
            // from an earlier visit.
            rdsTxt_TextChanged(null,null);
            this.ResumeLayout();
        }

        private void createViewPage()
        {
            this.SuspendLayout();

            //Add all controls that stay the same
            removeAllControls();
            createBaseControls();

            //Add all controls that are unique to the View Page1
            createView();

            //Page locks
            btnBack.Enabled = true;
            //Text controls
            lblTitle.Text = "To connect to your VMware View environment please provide the following details:";
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // View page 1 requires five fields, including the desktop name, before Next is
            // enabled.
            if (viewtxtBrokerName.Text == "" || viewtxtUserName.Text == "" || viewtxtPassword.Text == "" || viewtxtDomain.Text == "" || viewtxtDesktop.Text == "")
            {
                btnNext.Enabled = false;
            }
            else if (viewtxtBrokerName.Text != "" && viewtxtUserName.Text != "" && viewtxtPassword.Text != "" && viewtxtDomain.Text != "" && viewtxtDesktop.Text != "")
            {
                btnNext.Enabled = true;
            }
            // View has a second page, so this page keeps "Next >" and createView2Page changes the
            // button to Finish.
            btnNext.Text = "Next >";
            // Fills in the preview so it reflects fields kept from a previous visit. Placeholders
            // such as <ServerName> show for any field that is empty.
            viewTxt_TextChanged(null, null);

            this.ResumeLayout();
        }

        private void createView2Page()
        {
            this.SuspendLayout();

            //Add all controls that stay the same
            removeAllControls();
            createBaseControls();

            //Add all controls that are unique to the View Page2
            createView2();

            //Page locks
            btnBack.Enabled = true;
            //Text controls
            lblTitle.Text = "Advanced settings for VMware View:";
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Every option on this page is a check box with a valid default, so Finish is
            // available as soon as the page appears.
            btnNext.Enabled = true;
            btnNext.Text = "Finish";
            // Builds the preview for page 2 as soon as the page is shown. Only the USB and
            // noninteractive boxes are wired to this handler.
            viewchk_CheckedChanged(null, null);

            this.ResumeLayout();
        }


        private void createXenAppPage()
        {
            this.SuspendLayout();

            //Add all controls that stay the same
            removeAllControls();
            createBaseControls();

            //Add all controls that are unique to the Xen Page1
            createXen();

            //Page locks
            btnBack.Enabled = true;
            //Text controls
            lblTitle.Text = "To connect to your Citrix Xenapp environment please provide the following details:";
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            if (xentxtServerName.Text == "" || xentxtUserName.Text == "" || xentxtPassword.Text == "" || xentxtResource.Text == "")
            {
                btnNext.Enabled = false;
            }
            else if (xentxtServerName.Text != "" && xentxtUserName.Text != "" && xentxtPassword.Text != "" && xentxtResource.Text != "")
            {
                btnNext.Enabled = true;
            }
            // XenApp and XenDesktop share the same controls and preview. Only this label differs,
            // and the resource is always emitted as /application.
            xenlblResource.Text = "Application name";
            // The handler rebuilds the preview and resets Next from the four attached fields,
            // including any text kept from an earlier visit.
            xentxt_TextChanged(null, null);
            this.ResumeLayout();
        }


        private void createXenDesktopPage()
        {
            this.SuspendLayout();

            //Add all controls that stay the same
            removeAllControls();
            createBaseControls();

            //Add all controls that are unique to the Xen Page1
            createXen();

            //Page locks
            btnBack.Enabled = true;
            //Text controls
            lblTitle.Text = "To connect to your Citrix Xenapp environment please provide the following details:";
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            if (xentxtServerName.Text == "" || xentxtUserName.Text == "" || xentxtPassword.Text == "" || xentxtResource.Text == "")
            {
                btnNext.Enabled = false;
            }
            else if (xentxtServerName.Text != "" && xentxtUserName.Text != "" && xentxtPassword.Text != "" && xentxtResource.Text != "")
            {
                btnNext.Enabled = true;
            }
            // Apart from this label text, the page is built exactly like the one from
            // createXenAppPage.
            xenlblResource.Text = "Desktop(pool) name";
            xentxt_TextChanged(null, null);
            this.ResumeLayout();
        }

        /// <summary>
        /// Environment holds the radio button's Tag string ("RDS", "View", "Xenapp", "Xendesktop",
        /// "Quest" or "Kaviza"). The navigation handlers compare it against those same Tags.
        /// </summary>
        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            // Every radio button on the first page shares this handler. The sender's Tag string
            // becomes the value the navigation handlers compare against.
            RadioButton rdo = sender as RadioButton;
            this.Environment = (string)rdo.Tag;
            btnNext.Enabled = true;

        }

        /// <summary>
        /// The first page has Back disabled, so it never reaches this handler with Page 0. From
        /// Page 1 every environment returns to the type selection page.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (Page == 1)
            {
                this.Page--;
                this.createInitialPage();
                return;
            }
            // Only the View branch acts on any page above 1. Every other check in this method
            // returns without changing Page or the controls.
            if (Environment == rdoRDS.Tag.ToString())
            {
                if (Page == 3)
                {
                    return;
                }
                if (Page == 2)
                {
                    return;
                }
            }
            else if (Environment == rdoView.Tag.ToString())
            {
                if (Page == 3)
                {
                    return;
                }
                if (Page == 2)
                {
                    // Rebuild the View page before decrementing Page, matching the order
                    // btnNext_Click uses. The text boxes keep their values because
                    // removeAllControls only detaches controls and never disposes them.
                    this.createViewPage();
                    this.Page--;
                    return;
                }
            }
            else if (Environment == rdoXenApp.Tag.ToString())
            {
                if (Page == 3)
                {
                    return;
                }
                if (Page == 2)
                {
                    return;
                }
            }
            else if (Environment == rdoXenDesktop.Tag.ToString())
            {
                if (Page == 3)
                {
                    return;
                }
                if (Page == 2)
                {
                    return;
                }
            }
            else if (Environment == rdoQuest.Tag.ToString())
            {
                if (Page == 3)
                {
                    return;
                }
                if (Page == 2)
                {
                    return;
                }
            }
            else if (Environment == rdoKaviza.Tag.ToString())
            {
                if (Page == 3)
                {
                    return;
                }
                if (Page == 2)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Page counts steps within the chosen environment: 0 is the type selection page. Each step
        /// builds the next page first and only then increments Page. A Finish step writes output
        /// and closes the form.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Environment is compared with each radio button's Tag, so changing a Tag in
            // InitializeComponent changes which branch runs.
            if (Environment == rdoRDS.Tag.ToString())
            {
                if (Page == 0)
                {
                    createRDSPage();
                    Page++;
                    return;
                }
                if (Page == 1)
                {
                    // The port 3389 and the three trailing zeros are fixed; only server, user,
                    // domain and password vary. Example: server "srv1", user "bob", domain "corp",
                    // password "pw" gives "\"RDSPlaceholder\" srv1 3389 bob corp pw 0 0 0".
                    // rdsTxt_TextChanged must keep the same argument order so the preview matches
                    // this result.
                    string format = "\"{0}\" {1} 3389 {2} {3} {4} 0 0 0";
                    string str;
                    object[] args = new object[5];
                    args[0] = RDSClient;
                    args[1] = rdsTxtServerName.Text;
                    args[2] = rdstxtUserName.Text;
                    args[3] = rdstxtDomain.Text;
                    args[4] = rdstxtPassword.Text;
                    str = string.Format(format, args);
                    // Assign output before Close: CCL_FormClosing only skips its confirmation
                    // prompt once Output is non-empty. Form.Close raises UserClosing too, so
                    // reversing these lines would prompt on Finish.
                    output = str;
                    this.Close();
                    return;
                }
                if (Page == 2)
                {
                    return;
                }
            }
            else if (Environment == rdoView.Tag.ToString())
            {
                // Example for View: at Page 0 Next builds page 1 and sets Page to 1. Next again
                // builds page 2 and sets Page to 2, Back rebuilds page 1 and sets Page to 1, and
                // pressing Next twice more returns the page-2 preview as output.
                if (Page == 0)
                {
                    createViewPage();
                    Page++;
                    return;
                }
                if (Page == 1)
                {
                    createView2Page();
                    Page++;
                    return;
                }
                if (Page == 2)
                {
                    // View returns the page-2 preview, which viewchk_CheckedChanged builds from
                    // the page-1 text boxes plus the option check boxes.
                    output = lblPreviewTextXtraLarge.Text;
                    this.Close();
                    return;
                }
            }
            else if (Environment == rdoXenApp.Tag.ToString())
            {
                // Example: server "ctx1", resource "Notes", user "bob" and password "pw" put
                // "\"{XenClient}\" /server ctx1 /user bob /password pw /application Notes " in the
                // preview, trailing space included. That text is what Page 1 returns.
                if (Page == 0)
                {
                    createXenAppPage();
                    Page++;
                    return;
                }
                if (Page == 1)
                {
                    // XenApp and XenDesktop return the preview text itself, so that label must
                    // already hold the complete command when Finish is pressed. xentxt_TextChanged
                    // only enables Next when no placeholder remains.
                    output = lblPreviewText.Text;
                    this.Close();
                    return;
                }
                if (Page == 2)
                {
                    return;
                }
            }
            else if (Environment == rdoXenDesktop.Tag.ToString())
            {
                if (Page == 0)
                {
                    createXenDesktopPage();
                    Page++;
                    return;
                }
                if (Page == 1)
                {
                    output = lblPreviewText.Text;
                    this.Close();
                    return;
                }
                if (Page == 2)
                {
                    return;
                }
            }
            else if (Environment == rdoQuest.Tag.ToString())
            {
                // rdoQuest and rdoKaviza are disabled in InitializeComponent, so these branches
                // cannot be reached through the form. Each of their steps returns without building
                // a page.
                if (Page == 0)
                {
                    return;
                }
                if (Page == 1)
                {
                    return;
                }
                if (Page == 2)
                {
                    return;
                }
            }
            else if (Environment == rdoKaviza.Tag.ToString())
            {
                if (Page == 0)
                {
                    return;
                }
                if (Page == 1)
                {
                    return;
                }
                if (Page == 2)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation only when the user closes the form and no command has been
        /// produced yet. Cancel and the title-bar close button both land here, and answering No
        /// keeps the wizard open.
        /// </summary>
        private void CCLWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes for any other reason, such as Windows shutting down, skip the prompt even
            // when no command has been produced. Finish skips it because output is already set.
            if (e.CloseReason == CloseReason.UserClosing && string.IsNullOrEmpty(Output))
            {
                if (MessageBox.Show("Are you sure you want to close the Custom Commandline Wizard?\n\n", "Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Reads only the CSV header line and turns each comma-separated column into a token.
        /// Example: "Server,User" gives "%CSV_Server%" and "%CSV_User%". Empty columns such as in
        /// "A,,B" are dropped. For an empty file ReadLine returns null, so Split throws.
        /// </summary>
        private string[] getCSVVariables()
        {
            // The reader is opened on each call, and the using block closes it even when ReadLine
            // or Split throws.
            using (StreamReader reader = new StreamReader(CSVFile))
            {
                string firstline = reader.ReadLine();
                // Splits on the literal comma only and does not trim, so "A, B" gives "%CSV_A%"
                // and "%CSV_ B%", and a quoted header containing a comma is split as well.
                string[] variablearray = firstline.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < variablearray.Length; i++)
                {
                    // The array is rewritten in place and returned, so the tokens keep the
                    // header's column order until SuggestionBox sorts them.
                    variablearray[i] = string.Format("%CSV_{0}%", variablearray[i]);
                }
                return variablearray;
            }
        }

        /// <summary>
        /// Wired to the server box's KeyPress event in InitializeComponent. The body is empty, so
        /// every key reaches the box unchanged.
        /// </summary>
        private void rdsTxtServerName_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the RDS preview from scratch and sets Next enabled only when all four fields
        /// are non-empty. Every RDS text box is wired here, and createRDSPage calls it directly
        /// with null arguments, so the sender and event args must never be used.
        /// </summary>
        private void rdsTxt_TextChanged(object sender, EventArgs e)
        {
            // Next starts enabled and each empty field turns it off, so Next ends enabled only
            // with all four fields filled. Example: server "srv1" with the rest empty gives
            // "\"{RDSClient}\" srv1 3389 <UserName> <Domainname> <Password> 0 0 0" and leaves Next
            // disabled.
            btnNext.Enabled = true;
            lblPreviewText.Text = string.Format("\"{0}\" ", RDSClient);
            if (rdsTxtServerName.Text != "")
            {
                lblPreviewText.Text += string.Format("{0} ", rdsTxtServerName.Text);
            }
            else
            {
                btnNext.Enabled = false;
                lblPreviewText.Text += string.Format("{0} ", "<ServerName>");
            }
            // The port is written unconditionally between the server and user parts, matching the
            // fixed 3389 in the Finish format.
            lblPreviewText.Text += "3389 ";
            if (rdstxtUserName.Text != "")
            {
                lblPreviewText.Text += string.Format("{0} ", rdstxtUserName.Text);
            }
            else
            {
                btnNext.Enabled = false;
                lblPreviewText.Text += string.Format("{0} ", "<UserName>");
            }
            if (rdstxtDomain.Text != "")
            {
                lblPreviewText.Text += string.Format("{0} ", rdstxtDomain.Text);
            }
            else
            {
                btnNext.Enabled = false;
                lblPreviewText.Text += string.Format("{0} ", "<Domainname>");
            }
            if (rdstxtPassword.Text != "")
            {
                lblPreviewText.Text += string.Format("{0} ", rdstxtPassword.Text);
            }
            else
            {
                btnNext.Enabled = false;
                lblPreviewText.Text += string.Format("{0} ", "<Password>");
            }
            // Unlike the View and Xen previews, this one ends without a trailing space.
            lblPreviewText.Text += "0 0 0";
        }

        /// <summary>
        /// Same pattern as rdsTxt_TextChanged, over five fields in the order broker, user,
        /// password, domain, desktop, each followed by a space. This page-1 text is never returned
        /// as output; View returns the page-2 command built in viewchk_CheckedChanged.
        /// </summary>
        private void viewTxt_TextChanged(object sender, EventArgs e)
        {
            btnNext.Enabled = true;
            lblPreviewText.Text = string.Format("\"{0}\" ", ViewClient);
            if (viewtxtBrokerName.Text != "")
            {
                lblPreviewText.Text += string.Format("-serverURL {0} ", viewtxtBrokerName.Text);
            }
            else
            {
                btnNext.Enabled = false;
                lblPreviewText.Text += string.Format("-serverURL {0} ", "<ServerName>");
            }
            if (viewtxtUserName.Text != "")
            {
                lblPreviewText.Text += string.Format("-username {0} ", viewtxtUserName.Text);
            }
            else
            {
                btnNext.Enabled = false;
                lblPreviewText.Text += string.Format("-username {0} ", "<UserName>");
            }
            if (viewtxtPassword.Text != "")
            {
                lblPreviewText.Text += string.Format("-password {0} ", viewtxtPassword.Text);
            }
            else
            {
                btnNext.Enabled = false;
                lblPreviewText.Text += string.Format("-password {0} ", "<PassWord>");
            }
            if (viewtxtDomain.Text != "")
            {
                lblPreviewText.Text += string.Format("-domainname {0} ", viewtxtDomain.Text);
            }
            else
            {
                btnNext.Enabled = false;
                lblPreviewText.Text += string.Format("-domainname {0} ", "<DomainName>");
            }
            if (viewtxtDesktop.Text != "")
            {
                lblPreviewText.Text += string.Format("-desktopname {0} ", viewtxtDesktop.Text);
            }
            else
            {
                btnNext.Enabled = false;
                lblPreviewText.Text += string.Format("-desktopname {0} ", "<DesktopName>");
            }
        }

        /// <summary>
        /// Same pattern over four fields. Each switch is written with its value or a marker such as
        /// &lt;Application&gt;, and every part ends in a space, so the command ends with one.
        /// </summary>
        private void xentxt_TextChanged(object sender, EventArgs e)
        {
            btnNext.Enabled = true;
            lblPreviewText.Text = string.Format("\"{0}\" ", XenClient);
            if (xentxtServerName.Text != "")
            {
                lblPreviewText.Text += string.Format("/server {0} ", xentxtServerName.Text);
            }
            else
            {
                btnNext.Enabled = false;
                lblPreviewText.Text += string.Format("/server {0} ", "<ServerName>");
            }
            if (xentxtUserName.Text != "")
            {
                lblPreviewText.Text += string.Format("/user {0} ", xentxtUserName.Text);
            }
            else
            {
                btnNext.Enabled = false;
                lblPreviewText.Text += string.Format("/user {0} ", "<UserName>");
            }

            if (xentxtPassword.Text != "")
            {
                lblPreviewText.Text += string.Format("/password {0} ", xentxtPassword.Text);
            }
            else
            {
                btnNext.Enabled = false;
                lblPreviewText.Text += string.Format("/password {0} ", "<PassWord>");
            }
            
            if (xentxtResource.Text != "")
            {
                lblPreviewText.Text += string.Format("/application {0} ", xentxtResource.Text);
            }
            else
            {
                btnNext.Enabled = false;
                lblPreviewText.Text += string.Format("/application {0} ", "<Application>");
            }
        }

        private void viewchk_CheckedChanged(object sender, EventArgs e)
        {
            // Takes the page-1 values as they are, with no placeholders. This page can only be
            // reached after viewTxt_TextChanged has enabled Next, which requires all five fields
            // to be filled.
            string format = "\"{0}\" -serverurl {1} -username {2} -password {3} -domainname {4} -desktopname {5} ";
            object[] args = new object[] { ViewClient, viewtxtBrokerName.Text, viewtxtUserName.Text, viewtxtPassword.Text, viewtxtDomain.Text, viewtxtDesktop.Text };
            string Command = string.Format(format, args);

            // Example with the default check states (standalone and noninteractive checked, the
            // other two unchecked): the base command is followed by "-Standalone
            // -logInAsCurrentUser = False -connectUSBOnStartup False -nonInteractive ".
            if (viewchkStandalone.Checked)
            {
                Command += "-Standalone ";
            }
            if (viewchkCurrentUser.Checked)
            {
                // Both states of the current-user and USB options emit an explicit True or False.
                // Standalone and noninteractive are only added as flags when checked.
                Command += "-logInAsCurrentUser = True ";
            }
            else
            {
                Command += "-logInAsCurrentUser = False ";
            }
            if (viewchkUSB.Checked)
            {
                Command += "-connectUSBOnStartup True ";
            }
            else
            {
                Command += "-connectUSBOnStartup False ";
            }
            if (viewchkNoninteractive.Checked)
            {
                Command += "-nonInteractive ";
            }
            this.lblPreviewTextXtraLarge.Text = Command;
        }

        /// <summary>
        /// The warning icon is shown while the box is unchecked and cleared by setting an empty
        /// error string. The box starts checked, so no icon appears at first.
        /// </summary>
        private void viewchkStandalone_CheckedChanged(object sender, EventArgs e)
        {
            if (!viewchkStandalone.Checked)
            {
                // Alignment and padding are set every time the warning is shown. MiddleLeft with
                // zero padding places the icon directly left of the check box.
                errStandalone.SetIconAlignment(viewchkStandalone, ErrorIconAlignment.MiddleLeft);
                errStandalone.SetIconPadding(viewchkStandalone, 0);
                errStandalone.SetError(viewchkStandalone, "Not checking this box means only a single VMware View session can be launched!\nUse this setting with caution");
            }
            else
            {
                errStandalone.SetError(viewchkStandalone, string.Empty);
            }
        }

        /// <summary>
        /// This mirrors the standalone warning, but the icon shows while the box is checked, since
        /// this option starts unchecked.
        /// </summary>
        private void viewchkCurrentUser_CheckedChanged(object sender, EventArgs e)
        {
            if (viewchkCurrentUser.Checked)
            {
                // Uses its own provider, so clearing this warning never affects the standalone
                // icon, and the reverse holds too.
                errCurrentUser.SetIconAlignment(viewchkCurrentUser, ErrorIconAlignment.MiddleLeft);
                errCurrentUser.SetIconPadding(viewchkCurrentUser, 0);
                errCurrentUser.SetError(viewchkCurrentUser, "Checking this box means every VMware View session with the credentials of the user currently logged on.\nUse this setting with caution");
            }
            else
            {
                errCurrentUser.SetError(viewchkCurrentUser, string.Empty);
            }
        }

        /// <summary>
        /// Draws a light gray line with a white line just below it, 11 and 10 pixels above the Back
        /// button. With the button at Y 317 that gives rows 306 and 307. The lines follow the
        /// button if it moves.
        /// </summary>
        private void CCLWizard_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.LightGray), new System.Drawing.Point((0), btnBack.Location.Y - 11), new System.Drawing.Point(this.Width - (0 * 2), btnBack.Location.Y - 11));
            e.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.White), new System.Drawing.Point((0), btnBack.Location.Y - 10), new System.Drawing.Point(this.Width - (0 * 2), btnBack.Location.Y - 10));
        }

        /// <summary>
        /// Draws a one-pixel separator on the panel's bottom row, which is row 68 for the 69-pixel
        /// header.
        /// </summary>
        private void pnlHeader_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.LightGray), new System.Drawing.Point(0, pnlHeader.Height - 1), new System.Drawing.Point(pnlHeader.Width, pnlHeader.Height - 1));
        }

        /// <summary>
        /// Main's explicit Dispose call runs this with disposing true. components holds only the
        /// two ErrorProviders, and base.Dispose handles the controls attached at that time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control for every page once, wires all handlers and sets the radio Tags
        /// that become Environment values. At the end it attaches only the header panel, the CSV
        /// box, the radio buttons and the three navigation buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.rdoRDS = new System.Windows.Forms.RadioButton();
            this.rdoView = new System.Windows.Forms.RadioButton();
            this.rdoXenApp = new System.Windows.Forms.RadioButton();
            this.rdoXenDesktop = new System.Windows.Forms.RadioButton();
            this.rdoQuest = new System.Windows.Forms.RadioButton();
            this.rdoKaviza = new System.Windows.Forms.RadioButton();
            this.chkCSV = new System.Windows.Forms.CheckBox();
            this.rdslblServerName = new System.Windows.Forms.Label();
            this.rdsTxtServerName = new System.Windows.Forms.TextBox();
            this.rdslblUserName = new System.Windows.Forms.Label();
            this.rdstxtUserName = new System.Windows.Forms.TextBox();
            this.rdslblPassword = new System.Windows.Forms.Label();
            this.rdstxtPassword = new System.Windows.Forms.TextBox();
            this.rdslblDomain = new System.Windows.Forms.Label();
            this.rdstxtDomain = new System.Windows.Forms.TextBox();
            this.lblPreviewLbl = new System.Windows.Forms.Label();
            this.lblPreviewText = new System.Windows.Forms.Label();
            this.SuggestionBox = new System.Windows.Forms.ListBox();
            this.viewlblBrokerName = new System.Windows.Forms.Label();
            this.viewtxtBrokerName = new System.Windows.Forms.TextBox();
            this.viewlblUserName = new System.Windows.Forms.Label();
            this.viewtxtUserName = new System.Windows.Forms.TextBox();
            this.viewlblPassword = new System.Windows.Forms.Label();
            this.viewtxtPassword = new System.Windows.Forms.TextBox();
            this.viewlblDomain = new System.Windows.Forms.Label();
            this.viewtxtDomain = new System.Windows.Forms.TextBox();
            this.viewlblDesktop = new System.Windows.Forms.Label();
            this.viewtxtDesktop = new System.Windows.Forms.TextBox();
            this.xenlblServerName = new System.Windows.Forms.Label();
            this.xentxtServerName = new System.Windows.Forms.TextBox();
            this.xenlblUserName = new System.Windows.Forms.Label();
            this.xentxtUserName = new System.Windows.Forms.TextBox();
            this.xenlblPassword = new System.Windows.Forms.Label();
            this.xentxtPassword = new System.Windows.Forms.TextBox();
            this.xenlblDomain = new System.Windows.Forms.Label();
            this.xentxtDomain = new System.Windows.Forms.TextBox();
            this.xenlblResource = new System.Windows.Forms.Label();
            this.xentxtResource = new System.Windows.Forms.TextBox();
            this.viewchkStandalone = new System.Windows.Forms.CheckBox();
            this.viewchkCurrentUser = new System.Windows.Forms.CheckBox();
            this.viewchkUSB = new System.Windows.Forms.CheckBox();
            this.viewchkNoninteractive = new System.Windows.Forms.CheckBox();
            this.lblPreviewTextXtraLarge = new System.Windows.Forms.Label();
            this.lblPreviewLblXtraLarge = new System.Windows.Forms.Label();
            this.errStandalone = new System.Windows.Forms.ErrorProvider(this.components);
            this.errCurrentUser = new System.Windows.Forms.ErrorProvider(this.components);
            this.xencmbResolution = new System.Windows.Forms.ComboBox();
            this.xenlblResolution = new System.Windows.Forms.Label();
            this.xenlblColor = new System.Windows.Forms.Label();
            this.xencmbColor = new System.Windows.Forms.ComboBox();
            this.xenlblLoadBalance = new System.Windows.Forms.Label();
            this.xencmbLoadBalance = new System.Windows.Forms.ComboBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.errStandalone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errCurrentUser)).BeginInit();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            //
            // btnCancel
            //
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(436, 317);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnNext
            //
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Enabled = false;
            this.btnNext.Location = new System.Drawing.Point(355, 317);
            this.btnNext.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            //
            // btnBack
            //
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.Enabled = false;
            this.btnBack.Location = new System.Drawing.Point(280, 317);
            this.btnBack.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "< Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            //
            // rdoRDS
            //
            this.rdoRDS.AutoSize = true;
            this.rdoRDS.Location = new System.Drawing.Point(14, 87);
            this.rdoRDS.Name = "rdoRDS";
            this.rdoRDS.Size = new System.Drawing.Size(171, 17);
            this.rdoRDS.TabIndex = 3;
            this.rdoRDS.TabStop = true;
            this.rdoRDS.Tag = "RDS";
            this.rdoRDS.Text = "Microsoft RDS (terminal server)";
            this.rdoRDS.UseVisualStyleBackColor = true;
            this.rdoRDS.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            //
            // rdoView
            //
            this.rdoView.AutoSize = true;
            this.rdoView.Location = new System.Drawing.Point(14, 111);
            this.rdoView.Name = "rdoView";
            this.rdoView.Size = new System.Drawing.Size(90, 17);
            this.rdoView.TabIndex = 4;
            this.rdoView.TabStop = true;
            this.rdoView.Tag = "View";
            this.rdoView.Text = "VMware View";
            this.rdoView.UseVisualStyleBackColor = true;
            this.rdoView.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            //
            // rdoXenApp
            //
            this.rdoXenApp.AutoSize = true;
            this.rdoXenApp.Location = new System.Drawing.Point(14, 135);
            this.rdoXenApp.Name = "rdoXenApp";
            this.rdoXenApp.Size = new System.Drawing.Size(88, 17);
            this.rdoXenApp.TabIndex = 5;
            this.rdoXenApp.TabStop = true;
            this.rdoXenApp.Tag = "Xenapp";
            this.rdoXenApp.Text = "Citrix XenApp";
            this.rdoXenApp.UseVisualStyleBackColor = true;
            this.rdoXenApp.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            //
            // rdoXenDesktop
            //
            this.rdoXenDesktop.AutoSize = true;
            this.rdoXenDesktop.Location = new System.Drawing.Point(14, 159);
            this.rdoXenDesktop.Name = "rdoXenDesktop";
            this.rdoXenDesktop.Size = new System.Drawing.Size(109, 17);
            this.rdoXenDesktop.TabIndex = 6;
            this.rdoXenDesktop.TabStop = true;
            this.rdoXenDesktop.Tag = "Xendesktop";
            this.rdoXenDesktop.Text = "Citrix XenDesktop";
            this.rdoXenDesktop.UseVisualStyleBackColor = true;
            this.rdoXenDesktop.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            //
            // rdoQuest
            //
            this.rdoQuest.AutoSize = true;
            this.rdoQuest.Enabled = false;
            this.rdoQuest.Location = new System.Drawing.Point(14, 183);
            this.rdoQuest.Name = "rdoQuest";
            this.rdoQuest.Size = new System.Drawing.Size(117, 17);
            this.rdoQuest.TabIndex = 7;
            this.rdoQuest.TabStop = true;
            this.rdoQuest.Tag = "Quest";
            this.rdoQuest.Text = "Quest vWorkspace";
            this.rdoQuest.UseVisualStyleBackColor = true;
            this.rdoQuest.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            //
            // rdoKaviza
            //
            this.rdoKaviza.AutoSize = true;
            this.rdoKaviza.Enabled = false;
            this.rdoKaviza.Location = new System.Drawing.Point(14, 207);
            this.rdoKaviza.Name = "rdoKaviza";
            this.rdoKaviza.Size = new System.Drawing.Size(149, 17);
            this.rdoKaviza.TabIndex = 8;
            this.rdoKaviza.TabStop = true;
            this.rdoKaviza.Tag = "Kaviza";
            this.rdoKaviza.Text = "Citrix VDI-in-a-box (Kaviza)";
            this.rdoKaviza.UseVisualStyleBackColor = true;
            this.rdoKaviza.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            //
            // chkCSV
            //
            this.chkCSV.AutoSize = true;
            this.chkCSV.Location = new System.Drawing.Point(14, 279);
            this.chkCSV.Name = "chkCSV";
            this.chkCSV.Size = new System.Drawing.Size(232, 17);
            this.chkCSV.TabIndex = 11;
            this.chkCSV.Text = "Use a CSV file to populate data (Advanced)";
            this.chkCSV.UseVisualStyleBackColor = true;
            this.chkCSV.CheckedChanged += new System.EventHandler(this.chkCSV_CheckedChanged);
            //
            // rdslblServerName
            //
            this.rdslblServerName.AutoSize = true;
            this.rdslblServerName.Location = new System.Drawing.Point(4, 48);
            this.rdslblServerName.Name = "rdslblServerName";
            this.rdslblServerName.Size = new System.Drawing.Size(70, 13);
            this.rdslblServerName.TabIndex = 8;
            this.rdslblServerName.Text = "Server name:";
            //
            // rdsTxtServerName
            //
            this.rdsTxtServerName.Location = new System.Drawing.Point(4, 65);
            this.rdsTxtServerName.Name = "rdsTxtServerName";
            this.rdsTxtServerName.Size = new System.Drawing.Size(274, 20);
            this.rdsTxtServerName.TabIndex = 9;
            this.rdsTxtServerName.TextChanged += new System.EventHandler(this.rdsTxt_TextChanged);
            this.rdsTxtServerName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rdsTxtServerName_KeyPress);
            //
            // rdslblUserName
            //
            this.rdslblUserName.AutoSize = true;
            this.rdslblUserName.Location = new System.Drawing.Point(4, 92);
            this.rdslblUserName.Name = "rdslblUserName";
            this.rdslblUserName.Size = new System.Drawing.Size(61, 13);
            this.rdslblUserName.TabIndex = 10;
            this.rdslblUserName.Text = "User name:";
            //
            // rdstxtUserName
            //
            this.rdstxtUserName.Location = new System.Drawing.Point(4, 109);
            this.rdstxtUserName.Name = "rdstxtUserName";
            this.rdstxtUserName.Size = new System.Drawing.Size(274, 20);
            this.rdstxtUserName.TabIndex = 11;
            this.rdstxtUserName.TextChanged += new System.EventHandler(this.rdsTxt_TextChanged);
            //
            // rdslblPassword
            //
            this.rdslblPassword.AutoSize = true;
            this.rdslblPassword.Location = new System.Drawing.Point(4, 136);
            this.rdslblPassword.Name = "rdslblPassword";
            this.rdslblPassword.Size = new System.Drawing.Size(56, 13);
            this.rdslblPassword.TabIndex = 12;
            this.rdslblPassword.Text = "Password:";
            //
            // rdstxtPassword
            //
            this.rdstxtPassword.Location = new System.Drawing.Point(4, 153);
            this.rdstxtPassword.Name = "rdstxtPassword";
            this.rdstxtPassword.Size = new System.Drawing.Size(274, 20);
            this.rdstxtPassword.TabIndex = 13;
            this.rdstxtPassword.TextChanged += new System.EventHandler(this.rdsTxt_TextChanged);
            //
            // rdslblDomain
            //
            this.rdslblDomain.AutoSize = true;
            this.rdslblDomain.Location = new System.Drawing.Point(4, 180);
            this.rdslblDomain.Name = "rdslblDomain";
            this.rdslblDomain.Size = new System.Drawing.Size(46, 13);
            this.rdslblDomain.TabIndex = 14;
            this.rdslblDomain.Text = "Domain:";
            //
            // rdstxtDomain
            //
            this.rdstxtDomain.Location = new System.Drawing.Point(4, 197);
            this.rdstxtDomain.Name = "rdstxtDomain";
            this.rdstxtDomain.Size = new System.Drawing.Size(274, 20);
            this.rdstxtDomain.TabIndex = 15;
            this.rdstxtDomain.TextChanged += new System.EventHandler(this.rdsTxt_TextChanged);
            //
            // lblPreviewLbl
            //
            this.lblPreviewLbl.AutoSize = true;
            this.lblPreviewLbl.Location = new System.Drawing.Point(4, 261);
            this.lblPreviewLbl.Name = "lblPreviewLbl";
            this.lblPreviewLbl.Size = new System.Drawing.Size(71, 13);
            this.lblPreviewLbl.TabIndex = 16;
            this.lblPreviewLbl.Text = "CCL Preview:";
            //
            // lblPreviewText
            //
            this.lblPreviewText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPreviewText.Location = new System.Drawing.Point(4, 278);
            this.lblPreviewText.Name = "lblPreviewText";
            this.lblPreviewText.Size = new System.Drawing.Size(377, 42);
            this.lblPreviewText.TabIndex = 17;
            //
            // SuggestionBox
            //
            this.SuggestionBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SuggestionBox.FormattingEnabled = true;
            this.SuggestionBox.Location = new System.Drawing.Point(7, 82);
            this.SuggestionBox.Name = "SuggestionBox";
            this.SuggestionBox.Size = new System.Drawing.Size(196, 93);
            this.SuggestionBox.TabIndex = 18;
            this.SuggestionBox.Visible = false;
            //
            // viewlblBrokerName
            //
            this.viewlblBrokerName.AutoSize = true;
            this.viewlblBrokerName.Location = new System.Drawing.Point(4, 48);
            this.viewlblBrokerName.Name = "viewlblBrokerName";
            this.viewlblBrokerName.Size = new System.Drawing.Size(70, 13);
            this.viewlblBrokerName.TabIndex = 8;
            this.viewlblBrokerName.Text = "Broker name:";
            //
            // viewtxtBrokerName
            //
            this.viewtxtBrokerName.Location = new System.Drawing.Point(4, 65);
            this.viewtxtBrokerName.Name = "viewtxtBrokerName";
            this.viewtxtBrokerName.Size = new System.Drawing.Size(274, 20);
            this.viewtxtBrokerName.TabIndex = 9;
            this.viewtxtBrokerName.TextChanged += new System.EventHandler(this.viewTxt_TextChanged);
            //
            // viewlblUserName
            //
            this.viewlblUserName.AutoSize = true;
            this.viewlblUserName.Location = new System.Drawing.Point(4, 136);
            this.viewlblUserName.Name = "viewlblUserName";
            this.viewlblUserName.Size = new System.Drawing.Size(61, 13);
            this.viewlblUserName.TabIndex = 10;
            this.viewlblUserName.Text = "User name:";
            //
            // viewtxtUserName
            //
            this.viewtxtUserName.Location = new System.Drawing.Point(4, 153);
            this.viewtxtUserName.Name = "viewtxtUserName";
            this.viewtxtUserName.Size = new System.Drawing.Size(274, 20);
            this.viewtxtUserName.TabIndex = 11;
            this.viewtxtUserName.TextChanged += new System.EventHandler(this.viewTxt_TextChanged);
            //
            // viewlblPassword
            //
            this.viewlblPassword.AutoSize = true;
            this.viewlblPassword.Location = new System.Drawing.Point(4, 180);
            this.viewlblPassword.Name = "viewlblPassword";
            this.viewlblPassword.Size = new System.Drawing.Size(56, 13);
            this.viewlblPassword.TabIndex = 12;
            this.viewlblPassword.Text = "Password:";
            //
            // viewtxtPassword
            //
            this.viewtxtPassword.Location = new System.Drawing.Point(4, 197);
            this.viewtxtPassword.Name = "viewtxtPassword";
            this.viewtxtPassword.Size = new System.Drawing.Size(274, 20);
            this.viewtxtPassword.TabIndex = 13;
            this.viewtxtPassword.TextChanged += new System.EventHandler(this.viewTxt_TextChanged);
            //
            // viewlblDomain
            //
            this.viewlblDomain.AutoSize = true;
            this.viewlblDomain.Location = new System.Drawing.Point(4, 224);
            this.viewlblDomain.Name = "viewlblDomain";
            this.viewlblDomain.Size = new System.Drawing.Size(46, 13);
            this.viewlblDomain.TabIndex = 14;
            this.viewlblDomain.Text = "Domain:";
            //
            // viewtxtDomain
            //
            this.viewtxtDomain.Location = new System.Drawing.Point(4, 241);
            this.viewtxtDomain.Name = "viewtxtDomain";
            this.viewtxtDomain.Size = new System.Drawing.Size(274, 20);
            this.viewtxtDomain.TabIndex = 15;
            this.viewtxtDomain.TextChanged += new System.EventHandler(this.viewTxt_TextChanged);
            //
            // viewlblDesktop
            //
            this.viewlblDesktop.AutoSize = true;
            this.viewlblDesktop.Location = new System.Drawing.Point(4, 92);
            this.viewlblDesktop.Name = "viewlblDesktop";
            this.viewlblDesktop.Size = new System.Drawing.Size(79, 13);
            this.viewlblDesktop.TabIndex = 10;
            this.viewlblDesktop.Text = "Desktop name:";
            //
            // viewtxtDesktop
            //
            this.viewtxtDesktop.Location = new System.Drawing.Point(4, 109);
            this.viewtxtDesktop.Name = "viewtxtDesktop";
            this.viewtxtDesktop.Size = new System.Drawing.Size(274, 20);
            this.viewtxtDesktop.TabIndex = 11;
            this.viewtxtDesktop.TextChanged += new System.EventHandler(this.viewTxt_TextChanged);
            //
            // xenlblServerName
            //
            this.xenlblServerName.AutoSize = true;
            this.xenlblServerName.Location = new System.Drawing.Point(4, 48);
            this.xenlblServerName.Name = "xenlblServerName";
            this.xenlblServerName.Size = new System.Drawing.Size(70, 13);
            this.xenlblServerName.TabIndex = 8;
            this.xenlblServerName.Text = "Server name:";
            //
            // xentxtServerName
            //
            this.xentxtServerName.Location = new System.Drawing.Point(4, 65);
            this.xentxtServerName.Name = "xentxtServerName";
            this.xentxtServerName.Size = new System.Drawing.Size(274, 20);
            this.xentxtServerName.TabIndex = 9;
            this.xentxtServerName.TextChanged += new System.EventHandler(this.xentxt_TextChanged);
            //
            // xenlblUserName
            //
            this.xenlblUserName.AutoSize = true;
            this.xenlblUserName.Location = new System.Drawing.Point(4, 136);
            this.xenlblUserName.Name = "xenlblUserName";
            this.xenlblUserName.Size = new System.Drawing.Size(61, 13);
            this.xenlblUserName.TabIndex = 10;
            this.xenlblUserName.Text = "User name:";
            //
            // xentxtUserName
            //
            this.xentxtUserName.Location = new System.Drawing.Point(4, 153);
            this.xentxtUserName.Name = "xentxtUserName";
            this.xentxtUserName.Size = new System.Drawing.Size(274, 20);
            this.xentxtUserName.TabIndex = 11;
            this.xentxtUserName.TextChanged += new System.EventHandler(this.xentxt_TextChanged);
            //
            // xenlblPassword
            //
            this.xenlblPassword.AutoSize = true;
            this.xenlblPassword.Location = new System.Drawing.Point(4, 180);
            this.xenlblPassword.Name = "xenlblPassword";
            this.xenlblPassword.Size = new System.Drawing.Size(56, 13);
            this.xenlblPassword.TabIndex = 12;
            this.xenlblPassword.Text = "Password:";
            //
            // xentxtPassword
            //
            this.xentxtPassword.Location = new System.Drawing.Point(4, 197);
            this.xentxtPassword.Name = "xentxtPassword";
            this.xentxtPassword.Size = new System.Drawing.Size(274, 20);
            this.xentxtPassword.TabIndex = 13;
            this.xentxtPassword.TextChanged += new System.EventHandler(this.xentxt_TextChanged);
            //
            // xenlblDomain
            //
            this.xenlblDomain.AutoSize = true;
            this.xenlblDomain.Location = new System.Drawing.Point(4, 224);
            this.xenlblDomain.Name = "xenlblDomain";
            this.xenlblDomain.Size = new System.Drawing.Size(46, 13);
            this.xenlblDomain.TabIndex = 14;
            this.xenlblDomain.Text = "Domain:";
            //
            // xentxtDomain
            //
            this.xentxtDomain.Location = new System.Drawing.Point(4, 241);
            this.xentxtDomain.Name = "xentxtDomain";
            this.xentxtDomain.Size = new System.Drawing.Size(274, 20);
            this.xentxtDomain.TabIndex = 15;
            this.xentxtDomain.TextChanged += new System.EventHandler(this.xentxt_TextChanged);
            //
            // xenlblResource
            //
            this.xenlblResource.AutoSize = true;
            this.xenlblResource.Location = new System.Drawing.Point(4, 92);
            this.xenlblResource.Name = "xenlblResource";
            this.xenlblResource.Size = new System.Drawing.Size(79, 13);
            this.xenlblResource.TabIndex = 10;
            this.xenlblResource.Text = "Resource name:";
            //
            // xentxtResource
            //
            this.xentxtResource.Location = new System.Drawing.Point(4, 109);
            this.xentxtResource.Name = "xentxtResource";
            this.xentxtResource.Size = new System.Drawing.Size(274, 20);
            this.xentxtResource.TabIndex = 11;
            this.xentxtResource.TextChanged += new System.EventHandler(this.xentxt_TextChanged);
            //
            // viewchkStandalone
            //
            this.viewchkStandalone.AutoSize = true;
            this.viewchkStandalone.Checked = true;
            this.viewchkStandalone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.viewchkStandalone.Location = new System.Drawing.Point(16, 49);
            this.viewchkStandalone.Name = "viewchkStandalone";
            this.viewchkStandalone.Size = new System.Drawing.Size(294, 17);
            this.viewchkStandalone.TabIndex = 24;
            this.viewchkStandalone.Text = "Enable setting up multiple connections from one machine";
            this.viewchkStandalone.UseVisualStyleBackColor = true;
            this.viewchkStandalone.CheckedChanged += new System.EventHandler(this.viewchkStandalone_CheckedChanged);
            //
            // viewchkCurrentUser
            //
            this.viewchkCurrentUser.AutoSize = true;
            this.viewchkCurrentUser.Location = new System.Drawing.Point(16, 73);
            this.viewchkCurrentUser.Name = "viewchkCurrentUser";
            this.viewchkCurrentUser.Size = new System.Drawing.Size(128, 17);
            this.viewchkCurrentUser.TabIndex = 25;
            this.viewchkCurrentUser.Text = "Log in as current user";
            this.viewchkCurrentUser.UseVisualStyleBackColor = true;
            this.viewchkCurrentUser.CheckedChanged += new System.EventHandler(this.viewchkCurrentUser_CheckedChanged);
            //
            // viewchkUSB
            //
            this.viewchkUSB.AutoSize = true;
            this.viewchkUSB.Location = new System.Drawing.Point(16, 97);
            this.viewchkUSB.Name = "viewchkUSB";
            this.viewchkUSB.Size = new System.Drawing.Size(300, 17);
            this.viewchkUSB.TabIndex = 26;
            this.viewchkUSB.Text = "Connect all USB devices to a desktop when it is launched";
            this.viewchkUSB.UseVisualStyleBackColor = true;
            this.viewchkUSB.CheckedChanged += new System.EventHandler(this.viewchk_CheckedChanged);
            //
            // viewchkNoninteractive
            //
            this.viewchkNoninteractive.AutoSize = true;
            this.viewchkNoninteractive.Checked = true;
            this.viewchkNoninteractive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.viewchkNoninteractive.Location = new System.Drawing.Point(16, 121);
            this.viewchkNoninteractive.Name = "viewchkNoninteractive";
            this.viewchkNoninteractive.Size = new System.Drawing.Size(170, 17);
            this.viewchkNoninteractive.TabIndex = 27;
            this.viewchkNoninteractive.Text = "Suppress error message boxes";
            this.viewchkNoninteractive.UseVisualStyleBackColor = true;
            this.viewchkNoninteractive.CheckedChanged += new System.EventHandler(this.viewchk_CheckedChanged);
            //
            // lblPreviewTextXtraLarge
            //
            this.lblPreviewTextXtraLarge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPreviewTextXtraLarge.Location = new System.Drawing.Point(5, 253);
            this.lblPreviewTextXtraLarge.Name = "lblPreviewTextXtraLarge";
            this.lblPreviewTextXtraLarge.Size = new System.Drawing.Size(377, 72);
            this.lblPreviewTextXtraLarge.TabIndex = 23;
            //
            // lblPreviewLblXtraLarge
            //
            this.lblPreviewLblXtraLarge.AutoSize = true;
            this.lblPreviewLblXtraLarge.Location = new System.Drawing.Point(5, 236);
            this.lblPreviewLblXtraLarge.Name = "lblPreviewLblXtraLarge";
            this.lblPreviewLblXtraLarge.Size = new System.Drawing.Size(71, 13);
            this.lblPreviewLblXtraLarge.TabIndex = 22;
            this.lblPreviewLblXtraLarge.Text = "CCL Preview:";
            //
            // errStandalone
            //
            this.errStandalone.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errStandalone.ContainerControl = this;
            //
            // errCurrentUser
            //
            this.errCurrentUser.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errCurrentUser.ContainerControl = this;
            //
            // xencmbResolution
            //
            this.xencmbResolution.Location = new System.Drawing.Point(0, 0);
            this.xencmbResolution.Name = "xencmbResolution";
            this.xencmbResolution.Size = new System.Drawing.Size(121, 21);
            this.xencmbResolution.TabIndex = 0;
            //
            // xenlblResolution
            //
            this.xenlblResolution.Location = new System.Drawing.Point(0, 0);
            this.xenlblResolution.Name = "xenlblResolution";
            this.xenlblResolution.Size = new System.Drawing.Size(100, 23);
            this.xenlblResolution.TabIndex = 0;
            //
            // xenlblColor
            //
            this.xenlblColor.Location = new System.Drawing.Point(0, 0);
            this.xenlblColor.Name = "xenlblColor";
            this.xenlblColor.Size = new System.Drawing.Size(100, 23);
            this.xenlblColor.TabIndex = 0;
            //
            // xencmbColor
            //
            this.xencmbColor.Location = new System.Drawing.Point(0, 0);
            this.xencmbColor.Name = "xencmbColor";
            this.xencmbColor.Size = new System.Drawing.Size(121, 21);
            this.xencmbColor.TabIndex = 0;
            //
            // xenlblLoadBalance
            //
            this.xenlblLoadBalance.Location = new System.Drawing.Point(0, 0);
            this.xenlblLoadBalance.Name = "xenlblLoadBalance";
            this.xenlblLoadBalance.Size = new System.Drawing.Size(100, 23);
            this.xenlblLoadBalance.TabIndex = 0;
            //
            // xencmbLoadBalance
            //
            this.xencmbLoadBalance.Location = new System.Drawing.Point(0, 0);
            this.xencmbLoadBalance.Name = "xencmbLoadBalance";
            this.xencmbLoadBalance.Size = new System.Drawing.Size(121, 21);
            this.xencmbLoadBalance.TabIndex = 0;
            //
            // pnlHeader
            //
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.pictureBox1);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(523, 69);
            this.pnlHeader.TabIndex = 12;
            this.pnlHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlHeader_Paint);
            //
            // lblTitle
            //
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(105, 13);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "Environment type";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(293, 26);
            this.label1.TabIndex = 5;
            this.label1.Text = "Please select the environment type you\'re creating a custom \r\ncommand line for and" +
                " press the Next button.";
            //
            // pictureBox1
            //
            this.pictureBox1.Image = global::CCLWizard.Properties.Resources.Logo;
            this.pictureBox1.Location = new System.Drawing.Point(353, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(158, 35);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            //
            // CCLWizard
            //
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(523, 352);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.chkCSV);
            this.Controls.Add(this.rdoKaviza);
            this.Controls.Add(this.rdoQuest);
            this.Controls.Add(this.rdoXenDesktop);
            this.Controls.Add(this.rdoXenApp);
            this.Controls.Add(this.rdoView);
            this.Controls.Add(this.rdoRDS);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 380);
            this.Name = "CCLWizard";
            this.Text = "Initial";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CCLWizard_FormClosing);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CCLWizard_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.errStandalone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errCurrentUser)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Output is null until a Finish step sets it. The caller reads it after the dialog closes,
        /// and a null value means the wizard was cancelled.
        /// </summary>
        public string Output
        {
            // Main reads it after ShowDialog returns, and CCLWizard_FormClosing reads it on every
            // close attempt.
            get { return output; }
        }
    }
}
