/*
 * Holds Form1's device jobs and options. Most jobs first run CheckAddr to load LDMaddr from
 * tbxAddr. Only if that passes do they set CmdAckLen to the reply length they expect and hand a
 * Modbus frame to ModbusRegRead, ModbusRegWrite or ModbusReg32Write. Reads share ReadRegister and
 * laser commands share WriteLaserState. The auto-read timer replays the single-measure click, and
 * the autosave box opens and closes the record stream Filec under FileOpenFlag. Closing the form
 * releases both the file and the serial port.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LDMModbus
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reads regnum words from register reg of the device in tbxAddr. The reply is 5 + 2×regnum
        /// bytes and is handled by the case for reg in UartReceDispatch.
        /// </summary>
        private void ReadRegister(byte reg, short regnum)
        {
            if (CheckAddr())
            {
                // The 5 counts the address, the function code, the byte count and the two CRC
                // bytes around the 2 bytes each word takes, so regnum 1 expects 7 bytes. The byte
                // cast holds this only up to regnum 125, which gives 255 bytes.
                CmdAckLen = (byte)(5 + 2 * regnum);
                tbxSendStr.Text = "";
                tbxRecStr.Text = "";
                // Set before sending because a function 3 reply carries no register number, so
                // this is the only record of which register the data belongs to.
                ModbusRegAddr = reg;
                // Function code 3 is the Modbus read of holding registers.
                ModbusRegRead(LDMaddr, 3, reg, regnum);
            }
        }

        /// <summary>
        /// Checks the address in tbxAddr into LDMaddr; a bad one shows 'idunvalid' and gives false.
        /// </summary>
        private bool CheckAddr()
        {
            try
            {
                // Convert.ToByte throws FormatException for empty or non-numeric text and
                // OverflowException outside 0..255, so both "x1" and "300" end in the catch below.
                LDMaddr = Convert.ToByte(tbxAddr.Text);
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return false;
            }
            // Values from 247 up are refused, which leaves 0..246, address 0 included.
            if ((LDMaddr < 0) || (LDMaddr >= 247))
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return false;
            }
            return true;
        }

        //读运行状态
        private void btnLDMRunSatte_Click(object sender, EventArgs e)
        {
            ReadRegister(MODBUS_REG_STATE, 1);
        }

        //读错误状态
        private void btnLDMErrState_Click(object sender, EventArgs e)
        {
            ReadRegister(MODBUS_REG_ERR, 1);
        }

        //读全部参数
        private void btnReadTemp_Click(object sender, EventArgs e)
        {
            btnReadTempTest_Click(sender, e);
        }

        //读模拟输出
        private void btnDACModeRead_Click(object sender, EventArgs e)
        {
            ReadRegister(MODBUS_REG_DACMODE, 1);
        }

        //单次测量
        private void btnSingleMeasure_Click(object sender, EventArgs e)
        {
            // Checked sends the read that also brings back signal and temperature; unchecked reads
            // the distance only.
            if (cbxTempAndSignal.Checked)
            {
                btnReadAll_Click(sender, e);
            }
            else
            {
                btnReadDistTest_Click(sender, e);
            }
        }

        private void timerModbus_Tick(object sender, EventArgs e)
        {
            // Each tick replays a single-measure click, so auto read follows cbxTempAndSignal as
            // it stands at that tick.
            btnSingleMeasure_Click(sender, e);
        }

        private void cbxAutoRead_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxAutoRead.Checked)
            {
                try
                {
                    // Non-numeric text throws in ToInt32, and an interval below 1 throws in the
                    // Interval setter. So "0" also lands in the catch, and Start is not reached.
                    timerModbus.Interval = Convert.ToInt32(tbxTimespace.Text);
                    timerModbus.Start();
                }
                catch
                {
                    // Unchecking raises this handler again, which takes the else branch and stops
                    // a timer that was not started.
                    cbxAutoRead.Checked = false;
                    MessageBox.Show(i18n.Lang.ToI18N("paraunvalid"), i18n.Lang.ToI18N("error"));
                }
            }
            else
            {
                timerModbus.Stop();
            }
        }

        //开始测量
        private void btnMeasure_Click(object sender, EventArgs e)
        {
            WriteLaserState(LDM_MEASURING);
        }

        //关闭激光
        private void btnMeasureStop_Click(object sender, EventArgs e)
        {
            WriteLaserState(LDM_LDCLOSE);
        }

        /// <summary>
        /// Writes a laser command to register 1, as btnOpenLD_Click does; the echo shows the state.
        /// </summary>
        private void WriteLaserState(byte state)
        {
            if (CheckAddr())
            {
                // A function 6 write is answered by an 8-byte echo: the address, the function, two
                // register bytes, two value bytes and the CRC.
                CmdAckLen = 8;
                ModbusRegWrite(LDMaddr, 6, MODBUS_REG_STATE, state);
            }
        }

        //设置测量频率
        private void btnSetTDelay_Click(object sender, EventArgs e)
        {
            if (CheckAddr())
            {
                SetMeasureFirq((byte)cbxFirq.SelectedIndex);
            }
        }

        //写序列号，回显后写偏移量
        private void btnSetDate_Click(object sender, EventArgs e)
        {
            if (!CheckAddr())
                return;
            // This is two bytes more than the 8-byte echo of a 16-bit write, for the 4-byte int
            // that ModbusReg32Write carries.
            CmdAckLen = 10;
            tbxSendStr.Text = "";
            tbxRecStr.Text = "";
            lb_downInfo.Text = "";
            try
            {
                // A non-numeric serial number throws before anything is sent, but CmdAckLen and
                // the text boxes have already been reset by then.
                ModbusReg32Write(LDMaddr, 6, MODBUS_REG_SN, Convert.ToInt32(tbxSN.Text));
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("paraunvalid"), i18n.Lang.ToI18N("error"));
            }
        }

        //写波特率：校验位在最高字节，波特率在低三字节
        private void btnSetBaud_Click(object sender, EventArgs e)
        {
            if (!CheckAddr())
                return;
            CmdAckLen = 10;
            tbxSendStr.Text = "";
            tbxRecStr.Text = "";
            // Worked example: parity index 2 and baud 115200 give 0x02000000 + 0x0001C200 =
            // 0x0201C200, which is 33669632.
            int baud = (cbxCheckSet.SelectedIndex << 24) + Convert.ToInt32(cbxDviceBaud.Text.Trim());
            ModbusReg32Write(LDMaddr, 6, MODBUS_REG_BAUD, baud);
        }

        //修改从机地址
        private void btnChangeAddr_Click(object sender, EventArgs e)
        {
            if (!CheckAddr())
                return;
            byte newaddr;
            try
            {
                newaddr = Convert.ToByte(tbxNewAddr.Text);
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
            if (newaddr >= 247)
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
            CmdAckLen = 8;
            tbxSendStr.Text = "";
            tbxRecStr.Text = "";
            lb_downInfo.Text = "";
            // The write goes to the old address in LDMaddr. tbxAddr is not changed here, so later
            // jobs keep using the old address until tbxAddr is edited.
            ModbusRegWrite(LDMaddr, 6, MODBUS_REG_ADDR, newaddr);
        }

        private void tbxAddr_KeyPress(object sender, KeyPressEventArgs e)
        {
            InputCheck(e);
        }

        private void tbxNewAddr_KeyPress(object sender, KeyPressEventArgs e)
        {
            InputCheck(e);
        }

        private void tbxTimespace_KeyPress(object sender, KeyPressEventArgs e)
        {
            InputCheck(e);
        }

        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void lable10_Click(object sender, EventArgs e)
        {

        }

        private void lbDiststr_Click(object sender, EventArgs e)
        {

        }

        private void lbLDMstate_Click(object sender, EventArgs e)
        {

        }

        //记录文件：勾选时以追加方式打开，取消时关闭
        private void cbxAutosave_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxAutosave.Checked)
            {
                // FileOpenFlag stops a repeated check from opening a second stream, and it stops
                // an uncheck from closing a stream that was never opened.
                if (!FileOpenFlag)
                {
                    // Append creates a missing file and writes after any existing content, so rows
                    // from earlier runs stay. Append mode needs FileAccess.Write.
                    Filec = new FileStream(FilecPath, FileMode.Append, FileAccess.Write);
                    FileOpenFlag = true;
                }
            }
            else if (FileOpenFlag)
            {
                Filec.Close();
                FileOpenFlag = false;
            }
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (FileOpenFlag)
            {
                Filec.Close();
                FileOpenFlag = false;
            }
            if (isOpen)
            {
                isOpen = false;
                serialPort.Close();
            }
        }

        //距离曲线
        private void InitChart()
        {
            chart1.Series[0].Points.Clear();
        }

        private void UpdateChart(int dist, int max, int min)
        {
            DistQueue.Enqueue(dist);
            chart1.Series[0].Points.Add(dist);
            // The axis bounds change only for a real range. With max equal to min, for example 0
            // and 0, the previous bounds stay.
            if (max > min)
            {
                chart1.ChartAreas[0].AxisY.Minimum = min;
                chart1.ChartAreas[0].AxisY.Maximum = max;
            }
        }
    }

    //Ymodem 升级状态
    struct YMODEM_DEF
    {
        public byte errors;
        public byte state;
        public byte process;
    }

    delegate void Action2<T>(T arg);

    //WM_DEVICECHANGE 广播结构
    [StructLayout(LayoutKind.Sequential)]
    struct DEV_BROADCAST_HDR
    {
        /// <summary>
        /// These are three 32-bit fields in order, 12 bytes, the header every WM_DEVICECHANGE
        /// broadcast starts with. Device type 3 marks a port broadcast, which is the kind
        /// PortBroadcast in the tests builds.
        /// </summary>
        public uint dbch_size;
        public uint dbch_devicetype;
        public uint dbch_reserved;
    }

    /// <summary>
    /// This is only the fixed 12-byte part of a port broadcast. The port name follows it at offset
    /// 12 as null-terminated UTF-16, so it has no field here.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct DEV_BROADCAST_PORT_Fixed
    {
        public uint dbcp_size;
        public uint dbcp_devicetype;
        public uint dbcp_reserved;
    }
}
