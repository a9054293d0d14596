/*
 * Form1 talks to a laser distance meter over a serial port using Modbus RTU frames, and also
 * handles Ymodem transfer chunks and plain ASCII lines. Outgoing Modbus frames are built by
 * ModbusRegRead, ModbusRegWrite and ModbusReg32Write, then CRC-stamped and sent by
 * ModbusWriteFrame, which first resets ReceLen and the Ymodem flag. Before sending, the caller
 * sets CmdAckLen (the expected reply length) and, for reads, ModbusRegAddr. UartReceDispatch later
 * cuts UartReceBuff into frames of that length, checks each CRC, and routes a valid reply by
 * function code and register. Many read and write replies immediately send the next request, so
 * one reply sets off a chain that walks through the device's parameters.
 */
using LDMModbus.i18n;
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace LDMModbus
{ 
    public partial class Form1 : Form

    {
        /// <summary>
        /// Decodes whatever the serial receive path has collected in UartReceBuff (ReceLen bytes)
        /// and shows it. Ymodem mode is checked first, then Modbus replies whose second byte is a
        /// known function code, and everything else is treated as ASCII. UartReceBuff, ReceLen,
        /// CmdAckLen and ModbusRegAddr are all shared with the send methods below, and their values
        /// decide how each frame is parsed.
        /// </summary>
        private void UartReceDispatch(object sender, EventArgs e)
        {
            
            // While a Ymodem transfer is active, each receive event is one chunk. It is stored or
            // displayed, and ymodemReceOk is set. This branch returns before any Modbus or ASCII
            // parsing happens.
            if (YmodemUpdata)
            {
                tbxRecStr.Text = "";
                // In state 3, the text collected in receivedC is decoded and shown, and Ymodem
                // mode is switched off, so later replies take the Modbus or ASCII paths.
                if (YmodePara.state == 3)
                {

                    YmodemUpdata = false;

                    tbxRecStr.Text = System.Text.Encoding.Default.GetString(receivedC);
                    // IndexOf returns -1 when the text is absent, and 0 when it sits at the very
                    // start. Only a match after the first character changes the download button
                    // caption.
                    if (tbxRecStr.Text.IndexOf("baud=") > 0)
                    {
                        btnDownload.Text = "升级";
                    }
                }
                else
                {

                    // Each chunk byte is copied into receivedC starting at offset receivedLen and
                    // is also shown as two-digit hex.
                    for (int i = 0; i < ReceLen; i++)
                    {
                        receivedC[i + receivedLen] = UartReceBuff[i];
                        tbxRecStr.Text += UartReceBuff[i].ToString("X02") + " ";
                    }

                }
                // receivedLen is set to this chunk's length, not increased by it, and the copy
                // above uses it as its starting offset in receivedC.
                receivedLen = (uint)ReceLen;
                // ymodemReceOk is set to show that a chunk has been handled.
                ymodemReceOk = true;
                ReceLen = 0;
                // Enumerable.Repeat builds a new zero-filled array of the same length, so stale
                // bytes from a longer earlier message cannot be read as part of the next one.
                UartReceBuff = Enumerable.Repeat((byte)0, UartReceBuff.Length).ToArray<byte>();

                return;
            }

            // Byte 1 holds the Modbus function code, so at least two bytes are needed before the
            // message type can be told apart.
            if (ReceLen < 2)
            {
                return;
            }
            string str = "";
            // modbus receive data 
            if (UartReceBuff[1] == 0x03 || UartReceBuff[1] == 0x06 || UartReceBuff[1] == 0x10 || UartReceBuff[1] == 0x90)
            {
                // buff holds one candidate frame of CmdAckLen bytes. Bytes beyond the received
                // data come from the zeroed tail of UartReceBuff.
                byte[] buff = new byte[50];
                // msglen is fixed for this call. Cases below that change CmdAckLen only affect how
                // the reply to the next request is cut.
                int msglen = CmdAckLen;
                int regLen = 0;
                ushort regCrc;

                // The buffer is scanned in blocks of msglen bytes. A block whose CRC fails is
                // skipped. When one matches, ReceLen is set to 0, so the loop stops after that
                // frame.
                for (int j = 0; j < ReceLen; j += msglen)
                {
                    for (int i = 0; i < CmdAckLen; i++)
                    {
                        buff[i] = UartReceBuff[i + j];
                    }              
                    // The CRC covers every byte except the last two. For a 7-byte reply, that is
                    // bytes 0 to 4.
                    ushort crc = CRC16(buff, (int)(msglen - 2));
                    // Modbus sends the CRC low byte first, so trailing bytes 84 0A are read as
                    // 0x0A84, which is the same order CRC16 returns it in.
                    regCrc = (ushort)(buff[msglen - 2] + buff[msglen - 1] * 256);
                    if (crc == regCrc)              // receive crc verify ok 
                    {
                        // Clearing ReceLen here ends the block scan once this frame is handled.
                        ReceLen = 0;
                        str = "";
                        for (int i = 0; i < msglen; i++)
                        {
                            str += buff[i].ToString("X2") + " ";
                        }
                        tbxRecStr.Text += str + "\r\n";
                        ushort regAddr;
                        ushort regValue;
                        // A read reply does not echo the register address, so the register is
                        // taken from ModbusRegAddr, set when the request was sent. A wrong
                        // ModbusRegAddr makes the data go to the wrong fields.
                        regAddr = ModbusRegAddr;
                        regValue = (ushort)(buff[4] * 256 + buff[5]);
                        // Byte 0 is the replying slave address, and it is shown whatever the
                        // function code.
                        tbxAddr.Text = buff[0].ToString();
                        // read regs 
                        if (buff[1] == 0x03)             // read reg 
                        {
                            // A read reply has the layout address, function, byte count, data,
                            // CRC. One register gives a 7-byte reply with data in bytes 3 and 4.
                            // Two registers give a 9-byte reply with data in bytes 3 to 6, read
                            // big-endian.
                            regAddr = ModbusRegAddr;
                            switch (regAddr)
                            {
                                // Register 0 holds a 16-bit error code. Zero shows the normal
                                // text, and any other value is shown after the error label.
                                case 0:             // check error 
                                    regValue = (ushort)(buff[3] * 256 + buff[4]);
                                    if (regValue == 0)
                                    {
                                        lbLDMstate.Text = i18n.Lang.ToI18N("nomal");
                                    }
                                    else
                                    {
                                        lbLDMstate.Text = i18n.Lang.ToI18N("Err") + (regValue).ToString();
                                    }
                                    break;
                                // Only the low data byte, buff[4], is tested. Values 0, 1 and 2
                                // select idle, laser on and measuring, and any other value leaves
                                // the label unchanged.
                                case 1:         // read laser state 
                                    if (buff[4] == 0)
                                    {
                                        lbLDMstate.Text = i18n.Lang.ToI18N("stateidle");
                                    }
                                    else if (buff[4] == 1)
                                    {
                                        lbLDMstate.Text = i18n.Lang.ToI18N("laseron");
                                    }
                                    else if (buff[4] == 2)
                                    {
                                        lbLDMstate.Text = i18n.Lang.ToI18N("lasermeasuring");
                                    }
                                    // AutoReadPara makes the first state reply after it is set
                                    // call btnReadTemp_Click and mark the link as connected.
                                    // Clearing the flag stops this repeating on later state
                                    // replies.
                                    if (AutoReadPara)
                                    {
                                        btnReadTemp_Click(null, null);

                                        lbUartState.Text = i18n.Lang.ToI18N("connectok");
                                        AutoReadPara = false;
                                    }

                                    break;
                                case 2:
                                    // A 32-bit big-endian distance in tenths of a millimetre. For
                                    // example, bytes 00 01 E2 40 give 123456, which is shown as
                                    // 12.3456m.
                                    LDMDist = buff[3] * 16777216 + buff[4] * 65536 + buff[5] * 256 + buff[6];
                                    // The distance is divided by 10000 to give metres. "temp" is
                                    // only a scratch name here.
                                    float temp = LDMDist / 10000.0f;
                                    float distZero;
                                    // distZero is the absolute difference from ZerodistPara in
                                    // metres. For example, a zero of 50000 and a distance of 30000
                                    // give 2.0000m either way round.
                                    if (ZerodistPara - LDMDist > 0)
                                    {
                                        distZero = ((float)ZerodistPara - (float)LDMDist) / 10000.0f;
                                    }
                                    else
                                    {
                                        distZero = ((float)LDMDist - (float)ZerodistPara) / 10000.0f;
                                    }
                                    labelDeepth.Text = distZero.ToString("F4") + "m";
                                    lbDiststr.Text = temp.ToString("F4") + "m";
                                    lbLDMstate.Text = i18n.Lang.ToI18N("lasermeasuring");
                                    // When autosave is on, one line with the local time, a tab and
                                    // the displayed distance text is appended through Filec.
                                    if (cbxAutosave.Checked)
                                    {
                                        DateTime filetime;
                                        filetime = DateTime.Now;
                                        filetime = filetime.ToLocalTime(); /* 转换为本地时间 */
                                        string writestr = filetime.ToString() + "\t" + lbDiststr.Text + "\r\n";
                                        // The line is encoded as GB2312 before being written to
                                        // Filec.
                                        byte[] writebuff = System.Text.Encoding.GetEncoding("GB2312").GetBytes(writestr);//把字符串转化为字节
                                                                                                                         // 存储到文件
                                        Filec.Write(writebuff, 0, writebuff.Length);
                                    }
                                    // Zero means "not yet set" for both extremes, so the first
                                    // reading fills both. A true reading of 0 is never kept as the
                                    // minimum.
                                    if (maxdist == 0 || maxdist < LDMDist)
                                    {
                                        maxdist = LDMDist;
                                    }
                                    if (mindist == 0 || mindist > LDMDist)
                                    {
                                        mindist = LDMDist;
                                    }
                                    // The chart gets the raw distance, before the clamping below.
                                    if (cbxCheetDisp.Checked)
                                    {
                                        UpdateChart(LDMDist, maxdist, mindist);
                                    }
                                    int out0ut = 0;
                                    // LDMDist is clamped to the DAC range only after it has been
                                    // saved and charted. The clamped value stays in LDMDist for
                                    // later code that reads it.
                                    if (LDMDist <= DACmindist)
                                    {
                                        LDMDist = DACmindist;
                                    }
                                    else if (LDMDist >= DACmaxdist)
                                    {
                                        LDMDist = DACmaxdist;
                                    }
                                    // The analog output estimate is a linear map of the clamped
                                    // distance. Example in mode 3 (4–20 mA): with min 0, max
                                    // 100000 and distance 50000, 50000*16000/100000+4000 gives
                                    // 12000uA. If DACmaxdist equals DACmindist, the scale has no
                                    // span, and no output is estimated.
                                    if (DACmaxdist == DACmindist && cbxDACmode.SelectedIndex != 0)
                                        break;
                                    // The index of cbxDACmode picks the output type: 0 off, 1 and
                                    // 2 voltage in mV, and 3 to 5 current in uA.
                                    switch (cbxDACmode.SelectedIndex)
                                    {
                                        case 0:
                                            lbDACout.Text = "Close";
                                            break;
                                        case 1:
                                            // Example for mode 1: with a range of 0 to 100000 and
                                            // a distance of 25000, 25000*5000/100000 gives 1250mV.
                                            // Integer division drops any fraction.
                                            out0ut = (LDMDist - DACmindist) * 5000 / (DACmaxdist - DACmindist);
                                            lbDACout.Text = out0ut.ToString() + "mV";
                                            break;
                                        case 2:
                                            out0ut = (LDMDist - DACmindist) * 10000 / (DACmaxdist - DACmindist);
                                            lbDACout.Text = out0ut.ToString() + "mV";
                                            break;
                                        case 3:
                                            out0ut = (LDMDist - DACmindist) * 16000 / (DACmaxdist - DACmindist) + 4000;
                                            lbDACout.Text = out0ut.ToString() + "uA";
                                            break;
                                        case 4:
                                            out0ut = (LDMDist - DACmindist) * 20000 / (DACmaxdist - DACmindist);
                                            lbDACout.Text = out0ut.ToString() + "uA";
                                            break;
                                        case 5:
                                            out0ut = (LDMDist - DACmindist) * 24000 / (DACmaxdist - DACmindist);
                                            lbDACout.Text = out0ut.ToString() + "uA";
                                            break;
                                    }
                                    break;
                                // Register 30 returns a 32-bit value that is shown only in the
                                // signal label.
                                case 30:        // distance and  signal 
                                    LDMDist = buff[3] * 16777216 + buff[4] * 65536 + buff[5] * 256 + buff[6];
                                    lbSignal.Text = LDMDist.ToString();
                                    break;
                                case 3:
                                    // The device address is taken from the low data byte only.
                                    LDMDist = buff[4];
                                    tbxAddr.Text = (LDMDist).ToString();
                                    break;
                                case 4:

                                    // A 24-bit value is read from bytes 4 to 6, which is the same
                                    // layout the baud-rate write echo uses at case 4 of the write
                                    // branch.
                                    LDMDist = buff[4] * 65536 + buff[5] * 256 + buff[6];

                                    // CmdAckLen and ModbusRegAddr must be set before the read is
                                    // sent, because the reply is cut and routed using them. In
                                    // this chain, 7 is the reply length for one register and 9 for
                                    // two.
                                    CmdAckLen = 7;
                                    ModbusRegAddr = 17;
                                    ModbusRegRead(LDMaddr, 0x03, 17, 1);

                                    break;
                                case 5:
                                    // The cast to short makes this a signed 16-bit value. For
                                    // example, bytes FF FE give 65534, which becomes -2.
                                    LDMDist = (short)(buff[3] * 256 + buff[4]);
                                    tbxOffset.Text = (LDMDist).ToString();
                                    CmdAckLen = 9;
                                    ModbusRegAddr = 9;
                                    ModbusRegRead(LDMaddr, 0x03, 9, 2);
                                    break;
                                case 6:
                                    // The version is kept unsigned, so FF FE shows as 65534. This
                                    // reply continues the chain at register 40.
                                    LDMDist = (ushort)(buff[3] * 256 + buff[4]);
                                    tbxVersion.Text = (LDMDist).ToString();
                                    CmdAckLen = 9;


                                    ModbusRegAddr = 40;
                                    ModbusRegRead(LDMaddr, 0x03, 40, 2);
                                    break;

                                case 7:
                                    // The frequency code from buff[4] is used directly as the
                                    // combo index. The switch below then checks the matching radio
                                    // button.
                                    cbxFirq.SelectedIndex = (int)(buff[4]);
                                    CmdAckLen = 9;
                                    ModbusRegAddr = 4;
                                    switch (cbxFirq.SelectedIndex)
                                    {
                                        case 0:
                                            rbFirqs.Checked = true;
                                            break;
                                        case 1:
                                            rbFirq5Hz.Checked = true;
                                            break;
                                        case 2:
                                            rbFirq10Hz.Checked = true;
                                            break;
                                        case 3:
                                            rbFirq20Hz.Checked = true;
                                            break;
                                        case 4:
                                            rbFirq30Hz.Checked = true;
                                            break;
                                        case 5:
                                            rbFirqVirable.Checked = true;
                                            break;
                                    }
                                    ModbusRegRead(LDMaddr, 0x03, 4, 2);                                  
                                    break;
                                case 8:
                                    // The reading from register 8 is shown as a raw integer with
                                    // no scaling. This case starts the parameter chain, which goes
                                    // on through registers 6, 40, 41, 5, 9, 42, 7, 4, 17, 10, 11,
                                    // 12, 45, 13 to 16, and 20 to 23.
                                    LDMDist = buff[3] * 256 + buff[4];
                                    tbxTemp.Text = LDMDist.ToString();
                                    CmdAckLen = 7;
                                    ModbusRegAddr = 6;
                                    ModbusRegRead(LDMaddr, 0x03, 6, 1);
                                    break;
                                case 9:
                                    // A 32-bit big-endian serial number, shown in decimal.
                                    LDMDist = buff[3] * 16777216 + buff[4] * 65536 + buff[5] * 256 + buff[6];
                                    tbxSN.Text = (LDMDist).ToString();
                                    CmdAckLen = 7;
                                    ModbusRegAddr = 42;
                                    ModbusRegRead(LDMaddr, 0x03, 42, 1);
                                    break;

                                case 42:
                                    // The filter length from register 42 is shown, and the chain
                                    // moves on to register 7.
                                    LDMDist = buff[3] * 256 + buff[4];
                                    tbxFilterLen.Text = (LDMDist).ToString();
                                    CmdAckLen = 7;
                                    ModbusRegAddr = 7;
                                    ModbusRegRead(LDMaddr, 0x03, 7, 1);
                                    break;

                                case 10:
                                    LDMDist = buff[3] * 256 + buff[4];
                                    // The value is used directly as the DAC mode combo index,
                                    // which later selects the output formula.
                                    cbxDACmode.SelectedIndex = (int)(LDMDist);
                                    CmdAckLen = 9;

                                    ModbusRegAddr = 11;
                                    ModbusRegRead(LDMaddr, 0x03, 11, 2);

                                    break;
                                case 11:        // DAC Min Scal
                                    LDMDist = buff[3] * 16777216 + buff[4] * 65536 + buff[5] * 256 + buff[6];
                                    DACMinScal.Text = (LDMDist).ToString();
                                    // DACmindist is stored as well as shown, because the distance
                                    // cases use it to estimate the analog output.
                                    DACmindist = LDMDist;
                                    CmdAckLen = 9;

                                    ModbusRegAddr = 12;
                                    ModbusRegRead(LDMaddr, 0x03, 12, 2);
                                    break;

                                case 12:        // read DAC Max Scal
                                    LDMDist = buff[3] * 16777216 + buff[4] * 65536 + buff[5] * 256 + buff[6];
                                    DACMaxScal.Text = (LDMDist).ToString();
                                    // DACmaxdist is stored alongside DACmindist. If they are
                                    // equal, the output estimate is skipped.
                                    DACmaxdist = LDMDist;
                                    CmdAckLen = 7;

                                    ModbusRegAddr = 45;
                                    ModbusRegRead(LDMaddr, 0x03, 45, 1);

                                    break;
                                case 45:        // read  DAC Error
                                    // The DAC error value from register 45 is shown, and the chain
                                    // continues with the four 32-bit output thresholds in
                                    // registers 13 to 16.
                                    LDMDist = buff[3] * 256 + buff[4];
                                    DACErrVal.Text = (LDMDist).ToString();
                                    CmdAckLen = 9;

                                    ModbusRegAddr = 13;
                                    ModbusRegRead(LDMaddr, 0x03, 13, 2);

                                    break;
                                case 13:
                                    // Registers 13 to 16 each hold a 32-bit distance: the on and
                                    // off points for output 1 and output 2.
                                    LDMDist = buff[3] * 16777216 + buff[4] * 65536 + buff[5] * 256 + buff[6];
                                    tbxOut1On.Text = (LDMDist).ToString();
                                    CmdAckLen = 9;

                                    ModbusRegAddr = 14;
                                    ModbusRegRead(LDMaddr, 0x03, 14, 2);
                                    break;
                                case 14:
                                    LDMDist = buff[3] * 16777216 + buff[4] * 65536 + buff[5] * 256 + buff[6];
                                    tbxOut1Off.Text = (LDMDist).ToString();
                                    CmdAckLen = 9;

                                    ModbusRegAddr = 15;
                                    ModbusRegRead(LDMaddr, 0x03, 15, 2);

                                    break;
                                case 15:
                                    LDMDist = buff[3] * 16777216 + buff[4] * 65536 + buff[5] * 256 + buff[6];
                                    tbxOut2On.Text = (LDMDist).ToString();
                                    CmdAckLen = 9;

                                    ModbusRegAddr = 16;
                                    ModbusRegRead(LDMaddr, 0x03, 16, 2);
                                    break;
                                case 16:
                                    LDMDist = buff[3] * 16777216 + buff[4] * 65536 + buff[5] * 256 + buff[6];
                                    tbxOut2Off.Text = (LDMDist).ToString();
                                    // The three CAN boxes are reset to "0" before the CAN
                                    // registers are read, so a box shows 0 until its own reply
                                    // arrives.
                                    tbxCANBaud.Text = "0";
                                    tbxCANTranID.Text = "0";
                                    tbxCANReceID.Text = "0";
                                    CmdAckLen = 7;
                                    ModbusRegAddr = 20;
                                    ModbusRegRead(LDMaddr, 0x03, 20, 1);
                                    break;

                                case 17:
                                    {
                                        LDMDist = buff[3] * 256 + buff[4];
                                        // Only values 0 to 2 are placed in the IN0 combo. Any
                                        // other value leaves the selection unchanged, but the
                                        // chain still continues.
                                        if (LDMDist < 3)
                                        {
                                            cbxIN0Func.SelectedIndex = (int)(LDMDist);
                                        }
                                        CmdAckLen = 7;
                                        ModbusRegAddr = 10;
                                        ModbusRegRead(LDMaddr, 0x03, 10, 1);
                                    }
                                    break;
                                case 20:

                                    LDMDist = buff[3] * 256 + buff[4];
                                    // A value of 0 checks the standard-frame button. Any other
                                    // value only unchecks it.
                                    if (LDMDist == 0)
                                    {
                                        rbCANStand.Checked = true;
                                    }
                                    else
                                    {
                                        rbCANStand.Checked = false;
                                    }
                                    CmdAckLen = 7;
                                    ModbusRegAddr = 21;
                                    ModbusRegRead(LDMaddr, 0x03, 21, 1);
                                    break;
                                case 21:
                                    LDMDist = buff[3] * 256 + buff[4];
                                    tbxCANBaud.Text = (LDMDist).ToString();
                                    CmdAckLen = 9;

                                    ModbusRegAddr = 22;
                                    ModbusRegRead(LDMaddr, 0x03, 22, 2);
                                    break;
                                case 22:
                                    LDMDist = buff[3] * 16777216 + buff[4] * 65536 + buff[5] * 256 + buff[6];
                                    tbxCANTranID.Text = (LDMDist).ToString();
                                    CmdAckLen = 9;


                                    ModbusRegAddr = 23;
                                    ModbusRegRead(LDMaddr, 0x03, 23, 2);
                                    break;

                                case 23:
                                    // Register 23 is the last link. No further read is sent, and
                                    // CmdAckLen keeps its value of 9.
                                    LDMDist = buff[3] * 16777216 + buff[4] * 65536 + buff[5] * 256 + buff[6];
                                    tbxCANReceID.Text = (LDMDist).ToString();
                                    break;

                                case 40:
                                    // The maximum scale from register 40 is shown, then register
                                    // 41 is read for the minimum.
                                    LDMDist = buff[3] * 16777216 + buff[4] * 65536 + buff[5] * 256 + buff[6];
                                    tbxMaxScal.Text = (LDMDist).ToString();
                                    CmdAckLen = 9;

                                    ModbusRegAddr = 41;
                                    ModbusRegRead(LDMaddr, 0x03, 41, 2);
                                    break;
                                case 41:
                                    LDMDist = buff[3] * 16777216 + buff[4] * 65536 + buff[5] * 256 + buff[6];
                                    tbxMinScal.Text = (LDMDist).ToString();
                                    CmdAckLen = 7;

                                    ModbusRegAddr = 5;
                                    ModbusRegRead(LDMaddr, 0x03, 5, 1);
                                    break;
                                case 24:
                                    LDMDist = buff[3] * 256 + buff[4];
                                    // Register 24 reports a set result. Only the value 1 counts as
                                    // success.
                                    if (LDMDist == 1)
                                    {
                                        lbLDMstate.Text = i18n.Lang.ToI18N("setok");
                                    }
                                    else
                                    {
                                        lbLDMstate.Text = i18n.Lang.ToI18N("seterr");
                                    }
                                    break;
                                case 25:        // distance signal 
                                    LDMDist = buff[3] * 16777216 + buff[4] * 65536 + buff[5] * 256 + buff[6];
                                    temp = LDMDist / 10000.0f;
                                    lbDiststr.Text = temp.ToString("F4") + "m";
                                    lbLDMstate.Text = i18n.Lang.ToI18N("lasermeasuring");
                                    // receive signal 
                                    regLen = buff[7] * 16777216 + buff[8] * 65536 + buff[9] * 256 + buff[10];
                                    lbSignal.Text = regLen.ToString() + "uV";
                                    // The temperature is in tenths of a degree. For example, 253
                                    // is shown as 25.3℃.
                                    regLen = buff[11] * 16777216 + buff[12] * 65536 + buff[13] * 256 + buff[14];
                                    temp = regLen / 10.0f;
                                    lbCurTemp.Text = temp.ToString("F1") + "℃";
                                    // Autosave writes time, distance, signal and temperature
                                    // separated by tabs, each field as its displayed text with
                                    // units.
                                    if (cbxAutosave.Checked)
                                    {
                                        DateTime filetime;
                                        filetime = DateTime.Now;
                                        filetime = filetime.ToLocalTime(); /* 转换为本地时间 */
                                        string writestr = filetime.ToString() + "\t" + lbDiststr.Text + "\t" + lbSignal.Text + "\t" + lbCurTemp.Text + "\r\n";
                                        byte[] writebuff = System.Text.Encoding.GetEncoding("GB2312").GetBytes(writestr);//把字符串转化为字节
                                                                                                                         // 存储到文件
                                        Filec.Write(writebuff, 0, writebuff.Length);
                                    }
                                    if (maxdist == 0 || maxdist < LDMDist)
                                    {
                                        maxdist = LDMDist;
                                    }
                                    if (mindist == 0 || mindist > LDMDist)
                                    {
                                        mindist = LDMDist;
                                    }
                                    // Here the chart is updated on every reply, without checking
                                    // cbxCheetDisp.
                                    UpdateChart(LDMDist, maxdist, mindist);
                                    out0ut = 0;
                                    // Unlike register 2, this path does not clamp the distance, so
                                    // the result can fall outside the selected output range. A
                                    // scale with no span gives no output, as above.
                                    if (DACmaxdist == DACmindist && cbxDACmode.SelectedIndex != 0)
                                        break;
                                    switch (cbxDACmode.SelectedIndex)
                                    {
                                        case 0:
                                            lbDACout.Text = "Close";
                                            break;
                                        case 1:
                                            out0ut = (LDMDist - DACmindist) * 5000 / (DACmaxdist - DACmindist);
                                            lbDACout.Text = out0ut.ToString() + "mV";
                                            break;
                                        case 2:
                                            out0ut = (LDMDist - DACmindist) * 10000 / (DACmaxdist - DACmindist);
                                            lbDACout.Text = out0ut.ToString() + "mV";
                                            break;
                                        case 3:
                                            out0ut = (LDMDist - DACmindist) * 16000 / (DACmaxdist - DACmindist) + 4000;
                                            lbDACout.Text = out0ut.ToString() + "uA";
                                            break;
                                        case 4:
                                            out0ut = (LDMDist - DACmindist) * 20000 / (DACmaxdist - DACmindist);
                                            lbDACout.Text = out0ut.ToString() + "uA";
                                            break;
                                        case 5:
                                            out0ut = (LDMDist - DACmindist) * 24000 / (DACmaxdist - DACmindist);
                                            lbDACout.Text = out0ut.ToString() + "uA";
                                            break;
                                    }
                                    break;

                                default:
                                    break;

                            }
                        }
                        if (buff[1] == 0x06)            // write reg 
                        {
                            // A write reply echoes the request: address, function, register in
                            // bytes 2 and 3, then the value. A 16-bit value is in bytes 4 and 5. A
                            // 32-bit value from ModbusReg32Write is in bytes 4 to 7.
                            regAddr = (ushort)(buff[2] * 256 + buff[3]);
                            switch (regAddr)
                            {

                                // For these registers, the echo is accepted with no further
                                // action.
                                case 2:
                                    break;

                                case 6:
                                    break;
                                case 8:
                                    break;

                                case 18:
                                    break;
                                case 19:
                                    break;
                                case 1:
                                    // The echoed laser state is in the low byte of the value,
                                    // buff[5], and it maps to the same labels as the read of
                                    // register 1.
                                    if (buff[5] == 0)
                                    {
                                        lbLDMstate.Text = i18n.Lang.ToI18N("stateidle");
                                        break;
                                    }
                                    else if (buff[5] == 1)
                                    {
                                        lbLDMstate.Text = i18n.Lang.ToI18N("laseron");
                                        break;
                                    }
                                    else if (buff[5] == 2)
                                    {
                                        lbLDMstate.Text = i18n.Lang.ToI18N("lasermeasuring");
                                        break;
                                    }
                                    break;
                                case 3:
                                    LDMDist = buff[5];
                                    tbxAddr.Text = LDMDist.ToString();
                                    // After an address change, the reply comes from the new
                                    // address. Success is shown only when buff[0] equals the
                                    // number typed in tbxNewAddr.
                                    int newaddr = Convert.ToInt32(tbxNewAddr.Text);
                                    if (buff[0] == newaddr)
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("setok");
                                    }
                                    break;
                                case 9:
                                    // Once register 9 is acknowledged, the offset from tbxOffset
                                    // is written to register 5 as a 16-bit value, and CmdAckLen is
                                    // set to 8 for its echo.
                                    LDMDist = buff[4] * 16777216 + buff[5] * 65536 + buff[6] * 256 + buff[7];
                                    CmdAckLen = 8;
                                    short k1 = Convert.ToInt16(tbxOffset.Text);
                                    ModbusRegWrite(LDMaddr, 0x06, 5, k1);//set distance offset  
                                    break;
                                case 4:
                                    // The echoed value carries the parity index in byte 4 and a
                                    // 24-bit baud in bytes 5 to 7. For example, 9600 is 00 25 80.
                                    LDMDist = buff[5] * 65536 + buff[6] * 256 + buff[7];
                                    int bitd = Convert.ToInt32(cbxDviceBaud.Text.Trim());
                                    if (LDMDist == bitd && buff[4] == cbxCheckSet.SelectedIndex)
                                    {
                                        // The host port switches to the baud and parity set on the
                                        // device only when both match the echo. Index 0 is none, 1
                                        // is odd and 2 is even, with one stop bit.
                                        cbxBaud.SelectedIndex = cbxDviceBaud.SelectedIndex;
                                        cbxCheck.SelectedIndex = cbxCheckSet.SelectedIndex;
                                        serialPort.BaudRate = Convert.ToInt32(cbxBaud.Text.Trim());
                                        serialPort.StopBits = StopBits.One;
                                        if (cbxCheck.SelectedIndex == 0) { serialPort.Parity = Parity.None; }
                                        else if (cbxCheck.SelectedIndex == 1) { serialPort.Parity = Parity.Odd; }
                                        else if (cbxCheck.SelectedIndex == 2) { serialPort.Parity = Parity.Even; }
                                    }
                                    break;
                                case 5:
                                    // The echo is read as signed so that a negative offset
                                    // compares equal to the value in tbxOffset.
                                    LDMDist = (short)(buff[4] * 256 + buff[5]);
                                    short k2 = Convert.ToInt16(tbxOffset.Text);
                                    if (LDMDist == k2)
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("setok");
                                    }
                                    break;
                                case 7:         
                                    // The echoed frequency code in buff[5] is compared with the
                                    // current frequency combo index.
                                    if (buff[5] == cbxFirq.SelectedIndex)
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("setok");
                                    }
                                    break;
                                case 10:
                                    LDMDist = buff[4] * 256 + buff[5];
                                    // The DAC settings are written as a chain of writes. A
                                    // matching mode echo triggers the 32-bit minimum write to
                                    // register 11, whose echo triggers the maximum write to
                                    // register 12, whose echo triggers the error value write to
                                    // register 45.
                                    if (cbxDACmode.SelectedIndex == LDMDist)
                                    {
                                        // CmdAckLen is 10 because the echo of a 32-bit write is 10
                                        // bytes long.
                                        CmdAckLen = 10;
                                        try
                                        {
                                            int dacMin = Convert.ToInt32(DACMinScal.Text);
                                            // The minimum must be between 0 and 2000000. Outside
                                            // that range, or on text that does not parse, a
                                            // message is shown and the chain stops.
                                            if (dacMin >= 0 && dacMin <= 2000000)
                                            {
                                                ModbusReg32Write(LDMaddr, 0x06, 11, dacMin);//set DAC Min
                                            }
                                            else
                                            {
                                                MessageBox.Show(i18n.Lang.ToI18N("paraunvalid"), i18n.Lang.ToI18N("error"));
                                            }
                                        }
                                        catch
                                        {
                                            MessageBox.Show(i18n.Lang.ToI18N("paraunvalid!"), i18n.Lang.ToI18N("error"));
                                        }

                                    }
                                    else
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("seterr");
                                    }
                                    break;
                                case 11:
                                    LDMDist = buff[4] * 16777216 + buff[5] * 65536 + buff[6] * 256 + buff[7];
                                    // The echoed minimum must equal DACMinScal before the maximum
                                    // is sent.
                                    int k = Convert.ToInt32(DACMinScal.Text);
                                    if (k == LDMDist)
                                    {
                                        CmdAckLen = 10;
                                        try
                                        {
                                            int dacMax = Convert.ToInt32(DACMaxScal.Text);
                                            // The maximum must be between 500 and 2000000 before
                                            // it is written.
                                            if (dacMax >= 500 && dacMax <= 2000000)
                                            {
                                                ModbusReg32Write(LDMaddr, 0x06, 12, dacMax);//set DAC Max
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
                                    else
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("seterr");
                                    }
                                    break;
                                case 12:
                                    LDMDist = buff[4] * 16777216 + buff[5] * 65536 + buff[6] * 256 + buff[7];
                                    // After the maximum is confirmed, the error value goes out as
                                    // a 16-bit write, so the expected echo length drops to 8.
                                    k = Convert.ToInt32(DACMaxScal.Text);
                                    if (k == LDMDist)
                                    {
                                        CmdAckLen = 8;
                                        try
                                        {
                                            int daCerr = Convert.ToInt32(DACErrVal.Text);
                                            // An error value of 240 or less, or exactly 999, is
                                            // accepted.
                                            if(daCerr <= 240 || daCerr==999)
                                            {
                                                ModbusRegWrite(LDMaddr, 0x06, 45, (short)daCerr);//set DAC Error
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
                                        // Success is shown once the maximum is confirmed, even if
                                        // the error value was rejected. The echo for register 45
                                        // then sets the final result.
                                        lb_downInfo.Text = i18n.Lang.ToI18N("setok");
                                    }
                                    else
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("seterr");
                                    }
                                    break;
                                case 45:
                                    // The echo from register 45 is compared with DACErrVal to give
                                    // the final result of the DAC chain.
                                    LDMDist = buff[4] * 256 + buff[5];
                                    k = Convert.ToInt32(DACErrVal.Text);
                                    if (k == LDMDist)
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("setok");
                                    }
                                    else
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("seterr");
                                    }
                                    break;
                                case 13:
                                    LDMDist = buff[4] * 16777216 + buff[5] * 65536 + buff[6] * 256 + buff[7];
                                    // The output thresholds are written as a chain too: 13 to 14
                                    // to 15 to 16. Each step sends the next 32-bit value only
                                    // after the echo of the previous one matches its text box.
                                    k = Convert.ToInt32(tbxOut1On.Text);
                                    if (k == LDMDist)
                                    {
                                        // The value sent here comes from the field out1Offdist,
                                        // not from tbxOut1Off.
                                        ModbusReg32Write(LDMaddr, 0x06, 14, out1Offdist);//set  Out1 off distance
                                    }
                                    else
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("seterr");
                                    }
                                    break;
                                case 14:
                                    LDMDist = buff[4] * 16777216 + buff[5] * 65536 + buff[6] * 256 + buff[7];
                                    k = Convert.ToInt32(tbxOut1Off.Text);
                                    if (k == LDMDist)
                                    {
                                        CmdAckLen = 10;
                                        try
                                        {
                                            // Both output 2 values are parsed here into out2Ondist
                                            // and out2Offdist. Case 15 later sends out2Offdist
                                            // without parsing it again.
                                            out2Ondist = Convert.ToInt32(tbxOut2On.Text);
                                            out2Offdist = Convert.ToInt32(tbxOut2Off.Text);
                                            if (out2Ondist >= 0 && out2Ondist <= 2000000)
                                            {
                                                ModbusReg32Write(LDMaddr, 0x06, 15, out2Ondist);//set Out2 on distance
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
                                    else
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("seterr");
                                    }
                                    break;
                                case 15:
                                    LDMDist = buff[4] * 16777216 + buff[5] * 65536 + buff[6] * 256 + buff[7];
                                    // The echoed on-distance for output 2 must match tbxOut2On
                                    // before out2Offdist is written to register 16.
                                    k = Convert.ToInt32(tbxOut2On.Text);
                                    if (k == LDMDist)
                                    {
                                        ModbusReg32Write(LDMaddr, 0x06, 16, out2Offdist);//set Out2 off distance
                                    }
                                    else
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("seterr");
                                    }
                                    break;
                                case 16:
                                    LDMDist = buff[4] * 16777216 + buff[5] * 65536 + buff[6] * 256 + buff[7];
                                    // The echo from register 16 ends the threshold chain and sets
                                    // the final result.
                                    k = Convert.ToInt32(tbxOut2Off.Text);
                                    if (k == LDMDist)
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("setok");
                                    }
                                    else
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("seterr");
                                    }
                                    break;
                                case 17:
                                    LDMDist = buff[4] * 16777216 + buff[5];
                                    // The echoed value is compared with the IN0 function index to
                                    // show success or failure.
                                    if (cbxIN0Func.SelectedIndex == LDMDist)
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("setok");
                                    }
                                    else
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("seterr");
                                    }
                                    break;

                                case 20:
                                    LDMDist = buff[4] * 256 + buff[5];
                                    // The CAN echo is 0 for a standard frame and 1 for an extended
                                    // frame, and it must match the checked radio button before
                                    // canBaud is written.
                                    if ((rbCANStand.Checked && LDMDist == 0) || (rbCANExtend.Checked && LDMDist == 1))
                                    {
                                        CmdAckLen = 8;
                                        // canBaud is sent as a 16-bit write, so CmdAckLen is 8.
                                        // Its echo in case 21 then sends canTranID.
                                        ModbusRegWrite(LDMaddr, 0x06, 21, (short)canBaud);//CAN Baud
                                    }
                                    else
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("seterr");
                                    }
                                    break;
                                case 21:
                                    LDMDist = buff[4] * 256 + buff[5];                            
                                    // The echoed baud must match tbxCANBaud. The next write is
                                    // 32-bit, so CmdAckLen becomes 10.
                                    k = Convert.ToInt32(tbxCANBaud.Text);
                                    if (k == LDMDist)
                                    {
                                        CmdAckLen = 10;
                                        ModbusReg32Write(LDMaddr, 0x06, 22, (int)canTranID);//CAN Tran ID
                                    }
                                    else
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("seterr");
                                    }
                                    break;

                                case 22:
                                    // Once the transmit ID is confirmed, canReceID is written to
                                    // register 23.
                                    LDMDist = buff[4] * 16777216 + buff[5] * 65536 + buff[6] * 256 + buff[7];
                                    
                                    k = Convert.ToInt32(tbxCANTranID.Text);
                                    if (k == LDMDist)
                                    {
                                        CmdAckLen = 10;
                                        ModbusReg32Write(LDMaddr, 0x06, 23, (int)canReceID);//CAN Rece ID
                                    }
                                    else
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("seterr");
                                    }
                                    break;
                                case 23:
                                    // The echo from register 23 is compared with tbxCANReceID and
                                    // ends the CAN chain.
                                    LDMDist = buff[4] * 16777216 + buff[5] * 65536 + buff[6] * 256 + buff[7];
                               
                                    k = Convert.ToInt32(tbxCANReceID.Text);
                                    if (k == LDMDist)
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("setok");
                                    }
                                    else
                                    {
                                        lb_downInfo.Text = i18n.Lang.ToI18N("seterr");
                                    }
                                    break;
                            }

                        }

                    }

                }
                // The buffer is cleared whether or not any block passed its CRC, so every Modbus
                // dispatch starts the next message from index 0.
                ReceLen = 0;
                UartReceBuff = Enumerable.Repeat((byte)0, UartReceBuff.Length).ToArray<byte>();

            }
            else         // ascii 
            {
                // The ReceLen bytes received are decoded. The text is shown only once a CRLF has
                // arrived, so a partial line keeps collecting.
                str = System.Text.Encoding.Default.GetString(UartReceBuff, 0, ReceLen);
                // If no CRLF has arrived yet, ReceLen and the buffer are left as they are, so the
                // next dispatch decodes the longer text.
                if (str.Contains("\r\n"))
                {
                    tbxRecStr.Text += str + "\r\n";
                    ReceLen = 0;
                    UartReceBuff = Enumerable.Repeat((byte)0, UartReceBuff.Length).ToArray<byte>();
                }
            }

        }

        /// <summary>
        /// Computes the standard Modbus CRC-16 over the first len bytes: start at 0xFFFF, then per
        /// bit a right shift, XOR-ing with 0xA001 when the low bit was 1. For 01 03 00 00 00 01,
        /// the result is 0x840A, sent low byte first as 0A 84.
        /// </summary>
        private ushort CRC16(byte[] arrbuff, int len)
        {
            ushort wcrc = 0XFFFF;//16 bit CRC, 开始0XFFFF；
            int i = 0, j = 0;//计数；
            for (i = 0; i < len; i++)
            {
                wcrc ^= (ushort)(arrbuff[i]);//crc 与 数据字节进行 ^运算；
                for (j = 0; j < 8; j++)
                {
                    // The low bit is tested before the shift, because that bit decides whether the
                    // polynomial is applied.
                    if ((wcrc & 0X0001) > 0)
                    {
                        wcrc >>= 1;//右移一位；
                        wcrc ^= 0XA001;//异或 多项式，0XA001;
                    }
                    else
                    {
                        wcrc >>= 1;

                    }
                }
            }
            // The value is returned unswapped, and callers place its low byte first in the frame.
            return wcrc;
        }


        /// <summary>
        /// Builds an 8-byte request: address, function, register and count, with the last two bytes
        /// left for the CRC. For function 0x06, regnum carries the value instead of a count. Like
        /// ModbusWriteFrame, it returns false on every path.
        /// </summary>
        private bool ModbusRegRead(byte addr, byte cmd, ushort reg, short regnum)
        {
            byte[] sendArray;

            // The array is zero-filled, and bytes 6 and 7 are overwritten with the CRC by
            // ModbusWriteFrame.
            sendArray = new byte[8];
            sendArray[0] = (byte)(addr);
            sendArray[1] = cmd;
            // The register and count are sent high byte first, while the CRC goes low byte first.
            sendArray[2] = (byte)(reg >> 8);
            sendArray[3] = (byte)(reg);
            sendArray[4] = (byte)(regnum >> 8);
            sendArray[5] = (byte)(regnum);
            return ModbusWriteFrame(sendArray);
        }


        /// <summary>
        /// Sends a Modbus write frame of 8 bytes: address, function, register and a 16-bit value
        /// (both big-endian), then the CRC low byte followed by the high byte. It is the read frame
        /// with the value in place of the count.
        /// </summary>
        private bool ModbusRegWrite(byte addr, byte cmd, ushort reg, short value)
        {
            // The value passes through regnum unchanged, so negative shorts keep their
            // two's-complement bytes. For example, -2 is sent as FF FE.
            return ModbusRegRead(addr, cmd, reg, value);
        }

        /// <summary>
        /// Same as ModbusRegWrite with a 32-bit value: the frame is 10 bytes.
        /// </summary>
        private bool ModbusReg32Write(byte addr, byte cmd, ushort reg, int value)
        {
            // The 32-bit value is split big-endian. For example, 100000 is sent as 00 01 86 A0,
            // and the two trailing zeros are left for the CRC.
            return ModbusWriteFrame(new byte[] { addr, cmd, (byte)(reg >> 8), (byte)reg,
                (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value, 0, 0 });
        }

        /// <summary>
        /// Puts the CRC into the last two bytes of sendArray and sends it. It always returns false.
        /// </summary>
        private bool ModbusWriteFrame(byte[] sendArray)
        {
            // Only the isOpen flag is checked here, not the port itself.
            if (isOpen)
            {
                string str;
                // YmodemUpdata is cleared so the reply goes through the Modbus branch of
                // UartReceDispatch, not the Ymodem branch.
                HexAscii = false;
                YmodemUpdata = false;
                int len = sendArray.Length;
                // The CRC is computed over everything except the last two bytes, so this works for
                // both the 8-byte and the 10-byte frame.
                ushort crc = CRC16(sendArray, len - 2);
                sendArray[len - 2] = (byte)(crc & 0XFF);
                sendArray[len - 1] = (byte)(crc >> 8);
                // ReceLen is reset before sending, so the reply is collected from index 0, where
                // UartReceDispatch expects the address and function code.
                ReceLen = 0;
                try
                {
                    serialPort.Write(sendArray, 0, len);     // 发送读取指令
                    str = "";
                    for (int i = 0; i < len; i++)
                    {
                        str += sendArray[i].ToString("X2") + " ";
                    }
                    tbxSendStr.Text += str + "\r\n";
                }
                catch
                {
                    // On any write exception, ComportOpen is called, and the frame is not sent
                    // again.
                    ComportOpen();
                }

                // The 10 ms pause blocks the calling thread. When a reply handler chains the next
                // request, the pause also runs inside UartReceDispatch.
                System.Threading.Thread.Sleep(10);      // 发送后延时10ms 
                return false;
            }
            else
            {
                // With the port marked closed, timerModbus is stopped and auto-read is unchecked
                // before the user is told to open the port.
                timerModbus.Stop();
                cbxAutoRead.Checked = false;
                MessageBox.Show(i18n.Lang.ToI18N("openfirst"), i18n.Lang.ToI18N("error"));
                return false;
            }
        }

        /// <summary>
        /// ASCII发送方法
        /// </summary>
        private bool AsciiSend(byte[] sendArray)
        {
            // Sends raw bytes with no CRC and echoes them as text. Unlike ModbusWriteFrame, it
            // leaves ReceLen and the Ymodem and HexAscii flags unchanged, so the reply is handled
            // by whichever dispatch path those flags select.
            if (isOpen)
            {
                try
                {
                    // The bytes are written exactly as given, and the echo decodes them with the
                    // system default encoding.
                    serialPort.Write(sendArray, 0, sendArray.Length);       // 发送命令 
                    tbxSendStr.Text += System.Text.Encoding.Default.GetString(sendArray) + "\r\n";

                }
                catch
                {

                    ComportOpen();
                }
                // Like the Modbus sender, it pauses 10 ms after every attempt, and returns false
                // whether or not the write succeeded.
                System.Threading.Thread.Sleep(10);//发送后延时10ms 
                return false;
            }
            else
            {
                timerModbus.Stop();
                cbxAutoRead.Checked = false;
                MessageBox.Show(i18n.Lang.ToI18N("openfirst"), i18n.Lang.ToI18N("error"));
                return false;
            }
        }

    }
}
