using System;
using PVDBUtility;

namespace VALVIVEX.PdWixTest
{
    partial class Form1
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.dbConnectString = new System.Windows.Forms.TextBox();
            this.upgradeButton = new System.Windows.Forms.Button();
            this.upgradeScriptDirTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabUpgrade = new System.Windows.Forms.TabPage();
            this.currentVersionTextBox = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.configFile = new System.Windows.Forms.TextBox();
            this.sysPassword = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tabCreate = new System.Windows.Forms.TabPage();
            this.memTargetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.recoveryAreaDestinationTextBox = new System.Windows.Forms.TextBox();
            this.dataFileDestinationTextBox = new System.Windows.Forms.TextBox();
            this.usingWindowsBuiltInAccountCheckbox = new System.Windows.Forms.CheckBox();
            this.cdbNameComboBox = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.databaseTypeComboBox = new System.Windows.Forms.ComboBox();
            this.serviceComboBox = new System.Windows.Forms.ComboBox();
            this.button8 = new System.Windows.Forms.Button();
            this.browseRecoveryAreaDirButton = new System.Windows.Forms.Button();
            this.browseDataFileDirButton = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.writeXmlCfgButton = new System.Windows.Forms.Button();
            this.useAlternateDmpFileCheckbox = new System.Windows.Forms.CheckBox();
            this.useExistingServiceCheckBox = new System.Windows.Forms.CheckBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.portNumberTextBox = new System.Windows.Forms.TextBox();
            this.serverNameTextBox = new System.Windows.Forms.TextBox();
            this.createButton = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.confirmSysPwdTextBox = new System.Windows.Forms.TextBox();
            this.oracleHomeUserNameTextBox = new System.Windows.Forms.TextBox();
            this.oracleHomeUserPasswordTextBox = new System.Windows.Forms.TextBox();
            this.sysPwdTextBox = new System.Windows.Forms.TextBox();
            this.alternateDmpFileTextBox = new System.Windows.Forms.TextBox();
            this.createScriptDirTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.oracleHomeTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.oracleHomeVersionTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.oraHomeNameComboBox = new System.Windows.Forms.ComboBox();
            this.oraclePlatformTextBox = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.oracleHomeNlsLangTextBox = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.windowsPlatformTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.showLogButton = new System.Windows.Forms.Button();
            this.saveLogButton = new System.Windows.Forms.Button();
            this.openFileDialog3 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.moreButton = new System.Windows.Forms.Button();
            this.alternateDumpFileToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.useExistingServiceToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.teltevoVisionVersionTextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog4 = new System.Windows.Forms.OpenFileDialog();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.createAsCDBTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchToadvancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.label23 = new System.Windows.Forms.Label();
            this.databaseCharsetTextBox = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabUpgrade.SuspendLayout();
            this.tabCreate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memTargetNumericUpDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dbConnectString
            // 
            this.dbConnectString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dbConnectString.Location = new System.Drawing.Point(171, 8);
            this.dbConnectString.Name = "dbConnectString";
            this.dbConnectString.Size = new System.Drawing.Size(389, 20);
            this.dbConnectString.TabIndex = 0;
            this.dbConnectString.Text = "10.10.10.10:1522/ams";
            this.dbConnectString.TextChanged += new System.EventHandler(this.dbConnectString_TextChanged);
            this.dbConnectString.Leave += new System.EventHandler(this.dbConnectString_Leave);
            // 
            // upgradeButton
            // 
            this.upgradeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.upgradeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.upgradeButton.Location = new System.Drawing.Point(564, 111);
            this.upgradeButton.Name = "upgradeButton";
            this.upgradeButton.Size = new System.Drawing.Size(75, 23);
            this.upgradeButton.TabIndex = 6;
            this.upgradeButton.Text = "GO";
            this.upgradeButton.UseVisualStyleBackColor = true;
            this.upgradeButton.Click += new System.EventHandler(this.upgradeButtonClick);
            // 
            // upgradeScriptDirTextBox
            // 
            this.upgradeScriptDirTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.upgradeScriptDirTextBox.Location = new System.Drawing.Point(171, 60);
            this.upgradeScriptDirTextBox.Name = "upgradeScriptDirTextBox";
            this.upgradeScriptDirTextBox.Size = new System.Drawing.Size(389, 20);
            this.upgradeScriptDirTextBox.TabIndex = 3;
            this.upgradeScriptDirTextBox.Text = "C:\\temp\\Upgrade";
            this.upgradeScriptDirTextBox.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Database connection string";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Script file name";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabUpgrade);
            this.tabControl1.Controls.Add(this.tabCreate);
            this.tabControl1.Location = new System.Drawing.Point(12, 148);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(655, 303);
            this.tabControl1.TabIndex = 8;
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            // 
            // tabUpgrade
            // 
            this.tabUpgrade.Controls.Add(this.databaseCharsetTextBox);
            this.tabUpgrade.Controls.Add(this.currentVersionTextBox);
            this.tabUpgrade.Controls.Add(this.label23);
            this.tabUpgrade.Controls.Add(this.label14);
            this.tabUpgrade.Controls.Add(this.label13);
            this.tabUpgrade.Controls.Add(this.button1);
            this.tabUpgrade.Controls.Add(this.button6);
            this.tabUpgrade.Controls.Add(this.configFile);
            this.tabUpgrade.Controls.Add(this.dbConnectString);
            this.tabUpgrade.Controls.Add(this.upgradeButton);
            this.tabUpgrade.Controls.Add(this.sysPassword);
            this.tabUpgrade.Controls.Add(this.upgradeScriptDirTextBox);
            this.tabUpgrade.Controls.Add(this.label21);
            this.tabUpgrade.Controls.Add(this.label2);
            this.tabUpgrade.Controls.Add(this.label1);
            this.tabUpgrade.Location = new System.Drawing.Point(4, 22);
            this.tabUpgrade.Name = "tabUpgrade";
            this.tabUpgrade.Padding = new System.Windows.Forms.Padding(3);
            this.tabUpgrade.Size = new System.Drawing.Size(647, 277);
            this.tabUpgrade.TabIndex = 0;
            this.tabUpgrade.Text = "Upgrade/Run scripts";
            this.tabUpgrade.UseVisualStyleBackColor = true;
            // 
            // currentVersionTextBox
            // 
            this.currentVersionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.currentVersionTextBox.Location = new System.Drawing.Point(171, 113);
            this.currentVersionTextBox.Name = "currentVersionTextBox";
            this.currentVersionTextBox.ReadOnly = true;
            this.currentVersionTextBox.Size = new System.Drawing.Size(389, 20);
            this.currentVersionTextBox.TabIndex = 7;
            this.currentVersionTextBox.TabStop = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 90);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(76, 13);
            this.label14.TabIndex = 5;
            this.label14.Text = "SYS password";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 116);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(136, 13);
            this.label13.TabIndex = 5;
            this.label13.Text = "Current VALVIVEX Vision version";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(615, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(26, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button6
            // 
            this.button6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button6.Location = new System.Drawing.Point(615, 60);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(26, 23);
            this.button6.TabIndex = 4;
            this.button6.Text = "...";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // configFile
            // 
            this.configFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.configFile.Location = new System.Drawing.Point(171, 34);
            this.configFile.Name = "configFile";
            this.configFile.ReadOnly = true;
            this.configFile.Size = new System.Drawing.Size(389, 20);
            this.configFile.TabIndex = 2;
            this.configFile.Text = "pvision.ini";
            this.configFile.TextChanged += new System.EventHandler(this.dbConnectString_TextChanged);
            this.configFile.Leave += new System.EventHandler(this.dbConnectString_Leave);
            // 
            // sysPassword
            // 
            this.sysPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sysPassword.Location = new System.Drawing.Point(171, 87);
            this.sysPassword.Name = "sysPassword";
            this.sysPassword.PasswordChar = '*';
            this.sysPassword.Size = new System.Drawing.Size(389, 20);
            this.sysPassword.TabIndex = 5;
            this.sysPassword.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 37);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(116, 13);
            this.label21.TabIndex = 3;
            this.label21.Text = "Configuration file in use";
            // 
            // tabCreate
            // 
            this.tabCreate.Controls.Add(this.memTargetNumericUpDown);
            this.tabCreate.Controls.Add(this.recoveryAreaDestinationTextBox);
            this.tabCreate.Controls.Add(this.dataFileDestinationTextBox);
            this.tabCreate.Controls.Add(this.usingWindowsBuiltInAccountCheckbox);
            this.tabCreate.Controls.Add(this.cdbNameComboBox);
            this.tabCreate.Controls.Add(this.label18);
            this.tabCreate.Controls.Add(this.databaseTypeComboBox);
            this.tabCreate.Controls.Add(this.serviceComboBox);
            this.tabCreate.Controls.Add(this.button8);
            this.tabCreate.Controls.Add(this.browseRecoveryAreaDirButton);
            this.tabCreate.Controls.Add(this.browseDataFileDirButton);
            this.tabCreate.Controls.Add(this.button7);
            this.tabCreate.Controls.Add(this.writeXmlCfgButton);
            this.tabCreate.Controls.Add(this.useAlternateDmpFileCheckbox);
            this.tabCreate.Controls.Add(this.useExistingServiceCheckBox);
            this.tabCreate.Controls.Add(this.textBox2);
            this.tabCreate.Controls.Add(this.portNumberTextBox);
            this.tabCreate.Controls.Add(this.serverNameTextBox);
            this.tabCreate.Controls.Add(this.createButton);
            this.tabCreate.Controls.Add(this.label15);
            this.tabCreate.Controls.Add(this.confirmSysPwdTextBox);
            this.tabCreate.Controls.Add(this.oracleHomeUserNameTextBox);
            this.tabCreate.Controls.Add(this.oracleHomeUserPasswordTextBox);
            this.tabCreate.Controls.Add(this.sysPwdTextBox);
            this.tabCreate.Controls.Add(this.alternateDmpFileTextBox);
            this.tabCreate.Controls.Add(this.createScriptDirTextBox);
            this.tabCreate.Controls.Add(this.label7);
            this.tabCreate.Controls.Add(this.label20);
            this.tabCreate.Controls.Add(this.label19);
            this.tabCreate.Controls.Add(this.label16);
            this.tabCreate.Controls.Add(this.label6);
            this.tabCreate.Controls.Add(this.label11);
            this.tabCreate.Controls.Add(this.label10);
            this.tabCreate.Controls.Add(this.label8);
            this.tabCreate.Location = new System.Drawing.Point(4, 22);
            this.tabCreate.Name = "tabCreate";
            this.tabCreate.Padding = new System.Windows.Forms.Padding(3);
            this.tabCreate.Size = new System.Drawing.Size(647, 277);
            this.tabCreate.TabIndex = 1;
            this.tabCreate.Text = "Create";
            this.tabCreate.UseVisualStyleBackColor = true;
            this.tabCreate.Click += new System.EventHandler(this.tabCreate_Click);
            // 
            // memTargetNumericUpDown
            // 
            this.memTargetNumericUpDown.DecimalPlaces = 2;
            this.memTargetNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.memTargetNumericUpDown.Location = new System.Drawing.Point(176, 201);
            this.memTargetNumericUpDown.Margin = new System.Windows.Forms.Padding(2);
            this.memTargetNumericUpDown.Name = "memTargetNumericUpDown";
            this.memTargetNumericUpDown.Size = new System.Drawing.Size(56, 20);
            this.memTargetNumericUpDown.TabIndex = 26;
            this.memTargetNumericUpDown.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.memTargetNumericUpDown.ValueChanged += new System.EventHandler(this.memTargetNumericUpDown_ValueChanged);
            this.memTargetNumericUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.memTargetNumericUpDown_Validating);
            this.memTargetNumericUpDown.Validated += new System.EventHandler(this.memTargetNumericUpDown_Validated);
            // 
            // recoveryAreaDestinationTextBox
            // 
            this.recoveryAreaDestinationTextBox.Location = new System.Drawing.Point(176, 175);
            this.recoveryAreaDestinationTextBox.Name = "recoveryAreaDestinationTextBox";
            this.recoveryAreaDestinationTextBox.Size = new System.Drawing.Size(239, 20);
            this.recoveryAreaDestinationTextBox.TabIndex = 25;
            // 
            // dataFileDestinationTextBox
            // 
            this.dataFileDestinationTextBox.Location = new System.Drawing.Point(176, 151);
            this.dataFileDestinationTextBox.Name = "dataFileDestinationTextBox";
            this.dataFileDestinationTextBox.Size = new System.Drawing.Size(239, 20);
            this.dataFileDestinationTextBox.TabIndex = 25;
            // 
            // usingWindowsBuiltInAccountCheckbox
            // 
            this.usingWindowsBuiltInAccountCheckbox.AutoSize = true;
            this.usingWindowsBuiltInAccountCheckbox.Location = new System.Drawing.Point(365, 128);
            this.usingWindowsBuiltInAccountCheckbox.Name = "usingWindowsBuiltInAccountCheckbox";
            this.usingWindowsBuiltInAccountCheckbox.Size = new System.Drawing.Size(168, 17);
            this.usingWindowsBuiltInAccountCheckbox.TabIndex = 24;
            this.usingWindowsBuiltInAccountCheckbox.Text = "Use Windows Built-in account";
            this.usingWindowsBuiltInAccountCheckbox.UseVisualStyleBackColor = true;
            this.usingWindowsBuiltInAccountCheckbox.CheckedChanged += new System.EventHandler(this.usingWindowsBuiltInAccountCheckbox_CheckedChanged);
            // 
            // cdbNameComboBox
            // 
            this.cdbNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cdbNameComboBox.FormattingEnabled = true;
            this.cdbNameComboBox.Location = new System.Drawing.Point(176, 31);
            this.cdbNameComboBox.Name = "cdbNameComboBox";
            this.cdbNameComboBox.Size = new System.Drawing.Size(239, 21);
            this.cdbNameComboBox.TabIndex = 23;
            this.cdbNameComboBox.SelectedIndexChanged += new System.EventHandler(this.cdbNameComboBox_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(15, 34);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(60, 13);
            this.label18.TabIndex = 22;
            this.label18.Text = "CDB Name";
            // 
            // databaseTypeComboBox
            // 
            this.databaseTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.databaseTypeComboBox.FormattingEnabled = true;
            this.databaseTypeComboBox.Items.AddRange(new object[] {
            "Single-instance (local)",
            "Multitenant (local): Container",
            "Multitenant (local): Pluggable",
            "Single-instance (remote)"});
            this.databaseTypeComboBox.Location = new System.Drawing.Point(176, 7);
            this.databaseTypeComboBox.Name = "databaseTypeComboBox";
            this.databaseTypeComboBox.Size = new System.Drawing.Size(239, 21);
            this.databaseTypeComboBox.TabIndex = 21;
            this.databaseTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.databaseTypeComboBox_SelectedIndexChanged);
            // 
            // serviceComboBox
            // 
            this.serviceComboBox.FormattingEnabled = true;
            this.serviceComboBox.Location = new System.Drawing.Point(176, 57);
            this.serviceComboBox.Name = "serviceComboBox";
            this.serviceComboBox.Size = new System.Drawing.Size(239, 21);
            this.serviceComboBox.TabIndex = 0;
            this.serviceComboBox.SelectedIndexChanged += new System.EventHandler(this.serviceComboBox_SelectedIndexChanged);
            this.serviceComboBox.TextChanged += new System.EventHandler(this.serviceComboBox_TextChanged);
            // 
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button8.Location = new System.Drawing.Point(530, 246);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(26, 23);
            this.button8.TabIndex = 11;
            this.button8.Tag = "10";
            this.button8.Text = "...";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // browseRecoveryAreaDirButton
            // 
            this.browseRecoveryAreaDirButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseRecoveryAreaDirButton.Location = new System.Drawing.Point(530, 173);
            this.browseRecoveryAreaDirButton.Name = "browseRecoveryAreaDirButton";
            this.browseRecoveryAreaDirButton.Size = new System.Drawing.Size(26, 23);
            this.browseRecoveryAreaDirButton.TabIndex = 9;
            this.browseRecoveryAreaDirButton.Text = "...";
            this.browseRecoveryAreaDirButton.UseVisualStyleBackColor = true;
            this.browseRecoveryAreaDirButton.Click += new System.EventHandler(this.browseRecoveryAreaDirButton_Click);
            // 
            // browseDataFileDirButton
            // 
            this.browseDataFileDirButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseDataFileDirButton.Location = new System.Drawing.Point(530, 151);
            this.browseDataFileDirButton.Name = "browseDataFileDirButton";
            this.browseDataFileDirButton.Size = new System.Drawing.Size(26, 23);
            this.browseDataFileDirButton.TabIndex = 9;
            this.browseDataFileDirButton.Text = "...";
            this.browseDataFileDirButton.UseVisualStyleBackColor = true;
            this.browseDataFileDirButton.Click += new System.EventHandler(this.browseDataFileDirButton_Click);
            // 
            // button7
            // 
            this.button7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button7.Location = new System.Drawing.Point(530, 223);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(26, 23);
            this.button7.TabIndex = 9;
            this.button7.Text = "...";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // writeXmlCfgButton
            // 
            this.writeXmlCfgButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.writeXmlCfgButton.Location = new System.Drawing.Point(564, 225);
            this.writeXmlCfgButton.Name = "writeXmlCfgButton";
            this.writeXmlCfgButton.Size = new System.Drawing.Size(75, 23);
            this.writeXmlCfgButton.TabIndex = 9;
            this.writeXmlCfgButton.Text = "WriteXmlCfg";
            this.writeXmlCfgButton.UseVisualStyleBackColor = true;
            this.writeXmlCfgButton.Visible = false;
            this.writeXmlCfgButton.Click += new System.EventHandler(this.writeXmlCfgButton_Click);
            // 
            // useAlternateDmpFileCheckbox
            // 
            this.useAlternateDmpFileCheckbox.AutoSize = true;
            this.useAlternateDmpFileCheckbox.Location = new System.Drawing.Point(17, 251);
            this.useAlternateDmpFileCheckbox.Name = "useAlternateDmpFileCheckbox";
            this.useAlternateDmpFileCheckbox.Size = new System.Drawing.Size(158, 17);
            this.useAlternateDmpFileCheckbox.TabIndex = 11;
            this.useAlternateDmpFileCheckbox.Text = "Use Alternate Dump File(s) *";
            this.useAlternateDmpFileCheckbox.UseVisualStyleBackColor = true;
            this.useAlternateDmpFileCheckbox.CheckedChanged += new System.EventHandler(this.useAlternateDmpFileCheckbox_CheckedChanged);
            // 
            // useExistingServiceCheckBox
            // 
            this.useExistingServiceCheckBox.AutoSize = true;
            this.useExistingServiceCheckBox.Location = new System.Drawing.Point(433, 59);
            this.useExistingServiceCheckBox.Name = "useExistingServiceCheckBox";
            this.useExistingServiceCheckBox.Size = new System.Drawing.Size(103, 17);
            this.useExistingServiceCheckBox.TabIndex = 18;
            this.useExistingServiceCheckBox.Text = "Reuse Service *";
            this.useExistingServiceCheckBox.UseVisualStyleBackColor = true;
            this.useExistingServiceCheckBox.CheckedChanged += new System.EventHandler(this.useExistingServiceCheckBox_CheckedChanged);
            // 
            // textBox2
            // 
            this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox2.Location = new System.Drawing.Point(237, 201);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(287, 20);
            this.textBox2.TabIndex = 7;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "% of 3,2GB = 1,7GB";
            this.textBox2.TextChanged += new System.EventHandler(this.portNumberTextBox_TextChanged);
            // 
            // portNumberTextBox
            // 
            this.portNumberTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.portNumberTextBox.Location = new System.Drawing.Point(381, 82);
            this.portNumberTextBox.Name = "portNumberTextBox";
            this.portNumberTextBox.Size = new System.Drawing.Size(143, 20);
            this.portNumberTextBox.TabIndex = 2;
            this.portNumberTextBox.Text = "1521";
            this.portNumberTextBox.TextChanged += new System.EventHandler(this.portNumberTextBox_TextChanged);
            // 
            // serverNameTextBox
            // 
            this.serverNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.serverNameTextBox.Location = new System.Drawing.Point(176, 82);
            this.serverNameTextBox.Name = "serverNameTextBox";
            this.serverNameTextBox.Size = new System.Drawing.Size(296, 20);
            this.serverNameTextBox.TabIndex = 1;
            this.serverNameTextBox.Text = "localhost";
            this.serverNameTextBox.TextChanged += new System.EventHandler(this.serverNameTextBox_TextChanged);
            // 
            // createButton
            // 
            this.createButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.createButton.Location = new System.Drawing.Point(564, 12);
            this.createButton.Name = "createButton";
            this.createButton.Size = new System.Drawing.Size(75, 23);
            this.createButton.TabIndex = 12;
            this.createButton.Tag = "11";
            this.createButton.Text = "GO";
            this.createButton.UseVisualStyleBackColor = true;
            this.createButton.Click += new System.EventHandler(this.createButtonClick);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 204);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(107, 13);
            this.label15.TabIndex = 12;
            this.label15.Text = "Oracle memory target";
            // 
            // confirmSysPwdTextBox
            // 
            this.confirmSysPwdTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.confirmSysPwdTextBox.Location = new System.Drawing.Point(308, 105);
            this.confirmSysPwdTextBox.Name = "confirmSysPwdTextBox";
            this.confirmSysPwdTextBox.PasswordChar = '*';
            this.confirmSysPwdTextBox.Size = new System.Drawing.Size(216, 20);
            this.confirmSysPwdTextBox.TabIndex = 4;
            this.confirmSysPwdTextBox.TextChanged += new System.EventHandler(this.confirmSysPwdTextBox_TextChanged);
            // 
            // oracleHomeUserNameTextBox
            // 
            this.oracleHomeUserNameTextBox.Location = new System.Drawing.Point(176, 128);
            this.oracleHomeUserNameTextBox.Name = "oracleHomeUserNameTextBox";
            this.oracleHomeUserNameTextBox.Size = new System.Drawing.Size(90, 20);
            this.oracleHomeUserNameTextBox.TabIndex = 5;
            this.oracleHomeUserNameTextBox.TextChanged += new System.EventHandler(this.sysPwdTextBox_TextChanged);
            // 
            // oracleHomeUserPasswordTextBox
            // 
            this.oracleHomeUserPasswordTextBox.Location = new System.Drawing.Point(279, 128);
            this.oracleHomeUserPasswordTextBox.Name = "oracleHomeUserPasswordTextBox";
            this.oracleHomeUserPasswordTextBox.PasswordChar = '*';
            this.oracleHomeUserPasswordTextBox.Size = new System.Drawing.Size(78, 20);
            this.oracleHomeUserPasswordTextBox.TabIndex = 5;
            this.oracleHomeUserPasswordTextBox.TextChanged += new System.EventHandler(this.sysPwdTextBox_TextChanged);
            // 
            // sysPwdTextBox
            // 
            this.sysPwdTextBox.Location = new System.Drawing.Point(176, 105);
            this.sysPwdTextBox.Name = "sysPwdTextBox";
            this.sysPwdTextBox.PasswordChar = '*';
            this.sysPwdTextBox.Size = new System.Drawing.Size(107, 20);
            this.sysPwdTextBox.TabIndex = 3;
            this.sysPwdTextBox.TextChanged += new System.EventHandler(this.sysPwdTextBox_TextChanged);
            // 
            // alternateDmpFileTextBox
            // 
            this.alternateDmpFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.alternateDmpFileTextBox.Location = new System.Drawing.Point(176, 248);
            this.alternateDmpFileTextBox.Name = "alternateDmpFileTextBox";
            this.alternateDmpFileTextBox.Size = new System.Drawing.Size(348, 20);
            this.alternateDmpFileTextBox.TabIndex = 10;
            this.alternateDmpFileTextBox.TextChanged += new System.EventHandler(this.alternateDmpFileTextBox_TextChanged);
            // 
            // createScriptDirTextBox
            // 
            this.createScriptDirTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.createScriptDirTextBox.Location = new System.Drawing.Point(176, 225);
            this.createScriptDirTextBox.Name = "createScriptDirTextBox";
            this.createScriptDirTextBox.Size = new System.Drawing.Size(348, 20);
            this.createScriptDirTextBox.TabIndex = 8;
            this.createScriptDirTextBox.Text = "C:\\temp\\Create";
            this.createScriptDirTextBox.TextChanged += new System.EventHandler(this.createScriptDirTextBox_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 227);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Dbscript dir";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(15, 178);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(120, 13);
            this.label20.TabIndex = 12;
            this.label20.Text = "Recovery area directory";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(15, 154);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(89, 13);
            this.label19.TabIndex = 12;
            this.label19.Text = "Data file directory";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(15, 131);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(141, 13);
            this.label16.TabIndex = 12;
            this.label16.Text = "Oracle home username/pwd";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 108);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(115, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "SYS password/confirm";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 10);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(76, 13);
            this.label11.TabIndex = 14;
            this.label11.Text = "Database type";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 60);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(43, 13);
            this.label10.TabIndex = 14;
            this.label10.Text = "Service";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 85);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(128, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "Server name/port number";
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(12, 483);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(655, 121);
            this.listBox1.TabIndex = 17;
            // 
            // oracleHomeTextBox
            // 
            this.oracleHomeTextBox.Location = new System.Drawing.Point(53, 43);
            this.oracleHomeTextBox.Name = "oracleHomeTextBox";
            this.oracleHomeTextBox.ReadOnly = true;
            this.oracleHomeTextBox.Size = new System.Drawing.Size(161, 20);
            this.oracleHomeTextBox.TabIndex = 9;
            this.oracleHomeTextBox.Text = "C:\\Oracle\\product\\11.2.0\\db_1";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 46);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(49, 13);
            this.label9.TabIndex = 14;
            this.label9.Text = "Directory";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "inf";
            this.openFileDialog1.FileName = "dbscript.inf";
            this.openFileDialog1.Filter = "DBScript Files (*.inf)|*.inf|All Files (*.*)|*.*";
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.DefaultExt = "dmp";
            this.openFileDialog2.FileName = "pvision.dmp";
            this.openFileDialog2.Filter = "Oracle Dump File (*.dmp)|*.dmp|All Files (*.*)|*.*";
            // 
            // oracleHomeVersionTextBox
            // 
            this.oracleHomeVersionTextBox.Location = new System.Drawing.Point(268, 14);
            this.oracleHomeVersionTextBox.Name = "oracleHomeVersionTextBox";
            this.oracleHomeVersionTextBox.ReadOnly = true;
            this.oracleHomeVersionTextBox.Size = new System.Drawing.Size(135, 20);
            this.oracleHomeVersionTextBox.TabIndex = 9;
            this.oracleHomeVersionTextBox.Text = "11.2.0.0.0 (oraclient11.dll)";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.oraHomeNameComboBox);
            this.groupBox1.Controls.Add(this.oraclePlatformTextBox);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.oracleHomeNlsLangTextBox);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.windowsPlatformTextBox);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.oracleHomeTextBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.oracleHomeVersionTextBox);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Location = new System.Drawing.Point(12, 71);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(651, 71);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Oracle Home";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // oraHomeNameComboBox
            // 
            this.oraHomeNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.oraHomeNameComboBox.FormattingEnabled = true;
            this.oraHomeNameComboBox.Location = new System.Drawing.Point(53, 14);
            this.oraHomeNameComboBox.Name = "oraHomeNameComboBox";
            this.oraHomeNameComboBox.Size = new System.Drawing.Size(161, 21);
            this.oraHomeNameComboBox.TabIndex = 17;
            this.oraHomeNameComboBox.SelectedIndexChanged += new System.EventHandler(this.oraHomeNameComboBox_SelectedIndexChanged);
            // 
            // oraclePlatformTextBox
            // 
            this.oraclePlatformTextBox.Location = new System.Drawing.Point(299, 43);
            this.oraclePlatformTextBox.Name = "oraclePlatformTextBox";
            this.oraclePlatformTextBox.ReadOnly = true;
            this.oraclePlatformTextBox.Size = new System.Drawing.Size(70, 20);
            this.oraclePlatformTextBox.TabIndex = 16;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(218, 46);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(78, 13);
            this.label17.TabIndex = 15;
            this.label17.Text = "Oracle platform";
            // 
            // oracleHomeNlsLangTextBox
            // 
            this.oracleHomeNlsLangTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.oracleHomeNlsLangTextBox.Location = new System.Drawing.Point(466, 14);
            this.oracleHomeNlsLangTextBox.Name = "oracleHomeNlsLangTextBox";
            this.oracleHomeNlsLangTextBox.ReadOnly = true;
            this.oracleHomeNlsLangTextBox.Size = new System.Drawing.Size(177, 20);
            this.oracleHomeNlsLangTextBox.TabIndex = 16;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(405, 17);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(63, 13);
            this.label22.TabIndex = 15;
            this.label22.Text = "NLS_LANG";
            // 
            // windowsPlatformTextBox
            // 
            this.windowsPlatformTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.windowsPlatformTextBox.Location = new System.Drawing.Point(466, 43);
            this.windowsPlatformTextBox.Name = "windowsPlatformTextBox";
            this.windowsPlatformTextBox.ReadOnly = true;
            this.windowsPlatformTextBox.Size = new System.Drawing.Size(177, 20);
            this.windowsPlatformTextBox.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(375, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(91, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Windows platform";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Name";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(220, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Version";
            // 
            // showLogButton
            // 
            this.showLogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.showLogButton.Font = new System.Drawing.Font("Wingdings", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.showLogButton.Location = new System.Drawing.Point(637, 457);
            this.showLogButton.Name = "showLogButton";
            this.showLogButton.Size = new System.Drawing.Size(26, 20);
            this.showLogButton.TabIndex = 13;
            this.showLogButton.Text = "ò";
            this.showLogButton.UseVisualStyleBackColor = true;
            this.showLogButton.Click += new System.EventHandler(this.showLogButton_Click);
            // 
            // saveLogButton
            // 
            this.saveLogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveLogButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.saveLogButton.Location = new System.Drawing.Point(558, 457);
            this.saveLogButton.Name = "saveLogButton";
            this.saveLogButton.Size = new System.Drawing.Size(75, 20);
            this.saveLogButton.TabIndex = 12;
            this.saveLogButton.Text = "Save log...";
            this.saveLogButton.UseVisualStyleBackColor = true;
            this.saveLogButton.Click += new System.EventHandler(this.saveLogButton_Click);
            // 
            // openFileDialog3
            // 
            this.openFileDialog3.DefaultExt = "sql";
            this.openFileDialog3.FileName = "gps.sql";
            this.openFileDialog3.Filter = "Oracle SQL Script (*.sql)|*.sql";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "*.log";
            this.saveFileDialog1.Filter = "Log files (*.log)|*.log|All files (*.*)|*.*";
            // 
            // moreButton
            // 
            this.moreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.moreButton.Location = new System.Drawing.Point(631, 144);
            this.moreButton.Name = "moreButton";
            this.moreButton.Size = new System.Drawing.Size(33, 23);
            this.moreButton.TabIndex = 20;
            this.moreButton.Text = ">>>";
            this.moreButton.UseVisualStyleBackColor = true;
            this.moreButton.Visible = false;
            this.moreButton.Click += new System.EventHandler(this.moreButton_Click);
            // 
            // alternateDumpFileToolTip
            // 
            this.alternateDumpFileToolTip.AutoPopDelay = 10000;
            this.alternateDumpFileToolTip.InitialDelay = 500;
            this.alternateDumpFileToolTip.IsBalloon = true;
            this.alternateDumpFileToolTip.ReshowDelay = 100;
            this.alternateDumpFileToolTip.ShowAlways = true;
            this.alternateDumpFileToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.alternateDumpFileToolTip.ToolTipTitle = "Alternate dump file import";
            // 
            // useExistingServiceToolTip
            // 
            this.useExistingServiceToolTip.AutoPopDelay = 10000;
            this.useExistingServiceToolTip.InitialDelay = 500;
            this.useExistingServiceToolTip.IsBalloon = true;
            this.useExistingServiceToolTip.ReshowDelay = 100;
            this.useExistingServiceToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.useExistingServiceToolTip.ToolTipTitle = "Use existing service";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.teltevoVisionVersionTextBox);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox2.Location = new System.Drawing.Point(12, 25);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(542, 42);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "VALVIVEX Vision installation media";
            // 
            // teltevoVisionVersionTextBox
            // 
            this.teltevoVisionVersionTextBox.Location = new System.Drawing.Point(53, 16);
            this.teltevoVisionVersionTextBox.Name = "teltevoVisionVersionTextBox";
            this.teltevoVisionVersionTextBox.ReadOnly = true;
            this.teltevoVisionVersionTextBox.Size = new System.Drawing.Size(481, 20);
            this.teltevoVisionVersionTextBox.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 19);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(42, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Version";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 610);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(679, 31);
            this.statusStrip1.TabIndex = 23;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripProgressBar1.AutoSize = false;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 25);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.AutoSize = false;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(462, 26);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // openFileDialog4
            // 
            this.openFileDialog4.DefaultExt = "txt";
            this.openFileDialog4.FileName = "*.txt";
            this.openFileDialog4.Filter = "Batch Files (*.txt)|*.txt|All Files (*.*)|*.*";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // createAsCDBTooltip
            // 
            this.createAsCDBTooltip.AutoPopDelay = 10000;
            this.createAsCDBTooltip.InitialDelay = 500;
            this.createAsCDBTooltip.IsBalloon = true;
            this.createAsCDBTooltip.ReshowDelay = 100;
            this.createAsCDBTooltip.ShowAlways = true;
            this.createAsCDBTooltip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.createAsCDBTooltip.ToolTipTitle = "Create as container database";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(679, 24);
            this.menuStrip1.TabIndex = 24;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(93, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.switchToadvancedToolStripMenuItem,
            this.logToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // switchToadvancedToolStripMenuItem
            // 
            this.switchToadvancedToolStripMenuItem.Name = "switchToadvancedToolStripMenuItem";
            this.switchToadvancedToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.switchToadvancedToolStripMenuItem.Text = "&Advanced mode";
            this.switchToadvancedToolStripMenuItem.Click += new System.EventHandler(this.switchToadvancedToolStripMenuItem_Click);
            // 
            // logToolStripMenuItem
            // 
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            this.logToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.logToolStripMenuItem.Text = "&Log";
            this.logToolStripMenuItem.Click += new System.EventHandler(this.logToolStripMenuItem_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 142);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(118, 13);
            this.label23.TabIndex = 5;
            this.label23.Text = "Database character set";
            // 
            // databaseCharsetTextBox
            // 
            this.databaseCharsetTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.databaseCharsetTextBox.Location = new System.Drawing.Point(171, 139);
            this.databaseCharsetTextBox.Name = "databaseCharsetTextBox";
            this.databaseCharsetTextBox.ReadOnly = true;
            this.databaseCharsetTextBox.Size = new System.Drawing.Size(389, 20);
            this.databaseCharsetTextBox.TabIndex = 7;
            this.databaseCharsetTextBox.TabStop = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 641);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.showLogButton);
            this.Controls.Add(this.moreButton);
            this.Controls.Add(this.saveLogButton);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(578, 330);
            this.Name = "Form1";
            this.Text = "VALVIVEX Vision DB Utility";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabUpgrade.ResumeLayout(false);
            this.tabUpgrade.PerformLayout();
            this.tabCreate.ResumeLayout(false);
            this.tabCreate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memTargetNumericUpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox dbConnectString;
        private System.Windows.Forms.Button upgradeButton;
        private System.Windows.Forms.TextBox upgradeScriptDirTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabUpgrade;
        private System.Windows.Forms.TabPage tabCreate;
        private System.Windows.Forms.CheckBox useExistingServiceCheckBox;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.TextBox serverNameTextBox;
        private System.Windows.Forms.Button createButton;
        private System.Windows.Forms.TextBox oracleHomeTextBox;
        private System.Windows.Forms.TextBox createScriptDirTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox portNumberTextBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox useAlternateDmpFileCheckbox;
        private System.Windows.Forms.TextBox alternateDmpFileTextBox;
        private System.Windows.Forms.Button writeXmlCfgButton;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
        private System.Windows.Forms.TextBox oracleHomeVersionTextBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button saveLogButton;
        private System.Windows.Forms.TextBox confirmSysPwdTextBox;
        private System.Windows.Forms.TextBox sysPwdTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.OpenFileDialog openFileDialog3;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button moreButton;
        private System.Windows.Forms.Button showLogButton;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox windowsPlatformTextBox;
        private System.Windows.Forms.ToolTip alternateDumpFileToolTip;
        private System.Windows.Forms.ToolTip useExistingServiceToolTip;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox teltevoVisionVersionTextBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox currentVersionTextBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.OpenFileDialog openFileDialog4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox sysPassword;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TextBox oracleHomeUserPasswordTextBox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox oraHomeNameComboBox;
        private System.Windows.Forms.TextBox oraclePlatformTextBox;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ToolTip createAsCDBTooltip;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem switchToadvancedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
        private System.Windows.Forms.ComboBox serviceComboBox;
        private System.Windows.Forms.ComboBox databaseTypeComboBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cdbNameComboBox;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox usingWindowsBuiltInAccountCheckbox;
        private System.Windows.Forms.TextBox recoveryAreaDestinationTextBox;
        private System.Windows.Forms.TextBox dataFileDestinationTextBox;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button browseDataFileDirButton;
        private System.Windows.Forms.Button browseRecoveryAreaDirButton;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.NumericUpDown memTargetNumericUpDown;
        private System.Windows.Forms.TextBox oracleHomeUserNameTextBox;
        private System.Windows.Forms.TextBox configFile;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox oracleHomeNlsLangTextBox;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox databaseCharsetTextBox;
        private System.Windows.Forms.Label label23;

    }
}
