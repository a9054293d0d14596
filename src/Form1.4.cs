/*
 * Event handlers of the main form that turn button clicks, key presses and option changes into
 * device commands sent over the serial port, plus helpers for the INI settings file and the data
 * record file. ASCII commands are usually built as "s" plus the address text plus a command plus
 * CRLF, encoded with the system default encoding and passed to AsciiSend. Modbus writes first
 * parse and range-check the address, set CmdAckLen to the expected reply length and ModbusRegAddr,
 * then call ModbusRegWrite. Both paths clear the send and receive boxes before sending. Tab
 * changes set HexAscii and switch auto-read off, and the Ymodem helpers write one byte and poll
 * the shared ymodemReceOk flag.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using LDMModbus.i18n;

namespace LDMModbus
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region 发送rf+命令
        /// <summary>
        /// 发送rf+命令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWriteRange_Click(object sender, EventArgs e)
        {
            // With address text "1" and range text "100" this sends "s1rf+100\r\n". Unlike the
            // Modbus handlers, the address text is inserted as typed, without being parsed or
            // range-checked.
            string str = null;
            tbxSendStr.Text = "";
            tbxRecStr.Text = "";
            str = "s" + tbxAddr.Text + "rf+" + tbxRange.Text + "\r\n";
            byte[] bufstr = System.Text.Encoding.Default.GetBytes(str);
            AsciiSend(bufstr);
            // The handler pauses the UI thread for 100 ms after handing the bytes to AsciiSend.
            System.Threading.Thread.Sleep(100);
        }
        #endregion

        #region 量程输入约束
        /// <summary>
        /// 量程输入约束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxRange_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keystroke filtering for the range box is delegated to InputCheck, which the
            // zero-offset box shares.
            InputCheck(e);
        }
        #endregion

        #region 设置保存ascii帧
        /// <summary>
        /// 设置保存ascii帧
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSavecfg_Click(object sender, EventArgs e)
        {
            string str = null;
            tbxSendStr.Text = "";
            tbxRecStr.Text = "";
            // For address 1 this sends "s1s\r\n".
            str = "s" + tbxAddr.Text + "s\r\n";
            byte[] bufstr = System.Text.Encoding.Default.GetBytes(str);
            AsciiSend(bufstr);
            System.Threading.Thread.Sleep(100);
        }
        #endregion

        /// <summary>
        /// 重启命令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRestart_Click(object sender, EventArgs e)
        {
            string str = null;
            tbxSendStr.Text = "";
            tbxRecStr.Text = "";
            // Unlike the other ASCII commands, this one carries no "s" plus address prefix.
            str = "reset\r\n";
            byte[] bufstr = System.Text.Encoding.Default.GetBytes(str);
            AsciiSend(bufstr);
            System.Threading.Thread.Sleep(100);
        }

        private void tbxRange_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void tbxAsciiCmd_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// 用户输入命令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxAsciiCmd_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue 13 is Enter; any other key only edits the text box and sends nothing.
            if (e.KeyValue == 13)  //按下了回车键
            {
                string str;

                tbxSendStr.Text = "";
                tbxRecStr.Text = "";
                // The typed text goes out verbatim with CRLF appended and no address prefix, so
                // the user must include one if the device needs it.
                str = tbxAsciiCmd.Text + "\r\n";
                byte[] strData = System.Text.Encoding.Default.GetBytes(str);
                AsciiSend(strData);
                System.Threading.Thread.Sleep(100);
            }
        }

        #region 设备序列号输入约束


        private void tbxSN_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyValue == 13)  //按下了回车键
            {
                // Enter in the serial-number box reuses the set-date button's handler, passing
                // null for both sender and event args.
                btnSetDate_Click(null, null);
            }


        }


        private void tbxSN_TextChanged(object sender, EventArgs e)
        {


        }

        private void tbxSN_KeyPress(object sender, KeyPressEventArgs e)
        {
            // While AutoSetSN is set, the first key other than Enter empties the box and clears
            // the flag, so later keys edit normally. Enter leaves both the flag and the text
            // alone, so tbxSN_KeyDown can submit the value as it stands.
            if ((AutoSetSN == true) && (e.KeyChar != '\r'))
            {
                AutoSetSN = false;
                tbxSN.Text = "";
            }

        }



        #endregion


        #region 读内环参数
        /// <summary>
        /// 读内环参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReadS1taf_Click(object sender, EventArgs e)
        {
            string str = null;
            tbxSendStr.Text = "";
            tbxRecStr.Text = "";
            // For address 1 this sends "s1taf\r\n".
            str = "s" + tbxAddr.Text + "taf\r\n";
            byte[] bufstr = System.Text.Encoding.Default.GetBytes(str);
            AsciiSend(bufstr);
            System.Threading.Thread.Sleep(100);
        }
        #endregion

        #region 设置测量频率
        /// <summary>
        /// 设置测量频率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbFirqVirable_CheckedChanged(object sender, EventArgs e)
        {
            // With no open port (isOpen false), the change is ignored without any message.
            if (isOpen == true)
            {
                try
                {
                    // Convert.ToByte throws for text that is not a whole number from 0 to 255, and
                    // the catch reports this as an invalid ID. Values from 247 to 255 parse but
                    // are rejected by the range check.
                    LDMaddr = Convert.ToByte(tbxAddr.Text);
                    if ((LDMaddr < 0) || (LDMaddr >= 247))
                    {
                        MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                    }
                    else
                    {
                        // Focused restricts sending to a change made on the focused button. When
                        // Checked is set from code while another control has focus, nothing is
                        // sent, and unchecking never sends.
                        if (rbFirqVirable.Checked == true && rbFirqVirable.Focused)
                        {
                            SetMeasureFirq(5);

                        }
                    }
                }
                catch
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                }
            }
        }

        #endregion
        private void tbxCANTranID_TextChanged(object sender, EventArgs e)
        {
        }

        #region 写寄存器0x1f为1

        /// <summary>
        /// 写寄存器0x1f为1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbClassI_CheckedChanged(object sender, EventArgs e)
        {
            if (isOpen == true)
            {
                try
                {
                    LDMaddr = Convert.ToByte(tbxAddr.Text);
                    if ((LDMaddr < 0) || (LDMaddr >= 247))
                    {
                        MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                    }
                    else
                    {
                        if (rbClassI.Checked == true)
                        {
                            // Auto-read is turned off before the write. CmdAckLen 8 matches the
                            // Modbus function 06 echo reply: address, function, two register
                            // bytes, two value bytes and two CRC bytes.
                            cbxAutoRead.Checked = false;
                            CmdAckLen = 8;
                            tbxSendStr.Text = "";
                            tbxRecStr.Text = "";
                            ModbusRegAddr = 0x1f;
                            // Function 0x06 writes a single register. Here register 0x1f receives
                            // 1, while rbClassII_CheckedChanged writes 2 to the same register.
                            ModbusRegWrite(LDMaddr, 0x06, 0x1f, 1);
                        }
                    }
                }
                catch
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                }
            }
        }

        #endregion

        #region 写寄存器0x1f为2
        /// <summary>
        /// 写寄存器0x1f为2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbClassII_CheckedChanged(object sender, EventArgs e)
        {
            if (isOpen == true)
            {
                try
                {
                    LDMaddr = Convert.ToByte(tbxAddr.Text);
                    if ((LDMaddr < 0) || (LDMaddr >= 247))
                    {
                        MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                    }
                    else
                    {
                        if (rbClassII.Checked == true)
                        {
                            cbxAutoRead.Checked = false;
                            CmdAckLen = 8;
                            tbxSendStr.Text = "";
                            tbxRecStr.Text = "";
                            ModbusRegAddr = 0x1f;
                            ModbusRegWrite(LDMaddr, 0x06, 0x1f, 2);
                        }
                    }
                }
                catch
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                }
            }
        }
        #endregion

        #region 距离校零补偿值输入约束
        private void tbxZerodist_KeyPress(object sender, KeyPressEventArgs e)
        {
            InputCheck(e);
        }
        #endregion

        #region 距离校零补偿值写配置文件
        private void tbxZerodist_TextChanged(object sender, EventArgs e)
        {
            // Every text change, including partial input, is written to key Zerodist in section
            // A090 of the INI file. ZerodistPara changes only when the text parses as an int, so
            // empty text or a lone "-" keeps the previous value.
            IniWriteValue("A090", "Zerodist", tbxZerodist.Text);
            int zerodist;
            if (int.TryParse(tbxZerodist.Text, out zerodist))
            {
                ZerodistPara = zerodist;
            }
        }
        #endregion

        private void cbxCheetDisp_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling this option clears the sheet by calling the clear button's handler.
            btnClearSheet_Click(null, null);
        }

        #region 选择数据保存文件
        private void btnSaveFile_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.Title = "请选择文件";
            dialog.Filter = "文件(*.txt)|*.txt";
            dialog.RestoreDirectory = true;
            dialog.FileName = FilecPath;
            // Autosave is checked before the dialog opens and stays checked even if the user
            // cancels.
            cbxAutosave.Checked = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                lbFilepath.Text = dialog.FileName;
                FilecPath = lbFilepath.Text;

                // The record file that cbxAutosave opened is closed before the chosen one opens.
                if (FileOpenFlag)
                {
                    Filec.Close();
                }
                // An existing file is truncated to zero length, so earlier records in it are
                // overwritten; otherwise a new file is created.
                if (System.IO.File.Exists(FilecPath))  //检测文件是否存在
                {
                    Filec = new System.IO.FileStream(FilecPath, FileMode.Truncate, FileAccess.ReadWrite);
                }
                else
                {
                    Filec = new System.IO.FileStream(FilecPath, FileMode.OpenOrCreate, FileAccess.Write);
                }

                // FileOpenFlag tells later code, including the next call to this handler, that
                // Filec holds an open stream that must be closed before it is replaced.
                FileOpenFlag = true;
                cbxTempAndSignal.Checked = true;
                // Header lines are encoded in GB2312: software version, offset and device ID, then
                // a tab-separated column header for time, distance, signal and temperature.
                string FileFileStr = "software ver：" + tbxVersion.Text + "\r\n";
                Byte[] strData = System.Text.Encoding.GetEncoding("GB2312").GetBytes(FileFileStr);
                Filec.Write(strData, 0, strData.Length);
                FileFileStr = "offset：" + tbxOffset.Text + "\r\n";
                strData = System.Text.Encoding.GetEncoding("GB2312").GetBytes(FileFileStr);
                Filec.Write(strData, 0, strData.Length);
                FileFileStr = "device ID：" + tbxAddr.Text + "\r\n";
                strData = System.Text.Encoding.GetEncoding("GB2312").GetBytes(FileFileStr);
                Filec.Write(strData, 0, strData.Length);
                FileFileStr = "data time\t" + "dist" + "\tsignal" + "\ttemperature" + "\r\n";
                strData = System.Text.Encoding.GetEncoding("GB2312").GetBytes(FileFileStr);
                Filec.Write(strData, 0, strData.Length);
            }
        }

        #endregion

        private void btnSetFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // The address check and message match the radio-button handlers, but this handler
                // sends even when isOpen is false.
                LDMaddr = Convert.ToByte(tbxAddr.Text);
                if ((LDMaddr < 0) || (LDMaddr >= 247))
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                }
                else
                {
                    short length = 0;
                    CmdAckLen = 8;
                    tbxSendStr.Text = "";
                    tbxRecStr.Text = "";
                    lb_downInfo.Text = "";

                    // Convert.ToInt16 throws for text that is non-numeric or outside -32768 to
                    // 32767, and that failure is reported with the same invalid-ID message used
                    // for address errors.
                    length = Convert.ToInt16(tbxFilterLen.Text);
                    ModbusRegAddr = 0x2a;
                    // The filter length goes to register 0x2a with function 06, so an 8-byte echo
                    // reply is expected.
                    ModbusRegWrite(LDMaddr, 0x06, 0x2a, length);
                }
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tabs are matched by name. HexAscii is true only on the ASCII tab, auto-read is left
            // as it is on the distance tab, and any tab not listed changes nothing.
            if (tabControl1.SelectedTab == tabControl1.TabPages["tabPage_distmeasure"])
            {
                HexAscii = false;
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["tabPage_para"])
            {
                cbxAutoRead.Checked = false;
                HexAscii = false;
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["tabPage_Ascii"])
            {
                cbxAutoRead.Checked = false;
                HexAscii = true;
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["tabPage_update"]) 
            {
                cbxAutoRead.Checked = false;
                HexAscii = false;
            }
        }

        #region 升级拆分出来的函数
        public void Ymodem_SendByte(byte c)
        {
            // Only the first byte of the two-byte buffer is written to the port.
            byte[] bufstr = new byte[2];
            bufstr[0] = c;
            serialPort.Write(bufstr, 0, 1);
        }

        public uint WaitforReceive_Byte(byte len, uint Timeout)
        {
            // CmdAckLen is set to the expected length before polling starts. Each unsuccessful
            // poll sleeps 2 ms, so Timeout counts polls: a Timeout of 500 waits at least about 1 s
            // when no reply arrives.
            CmdAckLen = len;
            while (Timeout-- > 0)
            {
                if (ymodemReceOk == true)
                    break;
                else
                {
                    System.Threading.Thread.Sleep(2);
                }
            }

            // receivedLen is returned whether or not ymodemReceOk became true, and the flag is not
            // reset here, so the caller must clear it before the next wait.
            return receivedLen;
        }
        #endregion

        #region 重启Modubs模块
        private void btnReset_Click(object sender, EventArgs e)
        {
            // "reset" is written directly to serialPort, bypassing AsciiSend and leaving the send
            // and receive boxes unchanged.
            byte[] bufstr = System.Text.Encoding.Default.GetBytes("reset\r\n");
            serialPort.Write(bufstr, 0, bufstr.Length);
        }

        #endregion
        #region  往ini文件写值
        /// <summary>
        /// 写入INI
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // Settings are stored through the Win32 profile API in the file named by inipath.
            WritePrivateProfileString(Section, Key, Value, inipath);
        }
        /// <summary>
        /// 清除
        /// </summary>
        /// <param name="Section"></param>
        public void IniEraseSection(string Section)
        {
            // Passing null for both key and value makes WritePrivateProfileString delete the
            // entire section from the file.
            WritePrivateProfileString(Section, null, null, inipath);
        }

        #endregion

        #region 读ini文件的值
        /// <summary>
        /// 读Ini文件
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public string IniReadValue(string Section, string Key)
        {
            // The 500-character buffer truncates longer values, and a missing key or section
            // returns the empty default string.
            System.Text.StringBuilder temp = new System.Text.StringBuilder(500);
            GetPrivateProfileString(Section, Key, "", temp, 500, inipath);
            return temp.ToString();
        }
        #endregion

        private void tbxOffset_TextChanged(object sender, EventArgs e)
        {
        }

        #region 重写Dispose
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are disposed only when disposing is true, before the
            // base form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


    }
}
