/*
 * Handlers on the main form drive a measuring device over a serial port, either with Modbus
 * register reads and writes or by sending a firmware file with the YMODEM protocol. Each Modbus
 * handler parses the station address from the address box and clears the send and receive boxes.
 * It then sets CmdAckLen to the reply length it expects and calls ModbusRegRead or ModbusRegWrite
 * with function code 3 or 6. The firmware path starts in btnOpen_Click, which loads the file into
 * FileCode, FileName and FileSize, and btnDownload_Click, which resets the shared receive buffers
 * and runs YmodemDown on a worker thread. YmodemDown builds 133-byte blocks with the packet and
 * CRC helpers, writes them to serialPort, and reports progress through ActionDisp on the UI
 * thread.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
namespace LDMModbus
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes the DAC mode combo's index to register 10 with Modbus function 6, write single
        /// register. With no selection SelectedIndex is -1, and that value is what gets sent.
        /// </summary>
        private void btnDACModeSet_Click(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToByte throws on text that is not a whole number from 0 to 255, and the
                // catch below reports it as an invalid ID. Values from 247 up are rejected by the
                // range test that follows.
                LDMaddr = Convert.ToByte(tbxAddr.Text);
                if ((LDMaddr < 0) || (LDMaddr >= 247))
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                    return;
                }
                short val = 0;
                // 8 bytes is the length of a Modbus reply to a single-register write, which echoes
                // the address, function, register and value, followed by a two-byte CRC.
                CmdAckLen = 8;
                tbxSendStr.Text = "";
                tbxRecStr.Text = "";
                lb_downInfo.Text = "";
                val = (short)cbxDACmode.SelectedIndex;
                ModbusRegAddr = 10;

                ModbusRegWrite(LDMaddr, 6, 10, (short)val);
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Lets the user pick one file with the ldrup extension and reads the whole file into
            // FileCode. Its length goes into FileSize and its name, in the system default
            // encoding, into FileName, and YmodemDown later sends all three.
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.Title = "请选择文件";
            fileDialog.Filter = "程序文件(*.ldrup)|*.ldrup";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                tbxFilePath.Text = fileDialog.FileName;
                var filereader = new BinaryReader(File.OpenRead(tbxFilePath.Text));
                FileSize = new FileInfo(tbxFilePath.Text).Length;
                // The length is cast to int, so ReadBytes takes the whole file in a single call.
                FileCode = filereader.ReadBytes((int)FileSize);
                FileName = Encoding.Default.GetBytes(Path.GetFileName(tbxFilePath.Text));
                filereader.Close();
                // Only files larger than 2048 bytes mark the upload as allowed; a smaller one
                // clears the mark that an earlier file set.
                FileVaild = false;
                if (FileSize > 1024 * 2)
                {
                    FileVaild = true;
                }             
             }
        }
        /// <summary>
        /// Shared by the numeric boxes' KeyPress handlers. Digits, backspace (char 8) and the minus
        /// sign pass; any other key is swallowed by setting Handled, and a message is shown.
        /// Char.IsNumber also accepts other Unicode numeric characters.
        /// </summary>
        void InputCheck(KeyPressEventArgs e)
        {
            if ((!Char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8) && (e.KeyChar != '-'))
            {
                e.Handled = true;
                MessageBox.Show(i18n.Lang.ToI18N("justnum！"), i18n.Lang.ToI18N("error"));
                return;
            }
        }
        private void DACMinScal_KeyPress(object sender, KeyPressEventArgs e)
        {
            InputCheck(e);
        }

        private void DACMaxScal_KeyPress(object sender, KeyPressEventArgs e)
        {

            InputCheck(e);
        }

        private void tbxOffset_KeyPress(object sender, KeyPressEventArgs e)
        {
            InputCheck(e);
        }

        private void tbxOut1On_KeyPress(object sender, KeyPressEventArgs e)
        {
             InputCheck(e);
        }

        private void tbxOut1Off_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbxOut1Off_KeyPress(object sender, KeyPressEventArgs e)
        {
            InputCheck(e);
        }

        private void tbxOut2On_KeyPress(object sender, KeyPressEventArgs e)
        {
            InputCheck(e);
        }

        private void tbxOut2Off_KeyPress(object sender, KeyPressEventArgs e)
        {
            InputCheck(e);
        }

        /// <summary>
        /// Reads two registers starting at 13. The 9-byte reply is 5 fixed bytes (address,
        /// function, byte count and a two-byte CRC) plus 2 bytes for each register.
        /// </summary>
        private void btnReadOut1_Click(object sender, EventArgs e)
        {
            try
            {
                LDMaddr = Convert.ToByte(tbxAddr.Text);
                if ((LDMaddr < 0) || (LDMaddr >= 247))
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                    return;
                }
                CmdAckLen = 9;
                tbxSendStr.Text = "";
                tbxRecStr.Text = "";
                ModbusRegAddr = 13;
                ModbusRegRead(LDMaddr, 3, 13, 2);
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
        }

        private void btnSetOut1_Click(object sender, EventArgs e)
        {
            try
            {
                // An address that does not parse shows the ID error here and returns before
                // anything is sent. A distance that does not parse is caught further down and
                // shows the parameter error instead.
                LDMaddr = Convert.ToByte(tbxAddr.Text);
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
            if ((LDMaddr < 0) || (LDMaddr >= 247))
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
            CmdAckLen = 10;
            tbxSendStr.Text = "";
            tbxRecStr.Text = "";
            lb_downInfo.Text = "";
            try
            {
                // The on distance must lie in 0..2000000 before ModbusReg32Write sends it at
                // register 13. Text that does not parse as Int32 goes straight to the catch.
                out1Ondist = Convert.ToInt32(tbxOut1On.Text);
                out1Offdist = Convert.ToInt32(tbxOut1Off.Text);
                if ((out1Ondist >= 0) && (out1Ondist <= 2000000))
                {
                    ModbusReg32Write(LDMaddr, 6, 13, out1Ondist);
                }
                else
                {
                    MessageBox.Show(i18n.Lang.ToI18N("paraunvalid"), i18n.Lang.ToI18N("error"));
                }
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("paraunvalid"), i18n.Lang.ToI18N("error"));
            }

        }
        private void tbxCANBaud_KeyPress(object sender, KeyPressEventArgs e)
        {
            InputCheck(e);
        }

        private void tbxCANTranID_KeyPress(object sender, KeyPressEventArgs e)
        {
            InputCheck(e);
        }

        private void tbxCANReceID_KeyPress(object sender, KeyPressEventArgs e)
        {
            InputCheck(e);
        }

        private void btnCANRead_Click(object sender, EventArgs e)
        {
            try
            {
                LDMaddr = Convert.ToByte(tbxAddr.Text);
                if ((LDMaddr < 0) || (LDMaddr >= 247))
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                    return;
                }
                // The CAN boxes are reset to 0 before register 20 is read. 7 bytes is the reply
                // length for a single register.
                tbxCANBaud.Text = "0";
                tbxCANTranID.Text = "0";
                tbxCANReceID.Text = "0";
                CmdAckLen = 7;
                tbxSendStr.Text = "";
                tbxRecStr.Text = "";
                ModbusRegAddr = 20;
                ModbusRegRead(LDMaddr, 3, 20, 1);
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
        }

        private void btnCANSet_Click(object sender, EventArgs e)
        {
            try
            {
                LDMaddr = Convert.ToByte(tbxAddr.Text);
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
            if ((LDMaddr < 0) || (LDMaddr >= 247))
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
            CmdAckLen = 8;
            tbxSendStr.Text = "";
            tbxRecStr.Text = "";
            lb_downInfo.Text = "";
            try
            {
                // Standard frames are mode 0 and extended frames are mode 1, and this mode is the
                // value written to register 20. Baud and IDs are parsed into the shared fields
                // first, so text that fails to parse jumps to the catch before any write.
                if (rbCANStand.Checked)
                {
                    canMode = 0;
                }
                else canMode = 1;
                canBaud = Convert.ToUInt16(tbxCANBaud.Text);
                canTranID = Convert.ToUInt32(tbxCANTranID.Text);
                canReceID = Convert.ToUInt32(tbxCANReceID.Text);
                ModbusRegWrite(LDMaddr, 6, 20, (short)canMode);
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("paraunvalid"), i18n.Lang.ToI18N("error"));
            }

        }

        private void tbxCANBaud_Validated(object sender, EventArgs e)
        {
            // TryParse writes straight into canBaud, so a valid entry updates the shared field as
            // soon as the box is validated.
            bool valid = UInt16.TryParse(tbxCANBaud.Text, out canBaud);
            // Baud values outside 10..1000, or a box that holds no such number, are replaced with
            // 125 and the box is updated to match.
            if (!valid || (canBaud < 10) || (canBaud > 1000))
            {
                canBaud = 125;
                tbxCANBaud.Text = "125";
                MessageBox.Show("The legal parameter range:10~1000!", i18n.Lang.ToI18N("error"));
            }
        }

        private void tbxCANReceID_Validated(object sender, EventArgs e)
        {      
            bool valid = UInt32.TryParse(tbxCANReceID.Text, out canReceID);
            // The ID limit depends on the frame type selected when the box is validated. Standard
            // frames allow 11 bits, so at most 2047 (0x7FF). Extended frames allow 29 bits, so at
            // most 536870911 (0x1FFFFFFF). A box that holds no such number is replaced too.
            if (rbCANStand.Checked)
            {
                if (!valid || canReceID > 2047)
                {
                    canReceID = 774;
                    tbxCANReceID.Text = "774";
                    MessageBox.Show("The legal parameter range:0~2045!", i18n.Lang.ToI18N("error"));
                }
            }
            else
            {
                if (!valid || canReceID > 536870911)
                {
                    canReceID = 774;
                    tbxCANReceID.Text = "774";
                    MessageBox.Show("The legal parameter range:0~0X1FFFFFFF!", i18n.Lang.ToI18N("error"));
                }
            }
        }

        private void tbxCANTranID_Validated(object sender, EventArgs e)
        {
            // The limits follow the same rule as the receive ID: 2047 for standard frames,
            // 0x1FFFFFFF for extended ones, and a box that holds no such number is replaced.
            bool valid = UInt32.TryParse(tbxCANTranID.Text, out canTranID);
            if (rbCANStand.Checked)
            {
                if (!valid || canTranID > 2047)
                {
                    canTranID = 646;
                    tbxCANTranID.Text = "646";
                    MessageBox.Show("The legal parameter range:0~2045!", i18n.Lang.ToI18N("error"));
                }
            }
            else
            {
                if (!valid || canTranID > 536870911)
                {
                    canTranID = 646;
                    tbxCANTranID.Text = "646";
                    MessageBox.Show("The legal parameter range:0~0X1FFFFFFF!", i18n.Lang.ToI18N("error"));
                }
            }
        }

        private void btnSetIN0Func_Click(object sender, EventArgs e)
        {
            try
            {
                LDMaddr = Convert.ToByte(tbxAddr.Text);
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
            if ((LDMaddr < 0) || (LDMaddr >= 247))
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
            CmdAckLen = 8;
            tbxSendStr.Text = "";
            tbxRecStr.Text = "";
            lb_downInfo.Text = "";
            // Writes the input function combo's index to register 17. The reply is the 8-byte
            // echo.
            short val = (short)cbxIN0Func.SelectedIndex;
            ModbusRegAddr = 17;
            ModbusRegWrite(LDMaddr, 6, 17, (short)val);
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // An upload can only start on an open port.
            if (!isOpen)
            {
                MessageBox.Show("请先打开串口!", "错误");
                return;
            }
            // The button caption carries the transfer state. The idle caption starts an upload;
            // any other caption, set below once an upload starts, cancels by clearing YmodemUpdata
            // and restoring the idle caption.
            if (btnDownload.Text == "升级")
            {
                if (FileVaild)
                {
                    // The receive count is reset, and both receive buffers are replaced by
                    // zero-filled arrays of the same length. Bytes left over from earlier Modbus
                    // traffic are then not read as the first YMODEM reply.
                    ReceLen = 0;
                    UartReceBuff = UartReceBuff.Select(b => (byte)0).ToArray();
                    receivedC = receivedC.Select(b => (byte)0).ToArray();
                    // A CmdAckLen of 1 matches the single byte YmodemDown waits for first.
                    CmdAckLen = 1;
                    YmodemUpdata = true;
                    YmodePara.errors = 0;
                    YmodePara.state = 0;
                    YmodePara.process = 0;
                    btnDownload.Text = "取消";
                    // YmodemDown blocks while it waits for serial replies, so it runs on its own
                    // thread. It posts status text back to the form through Invoke.
                    Thread thread1 = new Thread(new ThreadStart(YmodemDown));
                    thread1.Start();
                }
            }
            else
            {
                YmodemUpdata = false;
                btnDownload.Text = "升级";
            }
        }

        /// <summary>
        /// Runs on the UI thread, called through Invoke from YmodemDown. It shows each status text
        /// and restores the idle caption when a transfer ends.
        /// </summary>
        public void ActionDisp(string t)
        {
            lbUpdataState.Text = t;
            // State 3 is set only after the end block is sent. Then, or when the upload failed,
            // the caption returns to its idle text; a failure also leaves update mode.
            if (YmodePara.state == 3)
            {
                btnDownload.Text = "升级";
            }
            else if (t == "升级失败！")
            {
                YmodemUpdata = false;
                btnDownload.Text = "升级";
            }
        }
        public void BarDisp(int t)
        {
        }
        /// <summary>
        /// Sends the file as one YMODEM batch. It waits for the receiver's CRC request, sends block
        /// 0 with the name and size, then the data in 128-byte blocks numbered from 1, then EOT,
        /// then an empty block 0. YmodePara.state moves through 1, 2 and 3 across these phases, and
        /// YmodePara.process holds the percentage shown. Each phase gives up after three counted
        /// errors and shows the failure text.
        /// </summary>
        void YmodemDown()
        {
            Action2<string> DisAction = ActionDisp;
            string showData;

            ymodemReceOk = false;
            
            uint i = 0;
            YmodePara.process = 00;
            // Makes up to ten tries. Each try runs the reset button's handler and then waits for
            // one byte; the loop breaks only when that byte is CRC16C, so i below 10 afterwards
            // means the receiver answered.
            for (i = 0; i < 10; i++)//等待启动信息
            {
                showData = "等待启动信息--" + i.ToString();
                ymodemReceOk = false;
                this.Invoke(DisAction, showData);
                btnReset_Click(null, null);
                if ((WaitforReceive_Byte(1, NAK_TIMEOUT) > 0) && (receivedC[0] == CRC16C))
                {
                    break;
                }
                else if (i >= 10)
                {
                    ymodemReceOk = false;
                    receivedC = receivedC.Select(b => (byte)0).ToArray();
                }
                
            }
            if (i < 10)
            {
                showData = "收到启动信息";
                this.Invoke(DisAction, showData);
                UInt16 tempCRC;
                byte packets_received = 0;
                bool sendOk = false;
                UInt32 size = 0;
                UInt32 ramsource;
                UInt32 packet_length;
                // Block 0 is built from a 130-byte zero-filled copy of the name. The copy
                // therefore has a NUL after the name for Ymodem_PrepareIntialPacket to stop at.
                Byte[] filename = new Byte[130];
                YmodePara.errors = 0;
                YmodePara.state = 1;
                YmodePara.process = 1;
                //发送文件名和文件长度
                for (i = 0; i < FileName.Length; i++)
                {
                    filename[i] = FileName[i];
                }
                showData = "发送文件信息！";
                this.Invoke(DisAction, showData);
                Ymodem_PrepareIntialPacket(filename, (UInt32)FileSize);
                do
                {
                    receivedC[0] = 0;
                    receivedC[1] = 0;
                    ymodemReceOk = false;
                    receivedLen = 0;
                    // The CRC covers the 128 data bytes at positions 3..130. It is stored high
                    // byte first at 131 and 132, which gives the 133-byte block.
                    tempCRC = Cal_CRC16(packet_data, 3, 128);
                    packet_data[131] = (byte)(tempCRC >> 8);
                    packet_data[132] = (byte)(tempCRC & 0xFF);
                    CmdAckLen = 2;
                    Ymodem_SendPacket(packet_data, 133);
                    if (WaitforReceive_Byte(2, NAK_TIMEOUT) > 0)
                    {
                        // Block 0 counts as accepted if the reply is ACK followed by CRC16C, or if
                        // it starts with CRC16C. Any other reply, and each timeout, adds an error;
                        // three errors end the upload.
                        if ( ((receivedC[0] == ACK) && (receivedC[1] == CRC16C)) || (receivedC[0] == CRC16C))
                        {
                            sendOk = true;
                        }
                        else
                        {
                            YmodePara.errors++;
                        }
                    }
                    else
                    {
                        YmodePara.errors++;
                    }
                }
                while ((!sendOk) && (YmodePara.errors < 3));
                if (YmodePara.errors >= 3)
                {
                    showData = "升级失败！";
                    this.Invoke(DisAction, showData);
                    return;
                }
                //发送文件数据
                ramsource = 0;
                size = (UInt32)FileSize;
                packets_received = 1;
                // The progress figure counts the file plus 256 bytes for the header and end
                // blocks. For a 5000-byte file it starts at 12800 / 5256 = 2 percent in integer
                // division.
                YmodePara.process = (byte)((128 * 100) / (FileSize + 256));
                YmodePara.state = 2;
                while (size > 0)
                {
                    // packets_received is a byte, so block numbers run 1..255 and then wrap to 0.
                    // This matches YMODEM's modulo-256 numbering.
                    Ymodem_PreparePacket(FileCode, ramsource, packets_received, size);
                    sendOk = false;
                    receivedC[0] = 0;
                    receivedC[1] = 0;
                    YmodePara.errors = 0;
                    do
                    {
                        showData = "发送固件包,已完成" + YmodePara.process.ToString() + "%";
                        this.Invoke(DisAction, showData);
                        // Every data block carries 128 bytes; Ymodem_PreparePacket pads a short
                        // final chunk with 0x1A.
                        packet_length = 128;
                        tempCRC = Cal_CRC16(packet_data, 3, packet_length);
                        packet_data[packet_length + 3] = (byte)(tempCRC >> 8);
                        packet_data[packet_length + 4] = (byte)(tempCRC & 0xFF);
                        CmdAckLen = 1;
                        ymodemReceOk = false;
                        receivedLen = 0;
                        Ymodem_SendPacket(packet_data, 133);
                        if (WaitforReceive_Byte(1, NAK_TIMEOUT) > 0)
                        {
                            // On ACK the read position moves 128 bytes forward. Once the remaining
                            // size fits in this block, size becomes 0 and the break ends both
                            // loops. A 5000-byte file goes as 39 full blocks and one block with 8
                            // data bytes, 40 blocks in all.
                            if (receivedC[0] == ACK)
                            {
                                /* Packet transfer correctly */
                                sendOk = true;
                                if (size > packet_length)
                                {
                                    ramsource += packet_length;
                                    size -= packet_length;
                                    packets_received++;
                                }
                                else
                                {
                                    size = 0;
                                    break;
                                }
                            }
                            else if( receivedC[0] == CA)
                            {
                                // A CA from the receiver ends the upload at once by forcing the
                                // error count to the limit. A reply that is neither ACK nor CA
                                // resends the same block without counting an error; only timeouts
                                // count.
                                YmodePara.errors = 3;
                            }
                        }
                        else
                        {
                            YmodePara.errors++;
                        }
                        // After the first ACK in the 5000-byte example, size is 4872. The figure
                        // is then 100 - (5000 * 100) / 5256 = 100 - 95 = 5 percent.
                        YmodePara.process = (byte)(100 - ((size + 128) * 100) / (FileSize + 256));
                    }
                    while ((!sendOk) && (YmodePara.errors < 3));
                    if (YmodePara.errors >= 3)
                    {
                        showData = "升级失败！";
                        this.Invoke(DisAction, showData);
                        return;
                    }
                }
                //发送结束
                sendOk = false;
                YmodePara.errors = 0;
                // Sends EOT (0x04) until an ACK arrives. Only timeouts add errors here.
                do
                {
                    CmdAckLen = 1;
                    ymodemReceOk = false;
                    receivedLen = 0;
                    receivedC[0] = 0;
                    receivedC[1] = 0;
                    Ymodem_SendByte(0x04);
                    if (WaitforReceive_Byte(1, NAK_TIMEOUT) > 0)
                    {
                        if (receivedC[0] == ACK)
                        {
                            sendOk = true;
                        }
                    }
                    else
                    {
                        YmodePara.errors++;
                    }
                }
                while ((!sendOk) && (YmodePara.errors < 3));
                if (YmodePara.errors >= 3)
                {
                    showData = "升级失败！";
                    this.Invoke(DisAction, showData);
                    return;
                }
                 //发送结束
                sendOk = false;
                receivedC[0] = 0;
                YmodePara.errors = 0;
                // An empty block 0, with all data bytes zero, tells the receiver that no more
                // files follow in the batch.
                packet_data[0] = SOH;
                packet_data[1] = 0x00;
                packet_data[2] = 0xff;
                
                for ( i = 3; i < (128 + 3); i++)
                {
                    packet_data[i] = 0;
                }
                tempCRC = Cal_CRC16(packet_data, 3, 128);
                packet_data[131] = (byte)(tempCRC >> 8);
                packet_data[132] = (byte)(tempCRC & 0xFF);
                CmdAckLen = 1;
                ymodemReceOk = false;
                receivedLen = 0;
                receivedC[0] = 0;
                receivedC[1] = 0;
                Ymodem_SendPacket(packet_data, 133);
                // Whether or not this last ACK arrives, progress goes to 100 and state to 3. State
                // 3 makes ActionDisp restore the idle caption.
                if (WaitforReceive_Byte(1, NAK_TIMEOUT) > 0)
                {
                    if (receivedC[0] == ACK)
                    {
                        sendOk = true;
                    }
                }
                YmodePara.process = 100;
                YmodePara.state = 3;
                showData = "发送固件包,已完成" + YmodePara.process.ToString() + "%";
                this.Invoke(DisAction, showData);
                CmdAckLen = 25;
            }
            else
            {
                this.Invoke(DisAction, "升级失败！");
            }
        }
        /// <summary>
        /// Clears the auto-read box, then writes a measuring-rate index to register 7. LDMaddr must
        /// already hold the address the calling handler parsed. The five radio handlers pass the
        /// indexes 0 to 4.
        /// </summary>
        void SetMeasureFirq(byte firq)
        {
            cbxAutoRead.Checked = false;
            CmdAckLen = 8;
            tbxSendStr.Text = "";
            tbxRecStr.Text = "";
            ModbusRegAddr = 7;

            ModbusRegWrite(LDMaddr, 6, 7, firq);
        }

        private void rbFirqs_CheckedChanged(object sender, EventArgs e)
        {
            // The rate radios send anything only while the port is open.
            if (isOpen)
            {
                try
                {
                    LDMaddr = Convert.ToByte(tbxAddr.Text);
                    if ((LDMaddr < 0) || (LDMaddr >= 247))
                    {
                        MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                        return;
                    }
                    // CheckedChanged fires for the radio being cleared as well as the one being
                    // set, and when the read-back of register 7 checks a radio. The Checked and
                    // Focused test lets only the rate the user picked write.
                    if (rbFirqs.Checked && rbFirqs.Focused)
                    {
                        tbxSendStr.Text = "";
                        tbxRecStr.Text = "";
                        SetMeasureFirq(0);
                    }
                }
                catch
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                }
            }
        }

        private void rbFirq5Hz_CheckedChanged(object sender, EventArgs e)
        {
            if (isOpen)
            {
                try
                {
                    LDMaddr = Convert.ToByte(tbxAddr.Text);
                    if ((LDMaddr < 0) || (LDMaddr >= 247))
                    {
                        MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                        return;
                    }
                    if (rbFirq5Hz.Checked && rbFirq5Hz.Focused)
                    {
                        SetMeasureFirq(1);
                    }
                }
                catch
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                }
            }
        }

        private void rbFirq10Hz_CheckedChanged(object sender, EventArgs e)
        {
            if (isOpen)
            {
                try
                {
                    LDMaddr = Convert.ToByte(tbxAddr.Text);
                    if ((LDMaddr < 0) || (LDMaddr >= 247))
                    {
                        MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                        return;
                    }
                    if (rbFirq10Hz.Checked && rbFirq10Hz.Focused)
                    {
                        SetMeasureFirq(2);
                    }
                }
                catch
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                }
            }
        }

        private void rbFirq20Hz_CheckedChanged(object sender, EventArgs e)
        {
            if (isOpen)
            {
                try
                {
                    LDMaddr = Convert.ToByte(tbxAddr.Text);
                    if ((LDMaddr < 0) || (LDMaddr >= 247))
                    {
                        MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                        return;
                    }
                    if (rbFirq20Hz.Checked && rbFirq20Hz.Focused)
                    {
                        SetMeasureFirq(3);
                    }
                }
                catch
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                }
            }
        }

        private void rbFirq30Hz_CheckedChanged(object sender, EventArgs e)
        {
            if (isOpen)
            {
                try
                {
                    LDMaddr = Convert.ToByte(tbxAddr.Text);
                    if ((LDMaddr < 0) || (LDMaddr >= 247))
                    {
                        MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                        return;
                    }
                    if (rbFirq30Hz.Checked && rbFirq30Hz.Focused)
                    {
                        SetMeasureFirq(4);
                    }
                }
                catch
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// These helpers test which class of ASCII character a byte falls in.
        /// </summary>
        public bool IS_AF(byte c) { if (((c) >= 'A') && ((c) <= 'F')) return true; return false; }
        public bool IS_af(byte c) { if (((c) >= 'a') && ((c) <= 'f')) return true; return false; }
        public bool IS_09(byte c) { if (((c) >= '0') && ((c) <= '9')) return true; return false; }
        public bool ISVALIDDEC(byte c) { if (IS_09(c)) return true; return false; }
        public bool ISVALIDHEX(byte c) { if (IS_AF(c) || IS_af(c) || IS_09(c)) return true; return false; }

        public byte CONVERTDEC(byte c) { return (byte)(c - '0'); }
        public byte CONVERTHEX_alpha(byte c) { if (IS_AF(c)==true) return (byte)((c) - 'A' + 10); else return (byte)((c) - 'a' + 10); }
        /// <summary>
        /// Turns one ASCII hex digit into its value: '7' gives 7, and both 'B' and 'b' give 11. It
        /// expects a byte that passes ISVALIDHEX; any other byte takes the lower-case path, so 'g'
        /// gives 16.
        /// </summary>
        public byte CONVERTHEX(byte c) { if (IS_09(c)) return (byte)((c) - '0'); else return CONVERTHEX_alpha((byte)c); }

        /// <summary>
        /// Builds YMODEM block 0 in packet_data: SOH, 0x00, 0xFF, the file name up to its NUL or
        /// 128 bytes, a NUL, the size as decimal ASCII, then zeros up to byte 130. For "fw.ldrup"
        /// and 5000, the name fills bytes 3..10, byte 11 is 0, "5000" fills 12..15 and bytes
        /// 16..130 are zero. The caller adds the CRC bytes.
        /// </summary>
        public void Ymodem_PrepareIntialPacket(byte[] fileName, UInt32 length)
        {
            UInt32 i, j;
            byte[] bufferTemp = new byte[10];
            /* Make first three packet */
            packet_data[0] = SOH;
            packet_data[1] = 0x00;
            packet_data[2] = 0xff;
            /* Filename packet has valid data */
            for (i = 0; (fileName[i] != '\0') && (i < 128); i++)
            {
                packet_data[i + 3] = fileName[i];
            }
            packet_data[i + 3] = 0;
            bufferTemp = Encoding.Default.GetBytes(length.ToString());
            j = 0;
            // Steps past the three header bytes and the NUL just written.
            i = i + 3 + 1;
            while (j < bufferTemp.Length)
            {
                packet_data[i++] = (byte)bufferTemp[j++];
            }
            for (j = i; j < (128 + 3); j++)
            {
                packet_data[j] = 0;
            }
        }
        /// <summary>
        /// Fills packet_data with one data block: header byte, block number and its ones'
        /// complement, then up to 128 bytes read from SourceBuf at offset. With 8 bytes left, bytes
        /// 3..10 hold data and bytes 11..130 are padding.
        /// </summary>
        public void Ymodem_PreparePacket(byte[] SourceBuf, UInt32 offset, byte pktNo, UInt32 sizeBlk)
        {
            UInt32 i, size;
            UInt32 packetSize = 128;
            // The block takes the smaller of the remaining size and 128 bytes.
            size = (sizeBlk < packetSize) ? sizeBlk : packetSize;
            if (packetSize == PACKET_1K_SIZE)
            {
                /* First 3 bytes are constant */
                packet_data[0] = STX;
            }
            else
            {
                packet_data[0] = SOH;
            }
            packet_data[1] = pktNo;
            packet_data[2] = (byte)(~pktNo);
            for (i = 0; i < size; i++)
            {
                packet_data[i + 3] = SourceBuf[i + offset];
            }

            // size never exceeds packetSize here, so the padding loop always runs; for a full
            // block it writes nothing.
            if (size <= packetSize)
            {
                for (i = size + 3; i < (packetSize + 3); i++)
                {
                    packet_data[i] = 0x1A;//数据不满段位长补0x1A
                }
            }
        }

        /// <summary>
        /// Feeds one byte into a bit-by-bit CRC with polynomial 0x1021. The 0x100 marker bit above
        /// the byte moves left one place per step while the byte's bits enter crc most significant
        /// first. When the marker reaches bit 16, all eight bits are in. Bits above 16 are dropped
        /// at the return.
        /// </summary>
        public UInt16 UpdateCRC16(UInt16 crcIn, byte c)
        {
            UInt32 crc = crcIn;
            UInt32 input = 0x100 | (UInt32)c;
            do
            {
                crc <<= 1;
                input <<= 1;
                if ((input & 0x100) > 0)
                {
                    crc++;
                }
                if ((crc & 0x10000) > 0)
                {
                    crc ^= 0x1021;
                }
            } while ((input & 0x10000) == 0);
            return (UInt16)(crc & 0xffffu);
        }
        /// <summary>
        /// Runs size bytes from data, starting at offset, through UpdateCRC16 with a starting value
        /// of 0. Two zero bytes follow to push the last data bits through the 16-bit register. The
        /// result is CRC-16/XMODEM, for which "123456789" gives 0x31C3.
        /// </summary>
        public UInt16 Cal_CRC16(byte[] data, UInt32 offset, UInt32 size)
        {
            UInt16 crc = 0;
            for (UInt32 i = 0; i < size; i++)
            {
                crc = UpdateCRC16(crc, data[i+offset]);
            }
            crc = UpdateCRC16(crc, 0);
            crc = UpdateCRC16(crc, 0);
            return (UInt16)(crc&0xffff);
        }
        /// <summary>
        /// Writes the first length bytes of data to the serial port as they are, with no framing
        /// added.
        /// </summary>
        public void Ymodem_SendPacket(byte[] data, UInt16 length)
        {
            serialPort.Write(data, 0, length);
        }
        /// <summary>
        /// Clears the stored maximum, minimum and distance queue, then writes 1 to register 1.
        /// </summary>
        private void btnOpenLD_Click(object sender, EventArgs e)
        {         
            try
            {
                LDMaddr = Convert.ToByte(tbxAddr.Text);
                if ((LDMaddr < 0) || (LDMaddr >= 247))
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                    return;
                }
                CmdAckLen = 8;
                maxdist = 0;
                mindist = 0;
                DistQueue.Clear();
                ModbusRegWrite(LDMaddr, 6, 1, 1);
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
        }

        /// <summary>
        /// Clears the stored distances and the chart, then redraws the chart with zero values.
        /// </summary>
        private void btnClearSheet_Click(object sender, EventArgs e)
        {
            DistQueue.Clear();
            maxdist = 0;
            mindist = 0;
            chart1.Series[0].Points.Clear();
            UpdateChart(0, 0, 0);
        }

        /// <summary>
        /// Reads one register at 8; the reply is 7 bytes.
        /// </summary>
        private void btnReadTempTest_Click(object sender, EventArgs e)
        {
            try
            {
                LDMaddr = Convert.ToByte(tbxAddr.Text);
                if ((LDMaddr < 0) || (LDMaddr >= 247))
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                    return;
                }
                CmdAckLen = 7;
                tbxSendStr.Text = "";
                tbxRecStr.Text = "";
                ModbusRegAddr = 8;
                ModbusRegRead(LDMaddr, 3, 8, 1);
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
        }

        /// <summary>
        /// Reads registers 2 and 3; the reply is 9 bytes.
        /// </summary>
        private void btnReadDistTest_Click(object sender, EventArgs e)
        {
            try
            {
                LDMaddr = Convert.ToByte(tbxAddr.Text);
                if ((LDMaddr < 0) || (LDMaddr >= 247))
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                    return;
                }
                CmdAckLen = 9;
                tbxSendStr.Text = "";
                tbxRecStr.Text = "";
                ModbusRegAddr = 2;
                ModbusRegRead(LDMaddr, 3, 2, 2);
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
        }

        /// <summary>
        /// Writes 1 to register 24; the reply is the 8-byte echo.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                LDMaddr = Convert.ToByte(tbxAddr.Text);
                if ((LDMaddr < 0) || (LDMaddr >= 247))
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                    return;
                }
                CmdAckLen = 8;
                tbxSendStr.Text = "";
                tbxRecStr.Text = "";
                ModbusRegWrite(LDMaddr, 6, 24, 1);
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
        }

        /// <summary>
        /// Reads registers 40 and 41; the reply is 9 bytes.
        /// </summary>
        private void btnReadScal_Click(object sender, EventArgs e)
        {
            try
            {
                LDMaddr = Convert.ToByte(tbxAddr.Text);
                if ((LDMaddr < 0) || (LDMaddr >= 247))
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                    return;
                }
                CmdAckLen = 9;
                tbxSendStr.Text = "";
                tbxRecStr.Text = "";
                ModbusRegAddr = 40;
                ModbusRegRead(LDMaddr, 3, 40, 2);
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
        }

        /// <summary>
        /// Reads six registers from 25; the reply is 5 + 2 * 6 = 17 bytes.
        /// </summary>
        private void btnReadAll_Click(object sender, EventArgs e)
        {
            try
            {
                LDMaddr = Convert.ToByte(tbxAddr.Text);
                if ((LDMaddr < 0) || (LDMaddr >= 247))
                {
                    MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                    return;
                }
                CmdAckLen = 17;
                tbxSendStr.Text = "";
                tbxRecStr.Text = "";
                ModbusRegAddr = 25;
                ModbusRegRead(LDMaddr, 3, 25, 6);
            }
            catch
            {
                MessageBox.Show(i18n.Lang.ToI18N("idunvalid"), i18n.Lang.ToI18N("error"));
                return;
            }
        }

        private void label17_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends a text command instead of a Modbus frame. For address "1" the bytes are "s1rf\r\n"
        /// in the default encoding, and the UI thread then sleeps 100 ms.
        /// </summary>
        private void btnReadRange_Click(object sender, EventArgs e)
        {
            String command = null;
            tbxSendStr.Text = "";
            tbxRecStr.Text = "";
            command = "s" + tbxAddr.Text + "rf" + "\r\n";
            byte[] send=System.Text.Encoding.Default.GetBytes(command);
            AsciiSend(send);
            Thread.Sleep(100);
            
        }
    }

}
