namespace MideZa_Management_Suite
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.ctrFooter = new Login.ControlLibrary.Controls.FormFooter();
            this.smiAnalyzer = new Login.ControlLibrary.Controls.SecondaryMenuItem();
            this.smiSettings = new Login.ControlLibrary.Controls.SecondaryMenuItem();
            this.smiHelp = new Login.ControlLibrary.Controls.SecondaryMenuItem();
            this.smiBenchmarkEnter = new Login.ControlLibrary.Controls.SecondaryMenuItem();
            this.smiSaveProfile = new Login.ControlLibrary.Controls.SecondaryMenuItem();
            this.smiLoadProfile = new Login.ControlLibrary.Controls.SecondaryMenuItem();
            this.smiExit = new Login.ControlLibrary.Controls.SecondaryMenuItem();
            this.ctrMain = new Login.ControlLibrary.Controls.FormMain();
            this.mainMenuItem1 = new Login.ControlLibrary.Controls.MainMenuItem();
            this.mainMenuItem2 = new Login.ControlLibrary.Controls.MainMenuItem();
            this.smiVSIInfraADSetup = new Login.ControlLibrary.Controls.SubMenuItem();
            this.smiVSIInfraLaunchers = new Login.ControlLibrary.Controls.SubMenuItem();
            this.smiVSIInfraDataServersList = new Login.ControlLibrary.Controls.SubMenuItem();
            this.smiVSIInfraWebServers = new Login.ControlLibrary.Controls.SubMenuItem();
            this.smiVSIInfraContentLibrary = new Login.ControlLibrary.Controls.SubMenuItem();
            this.mainMenuItem3 = new Login.ControlLibrary.Controls.MainMenuItem();
            this.smiWorkloadSettings = new Login.ControlLibrary.Controls.SubMenuItem();
            this.smiWorkloadCustomization = new Login.ControlLibrary.Controls.SubMenuItem();
            this.mainMenuItem4 = new Login.ControlLibrary.Controls.MainMenuItem();
            this.smiTestSetupScenario = new Login.ControlLibrary.Controls.SubMenuItem();
            this.smiTestSetupConnection = new Login.ControlLibrary.Controls.SubMenuItem();
            this.mainMenuItem5 = new Login.ControlLibrary.Controls.MainMenuItem();
            this.smiVSIInfraDataServers = new Login.ControlLibrary.Controls.SubMenuItem();
            this.smiWorkloadsCustomization = new Login.ControlLibrary.Controls.SubMenuItem();
            this.ctrHeader = new Login.ControlLibrary.Controls.FormHeader();
            this.ctrFooter.SuspendLayout();
            this.ctrMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrFooter
            // 
            this.ctrFooter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(155)))), ((int)(((byte)(56)))));
            this.ctrFooter.Controls.Add(this.smiAnalyzer);
            this.ctrFooter.Controls.Add(this.smiSettings);
            this.ctrFooter.Controls.Add(this.smiHelp);
            this.ctrFooter.Controls.Add(this.smiBenchmarkEnter);
            this.ctrFooter.Controls.Add(this.smiSaveProfile);
            this.ctrFooter.Controls.Add(this.smiLoadProfile);
            this.ctrFooter.Controls.Add(this.smiExit);
            this.ctrFooter.Location = new System.Drawing.Point(0, 679);
            this.ctrFooter.MenuItems.Add(this.smiAnalyzer);
            this.ctrFooter.MenuItems.Add(this.smiSettings);
            this.ctrFooter.MenuItems.Add(this.smiHelp);
            this.ctrFooter.MenuItems.Add(this.smiBenchmarkEnter);
            this.ctrFooter.MenuItems.Add(this.smiSaveProfile);
            this.ctrFooter.MenuItems.Add(this.smiLoadProfile);
            this.ctrFooter.MenuItems.Add(this.smiExit);
            this.ctrFooter.Name = "ctrFooter";
            this.ctrFooter.Size = new System.Drawing.Size(1008, 50);
            this.ctrFooter.TabIndex = 2;
            // 
            // smiAnalyzer
            // 
            this.smiAnalyzer.AutoSize = true;
            this.smiAnalyzer.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiAnalyzer.Icon = global::MideZa_Management_Suite.Properties.Resources.Icon_Analyze;
            this.smiAnalyzer.IconOver = global::MideZa_Management_Suite.Properties.Resources.Icon_Analyze_Gray;
            this.smiAnalyzer.Location = new System.Drawing.Point(15, 10);
            this.smiAnalyzer.Name = "smiAnalyzer";
            this.smiAnalyzer.Size = new System.Drawing.Size(100, 31);
            this.smiAnalyzer.TabIndex = 1;
            this.smiAnalyzer.Text = "smiAnalyzer";
            this.smiAnalyzer.Click += new System.EventHandler(this.smiAnalyzer_Click);
            // 
            // smiSettings
            // 
            this.smiSettings.AutoSize = true;
            this.smiSettings.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiSettings.Icon = global::MideZa_Management_Suite.Properties.Resources.Icon_Settings;
            this.smiSettings.IconOver = global::MideZa_Management_Suite.Properties.Resources.Icon_Settings_Gray;
            this.smiSettings.Location = new System.Drawing.Point(140, 10);
            this.smiSettings.Name = "smiSettings";
            this.smiSettings.Size = new System.Drawing.Size(98, 31);
            this.smiSettings.TabIndex = 0;
            this.smiSettings.Text = "smiSettings";
            this.smiSettings.Click += new System.EventHandler(this.smiSettings_Click);
            // 
            // smiHelp
            // 
            this.smiHelp.AutoSize = true;
            this.smiHelp.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiHelp.Icon = global::MideZa_Management_Suite.Properties.Resources.Icon_Help;
            this.smiHelp.IconOver = global::MideZa_Management_Suite.Properties.Resources.Icon_Help_Gray;
            this.smiHelp.Location = new System.Drawing.Point(263, 10);
            this.smiHelp.Name = "smiHelp";
            this.smiHelp.Size = new System.Drawing.Size(82, 31);
            this.smiHelp.TabIndex = 0;
            this.smiHelp.Text = "smiHelp";
            this.smiHelp.Click += new System.EventHandler(this.smiHelp_Click);
            // 
            // smiBenchmarkEnter
            // 
            this.smiBenchmarkEnter.AutoSize = true;
            this.smiBenchmarkEnter.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiBenchmarkEnter.Icon = global::MideZa_Management_Suite.Properties.Resources.Icon_BenchmarkMode;
            this.smiBenchmarkEnter.IconOver = global::MideZa_Management_Suite.Properties.Resources.Icon_BenchmarkMode_Gray;
            this.smiBenchmarkEnter.Location = new System.Drawing.Point(370, 10);
            this.smiBenchmarkEnter.Name = "smiBenchmarkEnter";
            this.smiBenchmarkEnter.Size = new System.Drawing.Size(138, 31);
            this.smiBenchmarkEnter.TabIndex = 0;
            this.smiBenchmarkEnter.Text = "smiBenchmarkEnter";
            this.smiBenchmarkEnter.Click += new System.EventHandler(this.smiBenchmark_Click);
            // 
            // smiSaveProfile
            // 
            this.smiSaveProfile.AutoSize = true;
            this.smiSaveProfile.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiSaveProfile.Icon = ((System.Drawing.Image)(resources.GetObject("smiSaveProfile.Icon")));
            this.smiSaveProfile.IconOver = ((System.Drawing.Image)(resources.GetObject("smiSaveProfile.IconOver")));
            this.smiSaveProfile.Location = new System.Drawing.Point(533, 10);
            this.smiSaveProfile.Name = "smiSaveProfile";
            this.smiSaveProfile.Size = new System.Drawing.Size(112, 31);
            this.smiSaveProfile.TabIndex = 0;
            this.smiSaveProfile.Text = "smiSaveProfile";
            this.smiSaveProfile.Click += new System.EventHandler(this.smiSaveProfile_Click);
            // 
            // smiLoadProfile
            // 
            this.smiLoadProfile.AutoSize = true;
            this.smiLoadProfile.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiLoadProfile.Icon = global::MideZa_Management_Suite.Properties.Resources.icon_opened_folder_white;
            this.smiLoadProfile.IconOver = global::MideZa_Management_Suite.Properties.Resources.icon_opened_folder_gray;
            this.smiLoadProfile.Location = new System.Drawing.Point(670, 10);
            this.smiLoadProfile.Name = "smiLoadProfile";
            this.smiLoadProfile.Size = new System.Drawing.Size(113, 31);
            this.smiLoadProfile.TabIndex = 0;
            this.smiLoadProfile.Text = "smiLoadProfile";
            this.smiLoadProfile.Click += new System.EventHandler(this.smiLoadProfile_Click);
            // 
            // smiExit
            // 
            this.smiExit.AutoSize = true;
            this.smiExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.smiExit.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiExit.Icon = global::MideZa_Management_Suite.Properties.Resources.Icon_Exit;
            this.smiExit.IconOver = global::MideZa_Management_Suite.Properties.Resources.Icon_Exit_Gray;
            this.smiExit.Location = new System.Drawing.Point(808, 10);
            this.smiExit.Name = "smiExit";
            this.smiExit.Size = new System.Drawing.Size(76, 31);
            this.smiExit.TabIndex = 0;
            this.smiExit.Text = "smiExit";
            this.smiExit.Click += new System.EventHandler(this.smiExit_Click);
            // 
            // ctrMain
            // 
            this.ctrMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrMain.BackColor = System.Drawing.Color.Transparent;
            this.ctrMain.Controls.Add(this.mainMenuItem1);
            this.ctrMain.Controls.Add(this.mainMenuItem2);
            this.ctrMain.Controls.Add(this.mainMenuItem3);
            this.ctrMain.Controls.Add(this.mainMenuItem4);
            this.ctrMain.Controls.Add(this.mainMenuItem5);
            this.ctrMain.Location = new System.Drawing.Point(0, 60);
            this.ctrMain.MainMenuWidth = 180;
            this.ctrMain.MenuItems.Add(this.mainMenuItem1);
            this.ctrMain.MenuItems.Add(this.mainMenuItem2);
            this.ctrMain.MenuItems.Add(this.mainMenuItem3);
            this.ctrMain.MenuItems.Add(this.mainMenuItem4);
            this.ctrMain.MenuItems.Add(this.mainMenuItem5);
            this.ctrMain.Name = "ctrMain";
            this.ctrMain.Size = new System.Drawing.Size(1008, 619);
            this.ctrMain.TabIndex = 0;
            this.ctrMain.MenuItemChanged += new Login.ControlLibrary.Controls.FormMain.MenuItemChangedHandler(this.ctrMain_MenuItemChanged);
            this.ctrMain.MenuItemPreChanged += new Login.ControlLibrary.Controls.FormMain.MenuItemPreChangedHandler(this.ctrMain_MenuItemPreChanged);
            // 
            // mainMenuItem1
            // 
            this.mainMenuItem1.Active = true;
            this.mainMenuItem1.Cursor = System.Windows.Forms.Cursors.Default;
            this.mainMenuItem1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.mainMenuItem1.Icon = global::MideZa_Management_Suite.Properties.Resources.Main_Home;
            this.mainMenuItem1.Location = new System.Drawing.Point(20, 40);
            this.mainMenuItem1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainMenuItem1.Name = "mainMenuItem1";
            this.mainMenuItem1.Size = new System.Drawing.Size(170, 25);
            this.mainMenuItem1.TabIndex = 1;
            this.mainMenuItem1.Text = "mainMenuItem1";
            this.mainMenuItem1.Load += new System.EventHandler(this.mainMenuItem1_Click);
            // 
            // mainMenuItem2
            // 
            this.mainMenuItem2.Active = false;
            this.mainMenuItem2.Cursor = System.Windows.Forms.Cursors.Default;
            this.mainMenuItem2.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.mainMenuItem2.Icon = global::MideZa_Management_Suite.Properties.Resources.Main_Infrastructure;
            this.mainMenuItem2.Location = new System.Drawing.Point(20, 90);
            this.mainMenuItem2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainMenuItem2.Name = "mainMenuItem2";
            this.mainMenuItem2.Size = new System.Drawing.Size(170, 25);
            this.smiVSIInfraADSetup.ParentIndex = 1;
            this.smiVSIInfraLaunchers.ParentIndex = 1;
            this.smiVSIInfraDataServersList.ParentIndex = 1;
            this.smiVSIInfraWebServers.ParentIndex = 1;
            this.smiVSIInfraWebServers.ParentIndex = 1;
            this.smiVSIInfraContentLibrary.ParentIndex = 1;
            this.mainMenuItem2.SubMenu.Add(this.smiVSIInfraADSetup);
            this.mainMenuItem2.SubMenu.Add(this.smiVSIInfraLaunchers);
            this.mainMenuItem2.SubMenu.Add(this.smiVSIInfraDataServersList);
            this.mainMenuItem2.SubMenu.Add(this.smiVSIInfraWebServers);
            this.mainMenuItem2.SubMenu.Add(this.smiVSIInfraContentLibrary);
            this.mainMenuItem2.TabIndex = 2;
            this.mainMenuItem2.Text = "mainMenuItem2";
            // 
            // smiVSIInfraADSetup
            // 
            this.smiVSIInfraADSetup.Active = false;
            this.smiVSIInfraADSetup.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiVSIInfraADSetup.Icon = global::MideZa_Management_Suite.Properties.Resources.Sub_VI_ADSetup;
            this.smiVSIInfraADSetup.Location = new System.Drawing.Point(0, 0);
            this.smiVSIInfraADSetup.Name = "smiVSIInfraADSetup";
            this.smiVSIInfraADSetup.Size = new System.Drawing.Size(155, 25);
            this.smiVSIInfraADSetup.TabIndex = 0;
            this.smiVSIInfraADSetup.Text = "AD setup";
            this.smiVSIInfraADSetup.Click += new System.EventHandler(this.smiVSIInfraADSetup_Click);
            // 
            // smiVSIInfraLaunchers
            // 
            this.smiVSIInfraLaunchers.Active = false;
            this.smiVSIInfraLaunchers.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiVSIInfraLaunchers.Icon = global::MideZa_Management_Suite.Properties.Resources.Sub_VI_Launchers;
            this.smiVSIInfraLaunchers.Location = new System.Drawing.Point(0, 0);
            this.smiVSIInfraLaunchers.Name = "smiVSIInfraLaunchers";
            this.smiVSIInfraLaunchers.Size = new System.Drawing.Size(155, 25);
            this.smiVSIInfraLaunchers.TabIndex = 0;
            this.smiVSIInfraLaunchers.Text = "Launchers";
            // 
            // smiVSIInfraDataServersList
            // 
            this.smiVSIInfraDataServersList.Active = false;
            this.smiVSIInfraDataServersList.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiVSIInfraDataServersList.Icon = global::MideZa_Management_Suite.Properties.Resources.Sub_DataServers;
            this.smiVSIInfraDataServersList.Location = new System.Drawing.Point(0, 0);
            this.smiVSIInfraDataServersList.Name = "smiVSIInfraDataServersList";
            this.smiVSIInfraDataServersList.Size = new System.Drawing.Size(155, 25);
            this.smiVSIInfraDataServersList.TabIndex = 0;
            this.smiVSIInfraDataServersList.Text = "smiVSIInfraDataServersList";
            // 
            // smiVSIInfraWebServers
            // 
            this.smiVSIInfraWebServers.Active = false;
            this.smiVSIInfraWebServers.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiVSIInfraWebServers.Icon = global::MideZa_Management_Suite.Properties.Resources.Sub_Webservers;
            this.smiVSIInfraWebServers.Location = new System.Drawing.Point(0, 0);
            this.smiVSIInfraWebServers.Name = "smiVSIInfraWebServers";
            this.smiVSIInfraWebServers.Size = new System.Drawing.Size(155, 25);
            this.smiVSIInfraWebServers.TabIndex = 0;
            this.smiVSIInfraWebServers.Text = "smiVSIInfraWebServers";
            // 
            // smiVSIInfraContentLibrary
            // 
            this.smiVSIInfraContentLibrary.Active = false;
            this.smiVSIInfraContentLibrary.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiVSIInfraContentLibrary.Icon = global::MideZa_Management_Suite.Properties.Resources.Sub_ContentLibrary;
            this.smiVSIInfraContentLibrary.Location = new System.Drawing.Point(0, 0);
            this.smiVSIInfraContentLibrary.Name = "smiVSIInfraContentLibrary";
            this.smiVSIInfraContentLibrary.Size = new System.Drawing.Size(155, 25);
            this.smiVSIInfraContentLibrary.TabIndex = 0;
            this.smiVSIInfraContentLibrary.Text = "smiVSIInfraContentLibrary";
            // 
            // mainMenuItem3
            // 
            this.mainMenuItem3.Active = false;
            this.mainMenuItem3.Cursor = System.Windows.Forms.Cursors.Default;
            this.mainMenuItem3.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.mainMenuItem3.Icon = global::MideZa_Management_Suite.Properties.Resources.main_workload;
            this.mainMenuItem3.Location = new System.Drawing.Point(20, 140);
            this.mainMenuItem3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainMenuItem3.Name = "mainMenuItem3";
            this.mainMenuItem3.Size = new System.Drawing.Size(170, 25);
            this.smiWorkloadSettings.ParentIndex = 2;
            this.smiWorkloadCustomization.ParentIndex = 2;
            this.mainMenuItem3.SubMenu.Add(this.smiWorkloadSettings);
            this.mainMenuItem3.SubMenu.Add(this.smiWorkloadCustomization);
            this.mainMenuItem3.TabIndex = 0;
            this.mainMenuItem3.Text = "mainMenuItem3";
            // 
            // smiWorkloadSettings
            // 
            this.smiWorkloadSettings.Active = false;
            this.smiWorkloadSettings.Cursor = System.Windows.Forms.Cursors.Default;
            this.smiWorkloadSettings.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiWorkloadSettings.Icon = global::MideZa_Management_Suite.Properties.Resources.Sub_WL_Settings;
            this.smiWorkloadSettings.Location = new System.Drawing.Point(0, 0);
            this.smiWorkloadSettings.Name = "smiWorkloadSettings";
            this.smiWorkloadSettings.Size = new System.Drawing.Size(155, 25);
            this.smiWorkloadSettings.TabIndex = 0;
            this.smiWorkloadSettings.Text = "smiWorkloadSettings";
            this.smiWorkloadSettings.Click += new System.EventHandler(this.smiWorkloadSettings_Click);
            // 
            // smiWorkloadCustomization
            // 
            this.smiWorkloadCustomization.Active = false;
            this.smiWorkloadCustomization.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiWorkloadCustomization.Icon = global::MideZa_Management_Suite.Properties.Resources.Sub_WL_Configuration;
            this.smiWorkloadCustomization.Location = new System.Drawing.Point(0, 0);
            this.smiWorkloadCustomization.Name = "smiWorkloadCustomization";
            this.smiWorkloadCustomization.Size = new System.Drawing.Size(155, 25);
            this.smiWorkloadCustomization.TabIndex = 0;
            this.smiWorkloadCustomization.Text = "smiWorkloadCustomization";
            // 
            // mainMenuItem4
            // 
            this.mainMenuItem4.Active = false;
            this.mainMenuItem4.Cursor = System.Windows.Forms.Cursors.Default;
            this.mainMenuItem4.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.mainMenuItem4.Icon = global::MideZa_Management_Suite.Properties.Resources.Main_Configuration;
            this.mainMenuItem4.Location = new System.Drawing.Point(20, 190);
            this.mainMenuItem4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainMenuItem4.Name = "mainMenuItem4";
            this.mainMenuItem4.Size = new System.Drawing.Size(170, 25);
            this.smiTestSetupScenario.ParentIndex = 3;
            this.smiTestSetupConnection.ParentIndex = 3;
            this.mainMenuItem4.SubMenu.Add(this.smiTestSetupScenario);
            this.mainMenuItem4.SubMenu.Add(this.smiTestSetupConnection);
            this.mainMenuItem4.TabIndex = 0;
            this.mainMenuItem4.Text = "mainMenuItem4";
            // 
            // smiTestSetupScenario
            // 
            this.smiTestSetupScenario.Active = false;
            this.smiTestSetupScenario.Cursor = System.Windows.Forms.Cursors.Default;
            this.smiTestSetupScenario.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiTestSetupScenario.Icon = global::MideZa_Management_Suite.Properties.Resources.Sub_TS_Scenario;
            this.smiTestSetupScenario.Location = new System.Drawing.Point(0, 0);
            this.smiTestSetupScenario.Name = "smiTestSetupScenario";
            this.smiTestSetupScenario.Size = new System.Drawing.Size(155, 25);
            this.smiTestSetupScenario.TabIndex = 0;
            this.smiTestSetupScenario.Text = "smiTestSetupScenario";
            this.smiTestSetupScenario.Click += new System.EventHandler(this.smiTestSetupScenario_Click);
            // 
            // smiTestSetupConnection
            // 
            this.smiTestSetupConnection.Active = false;
            this.smiTestSetupConnection.Cursor = System.Windows.Forms.Cursors.Default;
            this.smiTestSetupConnection.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiTestSetupConnection.Icon = global::MideZa_Management_Suite.Properties.Resources.Sub_TS_Connection;
            this.smiTestSetupConnection.Location = new System.Drawing.Point(0, 0);
            this.smiTestSetupConnection.Name = "smiTestSetupConnection";
            this.smiTestSetupConnection.Size = new System.Drawing.Size(155, 25);
            this.smiTestSetupConnection.TabIndex = 0;
            this.smiTestSetupConnection.Text = "smiTestSetupConnection";
            // 
            // mainMenuItem5
            // 
            this.mainMenuItem5.Active = false;
            this.mainMenuItem5.Cursor = System.Windows.Forms.Cursors.Default;
            this.mainMenuItem5.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.mainMenuItem5.Icon = global::MideZa_Management_Suite.Properties.Resources.Main_StartTest;
            this.mainMenuItem5.Location = new System.Drawing.Point(20, 240);
            this.mainMenuItem5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainMenuItem5.Name = "mainMenuItem5";
            this.mainMenuItem5.Size = new System.Drawing.Size(170, 25);
            this.mainMenuItem5.TabIndex = 0;
            this.mainMenuItem5.Text = "mainMenuItem5";
            // 
            // smiVSIInfraDataServers
            // 
            this.smiVSIInfraDataServers.Active = false;
            this.smiVSIInfraDataServers.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiVSIInfraDataServers.Icon = null;
            this.smiVSIInfraDataServers.Location = new System.Drawing.Point(0, 0);
            this.smiVSIInfraDataServers.Name = "smiVSIInfraDataServers";
            this.smiVSIInfraDataServers.Size = new System.Drawing.Size(155, 25);
            this.smiVSIInfraDataServers.TabIndex = 0;
            this.smiVSIInfraDataServers.Text = "Data Servers";
            // 
            // smiWorkloadsCustomization
            // 
            this.smiWorkloadsCustomization.Active = false;
            this.smiWorkloadsCustomization.Cursor = System.Windows.Forms.Cursors.Default;
            this.smiWorkloadsCustomization.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.smiWorkloadsCustomization.Icon = null;
            this.smiWorkloadsCustomization.Location = new System.Drawing.Point(0, 0);
            this.smiWorkloadsCustomization.Name = "smiWorkloadsCustomization";
            this.smiWorkloadsCustomization.Size = new System.Drawing.Size(155, 25);
            this.smiWorkloadsCustomization.TabIndex = 0;
            this.smiWorkloadsCustomization.Text = "Customization";
            // 
            // ctrHeader
            // 
            this.ctrHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrHeader.BackColor = System.Drawing.Color.White;
            this.ctrHeader.Header = "MIDEZA MANAGEMENT CONSOLE";
            this.ctrHeader.Icon = global::MideZa_Management_Suite.Properties.Resources.New_VSI_Logo_Small;
            this.ctrHeader.Location = new System.Drawing.Point(0, 0);
            this.ctrHeader.Name = "ctrHeader";
            this.ctrHeader.Size = new System.Drawing.Size(1008, 60);
            this.ctrHeader.TabIndex = 1;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.ctrFooter);
            this.Controls.Add(this.ctrHeader);
            this.Controls.Add(this.ctrMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MideZa Management Console";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ctrFooter.ResumeLayout(false);
            this.ctrFooter.PerformLayout();
            this.ctrMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Login.ControlLibrary.Controls.FormMain ctrMain;
        private Login.ControlLibrary.Controls.MainMenuItem mainMenuItem1;
        private Login.ControlLibrary.Controls.MainMenuItem mainMenuItem2;
        private Login.ControlLibrary.Controls.MainMenuItem mainMenuItem3;
        private Login.ControlLibrary.Controls.MainMenuItem mainMenuItem4;
        private Login.ControlLibrary.Controls.MainMenuItem mainMenuItem5;
        private Login.ControlLibrary.Controls.SubMenuItem smiWorkloadsCustomization;
        private Login.ControlLibrary.Controls.SubMenuItem smiWorkloadSettings;
        private Login.ControlLibrary.Controls.SubMenuItem smiTestSetupScenario;
        private Login.ControlLibrary.Controls.FormHeader ctrHeader;
        private Login.ControlLibrary.Controls.FormFooter ctrFooter;
        private Login.ControlLibrary.Controls.SecondaryMenuItem smiSettings;
        private Login.ControlLibrary.Controls.SecondaryMenuItem smiHelp;
        private Login.ControlLibrary.Controls.SecondaryMenuItem smiExit;
        private Login.ControlLibrary.Controls.SecondaryMenuItem smiBenchmarkEnter;
        private Login.ControlLibrary.Controls.SubMenuItem smiTestSetupConnection;
        private Login.ControlLibrary.Controls.SubMenuItem smiVSIInfraADSetup;
        private Login.ControlLibrary.Controls.SubMenuItem smiVSIInfraLaunchers;
        private Login.ControlLibrary.Controls.SubMenuItem smiVSIInfraDataServers;
        private Login.ControlLibrary.Controls.SecondaryMenuItem smiAnalyzer;
        private Login.ControlLibrary.Controls.SubMenuItem smiWorkloadCustomization;
        private Login.ControlLibrary.Controls.SubMenuItem smiVSIInfraDataServersList;
        private Login.ControlLibrary.Controls.SubMenuItem smiVSIInfraWebServers;
        private Login.ControlLibrary.Controls.SubMenuItem smiVSIInfraContentLibrary;
        private Login.ControlLibrary.Controls.SecondaryMenuItem smiSaveProfile;
        private Login.ControlLibrary.Controls.SecondaryMenuItem smiLoadProfile;
    }
}
