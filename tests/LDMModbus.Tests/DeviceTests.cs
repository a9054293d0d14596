using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace LDMModbus.Tests
{
    /// <summary>The device jobs against the stand-in module (address 1, distance 12.3456 m).</summary>
    public class DeviceTests
    {
        [Fact]
        public void OpeningThePortReadsEveryParameter()
        {
            using (var w = new Window())
            {
                w.Connect();
                Assert.Equal("1", w.Text("tbxAddr"));
                Assert.Equal("253", w.Text("tbxTemp"));
                Assert.Equal("105", w.Text("tbxVersion"));
                Assert.Equal("400000", w.Text("tbxMaxScal"));
                Assert.Equal("500", w.Text("tbxMinScal"));
                Assert.Equal("12", w.Text("tbxOffset"));
                Assert.Equal("20261213", w.Text("tbxSN"));
                Assert.Equal("8", w.Text("tbxFilterLen"));
                Assert.Equal("10Hz", w.Text("cbxFirq"));
                Assert.Equal("Low level stops", w.Text("cbxIN0Func"));
                Assert.Equal("0-10V", w.Text("cbxDACmode"));
                Assert.Equal("1000", w.Text("DACMinScal"));
                Assert.Equal("600000", w.Text("DACMaxScal"));
                Assert.Equal("999", w.Text("DACErrVal"));
                Assert.Equal(new[] { "10000", "12000", "20000", "22000" },
                    new[] { "tbxOut1On", "tbxOut1Off", "tbxOut2On", "tbxOut2Off" }.Select(w.Text));
                Assert.True(w.Get<RadioButton>("rbCANStand").Checked);
                Assert.Equal(new[] { "250", "300", "400" },
                    new[] { "tbxCANBaud", "tbxCANTranID", "tbxCANReceID" }.Select(w.Text));
            }
        }

        [Fact]
        public void ReadsDeviceStateAndError()
        {
            using (var w = new Window())
            {
                w.Connect();
                w.Click("btnLDMErrState");
                Assert.True(w.WaitFor(() => w.Text("lbLDMstate") == "Normal"));
                // ReadRegister empties tbxSendStr before sending, so the box holds only this
                // frame. It reads as address 1, function 3, register 0, count 1, then the CRC with
                // its low byte first.
                Assert.Equal("01 03 00 00 00 01 84 0A", w.Text("tbxSendStr").Trim());
                w.Click("btnLDMRunSatte");
                Assert.True(w.WaitFor(() => w.Text("lbLDMstate") == "Laser off"));
            }
        }

        [Fact]
        public void LaserOnMeasureAndOffFollowInTheStateLabel()
        {
            using (var w = new Window())
            {
                w.Connect();
                w.Click("btnOpenLD");
                Assert.True(w.WaitFor(() => w.Text("lbLDMstate") == "Laser on"));
                w.Click("btnMeasure");
                Assert.True(w.WaitFor(() => w.Text("lbLDMstate") == "Measuring"));
                w.Click("btnMeasureStop");
                Assert.True(w.WaitFor(() => w.Text("lbLDMstate") == "Laser off"));
            }
        }

        [Fact]
        public void OneReadingShowsDistanceAnalogOutputSignalAndTemperature()
        {
            using (var w = new Window())
            {
                w.Connect();
                w.Click("btnSingleMeasure");
                Assert.True(w.WaitFor(() => w.Text("lbDiststr") == "12.3456m"));
                // 0-10V over 1000..600000: (123456 - 1000) * 10000 / 599000
                Assert.Equal("2044mV", w.Text("lbDACout"));
                // Without cbxTempAndSignal the single measure reads the distance only, so no
                // signal value arrives.
                Assert.Equal("", w.Text("lbSignal"));

                w.Get<CheckBox>("cbxTempAndSignal").Checked = true;
                w.Click("btnSingleMeasure");
                Assert.True(w.WaitFor(() => w.Text("lbSignal") == "1500uV"));
                Assert.Equal("25.3℃", w.Text("lbCurTemp"));
                Assert.Equal("12.3456m", w.Text("lbDiststr"));
            }
        }

        [Fact]
        public void RecordFileWithTheOfferedNameHoldsTheHeaderThenOneRowAReading()
        {
            using (var w = new Window())
            {
                w.Connect();
                w.MessageBoxOf(() => w.Click("btnSaveFile"));
                w.Click("btnSingleMeasure");
                Assert.True(w.WaitFor(() => w.Text("lbSignal") == "1500uV"));
                // Unchecking closes Filec, which flushes the rows so that ReadAllLines sees all of
                // them.
                w.Get<CheckBox>("cbxAutosave").Checked = false;

                string[] rows = File.ReadAllLines(w.Text("lbFilepath"), Encoding.GetEncoding("GB2312"));
                Assert.Equal(new[] { "software ver：105", "offset：12", "device ID：1", "data time\tdist\tsignal\ttemperature" }, rows.Take(4));
                // Four header lines plus one row for the single reading.
                Assert.Equal(5, rows.Length);
                Assert.EndsWith("\t12.3456m\t1500uV\t25.3℃", rows[4]);
            }
        }

        /// <summary>
        /// Hands the form a WM_DEVICECHANGE broadcast for a serial port, as Windows does when an
        /// adapter is plugged in (0x8000) or removed (0x8004).
        /// </summary>
        static void PortBroadcast(Window w, int change, string port)
        {
            // The buffer needs 12 header bytes plus two bytes per UTF-16 character and the
            // terminating null, so "COM7" needs 12 + 10 = 22.
            IntPtr data = Marshal.AllocHGlobal(12 + 2 * (port.Length + 1));
            // The three ints fill the header: the total size, device type 3 for a port, and 0 for
            // the reserved field.
            Marshal.Copy(new[] { 12 + 2 * (port.Length + 1), 3, 0 }, 0, data, 3);
            Marshal.Copy((port + "\0").ToCharArray(), 0, data + 12, port.Length + 1);
            // 0x0219 is WM_DEVICECHANGE. The change code goes in wParam and the buffer address in
            // lParam.
            object[] message = { Message.Create(w.Form.Handle, 0x0219, (IntPtr)change, data) };
            // WndProc is protected, so reflection calls it directly and the message is handled
            // before Invoke returns.
            typeof(Form1).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w.Form, message);
            // The buffer is freed once Invoke returns, so the form has to read it inside WndProc.
            Marshal.FreeHGlobal(data);
        }

        [Fact]
        public void APluggedAdapterIsListedAndARemovedOneClosesThePort()
        {
            using (var w = new Window())
            {
                w.Connect();
                PortBroadcast(w, 0x8000, "COM7");
                Assert.Contains("COM7", w.Get<ComboBox>("cbxComPort").Items.Cast<string>());
                PortBroadcast(w, 0x8004, "COM7");
                Assert.Equal("Open", w.Text("btnOpenComm"));
                Assert.True(w.Get<ComboBox>("cbxComPort").Enabled);
                w.Click("btnOpenComm");
                // Reopening must reach Connected again after the removal closed the port.
                Assert.True(w.WaitFor(() => w.Text("lbUartState") == "Connected" && w.Text("lbLDMstate") != ""));
            }
        }

        [Fact]
        public void AutoReadAddsChartPointsAndRecordsOneRowAReading()
        {
            using (var w = new Window())
            {
                w.Connect();
                string record = w.Text("lbFilepath");
                // Deleting the file means it holds only this run's rows. Checking cbxAutosave
                // opens it with Append, and the test expects no header rows from that, unlike the
                // btnSaveFile test above.
                File.Delete(record);
                var chart = w.Get<Chart>("chart1");
                w.Get<TextBox>("tbxTimespace").Text = "50";
                w.Get<CheckBox>("cbxTempAndSignal").Checked = true;
                w.Get<CheckBox>("cbxAutosave").Checked = true;
                w.Get<CheckBox>("cbxAutoRead").Checked = true;
                // At 50 ms a tick, three points need at least three completed readings.
                Assert.True(w.WaitFor(() => chart.Series[0].Points.Count >= 3));
                w.Get<CheckBox>("cbxAutoRead").Checked = false;
                // Gives a reading already requested time to arrive, be charted and be recorded
                // before the file closes.
                w.Pump(200);
                w.Get<CheckBox>("cbxAutosave").Checked = false;

                string[] rows = File.ReadAllLines(record, Encoding.GetEncoding("GB2312"));
                // The test holds that each reading adds exactly one chart point and one file row.
                Assert.Equal(chart.Series[0].Points.Count, rows.Length);
                Assert.All(rows, row => Assert.EndsWith("\t12.3456m\t1500uV\t25.3℃", row));
            }
        }
    }
}
