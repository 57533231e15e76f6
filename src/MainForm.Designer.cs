namespace Crm.Utilities.SolutionsDeploymentTool.UI
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.groupBoxSource = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.rbOrganization = new System.Windows.Forms.RadioButton();
            this.rbDirectory = new System.Windows.Forms.RadioButton();
            this.cbADFSorIFDSource = new System.Windows.Forms.CheckBox();
            this.tbPasswordSource = new System.Windows.Forms.TextBox();
            this.tbUsernameSource = new System.Windows.Forms.TextBox();
            this.tbDomainSource = new System.Windows.Forms.TextBox();
            this.tbOrgNameSource = new System.Windows.Forms.TextBox();
            this.tbCrmServerUrlSource = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxTarget = new System.Windows.Forms.GroupBox();
            this.cbADFSorIFDTarget = new System.Windows.Forms.CheckBox();
            this.tbPasswordTarget = new System.Windows.Forms.TextBox();
            this.tbUsernameTarget = new System.Windows.Forms.TextBox();
            this.tbDomainTarget = new System.Windows.Forms.TextBox();
            this.tbOrgNameTarget = new System.Windows.Forms.TextBox();
            this.tbCrmServerUrlTarget = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBoxParameters = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbExportFolder = new System.Windows.Forms.TextBox();
            this.tbTimeout = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cbSavePassword = new System.Windows.Forms.CheckBox();
            this.cbSaveConnInfo = new System.Windows.Forms.CheckBox();
            this.btConnect = new System.Windows.Forms.Button();
            this.gbSolutions = new System.Windows.Forms.GroupBox();
            this.btMoveDown = new System.Windows.Forms.Button();
            this.btMoveUp = new System.Windows.Forms.Button();
            this.lvSolutions = new System.Windows.Forms.ListView();
            this.btLoadSolutions = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.btStart = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblConnectionStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblOperationStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.btDisconnect = new System.Windows.Forms.Button();
            this.cbAutoNumbering = new System.Windows.Forms.CheckBox();
            this.cbCalendar = new System.Windows.Forms.CheckBox();
            this.cbCustomization = new System.Windows.Forms.CheckBox();
            this.cbEmailTracking = new System.Windows.Forms.CheckBox();
            this.cbGeneral = new System.Windows.Forms.CheckBox();
            this.cbIsvConfig = new System.Windows.Forms.CheckBox();
            this.cbMarketing = new System.Windows.Forms.CheckBox();
            this.cbRelationshipRoles = new System.Windows.Forms.CheckBox();
            this.cbOutlookSynchronization = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btDeleteConnections = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.gbImportSettings = new System.Windows.Forms.GroupBox();
            this.gbImportType = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.rbUnmanaged = new System.Windows.Forms.RadioButton();
            this.rbManaged = new System.Windows.Forms.RadioButton();
            this.cbConverToManaged = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cbPublishOptions = new System.Windows.Forms.ComboBox();
            this.cbOverwriteUnmanagedCustomizations = new System.Windows.Forms.CheckBox();
            this.cbPublishWorkflows = new System.Windows.Forms.CheckBox();
            this.gbOperationCenter = new System.Windows.Forms.GroupBox();
            this.rtbMessageCenter = new System.Windows.Forms.RichTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label13 = new System.Windows.Forms.Label();
            this.cbOperations = new System.Windows.Forms.ComboBox();
            this.gbExportSettings = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.cbExportType = new System.Windows.Forms.ComboBox();
            this.btClearLogs = new System.Windows.Forms.Button();
            this.groupBoxSource.SuspendLayout();
            this.groupBoxTarget.SuspendLayout();
            this.groupBoxParameters.SuspendLayout();
            this.gbSolutions.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.gbImportSettings.SuspendLayout();
            this.gbImportType.SuspendLayout();
            this.gbOperationCenter.SuspendLayout();
            this.gbExportSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSource
            // 
            this.groupBoxSource.Controls.Add(this.label17);
            this.groupBoxSource.Controls.Add(this.label16);
            this.groupBoxSource.Controls.Add(this.rbOrganization);
            this.groupBoxSource.Controls.Add(this.rbDirectory);
            this.groupBoxSource.Controls.Add(this.cbADFSorIFDSource);
            this.groupBoxSource.Controls.Add(this.tbPasswordSource);
            this.groupBoxSource.Controls.Add(this.tbUsernameSource);
            this.groupBoxSource.Controls.Add(this.tbDomainSource);
            this.groupBoxSource.Controls.Add(this.tbOrgNameSource);
            this.groupBoxSource.Controls.Add(this.tbCrmServerUrlSource);
            this.groupBoxSource.Controls.Add(this.label7);
            this.groupBoxSource.Controls.Add(this.label6);
            this.groupBoxSource.Controls.Add(this.label5);
            this.groupBoxSource.Controls.Add(this.label3);
            this.groupBoxSource.Controls.Add(this.label1);
            this.groupBoxSource.Location = new System.Drawing.Point(20, 6);
            this.groupBoxSource.Name = "groupBoxSource";
            this.groupBoxSource.Size = new System.Drawing.Size(524, 228);
            this.groupBoxSource.TabIndex = 0;
            this.groupBoxSource.TabStop = false;
            this.groupBoxSource.Text = "Source";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(85, 55);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(355, 13);
            this.label17.TabIndex = 14;
            this.label17.Text = "__________________________________________________________";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(11, 32);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(68, 13);
            this.label16.TabIndex = 13;
            this.label16.Text = "Source Type";
            // 
            // rbOrganization
            // 
            this.rbOrganization.AutoSize = true;
            this.rbOrganization.Checked = true;
            this.rbOrganization.Location = new System.Drawing.Point(125, 40);
            this.rbOrganization.Name = "rbOrganization";
            this.rbOrganization.Size = new System.Drawing.Size(111, 17);
            this.rbOrganization.TabIndex = 12;
            this.rbOrganization.TabStop = true;
            this.rbOrganization.Text = "CRM Organization";
            this.rbOrganization.UseVisualStyleBackColor = true;
            this.rbOrganization.CheckedChanged += new System.EventHandler(this.rbOrganization_CheckedChanged);
            // 
            // rbDirectory
            // 
            this.rbDirectory.AutoSize = true;
            this.rbDirectory.Location = new System.Drawing.Point(125, 19);
            this.rbDirectory.Name = "rbDirectory";
            this.rbDirectory.Size = new System.Drawing.Size(199, 17);
            this.rbDirectory.TabIndex = 11;
            this.rbDirectory.TabStop = true;
            this.rbDirectory.Text = "Solution Directory (.zip solution file(s))";
            this.rbDirectory.UseVisualStyleBackColor = true;
            // 
            // cbADFSorIFDSource
            // 
            this.cbADFSorIFDSource.AutoSize = true;
            this.cbADFSorIFDSource.Location = new System.Drawing.Point(389, 111);
            this.cbADFSorIFDSource.Name = "cbADFSorIFDSource";
            this.cbADFSorIFDSource.Size = new System.Drawing.Size(82, 17);
            this.cbADFSorIFDSource.TabIndex = 10;
            this.cbADFSorIFDSource.Text = "ADFS / IFD";
            this.cbADFSorIFDSource.UseVisualStyleBackColor = true;
            // 
            // tbPasswordSource
            // 
            this.tbPasswordSource.Location = new System.Drawing.Point(125, 197);
            this.tbPasswordSource.Name = "tbPasswordSource";
            this.tbPasswordSource.PasswordChar = '•';
            this.tbPasswordSource.Size = new System.Drawing.Size(227, 20);
            this.tbPasswordSource.TabIndex = 9;
            // 
            // tbUsernameSource
            // 
            this.tbUsernameSource.Location = new System.Drawing.Point(125, 168);
            this.tbUsernameSource.Name = "tbUsernameSource";
            this.tbUsernameSource.Size = new System.Drawing.Size(227, 20);
            this.tbUsernameSource.TabIndex = 8;
            // 
            // tbDomainSource
            // 
            this.tbDomainSource.Location = new System.Drawing.Point(125, 139);
            this.tbDomainSource.Name = "tbDomainSource";
            this.tbDomainSource.Size = new System.Drawing.Size(227, 20);
            this.tbDomainSource.TabIndex = 7;
            // 
            // tbOrgNameSource
            // 
            this.tbOrgNameSource.Location = new System.Drawing.Point(125, 109);
            this.tbOrgNameSource.Name = "tbOrgNameSource";
            this.tbOrgNameSource.Size = new System.Drawing.Size(227, 20);
            this.tbOrgNameSource.TabIndex = 6;
            // 
            // tbCrmServerUrlSource
            // 
            this.tbCrmServerUrlSource.Location = new System.Drawing.Point(125, 80);
            this.tbCrmServerUrlSource.Name = "tbCrmServerUrlSource";
            this.tbCrmServerUrlSource.Size = new System.Drawing.Size(346, 20);
            this.tbCrmServerUrlSource.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 200);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Password";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 171);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Username";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 142);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Domain";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Organization Name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "CRM Server Url";
            // 
            // groupBoxTarget
            // 
            this.groupBoxTarget.Controls.Add(this.cbADFSorIFDTarget);
            this.groupBoxTarget.Controls.Add(this.tbPasswordTarget);
            this.groupBoxTarget.Controls.Add(this.tbUsernameTarget);
            this.groupBoxTarget.Controls.Add(this.tbDomainTarget);
            this.groupBoxTarget.Controls.Add(this.tbOrgNameTarget);
            this.groupBoxTarget.Controls.Add(this.tbCrmServerUrlTarget);
            this.groupBoxTarget.Controls.Add(this.label2);
            this.groupBoxTarget.Controls.Add(this.label4);
            this.groupBoxTarget.Controls.Add(this.label8);
            this.groupBoxTarget.Controls.Add(this.label9);
            this.groupBoxTarget.Controls.Add(this.label10);
            this.groupBoxTarget.Location = new System.Drawing.Point(20, 240);
            this.groupBoxTarget.Name = "groupBoxTarget";
            this.groupBoxTarget.Size = new System.Drawing.Size(524, 178);
            this.groupBoxTarget.TabIndex = 10;
            this.groupBoxTarget.TabStop = false;
            this.groupBoxTarget.Text = "Target Server";
            // 
            // cbADFSorIFDTarget
            // 
            this.cbADFSorIFDTarget.AutoSize = true;
            this.cbADFSorIFDTarget.Location = new System.Drawing.Point(389, 52);
            this.cbADFSorIFDTarget.Name = "cbADFSorIFDTarget";
            this.cbADFSorIFDTarget.Size = new System.Drawing.Size(82, 17);
            this.cbADFSorIFDTarget.TabIndex = 10;
            this.cbADFSorIFDTarget.Text = "ADFS / IFD";
            this.cbADFSorIFDTarget.UseVisualStyleBackColor = true;
            // 
            // tbPasswordTarget
            // 
            this.tbPasswordTarget.Location = new System.Drawing.Point(125, 138);
            this.tbPasswordTarget.Name = "tbPasswordTarget";
            this.tbPasswordTarget.PasswordChar = '•';
            this.tbPasswordTarget.Size = new System.Drawing.Size(227, 20);
            this.tbPasswordTarget.TabIndex = 9;
            // 
            // tbUsernameTarget
            // 
            this.tbUsernameTarget.Location = new System.Drawing.Point(125, 109);
            this.tbUsernameTarget.Name = "tbUsernameTarget";
            this.tbUsernameTarget.Size = new System.Drawing.Size(227, 20);
            this.tbUsernameTarget.TabIndex = 8;
            // 
            // tbDomainTarget
            // 
            this.tbDomainTarget.Location = new System.Drawing.Point(125, 80);
            this.tbDomainTarget.Name = "tbDomainTarget";
            this.tbDomainTarget.Size = new System.Drawing.Size(227, 20);
            this.tbDomainTarget.TabIndex = 7;
            // 
            // tbOrgNameTarget
            // 
            this.tbOrgNameTarget.Location = new System.Drawing.Point(125, 50);
            this.tbOrgNameTarget.Name = "tbOrgNameTarget";
            this.tbOrgNameTarget.Size = new System.Drawing.Size(227, 20);
            this.tbOrgNameTarget.TabIndex = 6;
            // 
            // tbCrmServerUrlTarget
            // 
            this.tbCrmServerUrlTarget.Location = new System.Drawing.Point(125, 21);
            this.tbCrmServerUrlTarget.Name = "tbCrmServerUrlTarget";
            this.tbCrmServerUrlTarget.Size = new System.Drawing.Size(346, 20);
            this.tbCrmServerUrlTarget.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 141);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Password";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Username";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 83);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Domain";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 53);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(97, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Organization Name";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(81, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "CRM Server Url";
            // 
            // groupBoxParameters
            // 
            this.groupBoxParameters.Controls.Add(this.label15);
            this.groupBoxParameters.Controls.Add(this.tbExportFolder);
            this.groupBoxParameters.Controls.Add(this.tbTimeout);
            this.groupBoxParameters.Controls.Add(this.label12);
            this.groupBoxParameters.Location = new System.Drawing.Point(20, 424);
            this.groupBoxParameters.Name = "groupBoxParameters";
            this.groupBoxParameters.Size = new System.Drawing.Size(524, 89);
            this.groupBoxParameters.TabIndex = 11;
            this.groupBoxParameters.TabStop = false;
            this.groupBoxParameters.Text = "Other Parameters";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(11, 58);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(95, 13);
            this.label15.TabIndex = 15;
            this.label15.Text = "Solutions Directory";
            // 
            // tbExportFolder
            // 
            this.tbExportFolder.Location = new System.Drawing.Point(125, 55);
            this.tbExportFolder.Name = "tbExportFolder";
            this.tbExportFolder.Size = new System.Drawing.Size(317, 20);
            this.tbExportFolder.TabIndex = 16;
            // 
            // tbTimeout
            // 
            this.tbTimeout.Location = new System.Drawing.Point(125, 27);
            this.tbTimeout.Name = "tbTimeout";
            this.tbTimeout.Size = new System.Drawing.Size(43, 20);
            this.tbTimeout.TabIndex = 4;
            this.tbTimeout.Text = "5";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 30);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(87, 13);
            this.label12.TabIndex = 3;
            this.label12.Text = "Service Timeout ";
            // 
            // cbSavePassword
            // 
            this.cbSavePassword.AutoSize = true;
            this.cbSavePassword.Location = new System.Drawing.Point(14, 52);
            this.cbSavePassword.Name = "cbSavePassword";
            this.cbSavePassword.Size = new System.Drawing.Size(105, 17);
            this.cbSavePassword.TabIndex = 1;
            this.cbSavePassword.Text = "Save Passwords";
            this.cbSavePassword.UseVisualStyleBackColor = true;
            // 
            // cbSaveConnInfo
            // 
            this.cbSaveConnInfo.AutoSize = true;
            this.cbSaveConnInfo.Location = new System.Drawing.Point(14, 29);
            this.cbSaveConnInfo.Name = "cbSaveConnInfo";
            this.cbSaveConnInfo.Size = new System.Drawing.Size(134, 17);
            this.cbSaveConnInfo.TabIndex = 0;
            this.cbSaveConnInfo.Text = "Save Connections Info";
            this.cbSaveConnInfo.UseVisualStyleBackColor = true;
            // 
            // btConnect
            // 
            this.btConnect.Location = new System.Drawing.Point(14, 89);
            this.btConnect.Name = "btConnect";
            this.btConnect.Size = new System.Drawing.Size(134, 22);
            this.btConnect.TabIndex = 2;
            this.btConnect.Text = "Connect To CRM";
            this.btConnect.UseVisualStyleBackColor = true;
            this.btConnect.Click += new System.EventHandler(this.btConnect_Click);
            // 
            // gbSolutions
            // 
            this.gbSolutions.Controls.Add(this.btMoveDown);
            this.gbSolutions.Controls.Add(this.btMoveUp);
            this.gbSolutions.Controls.Add(this.lvSolutions);
            this.gbSolutions.Controls.Add(this.btLoadSolutions);
            this.gbSolutions.Controls.Add(this.label11);
            this.gbSolutions.Location = new System.Drawing.Point(6, 6);
            this.gbSolutions.Name = "gbSolutions";
            this.gbSolutions.Size = new System.Drawing.Size(308, 310);
            this.gbSolutions.TabIndex = 12;
            this.gbSolutions.TabStop = false;
            this.gbSolutions.Text = "Solutions";
            // 
            // btMoveDown
            // 
            this.btMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btMoveDown.Image")));
            this.btMoveDown.Location = new System.Drawing.Point(266, 95);
            this.btMoveDown.Name = "btMoveDown";
            this.btMoveDown.Size = new System.Drawing.Size(36, 45);
            this.btMoveDown.TabIndex = 5;
            this.btMoveDown.UseVisualStyleBackColor = true;
            this.btMoveDown.Click += new System.EventHandler(this.btMoveDown_Click);
            // 
            // btMoveUp
            // 
            this.btMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btMoveUp.Image")));
            this.btMoveUp.Location = new System.Drawing.Point(266, 44);
            this.btMoveUp.Name = "btMoveUp";
            this.btMoveUp.Size = new System.Drawing.Size(36, 45);
            this.btMoveUp.TabIndex = 4;
            this.btMoveUp.UseVisualStyleBackColor = true;
            this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
            // 
            // lvSolutions
            // 
            this.lvSolutions.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.lvSolutions.CheckBoxes = true;
            this.lvSolutions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvSolutions.Location = new System.Drawing.Point(9, 44);
            this.lvSolutions.MultiSelect = false;
            this.lvSolutions.Name = "lvSolutions";
            this.lvSolutions.Size = new System.Drawing.Size(251, 260);
            this.lvSolutions.TabIndex = 3;
            this.lvSolutions.UseCompatibleStateImageBehavior = false;
            this.lvSolutions.View = System.Windows.Forms.View.List;
            // 
            // btLoadSolutions
            // 
            this.btLoadSolutions.Location = new System.Drawing.Point(198, 15);
            this.btLoadSolutions.Name = "btLoadSolutions";
            this.btLoadSolutions.Size = new System.Drawing.Size(104, 23);
            this.btLoadSolutions.TabIndex = 2;
            this.btLoadSolutions.Text = "Reload Solution(s)";
            this.btLoadSolutions.UseVisualStyleBackColor = true;
            this.btLoadSolutions.Click += new System.EventHandler(this.btLoadSolutions_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(148, 13);
            this.label11.TabIndex = 1;
            this.label11.Text = "Select Solution(s) to transport:";
            // 
            // btStart
            // 
            this.btStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btStart.Image = ((System.Drawing.Image)(resources.GetObject("btStart.Image")));
            this.btStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btStart.Location = new System.Drawing.Point(345, 16);
            this.btStart.Name = "btStart";
            this.btStart.Size = new System.Drawing.Size(86, 24);
            this.btStart.TabIndex = 4;
            this.btStart.Text = "Start";
            this.btStart.UseVisualStyleBackColor = true;
            this.btStart.Click += new System.EventHandler(this.btStart_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblConnectionStatus,
            this.lblOperationStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 656);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(799, 22);
            this.statusStrip1.TabIndex = 14;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblConnectionStatus
            // 
            this.lblConnectionStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblConnectionStatus.ForeColor = System.Drawing.Color.Red;
            this.lblConnectionStatus.Name = "lblConnectionStatus";
            this.lblConnectionStatus.Size = new System.Drawing.Size(91, 17);
            this.lblConnectionStatus.Text = "Not Connected";
            // 
            // lblOperationStatus
            // 
            this.lblOperationStatus.Name = "lblOperationStatus";
            this.lblOperationStatus.Padding = new System.Windows.Forms.Padding(0, 0, 30, 0);
            this.lblOperationStatus.Size = new System.Drawing.Size(30, 17);
            // 
            // btDisconnect
            // 
            this.btDisconnect.Location = new System.Drawing.Point(14, 117);
            this.btDisconnect.Name = "btDisconnect";
            this.btDisconnect.Size = new System.Drawing.Size(134, 23);
            this.btDisconnect.TabIndex = 5;
            this.btDisconnect.Text = "Disconnect";
            this.btDisconnect.UseVisualStyleBackColor = true;
            this.btDisconnect.Click += new System.EventHandler(this.btDisconnect_Click);
            // 
            // cbAutoNumbering
            // 
            this.cbAutoNumbering.AutoSize = true;
            this.cbAutoNumbering.Location = new System.Drawing.Point(16, 140);
            this.cbAutoNumbering.Name = "cbAutoNumbering";
            this.cbAutoNumbering.Size = new System.Drawing.Size(102, 17);
            this.cbAutoNumbering.TabIndex = 4;
            this.cbAutoNumbering.Text = "Auto-Numbering";
            this.cbAutoNumbering.UseVisualStyleBackColor = true;
            // 
            // cbCalendar
            // 
            this.cbCalendar.AutoSize = true;
            this.cbCalendar.Location = new System.Drawing.Point(16, 160);
            this.cbCalendar.Name = "cbCalendar";
            this.cbCalendar.Size = new System.Drawing.Size(68, 17);
            this.cbCalendar.TabIndex = 5;
            this.cbCalendar.Text = "Calendar";
            this.cbCalendar.UseVisualStyleBackColor = true;
            // 
            // cbCustomization
            // 
            this.cbCustomization.AutoSize = true;
            this.cbCustomization.Location = new System.Drawing.Point(16, 120);
            this.cbCustomization.Name = "cbCustomization";
            this.cbCustomization.Size = new System.Drawing.Size(91, 17);
            this.cbCustomization.TabIndex = 6;
            this.cbCustomization.Text = "Customization";
            this.cbCustomization.UseVisualStyleBackColor = true;
            // 
            // cbEmailTracking
            // 
            this.cbEmailTracking.AutoSize = true;
            this.cbEmailTracking.Location = new System.Drawing.Point(16, 258);
            this.cbEmailTracking.Name = "cbEmailTracking";
            this.cbEmailTracking.Size = new System.Drawing.Size(96, 17);
            this.cbEmailTracking.TabIndex = 7;
            this.cbEmailTracking.Text = "Email Tracking";
            this.cbEmailTracking.UseVisualStyleBackColor = true;
            // 
            // cbGeneral
            // 
            this.cbGeneral.AutoSize = true;
            this.cbGeneral.Location = new System.Drawing.Point(16, 101);
            this.cbGeneral.Name = "cbGeneral";
            this.cbGeneral.Size = new System.Drawing.Size(63, 17);
            this.cbGeneral.TabIndex = 8;
            this.cbGeneral.Text = "General";
            this.cbGeneral.UseVisualStyleBackColor = true;
            // 
            // cbIsvConfig
            // 
            this.cbIsvConfig.AutoSize = true;
            this.cbIsvConfig.Location = new System.Drawing.Point(16, 179);
            this.cbIsvConfig.Name = "cbIsvConfig";
            this.cbIsvConfig.Size = new System.Drawing.Size(76, 17);
            this.cbIsvConfig.TabIndex = 9;
            this.cbIsvConfig.Text = "ISV Config";
            this.cbIsvConfig.UseVisualStyleBackColor = true;
            // 
            // cbMarketing
            // 
            this.cbMarketing.AutoSize = true;
            this.cbMarketing.Location = new System.Drawing.Point(16, 199);
            this.cbMarketing.Name = "cbMarketing";
            this.cbMarketing.Size = new System.Drawing.Size(73, 17);
            this.cbMarketing.TabIndex = 10;
            this.cbMarketing.Text = "Marketing";
            this.cbMarketing.UseVisualStyleBackColor = true;
            // 
            // cbRelationshipRoles
            // 
            this.cbRelationshipRoles.AutoSize = true;
            this.cbRelationshipRoles.Location = new System.Drawing.Point(16, 219);
            this.cbRelationshipRoles.Name = "cbRelationshipRoles";
            this.cbRelationshipRoles.Size = new System.Drawing.Size(114, 17);
            this.cbRelationshipRoles.TabIndex = 11;
            this.cbRelationshipRoles.Text = "Relationship Roles";
            this.cbRelationshipRoles.UseVisualStyleBackColor = true;
            // 
            // cbOutlookSynchronization
            // 
            this.cbOutlookSynchronization.AutoSize = true;
            this.cbOutlookSynchronization.Location = new System.Drawing.Point(16, 238);
            this.cbOutlookSynchronization.Name = "cbOutlookSynchronization";
            this.cbOutlookSynchronization.Size = new System.Drawing.Size(141, 17);
            this.cbOutlookSynchronization.TabIndex = 12;
            this.cbOutlookSynchronization.Text = "Outlook Synchronization";
            this.cbOutlookSynchronization.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(9, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(780, 642);
            this.tabControl1.TabIndex = 15;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBoxSource);
            this.tabPage1.Controls.Add(this.groupBoxTarget);
            this.tabPage1.Controls.Add(this.groupBoxParameters);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(772, 616);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "CRM Server Connections";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btDeleteConnections);
            this.groupBox1.Controls.Add(this.cbSaveConnInfo);
            this.groupBox1.Controls.Add(this.cbSavePassword);
            this.groupBox1.Controls.Add(this.btConnect);
            this.groupBox1.Controls.Add(this.btDisconnect);
            this.groupBox1.Location = new System.Drawing.Point(550, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(216, 191);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connect to CRM";
            // 
            // btDeleteConnections
            // 
            this.btDeleteConnections.Location = new System.Drawing.Point(14, 146);
            this.btDeleteConnections.Name = "btDeleteConnections";
            this.btDeleteConnections.Size = new System.Drawing.Size(156, 23);
            this.btDeleteConnections.TabIndex = 17;
            this.btDeleteConnections.Text = "Delete Saved Connections";
            this.btDeleteConnections.UseVisualStyleBackColor = true;
            this.btDeleteConnections.Click += new System.EventHandler(this.btDeleteConnections_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gbImportSettings);
            this.tabPage2.Controls.Add(this.gbOperationCenter);
            this.tabPage2.Controls.Add(this.gbExportSettings);
            this.tabPage2.Controls.Add(this.gbSolutions);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(772, 616);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "CRM Solutions Management";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // gbImportSettings
            // 
            this.gbImportSettings.Controls.Add(this.gbImportType);
            this.gbImportSettings.Controls.Add(this.cbConverToManaged);
            this.gbImportSettings.Controls.Add(this.label20);
            this.gbImportSettings.Controls.Add(this.cbPublishOptions);
            this.gbImportSettings.Controls.Add(this.cbOverwriteUnmanagedCustomizations);
            this.gbImportSettings.Controls.Add(this.cbPublishWorkflows);
            this.gbImportSettings.Location = new System.Drawing.Point(541, 6);
            this.gbImportSettings.Name = "gbImportSettings";
            this.gbImportSettings.Size = new System.Drawing.Size(219, 310);
            this.gbImportSettings.TabIndex = 16;
            this.gbImportSettings.TabStop = false;
            this.gbImportSettings.Text = "Import and Publish Settings";
            // 
            // gbImportType
            // 
            this.gbImportType.Controls.Add(this.label21);
            this.gbImportType.Controls.Add(this.rbUnmanaged);
            this.gbImportType.Controls.Add(this.rbManaged);
            this.gbImportType.Location = new System.Drawing.Point(11, 90);
            this.gbImportType.Name = "gbImportType";
            this.gbImportType.Size = new System.Drawing.Size(195, 67);
            this.gbImportType.TabIndex = 14;
            this.gbImportType.TabStop = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(6, 29);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(46, 13);
            this.label21.TabIndex = 12;
            this.label21.Text = "Import ";
            // 
            // rbUnmanaged
            // 
            this.rbUnmanaged.AutoSize = true;
            this.rbUnmanaged.Checked = true;
            this.rbUnmanaged.Location = new System.Drawing.Point(51, 17);
            this.rbUnmanaged.Name = "rbUnmanaged";
            this.rbUnmanaged.Size = new System.Drawing.Size(135, 17);
            this.rbUnmanaged.TabIndex = 10;
            this.rbUnmanaged.TabStop = true;
            this.rbUnmanaged.Text = "Unmanaged Solution(s)";
            this.rbUnmanaged.UseVisualStyleBackColor = true;
            // 
            // rbManaged
            // 
            this.rbManaged.AutoSize = true;
            this.rbManaged.Location = new System.Drawing.Point(51, 36);
            this.rbManaged.Name = "rbManaged";
            this.rbManaged.Size = new System.Drawing.Size(122, 17);
            this.rbManaged.TabIndex = 11;
            this.rbManaged.TabStop = true;
            this.rbManaged.Text = "Managed Solution(s)";
            this.rbManaged.UseVisualStyleBackColor = true;
            // 
            // cbConverToManaged
            // 
            this.cbConverToManaged.AutoSize = true;
            this.cbConverToManaged.Location = new System.Drawing.Point(11, 64);
            this.cbConverToManaged.Name = "cbConverToManaged";
            this.cbConverToManaged.Size = new System.Drawing.Size(188, 17);
            this.cbConverToManaged.TabIndex = 13;
            this.cbConverToManaged.Text = "Convert to Managed (if applicable)";
            this.cbConverToManaged.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(8, 171);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(95, 13);
            this.label20.TabIndex = 9;
            this.label20.Text = "Publish Options";
            // 
            // cbPublishOptions
            // 
            this.cbPublishOptions.FormattingEnabled = true;
            this.cbPublishOptions.Items.AddRange(new object[] {
            "Do not publish",
            "Publish all after each Solution Import",
            "Publish all after all Solutions Imported"});
            this.cbPublishOptions.Location = new System.Drawing.Point(11, 189);
            this.cbPublishOptions.Name = "cbPublishOptions";
            this.cbPublishOptions.Size = new System.Drawing.Size(195, 21);
            this.cbPublishOptions.TabIndex = 8;
            // 
            // cbOverwriteUnmanagedCustomizations
            // 
            this.cbOverwriteUnmanagedCustomizations.AutoSize = true;
            this.cbOverwriteUnmanagedCustomizations.Location = new System.Drawing.Point(11, 23);
            this.cbOverwriteUnmanagedCustomizations.Name = "cbOverwriteUnmanagedCustomizations";
            this.cbOverwriteUnmanagedCustomizations.Size = new System.Drawing.Size(205, 17);
            this.cbOverwriteUnmanagedCustomizations.TabIndex = 4;
            this.cbOverwriteUnmanagedCustomizations.Text = "Overwrite Unmanaged Customizations";
            this.cbOverwriteUnmanagedCustomizations.UseVisualStyleBackColor = true;
            // 
            // cbPublishWorkflows
            // 
            this.cbPublishWorkflows.AutoSize = true;
            this.cbPublishWorkflows.Location = new System.Drawing.Point(11, 43);
            this.cbPublishWorkflows.Name = "cbPublishWorkflows";
            this.cbPublishWorkflows.Size = new System.Drawing.Size(195, 17);
            this.cbPublishWorkflows.TabIndex = 5;
            this.cbPublishWorkflows.Text = "Enable Workflows and Plugin Steps";
            this.cbPublishWorkflows.UseVisualStyleBackColor = true;
            // 
            // gbOperationCenter
            // 
            this.gbOperationCenter.Controls.Add(this.btClearLogs);
            this.gbOperationCenter.Controls.Add(this.rtbMessageCenter);
            this.gbOperationCenter.Controls.Add(this.label14);
            this.gbOperationCenter.Controls.Add(this.lblProgress);
            this.gbOperationCenter.Controls.Add(this.progressBar);
            this.gbOperationCenter.Controls.Add(this.label13);
            this.gbOperationCenter.Controls.Add(this.btStart);
            this.gbOperationCenter.Controls.Add(this.cbOperations);
            this.gbOperationCenter.Location = new System.Drawing.Point(6, 318);
            this.gbOperationCenter.Name = "gbOperationCenter";
            this.gbOperationCenter.Size = new System.Drawing.Size(754, 292);
            this.gbOperationCenter.TabIndex = 15;
            this.gbOperationCenter.TabStop = false;
            // 
            // rtbMessageCenter
            // 
            this.rtbMessageCenter.Location = new System.Drawing.Point(17, 113);
            this.rtbMessageCenter.Name = "rtbMessageCenter";
            this.rtbMessageCenter.Size = new System.Drawing.Size(724, 173);
            this.rtbMessageCenter.TabIndex = 23;
            this.rtbMessageCenter.Text = "";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(14, 96);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(106, 13);
            this.label14.TabIndex = 22;
            this.label14.Text = "Message Center :";
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgress.Location = new System.Drawing.Point(14, 48);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(108, 13);
            this.lblProgress.TabIndex = 20;
            this.lblProgress.Text = "Progress Status...";
            // 
            // progressBar
            // 
            this.progressBar.ForeColor = System.Drawing.Color.MediumSeaGreen;
            this.progressBar.Location = new System.Drawing.Point(17, 67);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(414, 18);
            this.progressBar.TabIndex = 19;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(14, 22);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(86, 13);
            this.label13.TabIndex = 16;
            this.label13.Text = "Select Operation";
            // 
            // cbOperations
            // 
            this.cbOperations.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbOperations.FormattingEnabled = true;
            this.cbOperations.Items.AddRange(new object[] {
            "Export Solution(s)",
            "Import Solution(s)",
            "Export & Import Solution(s)",
            "Publish All Customizations"});
            this.cbOperations.Location = new System.Drawing.Point(106, 19);
            this.cbOperations.Name = "cbOperations";
            this.cbOperations.Size = new System.Drawing.Size(219, 21);
            this.cbOperations.TabIndex = 15;
            // 
            // gbExportSettings
            // 
            this.gbExportSettings.Controls.Add(this.label19);
            this.gbExportSettings.Controls.Add(this.label18);
            this.gbExportSettings.Controls.Add(this.cbExportType);
            this.gbExportSettings.Controls.Add(this.cbAutoNumbering);
            this.gbExportSettings.Controls.Add(this.cbEmailTracking);
            this.gbExportSettings.Controls.Add(this.cbGeneral);
            this.gbExportSettings.Controls.Add(this.cbCustomization);
            this.gbExportSettings.Controls.Add(this.cbIsvConfig);
            this.gbExportSettings.Controls.Add(this.cbCalendar);
            this.gbExportSettings.Controls.Add(this.cbMarketing);
            this.gbExportSettings.Controls.Add(this.cbOutlookSynchronization);
            this.gbExportSettings.Controls.Add(this.cbRelationshipRoles);
            this.gbExportSettings.Location = new System.Drawing.Point(320, 6);
            this.gbExportSettings.Name = "gbExportSettings";
            this.gbExportSettings.Size = new System.Drawing.Size(215, 310);
            this.gbExportSettings.TabIndex = 14;
            this.gbExportSettings.TabStop = false;
            this.gbExportSettings.Text = "Export Settings";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(13, 79);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(189, 13);
            this.label19.TabIndex = 18;
            this.label19.Text = "Select organization setting(s) to export:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(13, 24);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(70, 13);
            this.label18.TabIndex = 17;
            this.label18.Text = "Export Type :";
            // 
            // cbExportType
            // 
            this.cbExportType.FormattingEnabled = true;
            this.cbExportType.Items.AddRange(new object[] {
            "Unmanaged Only",
            "Managed Only",
            "Unmanaged and Managed"});
            this.cbExportType.Location = new System.Drawing.Point(16, 42);
            this.cbExportType.Name = "cbExportType";
            this.cbExportType.Size = new System.Drawing.Size(186, 21);
            this.cbExportType.TabIndex = 16;
            // 
            // btClearLogs
            // 
            this.btClearLogs.Location = new System.Drawing.Point(655, 16);
            this.btClearLogs.Name = "btClearLogs";
            this.btClearLogs.Size = new System.Drawing.Size(86, 24);
            this.btClearLogs.TabIndex = 24;
            this.btClearLogs.Text = "Clear Logs";
            this.btClearLogs.UseVisualStyleBackColor = true;
            this.btClearLogs.Click += new System.EventHandler(this.btClearLogs_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(799, 678);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Dynamics CRM Solutions Manager";
            this.groupBoxSource.ResumeLayout(false);
            this.groupBoxSource.PerformLayout();
            this.groupBoxTarget.ResumeLayout(false);
            this.groupBoxTarget.PerformLayout();
            this.groupBoxParameters.ResumeLayout(false);
            this.groupBoxParameters.PerformLayout();
            this.gbSolutions.ResumeLayout(false);
            this.gbSolutions.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.gbImportSettings.ResumeLayout(false);
            this.gbImportSettings.PerformLayout();
            this.gbImportType.ResumeLayout(false);
            this.gbImportType.PerformLayout();
            this.gbOperationCenter.ResumeLayout(false);
            this.gbOperationCenter.PerformLayout();
            this.gbExportSettings.ResumeLayout(false);
            this.gbExportSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxSource;
        private System.Windows.Forms.CheckBox cbADFSorIFDSource;
        private System.Windows.Forms.TextBox tbPasswordSource;
        private System.Windows.Forms.TextBox tbUsernameSource;
        private System.Windows.Forms.TextBox tbDomainSource;
        private System.Windows.Forms.TextBox tbOrgNameSource;
        private System.Windows.Forms.TextBox tbCrmServerUrlSource;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxTarget;
        private System.Windows.Forms.CheckBox cbADFSorIFDTarget;
        private System.Windows.Forms.TextBox tbPasswordTarget;
        private System.Windows.Forms.TextBox tbUsernameTarget;
        private System.Windows.Forms.TextBox tbDomainTarget;
        private System.Windows.Forms.TextBox tbOrgNameTarget;
        private System.Windows.Forms.TextBox tbCrmServerUrlTarget;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBoxParameters;
        private System.Windows.Forms.Button btConnect;
        private System.Windows.Forms.CheckBox cbSavePassword;
        private System.Windows.Forms.CheckBox cbSaveConnInfo;
        private System.Windows.Forms.GroupBox gbSolutions;
        private System.Windows.Forms.Button btLoadSolutions;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbTimeout;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblConnectionStatus;
        private System.Windows.Forms.Button btDisconnect;
        private System.Windows.Forms.CheckBox cbOutlookSynchronization;
        private System.Windows.Forms.CheckBox cbRelationshipRoles;
        private System.Windows.Forms.CheckBox cbMarketing;
        private System.Windows.Forms.CheckBox cbIsvConfig;
        private System.Windows.Forms.CheckBox cbGeneral;
        private System.Windows.Forms.CheckBox cbEmailTracking;
        private System.Windows.Forms.CheckBox cbCustomization;
        private System.Windows.Forms.CheckBox cbCalendar;
        private System.Windows.Forms.CheckBox cbAutoNumbering;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.CheckBox cbOverwriteUnmanagedCustomizations;
        private System.Windows.Forms.CheckBox cbPublishWorkflows;
        private System.Windows.Forms.Button btStart;
        private System.Windows.Forms.ListView lvSolutions;
        private System.Windows.Forms.Button btMoveDown;
        private System.Windows.Forms.Button btMoveUp;
        private System.Windows.Forms.ToolStripStatusLabel lblOperationStatus;
        private System.Windows.Forms.GroupBox gbImportSettings;
        private System.Windows.Forms.GroupBox gbOperationCenter;
        private System.Windows.Forms.ComboBox cbOperations;
        private System.Windows.Forms.GroupBox gbExportSettings;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbExportFolder;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btDeleteConnections;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RichTextBox rtbMessageCenter;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.RadioButton rbOrganization;
        private System.Windows.Forms.RadioButton rbDirectory;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cbExportType;
        private System.Windows.Forms.ComboBox cbPublishOptions;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.RadioButton rbManaged;
        private System.Windows.Forms.RadioButton rbUnmanaged;
        private System.Windows.Forms.CheckBox cbConverToManaged;
        private System.Windows.Forms.GroupBox gbImportType;
        private System.Windows.Forms.Button btClearLogs;
    }
}
