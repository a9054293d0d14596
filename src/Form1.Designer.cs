namespace LDMModbus
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.groupBox_comsel = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.lbUartState = new System.Windows.Forms.Label();
            this.cbxCheck = new System.Windows.Forms.ComboBox();
            this.btnCheckComm = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOpenComm = new System.Windows.Forms.Button();
            this.cbxComPort = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxBaud = new System.Windows.Forms.ComboBox();
            this.timerModbus = new System.Windows.Forms.Timer(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.tbxAddr = new System.Windows.Forms.TextBox();
            this.lbLDMstate = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tbxSendStr = new System.Windows.Forms.TextBox();
            this.tbxRecStr = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.tabPage_Ascii = new System.Windows.Forms.TabPage();
            this.btnReadS1taf = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbxAsciiCmd = new System.Windows.Forms.TextBox();
            this.btnRestart = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnWriteRange = new System.Windows.Forms.Button();
            this.btnSavecfg = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.tbxRange = new System.Windows.Forms.TextBox();
            this.btnReadRange = new System.Windows.Forms.Button();
            this.tabPage_distmeasure = new System.Windows.Forms.TabPage();
            this.cbxCheetDisp = new System.Windows.Forms.CheckBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.rbClassII = new System.Windows.Forms.RadioButton();
            this.rbClassI = new System.Windows.Forms.RadioButton();
            this.cbxTempAndSignal = new System.Windows.Forms.CheckBox();
            this.lbCurTemp = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.btnClearSheet = new System.Windows.Forms.Button();
            this.btnOpenLD = new System.Windows.Forms.Button();
            this.lbSignal = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.rbFirqVirable = new System.Windows.Forms.RadioButton();
            this.rbFirq30Hz = new System.Windows.Forms.RadioButton();
            this.rbFirq20Hz = new System.Windows.Forms.RadioButton();
            this.rbFirq10Hz = new System.Windows.Forms.RadioButton();
            this.rbFirq5Hz = new System.Windows.Forms.RadioButton();
            this.rbFirqs = new System.Windows.Forms.RadioButton();
            this.lbDACout = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lbDiststr = new System.Windows.Forms.Label();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.btnLDMErrState = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnMeasureStop = new System.Windows.Forms.Button();
            this.tbxTimespace = new System.Windows.Forms.TextBox();
            this.cbxAutoRead = new System.Windows.Forms.CheckBox();
            this.btnLDMRunSatte = new System.Windows.Forms.Button();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.btnSingleMeasure = new System.Windows.Forms.Button();
            this.lable10 = new System.Windows.Forms.Label();
            this.lbFilepath = new System.Windows.Forms.Label();
            this.cbxAutosave = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_para = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.lb_downInfo = new System.Windows.Forms.Label();
            this.groupBox_infunc = new System.Windows.Forms.GroupBox();
            this.cbxIN0Func = new System.Windows.Forms.ComboBox();
            this.btnSetIN0Func = new System.Windows.Forms.Button();
            this.groupBox_CANPara = new System.Windows.Forms.GroupBox();
            this.label31 = new System.Windows.Forms.Label();
            this.btnCANSet = new System.Windows.Forms.Button();
            this.btnCANRead = new System.Windows.Forms.Button();
            this.label_CANBaud = new System.Windows.Forms.Label();
            this.rbCANExtend = new System.Windows.Forms.RadioButton();
            this.label_CANRID = new System.Windows.Forms.Label();
            this.rbCANStand = new System.Windows.Forms.RadioButton();
            this.label_CANSID = new System.Windows.Forms.Label();
            this.tbxCANTranID = new System.Windows.Forms.TextBox();
            this.tbxCANBaud = new System.Windows.Forms.TextBox();
            this.tbxCANReceID = new System.Windows.Forms.TextBox();
            this.groupBox_out = new System.Windows.Forms.GroupBox();
            this.lbout2 = new System.Windows.Forms.Label();
            this.tbxOut2Off = new System.Windows.Forms.TextBox();
            this.tbxOut2On = new System.Windows.Forms.TextBox();
            this.lbout1 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.tbxOut1Off = new System.Windows.Forms.TextBox();
            this.btnReadOut1 = new System.Windows.Forms.Button();
            this.btnSetOut1 = new System.Windows.Forms.Button();
            this.tbxOut1On = new System.Windows.Forms.TextBox();
            this.groupBox_dacout = new System.Windows.Forms.GroupBox();
            this.lbAoutMax = new System.Windows.Forms.Label();
            this.lbAoutMode = new System.Windows.Forms.Label();
            this.lbAoutMin = new System.Windows.Forms.Label();
            this.btnDACModeRead = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.DACMaxScal = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.DACMinScal = new System.Windows.Forms.TextBox();
            this.btnDACModeSet = new System.Windows.Forms.Button();
            this.cbxDACmode = new System.Windows.Forms.ComboBox();
            this.groupBox_Baudara = new System.Windows.Forms.GroupBox();
            this.cbxCheckSet = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.btnSetBaud = new System.Windows.Forms.Button();
            this.cbxDviceBaud = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox_firq = new System.Windows.Forms.GroupBox();
            this.btnSetTDelay = new System.Windows.Forms.Button();
            this.cbxFirq = new System.Windows.Forms.ComboBox();
            this.groupBox_ldminfo = new System.Windows.Forms.GroupBox();
            this.tbxVersion = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.tbxSN = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.tbxOffset = new System.Windows.Forms.TextBox();
            this.btnSetDate = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.label_offset = new System.Windows.Forms.Label();
            this.tbxMaxScal = new System.Windows.Forms.TextBox();
            this.tbxTemp = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.btnReadTemp = new System.Windows.Forms.Button();
            this.tbxMinScal = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.groupBox_slaveID = new System.Windows.Forms.GroupBox();
            this.btnChangeAddr = new System.Windows.Forms.Button();
            this.label_newID = new System.Windows.Forms.Label();
            this.tbxNewAddr = new System.Windows.Forms.TextBox();
            this.tabPage_update = new System.Windows.Forms.TabPage();
            this.btnReset = new System.Windows.Forms.Button();
            this.lbUpdataState = new System.Windows.Forms.Label();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.tbxFilePath = new System.Windows.Forms.TextBox();
            this.tabPage_deepth = new System.Windows.Forms.TabPage();
            this.labelDeepth = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tbxZerodist = new System.Windows.Forms.TextBox();
            this.btnSaveFile = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.DACErrVal = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnSetFilter = new System.Windows.Forms.Button();
            this.tbxFilterLen = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.groupBox_comsel.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabPage_Ascii.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage_distmeasure.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage_para.SuspendLayout();
            this.groupBox_infunc.SuspendLayout();
            this.groupBox_CANPara.SuspendLayout();
            this.groupBox_out.SuspendLayout();
            this.groupBox_dacout.SuspendLayout();
            this.groupBox_Baudara.SuspendLayout();
            this.groupBox_firq.SuspendLayout();
            this.groupBox_ldminfo.SuspendLayout();
            this.groupBox_slaveID.SuspendLayout();
            this.tabPage_update.SuspendLayout();
            this.tabPage_deepth.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_comsel
            // 
            this.groupBox_comsel.Controls.Add(this.label20);
            this.groupBox_comsel.Controls.Add(this.lbUartState);
            this.groupBox_comsel.Controls.Add(this.cbxCheck);
            this.groupBox_comsel.Controls.Add(this.btnCheckComm);
            this.groupBox_comsel.Controls.Add(this.label1);
            this.groupBox_comsel.Controls.Add(this.btnOpenComm);
            this.groupBox_comsel.Controls.Add(this.cbxComPort);
            this.groupBox_comsel.Controls.Add(this.label2);
            this.groupBox_comsel.Controls.Add(this.cbxBaud);
            resources.ApplyResources(this.groupBox_comsel, "groupBox_comsel");
            this.groupBox_comsel.Name = "groupBox_comsel";
            this.groupBox_comsel.TabStop = false;
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            resources.ApplyResources(this.lbUartState, "lbUartState");
            this.lbUartState.Name = "lbUartState";
            this.cbxCheck.FormattingEnabled = true;
            this.cbxCheck.Items.AddRange(new object[] {
            resources.GetString("cbxCheck.Items"),
            resources.GetString("cbxCheck.Items1"),
            resources.GetString("cbxCheck.Items2")});
            resources.ApplyResources(this.cbxCheck, "cbxCheck");
            this.cbxCheck.Name = "cbxCheck";
            resources.ApplyResources(this.btnCheckComm, "btnCheckComm");
            this.btnCheckComm.Name = "btnCheckComm";
            this.btnCheckComm.UseVisualStyleBackColor = true;
            this.btnCheckComm.Click += new System.EventHandler(this.btnCheckComm_Click);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.btnOpenComm, "btnOpenComm");
            this.btnOpenComm.Name = "btnOpenComm";
            this.btnOpenComm.UseVisualStyleBackColor = true;
            this.btnOpenComm.Click += new System.EventHandler(this.btnOpenComm_Click);
            this.cbxComPort.FormattingEnabled = true;
            resources.ApplyResources(this.cbxComPort, "cbxComPort");
            this.cbxComPort.Name = "cbxComPort";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.cbxBaud.FormattingEnabled = true;
            this.cbxBaud.Items.AddRange(new object[] {
            resources.GetString("cbxBaud.Items"),
            resources.GetString("cbxBaud.Items1"),
            resources.GetString("cbxBaud.Items2"),
            resources.GetString("cbxBaud.Items3"),
            resources.GetString("cbxBaud.Items4"),
            resources.GetString("cbxBaud.Items5"),
            resources.GetString("cbxBaud.Items6"),
            resources.GetString("cbxBaud.Items7"),
            resources.GetString("cbxBaud.Items8")});
            resources.ApplyResources(this.cbxBaud, "cbxBaud");
            this.cbxBaud.Name = "cbxBaud";
            // 
            // timerModbus
            // 
            this.timerModbus.Tick += new System.EventHandler(this.timerModbus_Tick);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbxAddr
            // 
            resources.ApplyResources(this.tbxAddr, "tbxAddr");
            this.tbxAddr.Name = "tbxAddr";
            this.tbxAddr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxAddr_KeyPress);
            // 
            // lbLDMstate
            // 
            resources.ApplyResources(this.lbLDMstate, "lbLDMstate");
            this.lbLDMstate.ForeColor = System.Drawing.Color.Coral;
            this.lbLDMstate.Name = "lbLDMstate";
            this.lbLDMstate.Click += new System.EventHandler(this.lbLDMstate_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // tbxSendStr
            // 
            resources.ApplyResources(this.tbxSendStr, "tbxSendStr");
            this.tbxSendStr.Name = "tbxSendStr";
            // 
            // tbxRecStr
            // 
            resources.ApplyResources(this.tbxRecStr, "tbxRecStr");
            this.tbxRecStr.Name = "tbxRecStr";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.tbxRecStr);
            this.groupBox5.Controls.Add(this.tbxSendStr);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tabPage_Ascii
            // 
            this.tabPage_Ascii.Controls.Add(this.btnReadS1taf);
            this.tabPage_Ascii.Controls.Add(this.groupBox2);
            this.tabPage_Ascii.Controls.Add(this.btnRestart);
            this.tabPage_Ascii.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabPage_Ascii, "tabPage_Ascii");
            this.tabPage_Ascii.Name = "tabPage_Ascii";
            this.tabPage_Ascii.UseVisualStyleBackColor = true;
            // 
            // btnReadS1taf
            // 
            resources.ApplyResources(this.btnReadS1taf, "btnReadS1taf");
            this.btnReadS1taf.Name = "btnReadS1taf";
            this.btnReadS1taf.UseVisualStyleBackColor = true;
            this.btnReadS1taf.Click += new System.EventHandler(this.btnReadS1taf_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.tbxAsciiCmd);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // tbxAsciiCmd
            // 
            resources.ApplyResources(this.tbxAsciiCmd, "tbxAsciiCmd");
            this.tbxAsciiCmd.Name = "tbxAsciiCmd";
            this.tbxAsciiCmd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxAsciiCmd_KeyDown);
            this.tbxAsciiCmd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxAsciiCmd_KeyPress);
            // 
            // btnRestart
            // 
            resources.ApplyResources(this.btnRestart, "btnRestart");
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.UseVisualStyleBackColor = true;
            this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnWriteRange);
            this.groupBox1.Controls.Add(this.btnSavecfg);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.tbxRange);
            this.groupBox1.Controls.Add(this.btnReadRange);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnWriteRange
            // 
            resources.ApplyResources(this.btnWriteRange, "btnWriteRange");
            this.btnWriteRange.Name = "btnWriteRange";
            this.btnWriteRange.UseVisualStyleBackColor = true;
            this.btnWriteRange.Click += new System.EventHandler(this.btnWriteRange_Click);
            // 
            // btnSavecfg
            // 
            resources.ApplyResources(this.btnSavecfg, "btnSavecfg");
            this.btnSavecfg.Name = "btnSavecfg";
            this.btnSavecfg.UseVisualStyleBackColor = true;
            this.btnSavecfg.Click += new System.EventHandler(this.btnSavecfg_Click);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // tbxRange
            // 
            resources.ApplyResources(this.tbxRange, "tbxRange");
            this.tbxRange.Name = "tbxRange";
            this.tbxRange.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxRange_KeyDown);
            this.tbxRange.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxRange_KeyPress);
            // 
            // btnReadRange
            // 
            resources.ApplyResources(this.btnReadRange, "btnReadRange");
            this.btnReadRange.Name = "btnReadRange";
            this.btnReadRange.UseVisualStyleBackColor = true;
            this.btnReadRange.Click += new System.EventHandler(this.btnReadRange_Click);
            // 
            // tabPage_distmeasure
            // 
            this.tabPage_distmeasure.Controls.Add(this.cbxCheetDisp);
            this.tabPage_distmeasure.Controls.Add(this.groupBox16);
            this.tabPage_distmeasure.Controls.Add(this.cbxTempAndSignal);
            this.tabPage_distmeasure.Controls.Add(this.lbCurTemp);
            this.tabPage_distmeasure.Controls.Add(this.label41);
            this.tabPage_distmeasure.Controls.Add(this.btnClearSheet);
            this.tabPage_distmeasure.Controls.Add(this.btnOpenLD);
            this.tabPage_distmeasure.Controls.Add(this.lbSignal);
            this.tabPage_distmeasure.Controls.Add(this.label36);
            this.tabPage_distmeasure.Controls.Add(this.groupBox14);
            this.tabPage_distmeasure.Controls.Add(this.lbDACout);
            this.tabPage_distmeasure.Controls.Add(this.label33);
            this.tabPage_distmeasure.Controls.Add(this.lbDiststr);
            this.tabPage_distmeasure.Controls.Add(this.chart1);
            this.tabPage_distmeasure.Controls.Add(this.btnLDMErrState);
            this.tabPage_distmeasure.Controls.Add(this.lbLDMstate);
            this.tabPage_distmeasure.Controls.Add(this.label7);
            this.tabPage_distmeasure.Controls.Add(this.label8);
            this.tabPage_distmeasure.Controls.Add(this.label6);
            this.tabPage_distmeasure.Controls.Add(this.btnMeasureStop);
            this.tabPage_distmeasure.Controls.Add(this.tbxTimespace);
            this.tabPage_distmeasure.Controls.Add(this.cbxAutoRead);
            this.tabPage_distmeasure.Controls.Add(this.btnLDMRunSatte);
            this.tabPage_distmeasure.Controls.Add(this.btnMeasure);
            this.tabPage_distmeasure.Controls.Add(this.btnSingleMeasure);
            this.tabPage_distmeasure.Controls.Add(this.lable10);
            resources.ApplyResources(this.tabPage_distmeasure, "tabPage_distmeasure");
            this.tabPage_distmeasure.Name = "tabPage_distmeasure";
            this.tabPage_distmeasure.UseVisualStyleBackColor = true;
            // 
            // cbxCheetDisp
            // 
            resources.ApplyResources(this.cbxCheetDisp, "cbxCheetDisp");
            this.cbxCheetDisp.Name = "cbxCheetDisp";
            this.cbxCheetDisp.UseMnemonic = false;
            this.cbxCheetDisp.UseVisualStyleBackColor = true;
            this.cbxCheetDisp.CheckedChanged += new System.EventHandler(this.cbxCheetDisp_CheckedChanged);
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.rbClassII);
            this.groupBox16.Controls.Add(this.rbClassI);
            resources.ApplyResources(this.groupBox16, "groupBox16");
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.TabStop = false;
            // 
            // rbClassII
            // 
            resources.ApplyResources(this.rbClassII, "rbClassII");
            this.rbClassII.Name = "rbClassII";
            this.rbClassII.TabStop = true;
            this.rbClassII.UseVisualStyleBackColor = true;
            this.rbClassII.CheckedChanged += new System.EventHandler(this.rbClassII_CheckedChanged);
            // 
            // rbClassI
            // 
            resources.ApplyResources(this.rbClassI, "rbClassI");
            this.rbClassI.Name = "rbClassI";
            this.rbClassI.TabStop = true;
            this.rbClassI.UseVisualStyleBackColor = true;
            this.rbClassI.CheckedChanged += new System.EventHandler(this.rbClassI_CheckedChanged);
            // 
            // cbxTempAndSignal
            // 
            resources.ApplyResources(this.cbxTempAndSignal, "cbxTempAndSignal");
            this.cbxTempAndSignal.Name = "cbxTempAndSignal";
            this.cbxTempAndSignal.UseMnemonic = false;
            this.cbxTempAndSignal.UseVisualStyleBackColor = true;
            // 
            // lbCurTemp
            // 
            resources.ApplyResources(this.lbCurTemp, "lbCurTemp");
            this.lbCurTemp.Name = "lbCurTemp";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // btnClearSheet
            // 
            resources.ApplyResources(this.btnClearSheet, "btnClearSheet");
            this.btnClearSheet.Name = "btnClearSheet";
            this.btnClearSheet.UseVisualStyleBackColor = true;
            this.btnClearSheet.Click += new System.EventHandler(this.btnClearSheet_Click);
            // 
            // btnOpenLD
            // 
            resources.ApplyResources(this.btnOpenLD, "btnOpenLD");
            this.btnOpenLD.Name = "btnOpenLD";
            this.btnOpenLD.UseVisualStyleBackColor = true;
            this.btnOpenLD.Click += new System.EventHandler(this.btnOpenLD_Click);
            // 
            // lbSignal
            // 
            resources.ApplyResources(this.lbSignal, "lbSignal");
            this.lbSignal.Name = "lbSignal";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.rbFirqVirable);
            this.groupBox14.Controls.Add(this.rbFirq30Hz);
            this.groupBox14.Controls.Add(this.rbFirq20Hz);
            this.groupBox14.Controls.Add(this.rbFirq10Hz);
            this.groupBox14.Controls.Add(this.rbFirq5Hz);
            this.groupBox14.Controls.Add(this.rbFirqs);
            resources.ApplyResources(this.groupBox14, "groupBox14");
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.TabStop = false;
            // 
            // rbFirqVirable
            // 
            resources.ApplyResources(this.rbFirqVirable, "rbFirqVirable");
            this.rbFirqVirable.Name = "rbFirqVirable";
            this.rbFirqVirable.TabStop = true;
            this.rbFirqVirable.UseVisualStyleBackColor = true;
            this.rbFirqVirable.CheckedChanged += new System.EventHandler(this.rbFirqVirable_CheckedChanged);
            // 
            // rbFirq30Hz
            // 
            resources.ApplyResources(this.rbFirq30Hz, "rbFirq30Hz");
            this.rbFirq30Hz.Name = "rbFirq30Hz";
            this.rbFirq30Hz.TabStop = true;
            this.rbFirq30Hz.UseVisualStyleBackColor = true;
            this.rbFirq30Hz.CheckedChanged += new System.EventHandler(this.rbFirq30Hz_CheckedChanged);
            // 
            // rbFirq20Hz
            // 
            resources.ApplyResources(this.rbFirq20Hz, "rbFirq20Hz");
            this.rbFirq20Hz.Name = "rbFirq20Hz";
            this.rbFirq20Hz.TabStop = true;
            this.rbFirq20Hz.UseVisualStyleBackColor = true;
            this.rbFirq20Hz.CheckedChanged += new System.EventHandler(this.rbFirq20Hz_CheckedChanged);
            // 
            // rbFirq10Hz
            // 
            resources.ApplyResources(this.rbFirq10Hz, "rbFirq10Hz");
            this.rbFirq10Hz.Name = "rbFirq10Hz";
            this.rbFirq10Hz.TabStop = true;
            this.rbFirq10Hz.UseVisualStyleBackColor = true;
            this.rbFirq10Hz.CheckedChanged += new System.EventHandler(this.rbFirq10Hz_CheckedChanged);
            // 
            // rbFirq5Hz
            // 
            resources.ApplyResources(this.rbFirq5Hz, "rbFirq5Hz");
            this.rbFirq5Hz.Name = "rbFirq5Hz";
            this.rbFirq5Hz.TabStop = true;
            this.rbFirq5Hz.UseVisualStyleBackColor = true;
            this.rbFirq5Hz.CheckedChanged += new System.EventHandler(this.rbFirq5Hz_CheckedChanged);
            // 
            // rbFirqs
            // 
            resources.ApplyResources(this.rbFirqs, "rbFirqs");
            this.rbFirqs.Name = "rbFirqs";
            this.rbFirqs.TabStop = true;
            this.rbFirqs.UseVisualStyleBackColor = true;
            this.rbFirqs.CheckedChanged += new System.EventHandler(this.rbFirqs_CheckedChanged);
            // 
            // lbDACout
            // 
            resources.ApplyResources(this.lbDACout, "lbDACout");
            this.lbDACout.Name = "lbDACout";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // lbDiststr
            // 
            resources.ApplyResources(this.lbDiststr, "lbDiststr");
            this.lbDiststr.Name = "lbDiststr";
            this.lbDiststr.Click += new System.EventHandler(this.lbDiststr_Click);
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            resources.ApplyResources(this.chart1, "chart1");
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.LabelAngle = 45;
            series1.Legend = "Legend1";
            series1.Name = " 距离";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            this.chart1.Series.Add(series1);
            // 
            // btnLDMErrState
            // 
            resources.ApplyResources(this.btnLDMErrState, "btnLDMErrState");
            this.btnLDMErrState.Name = "btnLDMErrState";
            this.btnLDMErrState.UseVisualStyleBackColor = true;
            this.btnLDMErrState.Click += new System.EventHandler(this.btnLDMErrState_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btnMeasureStop
            // 
            resources.ApplyResources(this.btnMeasureStop, "btnMeasureStop");
            this.btnMeasureStop.Name = "btnMeasureStop";
            this.btnMeasureStop.UseVisualStyleBackColor = true;
            this.btnMeasureStop.Click += new System.EventHandler(this.btnMeasureStop_Click);
            // 
            // tbxTimespace
            // 
            resources.ApplyResources(this.tbxTimespace, "tbxTimespace");
            this.tbxTimespace.Name = "tbxTimespace";
            this.tbxTimespace.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxTimespace_KeyPress);
            // 
            // cbxAutoRead
            // 
            resources.ApplyResources(this.cbxAutoRead, "cbxAutoRead");
            this.cbxAutoRead.Name = "cbxAutoRead";
            this.cbxAutoRead.UseVisualStyleBackColor = true;
            this.cbxAutoRead.CheckedChanged += new System.EventHandler(this.cbxAutoRead_CheckedChanged);
            // 
            // btnLDMRunSatte
            // 
            resources.ApplyResources(this.btnLDMRunSatte, "btnLDMRunSatte");
            this.btnLDMRunSatte.Name = "btnLDMRunSatte";
            this.btnLDMRunSatte.UseVisualStyleBackColor = true;
            this.btnLDMRunSatte.Click += new System.EventHandler(this.btnLDMRunSatte_Click);
            // 
            // btnMeasure
            // 
            resources.ApplyResources(this.btnMeasure, "btnMeasure");
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // btnSingleMeasure
            // 
            resources.ApplyResources(this.btnSingleMeasure, "btnSingleMeasure");
            this.btnSingleMeasure.Name = "btnSingleMeasure";
            this.btnSingleMeasure.UseVisualStyleBackColor = true;
            this.btnSingleMeasure.Click += new System.EventHandler(this.btnSingleMeasure_Click);
            // 
            // lable10
            // 
            resources.ApplyResources(this.lable10, "lable10");
            this.lable10.Name = "lable10";
            this.lable10.Click += new System.EventHandler(this.lable10_Click);
            // 
            // lbFilepath
            // 
            resources.ApplyResources(this.lbFilepath, "lbFilepath");
            this.lbFilepath.Name = "lbFilepath";
            // 
            // cbxAutosave
            // 
            resources.ApplyResources(this.cbxAutosave, "cbxAutosave");
            this.cbxAutosave.Name = "cbxAutosave";
            this.cbxAutosave.UseVisualStyleBackColor = true;
            this.cbxAutosave.CheckedChanged += new System.EventHandler(this.cbxAutosave_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_distmeasure);
            this.tabControl1.Controls.Add(this.tabPage_para);
            this.tabControl1.Controls.Add(this.tabPage_Ascii);
            this.tabControl1.Controls.Add(this.tabPage_update);
            this.tabControl1.Controls.Add(this.tabPage_deepth);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage_para
            // 
            this.tabPage_para.Controls.Add(this.groupBox4);
            this.tabPage_para.Controls.Add(this.label5);
            this.tabPage_para.Controls.Add(this.lb_downInfo);
            this.tabPage_para.Controls.Add(this.btnSave);
            this.tabPage_para.Controls.Add(this.groupBox_infunc);
            this.tabPage_para.Controls.Add(this.groupBox_CANPara);
            this.tabPage_para.Controls.Add(this.groupBox_out);
            this.tabPage_para.Controls.Add(this.groupBox_dacout);
            this.tabPage_para.Controls.Add(this.groupBox_Baudara);
            this.tabPage_para.Controls.Add(this.groupBox_firq);
            this.tabPage_para.Controls.Add(this.groupBox_ldminfo);
            this.tabPage_para.Controls.Add(this.groupBox_slaveID);
            resources.ApplyResources(this.tabPage_para, "tabPage_para");
            this.tabPage_para.Name = "tabPage_para";
            this.tabPage_para.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lb_downInfo
            // 
            resources.ApplyResources(this.lb_downInfo, "lb_downInfo");
            this.lb_downInfo.ForeColor = System.Drawing.Color.Coral;
            this.lb_downInfo.Name = "lb_downInfo";
            // 
            // groupBox_infunc
            // 
            this.groupBox_infunc.Controls.Add(this.cbxIN0Func);
            this.groupBox_infunc.Controls.Add(this.btnSetIN0Func);
            resources.ApplyResources(this.groupBox_infunc, "groupBox_infunc");
            this.groupBox_infunc.Name = "groupBox_infunc";
            this.groupBox_infunc.TabStop = false;
            // 
            // cbxIN0Func
            // 
            this.cbxIN0Func.FormattingEnabled = true;
            this.cbxIN0Func.Items.AddRange(new object[] {
            resources.GetString("cbxIN0Func.Items"),
            resources.GetString("cbxIN0Func.Items1"),
            resources.GetString("cbxIN0Func.Items2")});
            resources.ApplyResources(this.cbxIN0Func, "cbxIN0Func");
            this.cbxIN0Func.Name = "cbxIN0Func";
            // 
            // btnSetIN0Func
            // 
            resources.ApplyResources(this.btnSetIN0Func, "btnSetIN0Func");
            this.btnSetIN0Func.Name = "btnSetIN0Func";
            this.btnSetIN0Func.UseVisualStyleBackColor = true;
            this.btnSetIN0Func.Click += new System.EventHandler(this.btnSetIN0Func_Click);
            // 
            // groupBox_CANPara
            // 
            this.groupBox_CANPara.Controls.Add(this.label31);
            this.groupBox_CANPara.Controls.Add(this.btnCANSet);
            this.groupBox_CANPara.Controls.Add(this.btnCANRead);
            this.groupBox_CANPara.Controls.Add(this.label_CANBaud);
            this.groupBox_CANPara.Controls.Add(this.rbCANExtend);
            this.groupBox_CANPara.Controls.Add(this.label_CANRID);
            this.groupBox_CANPara.Controls.Add(this.rbCANStand);
            this.groupBox_CANPara.Controls.Add(this.label_CANSID);
            this.groupBox_CANPara.Controls.Add(this.tbxCANTranID);
            this.groupBox_CANPara.Controls.Add(this.tbxCANBaud);
            this.groupBox_CANPara.Controls.Add(this.tbxCANReceID);
            resources.ApplyResources(this.groupBox_CANPara, "groupBox_CANPara");
            this.groupBox_CANPara.Name = "groupBox_CANPara";
            this.groupBox_CANPara.TabStop = false;
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // btnCANSet
            // 
            resources.ApplyResources(this.btnCANSet, "btnCANSet");
            this.btnCANSet.Name = "btnCANSet";
            this.btnCANSet.UseVisualStyleBackColor = true;
            this.btnCANSet.Click += new System.EventHandler(this.btnCANSet_Click);
            // 
            // btnCANRead
            // 
            resources.ApplyResources(this.btnCANRead, "btnCANRead");
            this.btnCANRead.Name = "btnCANRead";
            this.btnCANRead.UseVisualStyleBackColor = true;
            this.btnCANRead.Click += new System.EventHandler(this.btnCANRead_Click);
            // 
            // label_CANBaud
            // 
            resources.ApplyResources(this.label_CANBaud, "label_CANBaud");
            this.label_CANBaud.Name = "label_CANBaud";
            // 
            // rbCANExtend
            // 
            resources.ApplyResources(this.rbCANExtend, "rbCANExtend");
            this.rbCANExtend.Name = "rbCANExtend";
            this.rbCANExtend.TabStop = true;
            this.rbCANExtend.UseVisualStyleBackColor = true;
            // 
            // label_CANRID
            // 
            resources.ApplyResources(this.label_CANRID, "label_CANRID");
            this.label_CANRID.Name = "label_CANRID";
            // 
            // rbCANStand
            // 
            resources.ApplyResources(this.rbCANStand, "rbCANStand");
            this.rbCANStand.Name = "rbCANStand";
            this.rbCANStand.TabStop = true;
            this.rbCANStand.UseVisualStyleBackColor = true;
            // 
            // label_CANSID
            // 
            resources.ApplyResources(this.label_CANSID, "label_CANSID");
            this.label_CANSID.Name = "label_CANSID";
            // 
            // tbxCANTranID
            // 
            resources.ApplyResources(this.tbxCANTranID, "tbxCANTranID");
            this.tbxCANTranID.Name = "tbxCANTranID";
            this.tbxCANTranID.TextChanged += new System.EventHandler(this.tbxCANTranID_TextChanged);
            this.tbxCANTranID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxCANTranID_KeyPress);
            this.tbxCANTranID.Validated += new System.EventHandler(this.tbxCANTranID_Validated);
            // 
            // tbxCANBaud
            // 
            resources.ApplyResources(this.tbxCANBaud, "tbxCANBaud");
            this.tbxCANBaud.Name = "tbxCANBaud";
            this.tbxCANBaud.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxCANBaud_KeyPress);
            this.tbxCANBaud.Validated += new System.EventHandler(this.tbxCANBaud_Validated);
            // 
            // tbxCANReceID
            // 
            resources.ApplyResources(this.tbxCANReceID, "tbxCANReceID");
            this.tbxCANReceID.Name = "tbxCANReceID";
            this.tbxCANReceID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxCANReceID_KeyPress);
            this.tbxCANReceID.Validated += new System.EventHandler(this.tbxCANReceID_Validated);
            // 
            // groupBox_out
            // 
            this.groupBox_out.Controls.Add(this.lbout2);
            this.groupBox_out.Controls.Add(this.tbxOut2Off);
            this.groupBox_out.Controls.Add(this.tbxOut2On);
            this.groupBox_out.Controls.Add(this.lbout1);
            this.groupBox_out.Controls.Add(this.label24);
            this.groupBox_out.Controls.Add(this.label23);
            this.groupBox_out.Controls.Add(this.tbxOut1Off);
            this.groupBox_out.Controls.Add(this.btnReadOut1);
            this.groupBox_out.Controls.Add(this.btnSetOut1);
            this.groupBox_out.Controls.Add(this.tbxOut1On);
            resources.ApplyResources(this.groupBox_out, "groupBox_out");
            this.groupBox_out.Name = "groupBox_out";
            this.groupBox_out.TabStop = false;
            // 
            // lbout2
            // 
            resources.ApplyResources(this.lbout2, "lbout2");
            this.lbout2.Name = "lbout2";
            // 
            // tbxOut2Off
            // 
            resources.ApplyResources(this.tbxOut2Off, "tbxOut2Off");
            this.tbxOut2Off.Name = "tbxOut2Off";
            this.tbxOut2Off.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxOut2Off_KeyPress);
            // 
            // tbxOut2On
            // 
            resources.ApplyResources(this.tbxOut2On, "tbxOut2On");
            this.tbxOut2On.Name = "tbxOut2On";
            this.tbxOut2On.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxOut2On_KeyPress);
            // 
            // lbout1
            // 
            resources.ApplyResources(this.lbout1, "lbout1");
            this.lbout1.Name = "lbout1";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // tbxOut1Off
            // 
            resources.ApplyResources(this.tbxOut1Off, "tbxOut1Off");
            this.tbxOut1Off.Name = "tbxOut1Off";
            this.tbxOut1Off.TextChanged += new System.EventHandler(this.tbxOut1Off_TextChanged);
            this.tbxOut1Off.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxOut1Off_KeyPress);
            // 
            // btnReadOut1
            // 
            resources.ApplyResources(this.btnReadOut1, "btnReadOut1");
            this.btnReadOut1.Name = "btnReadOut1";
            this.btnReadOut1.UseVisualStyleBackColor = true;
            this.btnReadOut1.Click += new System.EventHandler(this.btnReadOut1_Click);
            // 
            // btnSetOut1
            // 
            resources.ApplyResources(this.btnSetOut1, "btnSetOut1");
            this.btnSetOut1.Name = "btnSetOut1";
            this.btnSetOut1.UseVisualStyleBackColor = true;
            this.btnSetOut1.Click += new System.EventHandler(this.btnSetOut1_Click);
            // 
            // tbxOut1On
            // 
            resources.ApplyResources(this.tbxOut1On, "tbxOut1On");
            this.tbxOut1On.Name = "tbxOut1On";
            this.tbxOut1On.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxOut1On_KeyPress);
            // 
            // groupBox_dacout
            // 
            this.groupBox_dacout.Controls.Add(this.label26);
            this.groupBox_dacout.Controls.Add(this.label28);
            this.groupBox_dacout.Controls.Add(this.DACErrVal);
            this.groupBox_dacout.Controls.Add(this.lbAoutMax);
            this.groupBox_dacout.Controls.Add(this.lbAoutMode);
            this.groupBox_dacout.Controls.Add(this.lbAoutMin);
            this.groupBox_dacout.Controls.Add(this.btnDACModeRead);
            this.groupBox_dacout.Controls.Add(this.label14);
            this.groupBox_dacout.Controls.Add(this.DACMaxScal);
            this.groupBox_dacout.Controls.Add(this.label4);
            this.groupBox_dacout.Controls.Add(this.DACMinScal);
            this.groupBox_dacout.Controls.Add(this.btnDACModeSet);
            this.groupBox_dacout.Controls.Add(this.cbxDACmode);
            resources.ApplyResources(this.groupBox_dacout, "groupBox_dacout");
            this.groupBox_dacout.Name = "groupBox_dacout";
            this.groupBox_dacout.TabStop = false;
            // 
            // lbAoutMax
            // 
            resources.ApplyResources(this.lbAoutMax, "lbAoutMax");
            this.lbAoutMax.Name = "lbAoutMax";
            // 
            // lbAoutMode
            // 
            resources.ApplyResources(this.lbAoutMode, "lbAoutMode");
            this.lbAoutMode.Name = "lbAoutMode";
            // 
            // lbAoutMin
            // 
            resources.ApplyResources(this.lbAoutMin, "lbAoutMin");
            this.lbAoutMin.Name = "lbAoutMin";
            // 
            // btnDACModeRead
            // 
            resources.ApplyResources(this.btnDACModeRead, "btnDACModeRead");
            this.btnDACModeRead.Name = "btnDACModeRead";
            this.btnDACModeRead.UseVisualStyleBackColor = true;
            this.btnDACModeRead.Click += new System.EventHandler(this.btnDACModeRead_Click);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // DACMaxScal
            // 
            resources.ApplyResources(this.DACMaxScal, "DACMaxScal");
            this.DACMaxScal.Name = "DACMaxScal";
            this.DACMaxScal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DACMaxScal_KeyPress);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // DACMinScal
            // 
            resources.ApplyResources(this.DACMinScal, "DACMinScal");
            this.DACMinScal.Name = "DACMinScal";
            this.DACMinScal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DACMinScal_KeyPress);
            // 
            // btnDACModeSet
            // 
            resources.ApplyResources(this.btnDACModeSet, "btnDACModeSet");
            this.btnDACModeSet.Name = "btnDACModeSet";
            this.btnDACModeSet.UseVisualStyleBackColor = true;
            this.btnDACModeSet.Click += new System.EventHandler(this.btnDACModeSet_Click);
            // 
            // cbxDACmode
            // 
            this.cbxDACmode.FormattingEnabled = true;
            this.cbxDACmode.Items.AddRange(new object[] {
            resources.GetString("cbxDACmode.Items"),
            resources.GetString("cbxDACmode.Items1"),
            resources.GetString("cbxDACmode.Items2"),
            resources.GetString("cbxDACmode.Items3"),
            resources.GetString("cbxDACmode.Items4"),
            resources.GetString("cbxDACmode.Items5")});
            resources.ApplyResources(this.cbxDACmode, "cbxDACmode");
            this.cbxDACmode.Name = "cbxDACmode";
            // 
            // groupBox_Baudara
            // 
            this.groupBox_Baudara.Controls.Add(this.cbxCheckSet);
            this.groupBox_Baudara.Controls.Add(this.label21);
            this.groupBox_Baudara.Controls.Add(this.btnSetBaud);
            this.groupBox_Baudara.Controls.Add(this.cbxDviceBaud);
            this.groupBox_Baudara.Controls.Add(this.label13);
            resources.ApplyResources(this.groupBox_Baudara, "groupBox_Baudara");
            this.groupBox_Baudara.Name = "groupBox_Baudara";
            this.groupBox_Baudara.TabStop = false;
            // 
            // cbxCheckSet
            // 
            this.cbxCheckSet.FormattingEnabled = true;
            this.cbxCheckSet.Items.AddRange(new object[] {
            resources.GetString("cbxCheckSet.Items"),
            resources.GetString("cbxCheckSet.Items1"),
            resources.GetString("cbxCheckSet.Items2")});
            resources.ApplyResources(this.cbxCheckSet, "cbxCheckSet");
            this.cbxCheckSet.Name = "cbxCheckSet";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // btnSetBaud
            // 
            resources.ApplyResources(this.btnSetBaud, "btnSetBaud");
            this.btnSetBaud.Name = "btnSetBaud";
            this.btnSetBaud.UseVisualStyleBackColor = true;
            this.btnSetBaud.Click += new System.EventHandler(this.btnSetBaud_Click);
            // 
            // cbxDviceBaud
            // 
            this.cbxDviceBaud.FormattingEnabled = true;
            this.cbxDviceBaud.Items.AddRange(new object[] {
            resources.GetString("cbxDviceBaud.Items"),
            resources.GetString("cbxDviceBaud.Items1"),
            resources.GetString("cbxDviceBaud.Items2"),
            resources.GetString("cbxDviceBaud.Items3"),
            resources.GetString("cbxDviceBaud.Items4"),
            resources.GetString("cbxDviceBaud.Items5"),
            resources.GetString("cbxDviceBaud.Items6"),
            resources.GetString("cbxDviceBaud.Items7"),
            resources.GetString("cbxDviceBaud.Items8")});
            resources.ApplyResources(this.cbxDviceBaud, "cbxDviceBaud");
            this.cbxDviceBaud.Name = "cbxDviceBaud";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // groupBox_firq
            // 
            this.groupBox_firq.Controls.Add(this.btnSetTDelay);
            this.groupBox_firq.Controls.Add(this.cbxFirq);
            resources.ApplyResources(this.groupBox_firq, "groupBox_firq");
            this.groupBox_firq.Name = "groupBox_firq";
            this.groupBox_firq.TabStop = false;
            // 
            // btnSetTDelay
            // 
            resources.ApplyResources(this.btnSetTDelay, "btnSetTDelay");
            this.btnSetTDelay.Name = "btnSetTDelay";
            this.btnSetTDelay.UseVisualStyleBackColor = true;
            this.btnSetTDelay.Click += new System.EventHandler(this.btnSetTDelay_Click);
            // 
            // cbxFirq
            // 
            this.cbxFirq.FormattingEnabled = true;
            this.cbxFirq.Items.AddRange(new object[] {
            resources.GetString("cbxFirq.Items"),
            resources.GetString("cbxFirq.Items1"),
            resources.GetString("cbxFirq.Items2"),
            resources.GetString("cbxFirq.Items3"),
            resources.GetString("cbxFirq.Items4"),
            resources.GetString("cbxFirq.Items5")});
            resources.ApplyResources(this.cbxFirq, "cbxFirq");
            this.cbxFirq.Name = "cbxFirq";
            // 
            // groupBox_ldminfo
            // 
            this.groupBox_ldminfo.Controls.Add(this.tbxVersion);
            this.groupBox_ldminfo.Controls.Add(this.label46);
            this.groupBox_ldminfo.Controls.Add(this.label45);
            this.groupBox_ldminfo.Controls.Add(this.tbxSN);
            this.groupBox_ldminfo.Controls.Add(this.label16);
            this.groupBox_ldminfo.Controls.Add(this.label44);
            this.groupBox_ldminfo.Controls.Add(this.label18);
            this.groupBox_ldminfo.Controls.Add(this.label32);
            this.groupBox_ldminfo.Controls.Add(this.tbxOffset);
            this.groupBox_ldminfo.Controls.Add(this.btnSetDate);
            this.groupBox_ldminfo.Controls.Add(this.label27);
            this.groupBox_ldminfo.Controls.Add(this.label_offset);
            this.groupBox_ldminfo.Controls.Add(this.tbxMaxScal);
            this.groupBox_ldminfo.Controls.Add(this.tbxTemp);
            this.groupBox_ldminfo.Controls.Add(this.label34);
            this.groupBox_ldminfo.Controls.Add(this.btnReadTemp);
            this.groupBox_ldminfo.Controls.Add(this.tbxMinScal);
            this.groupBox_ldminfo.Controls.Add(this.label15);
            resources.ApplyResources(this.groupBox_ldminfo, "groupBox_ldminfo");
            this.groupBox_ldminfo.Name = "groupBox_ldminfo";
            this.groupBox_ldminfo.TabStop = false;
            // 
            // tbxVersion
            // 
            resources.ApplyResources(this.tbxVersion, "tbxVersion");
            this.tbxVersion.Name = "tbxVersion";
            this.tbxVersion.ReadOnly = true;
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // tbxSN
            // 
            resources.ApplyResources(this.tbxSN, "tbxSN");
            this.tbxSN.Name = "tbxSN";
            this.tbxSN.TextChanged += new System.EventHandler(this.tbxSN_TextChanged);
            this.tbxSN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxSN_KeyDown);
            this.tbxSN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxSN_KeyPress);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // tbxOffset
            // 
            resources.ApplyResources(this.tbxOffset, "tbxOffset");
            this.tbxOffset.Name = "tbxOffset";
            this.tbxOffset.TextChanged += new System.EventHandler(this.tbxOffset_TextChanged);
            this.tbxOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxOffset_KeyPress);
            // 
            // btnSetDate
            // 
            resources.ApplyResources(this.btnSetDate, "btnSetDate");
            this.btnSetDate.Name = "btnSetDate";
            this.btnSetDate.UseVisualStyleBackColor = true;
            this.btnSetDate.Click += new System.EventHandler(this.btnSetDate_Click);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label_offset
            // 
            resources.ApplyResources(this.label_offset, "label_offset");
            this.label_offset.Name = "label_offset";
            this.label_offset.Click += new System.EventHandler(this.label17_Click);
            // 
            // tbxMaxScal
            // 
            resources.ApplyResources(this.tbxMaxScal, "tbxMaxScal");
            this.tbxMaxScal.Name = "tbxMaxScal";
            this.tbxMaxScal.ReadOnly = true;
            // 
            // tbxTemp
            // 
            resources.ApplyResources(this.tbxTemp, "tbxTemp");
            this.tbxTemp.Name = "tbxTemp";
            this.tbxTemp.ReadOnly = true;
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // btnReadTemp
            // 
            resources.ApplyResources(this.btnReadTemp, "btnReadTemp");
            this.btnReadTemp.Name = "btnReadTemp";
            this.btnReadTemp.UseVisualStyleBackColor = true;
            this.btnReadTemp.Click += new System.EventHandler(this.btnReadTemp_Click);
            // 
            // tbxMinScal
            // 
            resources.ApplyResources(this.tbxMinScal, "tbxMinScal");
            this.tbxMinScal.Name = "tbxMinScal";
            this.tbxMinScal.ReadOnly = true;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // groupBox_slaveID
            // 
            this.groupBox_slaveID.Controls.Add(this.btnChangeAddr);
            this.groupBox_slaveID.Controls.Add(this.label_newID);
            this.groupBox_slaveID.Controls.Add(this.tbxNewAddr);
            resources.ApplyResources(this.groupBox_slaveID, "groupBox_slaveID");
            this.groupBox_slaveID.Name = "groupBox_slaveID";
            this.groupBox_slaveID.TabStop = false;
            // 
            // btnChangeAddr
            // 
            resources.ApplyResources(this.btnChangeAddr, "btnChangeAddr");
            this.btnChangeAddr.Name = "btnChangeAddr";
            this.btnChangeAddr.UseVisualStyleBackColor = true;
            this.btnChangeAddr.Click += new System.EventHandler(this.btnChangeAddr_Click);
            // 
            // label_newID
            // 
            resources.ApplyResources(this.label_newID, "label_newID");
            this.label_newID.Name = "label_newID";
            // 
            // tbxNewAddr
            // 
            resources.ApplyResources(this.tbxNewAddr, "tbxNewAddr");
            this.tbxNewAddr.Name = "tbxNewAddr";
            this.tbxNewAddr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxNewAddr_KeyPress);
            // 
            // tabPage_update
            // 
            this.tabPage_update.Controls.Add(this.btnReset);
            this.tabPage_update.Controls.Add(this.lbUpdataState);
            this.tabPage_update.Controls.Add(this.btnOpen);
            this.tabPage_update.Controls.Add(this.btnDownload);
            this.tabPage_update.Controls.Add(this.tbxFilePath);
            resources.ApplyResources(this.tabPage_update, "tabPage_update");
            this.tabPage_update.Name = "tabPage_update";
            this.tabPage_update.UseVisualStyleBackColor = true;
            // 
            // btnReset
            // 
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lbUpdataState
            // 
            resources.ApplyResources(this.lbUpdataState, "lbUpdataState");
            this.lbUpdataState.Name = "lbUpdataState";
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnDownload
            // 
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // tbxFilePath
            // 
            resources.ApplyResources(this.tbxFilePath, "tbxFilePath");
            this.tbxFilePath.Name = "tbxFilePath";
            // 
            // tabPage_deepth
            // 
            this.tabPage_deepth.Controls.Add(this.labelDeepth);
            this.tabPage_deepth.Controls.Add(this.label25);
            this.tabPage_deepth.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.tabPage_deepth, "tabPage_deepth");
            this.tabPage_deepth.Name = "tabPage_deepth";
            this.tabPage_deepth.UseVisualStyleBackColor = true;
            // 
            // labelDeepth
            // 
            resources.ApplyResources(this.labelDeepth, "labelDeepth");
            this.labelDeepth.Name = "labelDeepth";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.tbxZerodist);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // tbxZerodist
            // 
            resources.ApplyResources(this.tbxZerodist, "tbxZerodist");
            this.tbxZerodist.Name = "tbxZerodist";
            this.tbxZerodist.TextChanged += new System.EventHandler(this.tbxZerodist_TextChanged);
            this.tbxZerodist.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxZerodist_KeyPress);
            // 
            // btnSaveFile
            // 
            resources.ApplyResources(this.btnSaveFile, "btnSaveFile");
            this.btnSaveFile.Name = "btnSaveFile";
            this.btnSaveFile.UseVisualStyleBackColor = true;
            this.btnSaveFile.Click += new System.EventHandler(this.btnSaveFile_Click);
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // DACErrVal
            // 
            resources.ApplyResources(this.DACErrVal, "DACErrVal");
            this.DACErrVal.Name = "DACErrVal";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.tbxFilterLen);
            this.groupBox4.Controls.Add(this.btnSetFilter);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // btnSetFilter
            // 
            resources.ApplyResources(this.btnSetFilter, "btnSetFilter");
            this.btnSetFilter.Name = "btnSetFilter";
            this.btnSetFilter.UseVisualStyleBackColor = true;
            this.btnSetFilter.Click += new System.EventHandler(this.btnSetFilter_Click);
            // 
            // tbxFilterLen
            // 
            resources.ApplyResources(this.tbxFilterLen, "tbxFilterLen");
            this.tbxFilterLen.Name = "tbxFilterLen";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSaveFile);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbFilepath);
            this.Controls.Add(this.tbxAddr);
            this.Controls.Add(this.groupBox_comsel);
            this.Controls.Add(this.cbxAutosave);
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox_comsel.ResumeLayout(false);
            this.groupBox_comsel.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabPage_Ascii.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage_distmeasure.ResumeLayout(false);
            this.tabPage_distmeasure.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_para.ResumeLayout(false);
            this.tabPage_para.PerformLayout();
            this.groupBox_infunc.ResumeLayout(false);
            this.groupBox_CANPara.ResumeLayout(false);
            this.groupBox_CANPara.PerformLayout();
            this.groupBox_out.ResumeLayout(false);
            this.groupBox_out.PerformLayout();
            this.groupBox_dacout.ResumeLayout(false);
            this.groupBox_dacout.PerformLayout();
            this.groupBox_Baudara.ResumeLayout(false);
            this.groupBox_Baudara.PerformLayout();
            this.groupBox_firq.ResumeLayout(false);
            this.groupBox_ldminfo.ResumeLayout(false);
            this.groupBox_ldminfo.PerformLayout();
            this.groupBox_slaveID.ResumeLayout(false);
            this.groupBox_slaveID.PerformLayout();
            this.tabPage_update.ResumeLayout(false);
            this.tabPage_update.PerformLayout();
            this.tabPage_deepth.ResumeLayout(false);
            this.tabPage_deepth.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timerModbus;
    }
}
