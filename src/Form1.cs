/*
 * Implements the main window of a serial tool that talks Modbus to a laser measuring device, with
 * a YMODEM-style framing table, register numbers, INI-file access and chart, tab and label setup.
 * Form1_Load fills the controls, runs ComPortSearch and loads the zero-distance value from
 * paraSet.ini. ComportOpen toggles serialPort open or closed using the selected port, baud and
 * parity. While the port is open, sp_DataReceived appends incoming bytes to UartReceBuff and hands
 * off to UartReceDispatch on the UI thread. WndProc follows WM_DEVICECHANGE so the port list stays
 * current and an open session is closed when a port disappears; isOpen is the state all these
 * paths share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using System.Runtime.InteropServices;
using LDMModbus.i18n;

namespace LDMModbus
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// One SerialPort instance is reused for every session; ComportOpen reapplies name, baud,
        /// parity, timeouts and the receive handler on each open, so changes made while the port is
        /// closed take effect on the next open.
        /// </summary>
        SerialPort serialPort = new SerialPort();
        /// <summary>
        /// True only between a successful Open and a close in ComportOpen or the unplug branch of
        /// WndProc; the Mono polling thread also uses it as its loop condition, so clearing it ends
        /// that thread within one 5 ms sleep.
        /// </summary>
        bool isOpen;

        //LDM 测量控制操作命令
        public const byte LDM_LDCLOSE = 0x00;//COMMAND_LASEROFF
        /// <summary>
        /// The command codes are single bytes; 0x05 to 0x07 are not defined here, so search and
        /// offline sit at 0x08 and 0x09.
        /// </summary>
        public const byte LDM_LDOPEN = 0x01;//COMMAND_LASERON
        public const byte LDM_MEASURING = 0x02;//COMMAND_MEASURE
        public const byte LDM_MEASUREOK = 0x03;//COMMAND_COMPLE
        public const byte LDM_RESTART = 0x04;//COMMAND_RESTART
        public const byte LDM_SEARCH = 0x08;//COMMAND_SEARCH
        public const byte LDM_OFFLINE = 0x09;//COMMAND_OFFLINE

        //LDM 负责为完成的任务状态转换
        public const byte LDM_PORCESS_IDLE = 0;
        /// <summary>
        /// Task codes run consecutively from 0 (idle) to 8, so one byte holds the current task.
        /// </summary>
        public const byte LDM_PORCESS_SINGLEMEASURE = 1;
        public const byte LDM_PORCESS_CONTMEASURE = 2;
        public const byte LDM_PORCESS_READSTATE = 3;
        public const byte LDM_PORCESS_READERR = 4;
        public const byte LDM_PORCESS_READDIST = 5;
        public const byte LDM_PORCESS_SETOFFSET = 6;
        public const byte LDM_PORCESS_READOFFSET = 7;
        public const byte LDM_PORCESS_SETBAUD = 8;

        //Ymodem 升级分帧命令
        public const uint PACKET_HEADER = 3;    /* start, block, block-complement */
        public const uint PACKET_TRAILER = 2;   /* CRC bytes */
        /// <summary>
        /// 3 header bytes plus 2 CRC bytes give 5, so a 128-byte block travels as 133 bytes and a
        /// 1024-byte block as 1029.
        /// </summary>
        public const uint PACKET_OVERHEAD = (PACKET_HEADER + PACKET_TRAILER);
        public const uint PACKET_SIZE = 128;
        public const uint PACKET_1K_SIZE = 1024;

        /// <summary>
        /// The file-name field is as long as one 128-byte block; the size field has 16 bytes.
        /// </summary>
        public const uint FILE_NAME_LENGTH = 128;
        public const uint FILE_SIZE_LENGTH = 16;

        public const byte SOH = 0x01;  /* 128 byte data block */
        public const byte STX = 0x02;  /* 1024 byte data block */
        public const byte EOT = 0x04;  /* end of transmission */
        public const byte ACK = 0x06;  /* acknowledge */
        public const byte NAK = 0x15;  /* negative acknowledge */
        public const byte CA = 0x18; /* two of these in succession aborts transfer */
        public const byte CRC16C = 0x43;  /* 'C' == 0x43, request 16-bit CRC */
        public const byte ABORT1 = 0x41;  /* 'A' == 0x41, abort by user */
        public const byte ABORT2 = 0x61;  /* 'a' == 0x61, abort by user */

        public const uint NAK_TIMEOUT = 1000;
        public const byte MAX_ERRORS = 3;

        /// <summary>
        /// Sized for exactly one 128-byte block with its framing: 128 + 5 = 133 bytes.
        /// </summary>
        public byte[] packet_data = new byte[PACKET_SIZE + PACKET_OVERHEAD];
        public byte[] FileName = new byte[FILE_NAME_LENGTH];
        public byte[] FileCode = new byte[1024 * 64]; /* 64k bytes */
        /// <summary>
        /// A 1024-byte buffer, separate from UartReceBuff and declared together with receivedLen
        /// and ymodemReceOk below.
        /// </summary>
        public byte[] receivedC = new byte[1024];

        private uint receivedLen=0;
        private bool ymodemReceOk=false;
        bool FileVaild = false;
        public ushort TestProcess=0;
        public long FileSize;
        public bool FileOpenFlag = false;

        YMODEM_DEF YmodePara;
        /// <summary>
        /// Fill buffer for raw serial bytes; ReceLen counts the bytes stored so far, and
        /// sp_DataReceived stops copying once ReceLen reaches 512, the array's length.
        /// </summary>
        private byte[] UartReceBuff = new byte[512];
        private int ReceLen = 0;
        int LDMDist = 0;
        byte LDMaddr=0;

        //Modbus 命令帧长度
        byte CmdAckLen = 5;//3+2

        //Modbus 命令定义
        const byte MODBUS_CMD_READ = 0x03;
        /// <summary>
        /// 0x03 and 0x06 are the standard Modbus function codes Read Holding Registers and Write
        /// Single Register.
        /// </summary>
        const byte MODBUS_CMD_WRITE = 0x06;

        //设备信息
        const byte MODBUS_REG_ERR = 0x00;
        /// <summary>
        /// Register numbers fit in one byte; values such as 0x12, 0x13 and 0x1A to 0x1D have no
        /// constant here.
        /// </summary>
        const byte MODBUS_REG_STATE = 0x01;
        const byte MODBUS_REG_DIST = 0x02;
        const byte MODBUS_REG_ADDR = 0x03;
        const byte MODBUS_REG_BAUD = 0x04;
        const byte MODBUS_REG_OFFSET = 0x05;
        const byte MODBUS_REG_VER = 0x06;
        const byte MODBUS_REG_FIRQ = 0x07;
        const byte MODBUS_REG_TEMP = 0x08;
        const byte MODBUS_REG_SN = 0x09;

        //模拟输出
        const byte MODBUS_REG_DACMODE = 0x0A;
        const byte MODBUS_REG_DACMIN = 0x0B;
        const byte MODBUS_REG_DACMAX = 0x0C;

        //数字输出
        const byte MODBUS_REG_OUT1ON = 0x0D;
        const byte MODBUS_REG_OUT1OFF = 0x0E;
        const byte MODBUS_REG_OUT2ON = 0x0F;
        const byte MODBUS_REG_OUT2OFF = 0x10;
        const byte MODBUS_REG_IN0 = 0x11;

        //CAN配置
        const byte MODBUS_REG_CANMODE = 0x14;
        const byte MODBUS_REG_CANBAUD = 0x15;
        const byte MODBUS_REG_CANTRID = 0x16;
        const byte MODBUS_REG_CANREID = 0x17;

        //配置保存
        const byte MODBUS_REG_SAVEPARA = 0x18;
        const byte MODBUS_REG_READALL = 0x19;

        const byte MODBUS_REG_SIGNAL = 0x1E;
        const byte MODBUS_REG_LASERCLASS = 0x1F;

        const byte MODBUS_REG_RANGEMAX = 0x28;
        const byte MODBUS_REG_RANGEMIN = 0x29;

        const byte MODBUS_REG_FILTER = 0x2A;

        const byte MODBUS_REG_DACERRVAL = 0x2D;

        //当前写寄存器地址
        byte ModbusRegAddr = MODBUS_REG_ERR;

        //LDM 工作状态
        enum LDMSTATE 
        {
            LDMMEASURE,//激光器就绪状态，等待测量状态
            LDMSTANDBY//激光器表烧状态，预热状态
        }
        /// <summary>
        /// Holds one of the two LDMSTATE values; an enum field defaults to its first member,
        /// LDMMEASURE, until assigned.
        /// </summary>
        LDMSTATE  LDMState;

        //文件操作
        string FilecPath;
        /// <summary>
        /// FilecPath is built in Form1_Load from the parent of the working directory, the long date
        /// string and "record.txt".
        /// </summary>
        FileStream Filec;
       
        /// <summary>
        /// Cached distance and output parameters, declared here as plain ints and all starting at
        /// zero.
        /// </summary>
        private int maxdist=0;
        private int mindist=0;
        private int out1Ondist=0;
        private int out1Offdist = 0;
        private int out2Ondist=0;
        private int out2Offdist = 0;
        /// <summary>
        /// Loaded in Form1_Load from the "Zerodist" key of section "A090", or set to 98000 when
        /// that key reads back empty.
        /// </summary>
        private int ZerodistPara;
        ushort canMode = 0;
        ushort canBaud = 0;
        uint canTranID = 0;
        uint canReceID = 0;
        int DACmaxdist = 0;
        int DACmindist = 0;
        int curStartpos = 0;
        bool HexAscii = false;
        bool YmodemUpdata = false;

       //参数配置
        string inipath = ".\\paraSet.ini";
        /// <summary>
        /// Set back to true on load, on a failed open and on close.
        /// </summary>
        bool AutoReadPara = true;
        bool AutoSetSN = true;
        /// <summary>
        /// Queue&lt;int&gt; given a capacity preallocates room for 1048576 ints, about 4 MiB,
        /// before any value is queued.
        /// </summary>
        Queue<int> DistQueue = new Queue<int>(1048576);
        private int num = 5;

        /// <summary>
        /// Win32 INI-file writer; key and value go into the named section of the file at filePath,
        /// here inipath.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern uint GetPrivateProfileStringA(string section, string key, string def, byte[] retVal, int size, string filePath);

        /// <summary>
        /// Binds the same Win32 entry point as the declaration above, but with a StringBuilder
        /// result buffer in place of a byte array, so callers can choose either form.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// InitializeComponent creates the controls, so nothing in this class may touch a control
        /// field before it runs.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: the port search runs before the defaults, and the combo boxes get
        /// indexes before their item lists are rebuilt further down.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            cbxComPort.Items.Clear();
            ComPortSearch();

            //初始化默认参数选择
            cbxBaud.SelectedIndex=8;
            cbxDviceBaud.SelectedIndex = 8;
            // This index applies to the designer's items only; cbxFirq is cleared and refilled
            // below, and its final selection is 0.
            cbxFirq.SelectedIndex= 2;
            cbxDACmode.SelectedIndex = 3;
            cbxCheckSet.SelectedIndex = 0;
            cbxCheck.SelectedIndex = 0;
            cbxIN0Func.SelectedIndex = 1;
            rbFirq10Hz.Checked = true;
            tbxAddr.Text="0";
            tbxNewAddr.Text = "1";
            tbxTimespace.Text = "100";
            DACMinScal.Text = "500";
            DACMaxScal.Text = "650000";
            // These are assigned directly and are not parsed from DACMinScal and DACMaxScal, so
            // the cached values and the text boxes may differ until the text is read again.
            DACmindist = 500;
            DACmaxdist = 600000;
            cbxAutoRead.Checked = false;

            // Setting Parent to null takes a TabPage out of its TabControl, so the update and
            // depth pages are not shown.
            tabPage_update.Parent = null;
            tabPage_deepth.Parent = null;

            rbClassII.Checked = true;
            

            // Clearing Items resets SelectedIndex to -1, which is why an index is set again after
            // the localized entries are added.
            cbxFirq.Items.Clear();
            string[] firqStr = new string[] { Lang.ToI18N("single"), "5Hz", "10Hz", "20Hz", "30Hz", Lang.ToI18N("RateVariable") };
            foreach (string thestring1 in firqStr)
            {
                cbxFirq.Items.Add(thestring1);
            }
            cbxFirq.SelectedIndex = 0;

            cbxIN0Func.Items.Clear();
            string[] inputFuncStr = new string[] { Lang.ToI18N("disable"), Lang.ToI18N("lowstop"), Lang.ToI18N("lowmeasure") };
            foreach (string thestring1 in inputFuncStr)
            {
                cbxIN0Func.Items.Add(thestring1);
            }
            cbxIN0Func.SelectedIndex = 0;

            //CAN控制
            rbCANStand.Checked = true;
            rbCANExtend.Checked = false;
            tbxCANBaud.Text = "125";
            tbxCANTranID.Text = "646";
            tbxCANReceID.Text = "774";

            //记录文件设置
            string desktop = Path.GetDirectoryName(Directory.GetCurrentDirectory());
            // Example: a working directory of C:\tools\app gives C:\tools + "\" + the long date +
            // "record.txt"; the long date follows the current culture, so the name changes with
            // locale and day.
            FilecPath = desktop + @"\" + DateTime.Now.ToLongDateString().ToString() + "record.txt";
            lbFilepath.Text = FilecPath;

            InitChart();

            this.Text = Lang.ToI18N("title");
            update_lable_text();

            AutoReadPara = true;
            // Reads section "A090", key "Zerodist" from paraSet.ini in the working directory.
            tbxZerodist.Text= IniReadValue("A090", "Zerodist");
            // An empty result falls back to the default; a non-numeric value makes Convert.ToInt32
            // throw a FormatException.
            if(tbxZerodist.Text!="")
            {
                ZerodistPara = Convert.ToInt32(tbxZerodist.Text);
            }
            else 
            {
                // Default written back to the text box, so the UI always shows the value in use.
                ZerodistPara = 98000;
                tbxZerodist.Text = ZerodistPara.ToString();
            }

        }

     
         //USB设备插拔监测
        public const int WM_DEVICE_CHANGE = 0x0219;
        /// <summary>
        /// These are the Win32 values for WM_DEVICECHANGE, DBT_DEVICEARRIVAL,
        /// DBT_DEVICEREMOVECOMPLETE and DBT_DEVTYP_PORT.
        /// </summary>
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICE_REMOVE_COMPLETE = 0x8004;
        public const uint DBT_DEVTYP_PORT = 3;

        /// <summary>
        /// Every device-change message is examined here, and every message, handled or not, is
        /// passed on to base.WndProc at the end.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_DEVICE_CHANGE)
            {
                if(isOpen==true)
                { 
                    // At this point cbxComPort still holds the list from the last refresh or
                    // arrival, so an open port is seen as gone only after a removal has taken it
                    // out of the list.
                    if(!cbxComPort.Items.Contains(serialPort.PortName))
                    {
                        cbxAutoRead.Checked = false;
                        btnOpenComm.Text = Lang.ToI18N("open");
                        lbUartState.Text = Lang.ToI18N("close");
                        cbxComPort.Enabled = true;
                        cbxBaud.Enabled = true;
                        btnCheckComm.Enabled = true;
                        cbxCheck.Enabled = true;
                        isOpen = false;
                        timerModbus.Stop();
                        cbxAutoRead.Checked = false;
                    }
                    // The list is refreshed here only while a port is open; when closed, only the
                    // arrival and removal cases below change it.
                    ComPortSearch();
                }
                
                // WParam carries the event code; LParam points to a DEV_BROADCAST_HDR whose device
                // type tells ports apart from other devices.
                switch (m.WParam.ToInt32())
                {
                    case DBT_DEVICEARRIVAL:
                        DEV_BROADCAST_HDR lpdb = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));
                        if (lpdb.dbch_devicetype == DBT_DEVTYP_PORT)
                        {
                            // For port notifications the port name follows the fixed part of the
                            // structure as a null-terminated UTF-16 string, so the pointer is
                            // advanced by the fixed size and read with PtrToStringUni.
                            string sPortName = Marshal.PtrToStringUni(
                                        (IntPtr)(m.LParam.ToInt64() + Marshal.SizeOf(typeof(DEV_BROADCAST_PORT_Fixed))));
                            // This check keeps a name already added by ComPortSearch from being
                            // listed twice.
                            if (cbxComPort.Items.Contains(sPortName) == false)
                            {
                                cbxComPort.Items.Add(sPortName);
                            }
                        }
                        break;
                    case DBT_DEVICE_REMOVE_COMPLETE:
                        DEV_BROADCAST_HDR lpdb2 = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));
                        if (lpdb2.dbch_devicetype == DBT_DEVTYP_PORT)
                        {
                            string sPortName = Marshal.PtrToStringUni(
                                     (IntPtr)(m.LParam.ToInt64() + Marshal.SizeOf(typeof(DEV_BROADCAST_PORT_Fixed))));

                            if (cbxComPort.Items.Contains(sPortName))
                            {
                                cbxComPort.Items.Remove(sPortName);
                            }

                            // Closing the port on any port removal also drops a session on a
                            // different port that is still present. ComportOpen closes it, so
                            // isOpen and the UI follow.
                            if(isOpen)
                            {
                                ComportOpen();
                            }
                        }
            
                        break;
                }
            }
            // The base call keeps default window handling in place for all messages, including
            // device-change ones.
            base.WndProc(ref m);
        }

        /// <summary>
        /// 串口检测
        /// </summary>
        private void ComPortSearch()
        {
            //获取可用串口
            string[] ports = SerialPort.GetPortNames();
            // Example: items {COM1, COM3} with ports {COM3, COM4}; COM1 has no match and is
            // removed, COM3 is kept, and the add loop below then appends COM4.
            for (int i = 0; i < cbxComPort.Items.Count; i++)
            {
                int j = 0;
                for (j = 0; j < ports.Length; j++)
                {
                    string temp = ports[j];

                    if (cbxComPort.Items[i].ToString() == temp)
                        break;
                }
                // The inner loop ran to the end without a break, so this item is no longer a live
                // port.
                if (j == ports.Length)
                {
                    cbxComPort.Items.RemoveAt(i);
                    // RemoveAt shifts later items down one place, so the index is stepped back to
                    // check the item that moved into slot i.
                    i--;
                }
            }
            
            // Ports not already listed are appended after the existing items; items are not
            // re-sorted.
            for (int i = 0; i < ports.Length; i++)
            {
                string temp = ports[i];

                if (!cbxComPort.Items.Contains(temp))
                    cbxComPort.Items.Add(temp);
            }

            // Selecting index 0 means the first listed item becomes the choice after every
            // refresh, even if another port was selected before.
            if (ports.Length != 0)
            {
                cbxComPort.SelectedIndex = 0;
                lbUartState.Text = Lang.ToI18N("search")+" "+ ports.Length.ToString() +" " 
                    + Lang.ToI18N("serialavalible");
                btnOpenComm.Enabled = true;
            }
            else
            {
                lbUartState.Text = Lang.ToI18N("serialnone");
                btnOpenComm.Enabled = false;
            }
        }

        /// <summary>
        /// 串口打开操作
        /// </summary>
        private void ComportOpen()
        {
            // This method is a toggle: closed means configure and open, open means close and
            // restore the UI.
            if (!isOpen)
            {
                serialPort.PortName = cbxComPort.Text.Trim();
                // Convert.ToInt32 throws on non-numeric baud text; this line runs before the try
                // block, so that exception is not caught here.
                serialPort.BaudRate = Convert.ToInt32(cbxBaud.Text.Trim());
                // Parsing the enum name "One" yields StopBits.One.
                serialPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");

                // Indexes 0, 1 and 2 map to None, Odd and Even; any other index leaves Parity as
                // it was from the last session.
                if (cbxCheck.SelectedIndex == 0)
                {
                    serialPort.Parity = Parity.None;
                }
                else if(cbxCheck.SelectedIndex == 1)
                {
                    serialPort.Parity = Parity.Odd;
                }
                else if (cbxCheck.SelectedIndex == 2)
                {
                    serialPort.Parity = Parity.Even;
                }
                serialPort.DataBits = 8;
                // -1 is SerialPort.InfiniteTimeout; after a successful open the read timeout
                // becomes 2000 ms.
                serialPort.ReadTimeout = -1;
                serialPort.RtsEnable = true;
                // ReadBufferSize can only be set while the port is closed, so it is set before
                // Open.
                serialPort.ReadBufferSize = 1024;
                // Runs on every open through this path, after each close, so the handler is taken
                // off first and never attached twice.
                serialPort.DataReceived -= new SerialDataReceivedEventHandler(sp_DataReceived);
                serialPort.DataReceived += new SerialDataReceivedEventHandler(sp_DataReceived);
                try
                {
                    // Open throws when the port is missing or in use, and control then goes to the
                    // catch below with isOpen still false.
                    serialPort.Open();
                    isOpen = true;
                    // Mono never raises DataReceived, so there a background thread looks for
                    // received bytes while the port is open and hands them to sp_DataReceived.
                    if (Type.GetType("Mono.Runtime") != null)
                    {
                        new Thread(() =>
                        {
                            while (isOpen)
                            {
                                try
                                {
                                    if (serialPort.BytesToRead > 0)
                                        sp_DataReceived(serialPort, null);
                                }
                                catch (Exception) { }
                                Thread.Sleep(5);
                            }
                        }) { IsBackground = true }.Start();
                    }
                    lbUartState.Text = Lang.ToI18N("serialbaud")+cbxBaud.Text.Trim();
                    btnOpenComm.Text = Lang.ToI18N("close");

                    cbxComPort.Enabled = false;
                    cbxBaud.Enabled = false;
                    btnCheckComm.Enabled = false;
                    cbxCheck.Enabled = false;

                    // Write calls fail after 100 ms and reads after 2000 ms, set only once the
                    // port is open.
                    serialPort.WriteTimeout = 100;
                    serialPort.ReadTimeout = 2000;
                    // The device state is queried right after every successful open; the handler
                    // is passed null for sender and event arguments.
                    btnLDMRunSatte_Click(null,null);
                }
                catch (Exception )
                {
                    // A failed open leaves the port closed, stops timerModbus and clears automatic
                    // reading, so no polling starts against a closed port.
                    isOpen = false;
                    AutoReadPara = true;
                    MessageBox.Show(Lang.ToI18N("serialunvalid"), Lang.ToI18N("error") );
                    timerModbus.Stop();
                    cbxAutoRead.Checked = false;
                }
            }
            else
            {
                // Close is inside try, so a failure shows an error, and isOpen and the UI stay as
                // they were.
                try
                {
                    serialPort.Close();
                    isOpen = false;
                    cbxAutoRead.Checked = false;
                    AutoReadPara = true;
                    btnOpenComm.Text = Lang.ToI18N("open");
                    lbUartState.Text = Lang.ToI18N("close");
                    cbxComPort.Enabled = true;
                    cbxBaud.Enabled = true;
                    btnCheckComm.Enabled = true;
                    cbxCheck.Enabled = true;
                    timerModbus.Stop();
                    cbxAutoRead.Checked = false;
                }
                catch (Exception )
                {
                    System.Windows.Forms.MessageBox.Show(Lang.ToI18N("serialunvalid"), Lang.ToI18N("error") );
                }
            }
        }

        /// <summary>
        /// 刷新GUI文本，根据选择的语言更新
        /// </summary>
        private void update_lable_text()
        {
            // groupBox_ldminfo is assigned here and again below with "sensorinfo"; the later
            // assignment decides the text shown.
            this.groupBox_ldminfo.Text = Lang.ToI18N("LDMInfo");
            this.groupBox5.Text = Lang.ToI18N("commRecord");
            this.groupBox_firq.Text = Lang.ToI18N("firqSelect");
            this.groupBox_out.Text = Lang.ToI18N("trigerdist");
            this.groupBox_CANPara.Text = "CAN "+Lang.ToI18N("compara");
            this.groupBox_ldminfo.Text = Lang.ToI18N("sensorinfo");
            this.groupBox_Baudara.Text = Lang.ToI18N("compara");
            this.groupBox_comsel.Text = Lang.ToI18N("comselc");
            this.groupBox14.Text = Lang.ToI18N("firqSelect");
            this.groupBox_infunc.Text = Lang.ToI18N("inputfunc");
            this.groupBox_slaveID.Text = Lang.ToI18N("newid");
            this.groupBox_dacout.Text = Lang.ToI18N("DACout");

            this.label1.Text = Lang.ToI18N("comNum");
            this.label2.Text = Lang.ToI18N("combaud");
            this.label3.Text = Lang.ToI18N("curDeviceAddr");
            this.label5.Text = Lang.ToI18N("saveinfo");
            this.label_newID.Text = Lang.ToI18N("newid");
            this.label8.Text = Lang.ToI18N("DeviceState")+":";
            this.label9.Text = Lang.ToI18N("addrInfo");
            this.label10.Text = Lang.ToI18N("send");
            this.label11.Text = Lang.ToI18N("receive");
            this.label13.Text = Lang.ToI18N("baud");
            this.label15.Text = Lang.ToI18N("curSoftwareVer");
            this.lable10.Text = Lang.ToI18N("dist")+":";
            this.label16.Text = Lang.ToI18N("sensorSN");
            this.label_offset.Text = Lang.ToI18N("offset");
            this.label20.Text = Lang.ToI18N("comParity");
            // label20 and label21 share the "comParity" text, one next to each parity combo box.
            this.label21.Text = Lang.ToI18N("comParity");
            this.label23.Text = Lang.ToI18N("open");
            this.label24.Text = Lang.ToI18N("close");
            this.lbout1.Text = Lang.ToI18N("out1");
            this.lbout2.Text = Lang.ToI18N("out2");
            this.label27.Text = Lang.ToI18N("intertemp");
            this.label_CANSID.Text = Lang.ToI18N("send");
            this.label_CANRID.Text = Lang.ToI18N("receive");
            this.label32.Text = Lang.ToI18N("rangmax");
            this.label33.Text = Lang.ToI18N("DACout") + ":";
            this.label34.Text = Lang.ToI18N("rangmin");
            this.label36.Text = Lang.ToI18N("signal") + ":";
            this.lbAoutMode.Text = Lang.ToI18N("DACmode");
            this.label41.Text = Lang.ToI18N("intertemp")+":";
            this.lbAoutMin.Text = Lang.ToI18N("rangmin");
            this.lbAoutMax.Text = Lang.ToI18N("rangmax");
            this.label_CANBaud.Text = Lang.ToI18N("baud");


            this.btnOpenComm.Text = Lang.ToI18N("open");
            this.btnCheckComm.Text = Lang.ToI18N("comCheck");
            this.btnClearSheet.Text = Lang.ToI18N("clear");
            this.btnLDMRunSatte.Text = Lang.ToI18N("readstate");
            this. btnLDMErrState.Text = Lang.ToI18N("readErr");
            this. btnMeasureStop.Text = Lang.ToI18N("ldoff");
            this. btnMeasure.Text = Lang.ToI18N("measurestart");
            this.btnOpenLD.Text = Lang.ToI18N("OpenLD");

            this.btnDACModeRead.Text = Lang.ToI18N("read");
            this.btnReadTemp.Text = Lang.ToI18N("readAll");
            this.btnReadOut1.Text = Lang.ToI18N("read");
            this.btnCANRead.Text= Lang.ToI18N("read");

            this.btnSetDate.Text = Lang.ToI18N("writepara");
            this.btnSetBaud.Text = Lang.ToI18N("writepara");
            this.btnSetTDelay.Text = Lang.ToI18N("writepara");
            this.btnSetIN0Func.Text = Lang.ToI18N("writepara");
            this.btnChangeAddr.Text = Lang.ToI18N("writepara");
            this.btnDACModeSet.Text = Lang.ToI18N("writepara");
            this.btnSetOut1.Text = Lang.ToI18N("writepara");
            this.btnCANSet.Text = Lang.ToI18N("writepara");
            this.btnSave.Text= Lang.ToI18N("ParaSave");
            this.cbxAutoRead.Text= Lang.ToI18N("autoread");

            //测量界面界面
            this.btnSingleMeasure.Text = Lang.ToI18N("readDist");
            this.label6.Text = Lang.ToI18N("timeInterval");
            this.cbxTempAndSignal.Text = Lang.ToI18N("readmore");

            // Texts are also set on tabPage_update, which Form1_Load detaches, so they show only
            // if the page is attached again.
            this.tabPage_distmeasure.Text=Lang.ToI18N("distmeasure");
            this.tabPage_para.Text= Lang.ToI18N("ParaRW");
            this.tabPage_update.Text = Lang.ToI18N("upload");


            this.rbCANStand.Text = Lang.ToI18N("standFrame");
            this.rbCANExtend.Text = Lang.ToI18N("ExtFrame");

            this.cbxAutosave.Text = Lang.ToI18N("writeTofile");
            this.rbFirqs.Text = Lang.ToI18N("single");
            this.rbFirqVirable.Text = Lang.ToI18N("RateVariable");

        }

        //搜索串口
        private void btnCheckComm_Click(object sender, EventArgs e)
        {
            ComPortSearch();
        }

        //打开串口
        private void btnOpenComm_Click(object sender, EventArgs e)
        {
            ComportOpen();
        }

        /// <summary>
        /// DataReceived is raised on a thread-pool thread, and the Mono polling thread calls this
        /// with null event arguments, so the method reads only serialPort and never uses e.
        /// </summary>
        private void sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int k=0;

            // BytesToRead is read once; bytes that arrive after this are left for the next event
            // or poll.
            int n = serialPort.BytesToRead;
            if (n == 0)
                return;
            byte[] buf = new byte[n];
            serialPort.Read(buf, 0, n);

            // ReceLen carries over between calls, so each batch is appended after earlier bytes;
            // Invoke then runs UartReceDispatch on the UI thread and blocks this thread until it
            // returns.
            for (k=0; k < n; k++)
            {
                UartReceBuff[ReceLen] = buf[k];
                ReceLen++;
                if (ReceLen >= 512)
                    break;
            }

            //直线监控
            this.Invoke((EventHandler)(UartReceDispatch));      
        }

        /// <summary>
        /// Control fields used by the handlers in this class; their creation and layout happen in
        /// InitializeComponent, which the constructor calls.
        /// </summary>
        private GroupBox groupBox_comsel;
        private Label lbUartState;
        private Button btnCheckComm;
        private Label label1;
        private Button btnOpenComm;
        private ComboBox cbxComPort;
        private Label label2;
        private ComboBox cbxBaud;
        private Label label3;
        private TextBox tbxAddr;
        private Label lbLDMstate;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private TextBox tbxSendStr;
        private TextBox tbxRecStr;
        private GroupBox groupBox5;
        private TabPage tabPage_Ascii;
        private TabPage tabPage_distmeasure;
        private Label label7;
        private Label label6;
        private TextBox tbxTimespace;
        private CheckBox cbxAutoRead;
        private Button btnSingleMeasure;
        private Button btnMeasureStop;
        private Label lbFilepath;
        private Button btnMeasure;
        private CheckBox cbxAutosave;
        private Label lbDiststr;
        private Label lable10;
        private TabControl tabControl1;
        private Chart chart1;
        private Button btnLDMErrState;
        private Button btnLDMRunSatte;
        private TabPage tabPage_para;
        private GroupBox groupBox_dacout;
        private Button btnDACModeRead;
        private Label label14;
        private TextBox DACMaxScal;
        private Label label4;
        private TextBox DACMinScal;
        private Button btnDACModeSet;
        private ComboBox cbxDACmode;
        private GroupBox groupBox_Baudara;
        private Button btnSetBaud;
        private ComboBox cbxDviceBaud;
        private Label label13;
        private Label label18;
        private TextBox tbxOffset;
        private Label label_offset;
        private Button btnSetDate;
        private Label label16;
        private TextBox tbxSN;
        private Label label15;
        private GroupBox groupBox_ldminfo;
        private TextBox tbxTemp;
        private Button btnReadTemp;
        private GroupBox groupBox_slaveID;
        private Button btnChangeAddr;
        private Label label_newID;
        private TextBox tbxNewAddr;
        private Label label20;
        private ComboBox cbxCheck;
        private ComboBox cbxCheckSet;
        private Label label21;
        private TabPage tabPage_update;
        private Label lbUpdataState;
        private Button btnOpen;
        private Button btnDownload;
        private TextBox tbxFilePath;
        private GroupBox groupBox_out;
        private Label lbout2;
        private TextBox tbxOut2Off;
        private TextBox tbxOut2On;
        private Label lbout1;
        private Label label24;
        private Label label23;
        private TextBox tbxOut1Off;
        private Button btnReadOut1;
        private Button btnSetOut1;
        private TextBox tbxOut1On;
        private GroupBox groupBox_CANPara;
        private Button btnCANSet;
        private Button btnCANRead;
        private Label label_CANBaud;
        private RadioButton rbCANExtend;
        private Label label_CANRID;
        private RadioButton rbCANStand;
        private Label label_CANSID;
        private TextBox tbxCANTranID;
        private TextBox tbxCANBaud;
        private TextBox tbxCANReceID;
        private Label label31;
        private Label lbDACout;
        private Label label33;
        private GroupBox groupBox_infunc;
        private Button btnSetIN0Func;
        private ComboBox cbxIN0Func;
        private GroupBox groupBox_firq;
        private Button btnSetTDelay;
        private ComboBox cbxFirq;
        private GroupBox groupBox14;
        private RadioButton rbFirq30Hz;
        private RadioButton rbFirq20Hz;
        private RadioButton rbFirq10Hz;
        private RadioButton rbFirq5Hz;
        private RadioButton rbFirqs;
        private Label lbSignal;
        private Label label36;
        private Button btnReset;
        private Button btnOpenLD;
        private Button btnClearSheet;
        private Button btnSave;
        private Label label32;
        private TextBox tbxMaxScal;
        private Label label34;
        private TextBox tbxMinScal;
        private Label lbCurTemp;
        private Label label41;
        private CheckBox cbxTempAndSignal;
        private GroupBox groupBox16;
        private RadioButton rbClassII;
        private RadioButton rbClassI;
        private Label lbAoutMax;
        private Label lbAoutMode;
        private Label lbAoutMin;
        private Label label27;
        private Label label46;
        private Label label45;
        private Label label44;
        private Label lb_downInfo;
        private Label label5;
        private TextBox tbxVersion;
        private GroupBox groupBox2;
        private Label label12;
        private TextBox tbxAsciiCmd;
        private Button btnRestart;
        private GroupBox groupBox1;
        private Button btnWriteRange;
        private Button btnSavecfg;
        private Label label17;
        private TextBox tbxRange;
        private Button btnReadRange;
        private RadioButton rbFirqVirable;
        private Button btnReadS1taf;
        private TabPage tabPage_deepth;
        private Label labelDeepth;
        private Label label25;
        private GroupBox groupBox3;
        private Label label19;
        private TextBox tbxZerodist;
        private Label label22;
        private CheckBox cbxCheetDisp;
        private Label label26;
        private Label label28;
        private TextBox DACErrVal;
        private Button btnSaveFile;
        private GroupBox groupBox4;
        private Label label29;
        private TextBox tbxFilterLen;
        private Button btnSetFilter;

    }
}
