/*
 * Drives Form1's parameter writes and ASCII commands against the module at address 1, and checks
 * the Modbus frames shown in the send and receive boxes. Each test opens a Window and connects,
 * which reads every parameter. It then sets boxes or lists, clicks a button and waits for the
 * reply or the Set OK label. Boxes are cleared before a read-back, so a filled box proves the
 * value came from the module. Disposing the Window restarts the module, which drops the unsaved
 * writes, so the next test starts from the module's saved values.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LDMModbus.Tests
{
    /// <summary>The parameter writes and the ASCII tab against the stand-in module (address 1).</summary>
    public class WriteTests
    {
        /// <summary>
        /// Sets the text as the test's input; TextChanged still fires, but no key event is raised.
        /// </summary>
        static void Set(Window w, string name, string text)
        {
            w.Get<Control>(name).Text = text;
        }

        /// <summary>
        /// An item not in the list gives IndexOf -1, which clears the selection instead of
        /// throwing.
        /// </summary>
        static void Select(Window w, string combo, string item)
        {
            var box = w.Get<ComboBox>(combo);
            box.SelectedIndex = box.Items.IndexOf(item);
        }

        [Fact]
        public void SerialNumberAndOffset()
        {
            using (var w = new Window())
            {
                w.Connect();
                w.Tab("tabPage_para");
                Set(w, "tbxSN", "12345678");
                Set(w, "tbxOffset", "-7");
                w.Click("btnSetDate");
                Assert.True(w.WaitFor(() => w.Text("lb_downInfo") == "Set OK"));
                // 12345678 is 0x00BC614E and goes as four data bytes to register 0x0009. -7 goes
                // to register 0x0005 as the 16-bit two's complement FF F9. The last two bytes of
                // each frame are its CRC.
                Assert.Equal(new[] { "01 06 00 09 00 BC 61 4E 53 86", "01 06 00 05 FF F9 18 79" },
                    w.Text("tbxSendStr").Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()));
                // The reply repeats address, function, register and value; only that part is
                // compared, not the checksum.
                Assert.StartsWith("01 06 00 09 00 BC 61 4E", w.Text("tbxRecStr"));
                // Cleared so the values checked after ReadAll can only have come from the module.
                Set(w, "tbxSN", "");
                Set(w, "tbxOffset", "");
                w.ReadAll();
                Assert.Equal("12345678", w.Text("tbxSN"));
                Assert.Equal("-7", w.Text("tbxOffset"));

                // Enter in the serial number box writes it as the button does.
                Set(w, "tbxSN", "87654321");
                w.KeyDown("tbxSN", Keys.Enter);
                Assert.True(w.WaitFor(() => w.Text("lb_downInfo") == "Set OK"));
                // 87654321 is 0x05397FB1.
                Assert.StartsWith("01 06 00 09 05 39 7F B1", w.Text("tbxSendStr"));
            }
        }

        [Fact]
        public void MeasuringRateFromTheListAndFromTheRadioButtons()
        {
            using (var w = new Window())
            {
                w.Connect();
                w.Tab("tabPage_para");
                Select(w, "cbxFirq", "20Hz");
                w.Click("btnSetTDelay");
                Assert.True(w.WaitFor(() => w.Text("lb_downInfo") == "Set OK"));
                // 20Hz is index 3 of the rate list (Single, 5Hz, 10Hz, 20Hz, ...), so 00 03 is
                // written to register 0x0007.
                Assert.StartsWith("01 06 00 07 00 03", w.Text("tbxSendStr"));
                // The read-back checks the 20Hz radio button, which writes nothing.
                w.ReadAll();
                Assert.True(w.Get<RadioButton>("rbFirq20Hz").Checked);
                Assert.DoesNotContain("01 06 00 07", w.Text("tbxSendStr"));

                w.Tab("tabPage_distmeasure");
                // A radio button on the measuring tab writes at once; 30Hz is index 4, hence 00 04
                // in the reply.
                w.Pick("rbFirq30Hz");
                Assert.True(w.WaitFor(() => w.Text("tbxRecStr").StartsWith("01 06 00 07 00 04")));
                w.ReadAll();
                // The list on the parameter tab follows the module's value after the read-back.
                Assert.Equal("30Hz", w.Text("cbxFirq"));
            }
        }

        [Fact]
        public void DeviceBaudRateAndParityThenTheProgramsPortFollows()
        {
            using (var w = new Window())
            {
                w.Connect();
                w.Tab("tabPage_para");
                Select(w, "cbxDviceBaud", "57600");
                Select(w, "cbxCheckSet", "Even");
                w.Click("btnSetBaud");
                // The program's own port settings change only after the device accepts the new
                // rate and parity, so waiting on them waits for the whole exchange.
                Assert.True(w.WaitFor(() => w.Text("cbxBaud") == "57600"));
                Assert.Equal("Even", w.Text("cbxCheck"));
                // 57600 is 0xE100, the second register word of the write.
                Assert.StartsWith("01 06 00 04 02 00 E1 00", w.Text("tbxRecStr"));
            }
        }

        [Fact]
        public void SlaveAddress()
        {
            using (var w = new Window())
            {
                w.Connect();
                w.Tab("tabPage_para");
                Set(w, "tbxNewAddr", "7");
                w.Click("btnChangeAddr");
                Assert.True(w.WaitFor(() => w.Text("lb_downInfo") == "Set OK"));
                Assert.Equal("7", w.Text("tbxAddr"));
                // The reply starts with 07, so the module now answers at the new address, and the
                // address box has followed it.
                Assert.StartsWith("07 06 00 03 00 07", w.Text("tbxRecStr"));
                w.ReadAll();
                // Later reads are addressed to 7.
                Assert.StartsWith("07 03", w.Text("tbxRecStr"));
            }
        }

        [Fact]
        public void AnalogOutputModeMinimumMaximumAndErrorValue()
        {
            using (var w = new Window())
            {
                w.Connect();
                w.Tab("tabPage_para");
                Select(w, "cbxDACmode", "0-20mA");
                Set(w, "DACMinScal", "2000");
                Set(w, "DACMaxScal", "500000");
                Set(w, "DACErrVal", "100");
                w.Click("btnDACModeSet");
                // Waits for the reply to the last write of the group: the error value 100 is
                // 0x0064 at register 0x002D.
                Assert.True(w.WaitFor(() => w.Text("tbxRecStr").Contains("01 06 00 2D 00 64")));
                Assert.Equal("Set OK", w.Text("lb_downInfo"));
                // The CAN receive ID is cleared as well, because the wait below uses it to tell
                // that the read has finished.
                foreach (string box in new[] { "DACMinScal", "DACMaxScal", "DACErrVal", "tbxCANReceID" })
                    Set(w, box, "");
                w.Click("btnDACModeRead");
                Assert.True(w.WaitFor(() => w.Text("tbxCANReceID") == "400"));
                Assert.Equal(new[] { "0-20mA", "2000", "500000", "100" },
                    new[] { "cbxDACmode", "DACMinScal", "DACMaxScal", "DACErrVal" }.Select(w.Text));
            }
        }

        [Fact]
        public void Out1AndOut2Distances()
        {
            using (var w = new Window())
            {
                w.Connect();
                w.Tab("tabPage_para");
                string[] boxes = { "tbxOut1On", "tbxOut1Off", "tbxOut2On", "tbxOut2Off" };
                string[] values = { "1111", "2222", "3333", "4444" };
                for (int i = 0; i < 4; i++)
                    Set(w, boxes[i], values[i]);
                w.Click("btnSetOut1");
                Assert.True(w.WaitFor(() => w.Text("lb_downInfo") == "Set OK"));
                // One write reply per distance box, four in all.
                Assert.Equal(4, w.Text("tbxRecStr").Split('\n').Count(l => l.StartsWith("01 06")));
                foreach (string box in boxes)
                    Set(w, box, "");
                w.Click("btnReadOut1");
                // The wait also covers the last Out2 box, so all four values are in before they
                // are compared.
                Assert.True(w.WaitFor(() => w.Text("tbxCANReceID") == "400" && w.Text("tbxOut2Off") != ""));
                Assert.Equal(values, boxes.Select(w.Text));
            }
        }

        [Fact]
        public void InputFunctionAndCanParameters()
        {
            using (var w = new Window())
            {
                w.Connect();
                w.Tab("tabPage_para");
                Select(w, "cbxIN0Func", "Low level measures");
                w.Click("btnSetIN0Func");
                Assert.True(w.WaitFor(() => w.Text("lb_downInfo") == "Set OK"));

                w.Get<RadioButton>("rbCANExtend").Checked = true;
                Set(w, "tbxCANBaud", "500");
                Set(w, "tbxCANTranID", "1000");
                Set(w, "tbxCANReceID", "2000");
                w.Click("btnCANSet");
                Assert.True(w.WaitFor(() => w.Text("lb_downInfo") == "Set OK"));
                // 2000 is 0x07D0 and goes as four data bytes to register 0x0017, after the other
                // CAN values.
                Assert.Contains("01 06 00 17 00 00 07 D0", w.Text("tbxRecStr"));

                w.Click("btnCANRead");
                Assert.True(w.WaitFor(() => w.Text("tbxCANReceID") == "2000"));
                Assert.Equal(new[] { "500", "1000" }, new[] { "tbxCANBaud", "tbxCANTranID" }.Select(w.Text));
                // The extended frame chosen above survived the read, so the standard button stays
                // unchecked.
                Assert.False(w.Get<RadioButton>("rbCANStand").Checked);
                // Changed only in the window, so the full read below must bring back the module's
                // value.
                Select(w, "cbxIN0Func", "Disabled");
                // Cleared so that the wait needs the new read to fill it again; 2000 is the value
                // written above, not the 400 from the connect.
                w.Get<TextBox>("tbxCANReceID").Text = "";
                w.Click("btnReadTemp");
                Assert.True(w.WaitFor(() => w.Text("tbxCANReceID") == "2000"));
                Assert.Equal("Low level measures", w.Text("cbxIN0Func"));
            }
        }

        [Fact]
        public void SaveLaserClassAndFilterLength()
        {
            using (var w = new Window())
            {
                w.Connect();
                // Saved before the writes below, which the restart at the end then drops.
                w.Tab("tabPage_para");
                w.Click("btnSave");
                // The save command is the value 1 at register 0x0018.
                Assert.True(w.WaitFor(() => w.Text("tbxRecStr").StartsWith("01 06 00 18 00 01")));

                w.Tab("tabPage_distmeasure");
                // The laser class radio button writes at once: the value 1 at register 0x001F.
                w.Get<RadioButton>("rbClassI").PerformClick();
                Assert.True(w.WaitFor(() => w.Text("tbxRecStr").StartsWith("01 06 00 1F 00 01")));

                w.Tab("tabPage_para");
                Set(w, "tbxFilterLen", "16");
                w.Click("btnSetFilter");
                // 16 is 0x0010 at register 0x002A.
                Assert.True(w.WaitFor(() => w.Text("tbxRecStr").StartsWith("01 06 00 2A 00 10")));
                Set(w, "tbxFilterLen", "");
                w.ReadAll();
                Assert.Equal("16", w.Text("tbxFilterLen"));
            }
        }

        [Fact]
        public void AsciiTabCommands()
        {
            using (var w = new Window())
            {
                w.Connect();
                w.Tab("tabPage_Ascii");
                // These buttons send ASCII text commands instead of Modbus frames, and the replies
                // appear as text.
                w.Click("btnReadRange");
                Assert.True(w.WaitFor(() => w.Text("tbxRecStr").Contains("rf=40")));
                Assert.Equal("s1rf", w.Text("tbxSendStr").Trim());

                Set(w, "tbxRange", "60");
                w.Click("btnWriteRange");
                Assert.True(w.WaitFor(() => w.Text("tbxRecStr").Contains("rf+60 ok")));
                w.Click("btnReadRange");
                Assert.True(w.WaitFor(() => w.Text("tbxRecStr").Contains("rf=60")));

                w.Click("btnSavecfg");
                Assert.True(w.WaitFor(() => w.Text("tbxRecStr").Contains("save ok")));
                w.Click("btnReadS1taf");
                Assert.True(w.WaitFor(() => w.Text("tbxRecStr").Contains("taf: temp=25.3")));
                w.Click("btnRestart");
                // A restart is sent as reset, and the module's start message reports its baud
                // rate.
                Assert.True(w.WaitFor(() => w.Text("tbxRecStr").Contains("baud=115200")));
                Assert.Equal("reset", w.Text("tbxSendStr").Trim());

                Set(w, "tbxAsciiCmd", "s1rf");
                // Enter in the command box sends the typed text, here the same range read as the
                // button.
                w.KeyDown("tbxAsciiCmd", Keys.Enter);
                Assert.True(w.WaitFor(() => w.Text("tbxRecStr").Contains("rf=60")));
            }
        }
    }
}
