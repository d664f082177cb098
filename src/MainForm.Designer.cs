namespace QuataVan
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSearchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileChartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileLogMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.filepageSetupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filePrintPreviewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filePrintMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.fileExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsSerialPortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsSerialPortConfigureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsSerialPortOpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsSerialPortCloseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.helpAboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolBar = new System.Windows.Forms.ToolStrip();
            this.toolBarSearchButton = new System.Windows.Forms.ToolStripButton();
            this.toolBarLogButton = new System.Windows.Forms.ToolStripButton();
            this.toolBarChartButton = new System.Windows.Forms.ToolStripButton();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.programStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.serialPortStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.settingsTabPage = new System.Windows.Forms.TabPage();
            this.settingsPanel = new System.Windows.Forms.Panel();
            this.spanCalGroupBox = new System.Windows.Forms.GroupBox();
            this.spanCalPpmLabel = new System.Windows.Forms.Label();
            this.spanCalStartButton = new System.Windows.Forms.Button();
            this.spanGasTextBox = new System.Windows.Forms.TextBox();
            this.spanCalInfoTextBox = new System.Windows.Forms.TextBox();
            this.singlePointCalGroupBox = new System.Windows.Forms.GroupBox();
            this.sngPtCalPpmLabel = new System.Windows.Forms.Label();
            this.sngPtCalStartButton = new System.Windows.Forms.Button();
            this.sngPtPpmTextBox = new System.Windows.Forms.TextBox();
            this.singlePointInfoTextBox = new System.Windows.Forms.TextBox();
            this.trackingDataGroupBox = new System.Windows.Forms.GroupBox();
            this.reScanButton = new System.Windows.Forms.Button();
            this.compileDateTextBox = new System.Windows.Forms.TextBox();
            this.subVolTextBox = new System.Windows.Forms.TextBox();
            this.serialNumberTextBox = new System.Windows.Forms.TextBox();
            this.compileDateLabel = new System.Windows.Forms.Label();
            this.subVolLabel = new System.Windows.Forms.Label();
            this.serialNumberLabel = new System.Windows.Forms.Label();
            this.chartTabPage = new System.Windows.Forms.TabPage();
            this.chartControlPanel = new System.Windows.Forms.Panel();
            this.startChartingButton = new System.Windows.Forms.Button();
            this.co2DataTextBox = new System.Windows.Forms.TextBox();
            this.co2DataLabel = new System.Windows.Forms.Label();
            this.sampleRateInfoLabel = new System.Windows.Forms.Label();
            this.sampleRateComboBox = new System.Windows.Forms.ComboBox();
            this.mainChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.scaleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.terminalTabPage = new System.Windows.Forms.TabPage();
            this.terminalSplitContainer = new System.Windows.Forms.SplitContainer();
            this.sendGroupBox = new System.Windows.Forms.GroupBox();
            this.sendTextBox = new System.Windows.Forms.RichTextBox();
            this.receiveGroupBox = new System.Windows.Forms.GroupBox();
            this.receiveTextBox = new System.Windows.Forms.RichTextBox();
            this.firmwareLabel = new System.Windows.Forms.Label();
            this.mfgDateLabel = new System.Windows.Forms.Label();
            this.modelLabel = new System.Windows.Forms.Label();
            this.statusClearTimer = new System.Windows.Forms.Timer(this.components);
            this.getDataTimer = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.mainMenu.SuspendLayout();
            this.mainToolBar.SuspendLayout();
            this.mainStatusStrip.SuspendLayout();
            this.mainTabControl.SuspendLayout();
            this.settingsTabPage.SuspendLayout();
            this.settingsPanel.SuspendLayout();
            this.spanCalGroupBox.SuspendLayout();
            this.singlePointCalGroupBox.SuspendLayout();
            this.trackingDataGroupBox.SuspendLayout();
            this.chartTabPage.SuspendLayout();
            this.chartControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainChart)).BeginInit();
            this.chartContextMenu.SuspendLayout();
            this.terminalTabPage.SuspendLayout();
            this.terminalSplitContainer.Panel1.SuspendLayout();
            this.terminalSplitContainer.Panel2.SuspendLayout();
            this.terminalSplitContainer.SuspendLayout();
            this.sendGroupBox.SuspendLayout();
            this.receiveGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.toolsMenu,
            this.helpMenu});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(840, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "mainMenu";
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileSearchMenuItem,
            this.fileChartMenuItem,
            this.fileLogMenuItem,
            this.fileMenuSeparator1,
            this.filepageSetupMenuItem,
            this.filePrintPreviewMenuItem,
            this.filePrintMenuItem,
            this.fileMenuSeparator2,
            this.fileExitMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Size = new System.Drawing.Size(35, 20);
            this.fileMenu.Text = "&File";
            // 
            // fileSearchMenuItem
            // 
            this.fileSearchMenuItem.Image = Properties.Resources.ZoomHS;
            this.fileSearchMenuItem.Name = "fileSearchMenuItem";
            this.fileSearchMenuItem.Size = new System.Drawing.Size(158, 22);
            this.fileSearchMenuItem.Text = "&Search for device";
            this.fileSearchMenuItem.Click += new System.EventHandler(this.OnClick_Search);
            // 
            // fileChartMenuItem
            // 
            this.fileChartMenuItem.Image = Properties.Resources.graphhs_OnLine;
            this.fileChartMenuItem.Name = "fileChartMenuItem";
            this.fileChartMenuItem.Size = new System.Drawing.Size(158, 22);
            this.fileChartMenuItem.Text = "&Chart data";
            this.fileChartMenuItem.Click += new System.EventHandler(this.OnClick_Charting);
            // 
            // fileLogMenuItem
            // 
            this.fileLogMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileLogMenuItem.Image")));
            this.fileLogMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fileLogMenuItem.Name = "fileLogMenuItem";
            this.fileLogMenuItem.ShowShortcutKeys = false;
            this.fileLogMenuItem.Size = new System.Drawing.Size(158, 22);
            this.fileLogMenuItem.Text = "&Log data...";
            this.fileLogMenuItem.ToolTipText = "Start data logging";
            this.fileLogMenuItem.Click += new System.EventHandler(this.OnClick_LogData);
            // 
            // fileMenuSeparator1
            // 
            this.fileMenuSeparator1.Name = "fileMenuSeparator1";
            this.fileMenuSeparator1.Size = new System.Drawing.Size(155, 6);
            // 
            // filepageSetupMenuItem
            // 
            this.filepageSetupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("filepageSetupMenuItem.Image")));
            this.filepageSetupMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.filepageSetupMenuItem.Name = "filepageSetupMenuItem";
            this.filepageSetupMenuItem.Size = new System.Drawing.Size(158, 22);
            this.filepageSetupMenuItem.Text = "Page Setup...";
            this.filepageSetupMenuItem.Click += new System.EventHandler(this.OnClick_PageSetup);
            // 
            // filePrintPreviewMenuItem
            // 
            this.filePrintPreviewMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("filePrintPreviewMenuItem.Image")));
            this.filePrintPreviewMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.filePrintPreviewMenuItem.Name = "filePrintPreviewMenuItem";
            this.filePrintPreviewMenuItem.Size = new System.Drawing.Size(158, 22);
            this.filePrintPreviewMenuItem.Text = "Print Pre&view...";
            this.filePrintPreviewMenuItem.Click += new System.EventHandler(this.OnClick_PrintPreview);
            // 
            // filePrintMenuItem
            // 
            this.filePrintMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("filePrintMenuItem.Image")));
            this.filePrintMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.filePrintMenuItem.Name = "filePrintMenuItem";
            this.filePrintMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.filePrintMenuItem.Size = new System.Drawing.Size(158, 22);
            this.filePrintMenuItem.Text = "&Print...";
            this.filePrintMenuItem.Click += new System.EventHandler(this.OnClick_Print);
            // 
            // fileMenuSeparator2
            // 
            this.fileMenuSeparator2.Name = "fileMenuSeparator2";
            this.fileMenuSeparator2.Size = new System.Drawing.Size(155, 6);
            // 
            // fileExitMenuItem
            // 
            this.fileExitMenuItem.Name = "fileExitMenuItem";
            this.fileExitMenuItem.Size = new System.Drawing.Size(158, 22);
            this.fileExitMenuItem.Text = "E&xit";
            this.fileExitMenuItem.Click += new System.EventHandler(this.OnClick_Exit);
            // 
            // toolsMenu
            // 
            this.toolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsSerialPortMenuItem});
            this.toolsMenu.Name = "toolsMenu";
            this.toolsMenu.Size = new System.Drawing.Size(44, 20);
            this.toolsMenu.Text = "&Tools";
            // 
            // toolsSerialPortMenuItem
            // 
            this.toolsSerialPortMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsSerialPortConfigureMenuItem,
            this.toolsSerialPortOpenMenuItem,
            this.toolsSerialPortCloseMenuItem});
            this.toolsSerialPortMenuItem.Name = "toolsSerialPortMenuItem";
            this.toolsSerialPortMenuItem.Size = new System.Drawing.Size(123, 22);
            this.toolsSerialPortMenuItem.Text = "&Serial Port";
            // 
            // toolsSerialPortConfigureMenuItem
            // 
            this.toolsSerialPortConfigureMenuItem.Image = Properties.Resources.Tools;
            this.toolsSerialPortConfigureMenuItem.Name = "toolsSerialPortConfigureMenuItem";
            this.toolsSerialPortConfigureMenuItem.Size = new System.Drawing.Size(133, 22);
            this.toolsSerialPortConfigureMenuItem.Text = "&Configure...";
            this.toolsSerialPortConfigureMenuItem.Click += new System.EventHandler(this.OnClick_SerialPortConfigure);
            // 
            // toolsSerialPortOpenMenuItem
            // 
            this.toolsSerialPortOpenMenuItem.Name = "toolsSerialPortOpenMenuItem";
            this.toolsSerialPortOpenMenuItem.Size = new System.Drawing.Size(133, 22);
            this.toolsSerialPortOpenMenuItem.Text = "O&pen";
            this.toolsSerialPortOpenMenuItem.Click += new System.EventHandler(this.OnClick_SerialPortOpen);
            // 
            // toolsSerialPortCloseMenuItem
            // 
            this.toolsSerialPortCloseMenuItem.Name = "toolsSerialPortCloseMenuItem";
            this.toolsSerialPortCloseMenuItem.Size = new System.Drawing.Size(133, 22);
            this.toolsSerialPortCloseMenuItem.Text = "C&lose";
            this.toolsSerialPortCloseMenuItem.Click += new System.EventHandler(this.OnClick_SerialPortClose);
            // 
            // helpMenu
            // 
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpAboutMenuItem});
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Size = new System.Drawing.Size(40, 20);
            this.helpMenu.Text = "&Help";
            // 
            // helpAboutMenuItem
            // 
            this.helpAboutMenuItem.Name = "helpAboutMenuItem";
            this.helpAboutMenuItem.Size = new System.Drawing.Size(115, 22);
            this.helpAboutMenuItem.Text = "&About...";
            this.helpAboutMenuItem.Click += new System.EventHandler(this.OnClick_About);
            // 
            // mainToolBar
            // 
            this.mainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBarSearchButton,
            this.toolBarLogButton,
            this.toolBarChartButton});
            this.mainToolBar.Location = new System.Drawing.Point(0, 24);
            this.mainToolBar.Name = "mainToolBar";
            this.mainToolBar.Size = new System.Drawing.Size(840, 25);
            this.mainToolBar.TabIndex = 1;
            this.mainToolBar.Text = "mainToolStrip";
            // 
            // toolBarSearchButton
            // 
            this.toolBarSearchButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarSearchButton.Image = Properties.Resources.ZoomHS;
            this.toolBarSearchButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarSearchButton.Name = "toolBarSearchButton";
            this.toolBarSearchButton.Size = new System.Drawing.Size(23, 22);
            this.toolBarSearchButton.Text = "Connect";
            this.toolBarSearchButton.ToolTipText = "Search for a device";
            this.toolBarSearchButton.Click += new System.EventHandler(this.OnClick_Search);
            // 
            // toolBarLogButton
            // 
            this.toolBarLogButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarLogButton.Image = Properties.Resources.saveHS;
            this.toolBarLogButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarLogButton.Name = "toolBarLogButton";
            this.toolBarLogButton.Size = new System.Drawing.Size(23, 22);
            this.toolBarLogButton.Text = "Log";
            this.toolBarLogButton.ToolTipText = "Start logging the session";
            this.toolBarLogButton.Click += new System.EventHandler(this.OnClick_LogData);
            // 
            // toolBarChartButton
            // 
            this.toolBarChartButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarChartButton.Image = Properties.Resources.graphhs_OnLine;
            this.toolBarChartButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarChartButton.Name = "toolBarChartButton";
            this.toolBarChartButton.Size = new System.Drawing.Size(23, 22);
            this.toolBarChartButton.Text = "Charts";
            this.toolBarChartButton.ToolTipText = "Start charting data";
            this.toolBarChartButton.Click += new System.EventHandler(this.OnClick_Charting);
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.programStatus,
            this.serialPortStatus,
            this.mainProgressBar});
            this.mainStatusStrip.Location = new System.Drawing.Point(0, 500);
            this.mainStatusStrip.Name = "mainStatusStrip";
            this.mainStatusStrip.Size = new System.Drawing.Size(840, 22);
            this.mainStatusStrip.TabIndex = 2;
            this.mainStatusStrip.Text = "mainStatusStrip";
            // 
            // programStatus
            // 
            this.programStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.programStatus.Name = "programStatus";
            this.programStatus.Size = new System.Drawing.Size(649, 17);
            this.programStatus.Spring = true;
            this.programStatus.Text = "status";
            this.programStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.programStatus.ToolTipText = "Status messages";
            // 
            // serialPortStatus
            // 
            this.serialPortStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.serialPortStatus.Name = "serialPortStatus";
            this.serialPortStatus.Size = new System.Drawing.Size(74, 17);
            this.serialPortStatus.Text = "disconnected";
            this.serialPortStatus.ToolTipText = "serialPortStatus port programStatus";
            // 
            // mainProgressBar
            // 
            this.mainProgressBar.Name = "mainProgressBar";
            this.mainProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // mainTabControl
            // 
            this.mainTabControl.Controls.Add(this.settingsTabPage);
            this.mainTabControl.Controls.Add(this.chartTabPage);
            this.mainTabControl.Controls.Add(this.terminalTabPage);
            this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabControl.Location = new System.Drawing.Point(0, 49);
            this.mainTabControl.MinimumSize = new System.Drawing.Size(840, 451);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(840, 451);
            this.mainTabControl.TabIndex = 3;
            // 
            // settingsTabPage
            // 
            this.settingsTabPage.BackColor = System.Drawing.Color.Transparent;
            this.settingsTabPage.Controls.Add(this.settingsPanel);
            this.settingsTabPage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.settingsTabPage.Location = new System.Drawing.Point(4, 22);
            this.settingsTabPage.Name = "settingsTabPage";
            this.settingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.settingsTabPage.Size = new System.Drawing.Size(832, 425);
            this.settingsTabPage.TabIndex = 1;
            this.settingsTabPage.Text = "Settings";
            this.settingsTabPage.UseVisualStyleBackColor = true;
            // 
            // settingsPanel
            // 
            this.settingsPanel.BackColor = System.Drawing.SystemColors.Control;
            this.settingsPanel.Controls.Add(this.spanCalGroupBox);
            this.settingsPanel.Controls.Add(this.singlePointCalGroupBox);
            this.settingsPanel.Controls.Add(this.trackingDataGroupBox);
            this.settingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsPanel.Location = new System.Drawing.Point(3, 3);
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Size = new System.Drawing.Size(826, 419);
            this.settingsPanel.TabIndex = 0;
            // 
            // spanCalGroupBox
            // 
            this.spanCalGroupBox.Controls.Add(this.spanCalPpmLabel);
            this.spanCalGroupBox.Controls.Add(this.spanCalStartButton);
            this.spanCalGroupBox.Controls.Add(this.spanGasTextBox);
            this.spanCalGroupBox.Controls.Add(this.spanCalInfoTextBox);
            this.spanCalGroupBox.Location = new System.Drawing.Point(553, 3);
            this.spanCalGroupBox.Name = "spanCalGroupBox";
            this.spanCalGroupBox.Size = new System.Drawing.Size(268, 158);
            this.spanCalGroupBox.TabIndex = 2;
            this.spanCalGroupBox.TabStop = false;
            this.spanCalGroupBox.Text = "Span Calibration";
            // 
            // spanCalPpmLabel
            // 
            this.spanCalPpmLabel.AutoSize = true;
            this.spanCalPpmLabel.Location = new System.Drawing.Point(170, 106);
            this.spanCalPpmLabel.Name = "spanCalPpmLabel";
            this.spanCalPpmLabel.Size = new System.Drawing.Size(27, 13);
            this.spanCalPpmLabel.TabIndex = 4;
            this.spanCalPpmLabel.Text = "ppm";
            // 
            // spanCalStartButton
            // 
            this.spanCalStartButton.Location = new System.Drawing.Point(97, 129);
            this.spanCalStartButton.Name = "spanCalStartButton";
            this.spanCalStartButton.Size = new System.Drawing.Size(75, 23);
            this.spanCalStartButton.TabIndex = 2;
            this.spanCalStartButton.Text = "Start";
            this.spanCalStartButton.UseVisualStyleBackColor = true;
            this.spanCalStartButton.Click += new System.EventHandler(this.OnClick_StartSpanGasCalibration);
            // 
            // spanGasTextBox
            // 
            this.spanGasTextBox.Location = new System.Drawing.Point(104, 103);
            this.spanGasTextBox.Name = "spanGasTextBox";
            this.spanGasTextBox.Size = new System.Drawing.Size(60, 20);
            this.spanGasTextBox.TabIndex = 1;
            this.spanGasTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidating_spanGasTextBox);
            // 
            // spanCalInfoTextBox
            // 
            this.spanCalInfoTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.spanCalInfoTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.spanCalInfoTextBox.Location = new System.Drawing.Point(6, 19);
            this.spanCalInfoTextBox.Multiline = true;
            this.spanCalInfoTextBox.Name = "spanCalInfoTextBox";
            this.spanCalInfoTextBox.Size = new System.Drawing.Size(256, 78);
            this.spanCalInfoTextBox.TabIndex = 0;
            this.spanCalInfoTextBox.TabStop = false;
            this.spanCalInfoTextBox.Text = "For best calibration accuracy use gas from 800 to 1300 ppm. Span calibration shou" +
                "ld be performed only after single point calibration.\r\n\r\nEnter Span gas ppm below" +
                " and press Start to start calibration.";
            // 
            // singlePointCalGroupBox
            // 
            this.singlePointCalGroupBox.Controls.Add(this.sngPtCalPpmLabel);
            this.singlePointCalGroupBox.Controls.Add(this.sngPtCalStartButton);
            this.singlePointCalGroupBox.Controls.Add(this.sngPtPpmTextBox);
            this.singlePointCalGroupBox.Controls.Add(this.singlePointInfoTextBox);
            this.singlePointCalGroupBox.Location = new System.Drawing.Point(279, 3);
            this.singlePointCalGroupBox.Name = "singlePointCalGroupBox";
            this.singlePointCalGroupBox.Size = new System.Drawing.Size(268, 158);
            this.singlePointCalGroupBox.TabIndex = 1;
            this.singlePointCalGroupBox.TabStop = false;
            this.singlePointCalGroupBox.Text = "Single Point Calibration";
            // 
            // sngPtCalPpmLabel
            // 
            this.sngPtCalPpmLabel.AutoSize = true;
            this.sngPtCalPpmLabel.Location = new System.Drawing.Point(170, 106);
            this.sngPtCalPpmLabel.Name = "sngPtCalPpmLabel";
            this.sngPtCalPpmLabel.Size = new System.Drawing.Size(27, 13);
            this.sngPtCalPpmLabel.TabIndex = 3;
            this.sngPtCalPpmLabel.Text = "ppm";
            // 
            // sngPtCalStartButton
            // 
            this.sngPtCalStartButton.Location = new System.Drawing.Point(97, 129);
            this.sngPtCalStartButton.Name = "sngPtCalStartButton";
            this.sngPtCalStartButton.Size = new System.Drawing.Size(75, 23);
            this.sngPtCalStartButton.TabIndex = 2;
            this.sngPtCalStartButton.Text = "Start";
            this.sngPtCalStartButton.UseVisualStyleBackColor = true;
            this.sngPtCalStartButton.Click += new System.EventHandler(this.OnClick_StartSinglePointCalibration);
            // 
            // sngPtPpmTextBox
            // 
            this.sngPtPpmTextBox.Location = new System.Drawing.Point(104, 103);
            this.sngPtPpmTextBox.Name = "sngPtPpmTextBox";
            this.sngPtPpmTextBox.Size = new System.Drawing.Size(60, 20);
            this.sngPtPpmTextBox.TabIndex = 1;
            this.sngPtPpmTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidating_sngPtPpmTextBox);
            // 
            // singlePointInfoTextBox
            // 
            this.singlePointInfoTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.singlePointInfoTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.singlePointInfoTextBox.Location = new System.Drawing.Point(6, 19);
            this.singlePointInfoTextBox.Multiline = true;
            this.singlePointInfoTextBox.Name = "singlePointInfoTextBox";
            this.singlePointInfoTextBox.Size = new System.Drawing.Size(256, 78);
            this.singlePointInfoTextBox.TabIndex = 0;
            this.singlePointInfoTextBox.TabStop = false;
            this.singlePointInfoTextBox.Text = "Single point calibration gas must be flowing at a rate of 100 cc/min for at leas" +
                "t 5 minutes before beginning calibration.\r\n\r\nEnter gas concentration in ppm bel" +
                "ow and press Start to start calibration.";
            // 
            // trackingDataGroupBox
            // 
            this.trackingDataGroupBox.Controls.Add(this.reScanButton);
            this.trackingDataGroupBox.Controls.Add(this.compileDateTextBox);
            this.trackingDataGroupBox.Controls.Add(this.subVolTextBox);
            this.trackingDataGroupBox.Controls.Add(this.serialNumberTextBox);
            this.trackingDataGroupBox.Controls.Add(this.compileDateLabel);
            this.trackingDataGroupBox.Controls.Add(this.subVolLabel);
            this.trackingDataGroupBox.Controls.Add(this.serialNumberLabel);
            this.trackingDataGroupBox.Location = new System.Drawing.Point(5, 3);
            this.trackingDataGroupBox.Name = "trackingDataGroupBox";
            this.trackingDataGroupBox.Size = new System.Drawing.Size(268, 413);
            this.trackingDataGroupBox.TabIndex = 0;
            this.trackingDataGroupBox.TabStop = false;
            this.trackingDataGroupBox.Text = "Tracking Data";
            // 
            // reScanButton
            // 
            this.reScanButton.Enabled = false;
            this.reScanButton.Location = new System.Drawing.Point(97, 384);
            this.reScanButton.Name = "reScanButton";
            this.reScanButton.Size = new System.Drawing.Size(75, 23);
            this.reScanButton.TabIndex = 2;
            this.reScanButton.Text = "Rescan";
            this.reScanButton.UseVisualStyleBackColor = true;
            this.reScanButton.Click += new System.EventHandler(this.OnClick_RescanButton);
            // 
            // compileDateTextBox
            // 
            this.compileDateTextBox.CausesValidation = false;
            this.compileDateTextBox.Location = new System.Drawing.Point(105, 71);
            this.compileDateTextBox.Name = "compileDateTextBox";
            this.compileDateTextBox.ReadOnly = true;
            this.compileDateTextBox.Size = new System.Drawing.Size(157, 20);
            this.compileDateTextBox.TabIndex = 1;
            this.compileDateTextBox.TabStop = false;
            // 
            // subVolTextBox
            // 
            this.subVolTextBox.CausesValidation = false;
            this.subVolTextBox.Location = new System.Drawing.Point(105, 45);
            this.subVolTextBox.Name = "subVolTextBox";
            this.subVolTextBox.ReadOnly = true;
            this.subVolTextBox.Size = new System.Drawing.Size(157, 20);
            this.subVolTextBox.TabIndex = 1;
            this.subVolTextBox.TabStop = false;
            // 
            // serialNumberTextBox
            // 
            this.serialNumberTextBox.CausesValidation = false;
            this.serialNumberTextBox.Location = new System.Drawing.Point(105, 19);
            this.serialNumberTextBox.Name = "serialNumberTextBox";
            this.serialNumberTextBox.ReadOnly = true;
            this.serialNumberTextBox.Size = new System.Drawing.Size(157, 20);
            this.serialNumberTextBox.TabIndex = 1;
            this.serialNumberTextBox.TabStop = false;
            // 
            // compileDateLabel
            // 
            this.compileDateLabel.AutoSize = true;
            this.compileDateLabel.Location = new System.Drawing.Point(12, 74);
            this.compileDateLabel.Name = "compileDateLabel";
            this.compileDateLabel.Size = new System.Drawing.Size(87, 13);
            this.compileDateLabel.TabIndex = 0;
            this.compileDateLabel.Text = "Compilation Date";
            // 
            // subVolLabel
            // 
            this.subVolLabel.AutoSize = true;
            this.subVolLabel.Location = new System.Drawing.Point(58, 48);
            this.subVolLabel.Name = "subVolLabel";
            this.subVolLabel.Size = new System.Drawing.Size(41, 13);
            this.subVolLabel.TabIndex = 0;
            this.subVolLabel.Text = "SubVol";
            // 
            // serialNumberLabel
            // 
            this.serialNumberLabel.AutoSize = true;
            this.serialNumberLabel.Location = new System.Drawing.Point(26, 22);
            this.serialNumberLabel.Name = "serialNumberLabel";
            this.serialNumberLabel.Size = new System.Drawing.Size(73, 13);
            this.serialNumberLabel.TabIndex = 0;
            this.serialNumberLabel.Text = "Serial Number";
            // 
            // chartTabPage
            // 
            this.chartTabPage.Controls.Add(this.chartControlPanel);
            this.chartTabPage.Controls.Add(this.mainChart);
            this.chartTabPage.Location = new System.Drawing.Point(4, 22);
            this.chartTabPage.Name = "chartTabPage";
            this.chartTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.chartTabPage.Size = new System.Drawing.Size(832, 425);
            this.chartTabPage.TabIndex = 0;
            this.chartTabPage.Text = "Charts";
            this.chartTabPage.UseVisualStyleBackColor = true;
            // 
            // chartControlPanel
            // 
            this.chartControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.chartControlPanel.Controls.Add(this.sampleRateInfoLabel);
            this.chartControlPanel.Controls.Add(this.co2DataTextBox);
            this.chartControlPanel.Controls.Add(this.sampleRateComboBox);
            this.chartControlPanel.Controls.Add(this.startChartingButton);
            this.chartControlPanel.Controls.Add(this.co2DataLabel);
            this.chartControlPanel.Location = new System.Drawing.Point(6, 6);
            this.chartControlPanel.Name = "chartControlPanel";
            this.chartControlPanel.Padding = new System.Windows.Forms.Padding(3);
            this.chartControlPanel.Size = new System.Drawing.Size(145, 413);
            this.chartControlPanel.TabIndex = 8;
            // 
            // startChartingButton
            // 
            this.startChartingButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.startChartingButton.Location = new System.Drawing.Point(6, 384);
            this.startChartingButton.Name = "startChartingButton";
            this.startChartingButton.Size = new System.Drawing.Size(133, 23);
            this.startChartingButton.TabIndex = 7;
            this.startChartingButton.Text = "Start";
            this.startChartingButton.UseVisualStyleBackColor = true;
            this.startChartingButton.Click += new System.EventHandler(this.OnClick_Charting);
            // 
            // co2DataTextBox
            // 
            this.co2DataTextBox.Location = new System.Drawing.Point(89, 6);
            this.co2DataTextBox.Name = "co2DataTextBox";
            this.co2DataTextBox.ReadOnly = true;
            this.co2DataTextBox.Size = new System.Drawing.Size(50, 20);
            this.co2DataTextBox.TabIndex = 1;
            this.co2DataTextBox.TabStop = false;
            // 
            // co2DataLabel
            // 
            this.co2DataLabel.AutoSize = true;
            this.co2DataLabel.Location = new System.Drawing.Point(26, 9);
            this.co2DataLabel.Name = "co2DataLabel";
            this.co2DataLabel.Size = new System.Drawing.Size(57, 13);
            this.co2DataLabel.TabIndex = 0;
            this.co2DataLabel.Text = "CO2 (ppm)";
            // 
            // sampleRateInfoLabel
            // 
            this.sampleRateInfoLabel.AutoEllipsis = true;
            this.sampleRateInfoLabel.AutoSize = true;
            this.sampleRateInfoLabel.Location = new System.Drawing.Point(6, 35);
            this.sampleRateInfoLabel.Name = "sampleRateInfoLabel";
            this.sampleRateInfoLabel.Size = new System.Drawing.Size(77, 13);
            this.sampleRateInfoLabel.TabIndex = 1;
            this.sampleRateInfoLabel.Text = "Sample rate (s)";
            // 
            // sampleRateComboBox
            // 
            this.sampleRateComboBox.FormattingEnabled = true;
            this.sampleRateComboBox.Location = new System.Drawing.Point(89, 32);
            this.sampleRateComboBox.Name = "sampleRateComboBox";
            this.sampleRateComboBox.Size = new System.Drawing.Size(50, 21);
            this.sampleRateComboBox.TabIndex = 6;
            this.sampleRateComboBox.SelectedIndexChanged += new System.EventHandler(this.sampleRateComboBox_SelectedIndexChanged);
            // 
            // mainChart
            // 
            this.mainChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mainChart.BackColor = System.Drawing.Color.Transparent;
            this.mainChart.BorderlineColor = System.Drawing.Color.Black;
            this.mainChart.BorderlineWidth = 2;
            chartArea1.AxisX.Title = "Time";
            chartArea1.AxisY.Title = "CO2 (ppm)";
            chartArea1.Name = "co2";
            this.mainChart.ChartAreas.Add(chartArea1);
            this.mainChart.ContextMenuStrip = this.chartContextMenu;
            this.mainChart.Location = new System.Drawing.Point(205, 6);
            this.mainChart.Name = "mainChart";
            this.mainChart.Padding = new System.Windows.Forms.Padding(3);
            series1.ChartArea = "co2";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.IsVisibleInLegend = false;
            series1.Name = "co2";
            series1.Points.Add(dataPoint1);
            this.mainChart.Series.Add(series1);
            this.mainChart.Size = new System.Drawing.Size(619, 413);
            this.mainChart.TabIndex = 0;
            this.mainChart.TabStop = false;
            this.mainChart.Text = "chart1";
            // 
            // chartContextMenu
            // 
            this.chartContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scaleMenuItem});
            this.chartContextMenu.Name = "chartContextMenu";
            this.chartContextMenu.Size = new System.Drawing.Size(150, 26);
            // 
            // scaleMenuItem
            // 
            this.scaleMenuItem.Name = "scaleMenuItem";
            this.scaleMenuItem.Size = new System.Drawing.Size(149, 22);
            this.scaleMenuItem.Text = "Chart Scaling...";
            this.scaleMenuItem.Click += new System.EventHandler(this.OnClick_chartPropertiesMenuItem);
            // 
            // terminalTabPage
            // 
            this.terminalTabPage.Controls.Add(this.terminalSplitContainer);
            this.terminalTabPage.Location = new System.Drawing.Point(4, 22);
            this.terminalTabPage.Name = "terminalTabPage";
            this.terminalTabPage.Size = new System.Drawing.Size(832, 425);
            this.terminalTabPage.TabIndex = 2;
            this.terminalTabPage.Text = "Terminal";
            this.terminalTabPage.UseVisualStyleBackColor = true;
            // 
            // terminalSplitContainer
            // 
            this.terminalSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.terminalSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.terminalSplitContainer.Name = "terminalSplitContainer";
            this.terminalSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // terminalSplitContainer.Panel1
            // 
            this.terminalSplitContainer.Panel1.Controls.Add(this.sendGroupBox);
            // 
            // terminalSplitContainer.Panel2
            // 
            this.terminalSplitContainer.Panel2.Controls.Add(this.receiveGroupBox);
            this.terminalSplitContainer.Size = new System.Drawing.Size(832, 425);
            this.terminalSplitContainer.SplitterDistance = 211;
            this.terminalSplitContainer.TabIndex = 0;
            // 
            // sendGroupBox
            // 
            this.sendGroupBox.Controls.Add(this.sendTextBox);
            this.sendGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sendGroupBox.Location = new System.Drawing.Point(0, 0);
            this.sendGroupBox.Name = "sendGroupBox";
            this.sendGroupBox.Size = new System.Drawing.Size(832, 211);
            this.sendGroupBox.TabIndex = 0;
            this.sendGroupBox.TabStop = false;
            this.sendGroupBox.Text = "Send";
            // 
            // sendTextBox
            // 
            this.sendTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sendTextBox.Location = new System.Drawing.Point(3, 16);
            this.sendTextBox.Name = "sendTextBox";
            this.sendTextBox.Size = new System.Drawing.Size(826, 192);
            this.sendTextBox.TabIndex = 0;
            this.sendTextBox.Text = "";
            // 
            // receiveGroupBox
            // 
            this.receiveGroupBox.Controls.Add(this.receiveTextBox);
            this.receiveGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.receiveGroupBox.Location = new System.Drawing.Point(0, 0);
            this.receiveGroupBox.Name = "receiveGroupBox";
            this.receiveGroupBox.Size = new System.Drawing.Size(832, 210);
            this.receiveGroupBox.TabIndex = 0;
            this.receiveGroupBox.TabStop = false;
            this.receiveGroupBox.Text = "Receive";
            // 
            // receiveTextBox
            // 
            this.receiveTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.receiveTextBox.Location = new System.Drawing.Point(3, 16);
            this.receiveTextBox.Name = "receiveTextBox";
            this.receiveTextBox.ReadOnly = true;
            this.receiveTextBox.Size = new System.Drawing.Size(826, 191);
            this.receiveTextBox.TabIndex = 0;
            this.receiveTextBox.TabStop = false;
            this.receiveTextBox.Text = "";
            // 
            // firmwareLabel
            // 
            this.firmwareLabel.AutoSize = true;
            this.firmwareLabel.Location = new System.Drawing.Point(50, 152);
            this.firmwareLabel.Name = "firmwareLabel";
            this.firmwareLabel.Size = new System.Drawing.Size(49, 13);
            this.firmwareLabel.TabIndex = 0;
            this.firmwareLabel.Text = "Firmware";
            // 
            // mfgDateLabel
            // 
            this.mfgDateLabel.AutoSize = true;
            this.mfgDateLabel.Location = new System.Drawing.Point(6, 126);
            this.mfgDateLabel.Name = "mfgDateLabel";
            this.mfgDateLabel.Size = new System.Drawing.Size(93, 13);
            this.mfgDateLabel.TabIndex = 0;
            this.mfgDateLabel.Text = "Manufacture Date";
            // 
            // modelLabel
            // 
            this.modelLabel.AutoSize = true;
            this.modelLabel.Location = new System.Drawing.Point(63, 100);
            this.modelLabel.Name = "modelLabel";
            this.modelLabel.Size = new System.Drawing.Size(36, 13);
            this.modelLabel.TabIndex = 0;
            this.modelLabel.Text = "Model";
            // 
            // statusClearTimer
            // 
            this.statusClearTimer.Enabled = true;
            this.statusClearTimer.Interval = 15000;
            this.statusClearTimer.Tick += new System.EventHandler(this.OnTick_statusClearTimer);
            // 
            // getDataTimer
            // 
            this.getDataTimer.Tick += new System.EventHandler(this.OnTick_getDataTimer);
            
            // 
            // openFileDialog
            // 
            this.openFileDialog.CheckFileExists = false;
            this.openFileDialog.DefaultExt = "CSV";
            this.openFileDialog.Filter = "CSV files|*.csv|Text files|*.txt|All files|*.*";
            this.openFileDialog.Title = "Open Log File";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(840, 522);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.mainToolBar);
            this.Controls.Add(this.mainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(848, 556);
            this.Name = "MainForm";
            this.Text = "QuataVan";
            this.Load += new System.EventHandler(this.OnLoad_mainForm);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed_mainForm);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing_mainForm);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.mainToolBar.ResumeLayout(false);
            this.mainToolBar.PerformLayout();
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            this.mainTabControl.ResumeLayout(false);
            this.settingsTabPage.ResumeLayout(false);
            this.settingsPanel.ResumeLayout(false);
            this.spanCalGroupBox.ResumeLayout(false);
            this.spanCalGroupBox.PerformLayout();
            this.singlePointCalGroupBox.ResumeLayout(false);
            this.singlePointCalGroupBox.PerformLayout();
            this.trackingDataGroupBox.ResumeLayout(false);
            this.trackingDataGroupBox.PerformLayout();
            this.chartTabPage.ResumeLayout(false);
            this.chartControlPanel.ResumeLayout(false);
            this.chartControlPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainChart)).EndInit();
            this.chartContextMenu.ResumeLayout(false);
            this.terminalTabPage.ResumeLayout(false);
            this.terminalSplitContainer.Panel1.ResumeLayout(false);
            this.terminalSplitContainer.Panel2.ResumeLayout(false);
            this.terminalSplitContainer.ResumeLayout(false);
            this.sendGroupBox.ResumeLayout(false);
            this.receiveGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem fileLogMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileMenuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem filePrintMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filePrintPreviewMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileMenuSeparator2;
        private System.Windows.Forms.ToolStripMenuItem fileExitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsMenu;
        private System.Windows.Forms.ToolStripMenuItem toolsSerialPortMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenu;
        private System.Windows.Forms.ToolStripMenuItem helpAboutMenuItem;
        private System.Windows.Forms.ToolStrip mainToolBar;
        private System.Windows.Forms.StatusStrip mainStatusStrip;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage chartTabPage;
        private System.Windows.Forms.TabPage settingsTabPage;
        private System.Windows.Forms.ToolStripStatusLabel programStatus;
        private System.Windows.Forms.ToolStripStatusLabel serialPortStatus;
        private System.Windows.Forms.ToolStripProgressBar mainProgressBar;
        private System.Windows.Forms.TabPage terminalTabPage;
        private System.Windows.Forms.ToolStripButton toolBarSearchButton;
        private System.Windows.Forms.ToolStripButton toolBarLogButton;
        private System.Windows.Forms.DataVisualization.Charting.Chart mainChart;
        private System.Windows.Forms.Panel settingsPanel;
        private System.Windows.Forms.GroupBox trackingDataGroupBox;
        private System.Windows.Forms.Label compileDateLabel;
        private System.Windows.Forms.Label subVolLabel;
        private System.Windows.Forms.Label firmwareLabel;
        private System.Windows.Forms.Label mfgDateLabel;
        private System.Windows.Forms.Label modelLabel;
        private System.Windows.Forms.Label serialNumberLabel;
        private System.Windows.Forms.TextBox compileDateTextBox;
        private System.Windows.Forms.TextBox subVolTextBox;
        private System.Windows.Forms.TextBox serialNumberTextBox;
        private System.Windows.Forms.GroupBox singlePointCalGroupBox;
        private System.Windows.Forms.TextBox singlePointInfoTextBox;
        private System.Windows.Forms.Button sngPtCalStartButton;
        private System.Windows.Forms.TextBox sngPtPpmTextBox;
        private System.Windows.Forms.GroupBox spanCalGroupBox;
        private System.Windows.Forms.TextBox spanCalInfoTextBox;
        private System.Windows.Forms.Button spanCalStartButton;
        private System.Windows.Forms.TextBox spanGasTextBox;
        private System.Windows.Forms.SplitContainer terminalSplitContainer;
        private System.Windows.Forms.GroupBox sendGroupBox;
        private System.Windows.Forms.RichTextBox sendTextBox;
        private System.Windows.Forms.GroupBox receiveGroupBox;
        private System.Windows.Forms.RichTextBox receiveTextBox;
        private System.Windows.Forms.TextBox co2DataTextBox;
        private System.Windows.Forms.Label co2DataLabel;
        private System.Windows.Forms.Label spanCalPpmLabel;
        private System.Windows.Forms.Label sngPtCalPpmLabel;
        private System.Windows.Forms.ToolStripMenuItem toolsSerialPortConfigureMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsSerialPortOpenMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsSerialPortCloseMenuItem;
        private System.Windows.Forms.Timer statusClearTimer;
        private System.Windows.Forms.ToolStripButton toolBarChartButton;
        private System.Windows.Forms.Button reScanButton;
        private System.Windows.Forms.Timer getDataTimer;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolStripMenuItem fileSearchMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileChartMenuItem;
        private System.Windows.Forms.ComboBox sampleRateComboBox;
        private System.Windows.Forms.Label sampleRateInfoLabel;
        private System.Windows.Forms.Button startChartingButton;
        private System.Windows.Forms.Panel chartControlPanel;
        private System.Windows.Forms.ContextMenuStrip chartContextMenu;
        private System.Windows.Forms.ToolStripMenuItem scaleMenuItem;

        private System.Windows.Forms.ToolStripMenuItem filepageSetupMenuItem;
    }
}
