using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LDMModbus.Tests
{
    /// <summary>
    /// Form1 shown and driven as a user does it, through its controls. With Connect it opens the
    /// stand-in's port (/dev/ttyUSB9, from stubs/ldm-device.sh); Dispose then restarts the
    /// stand-in, which drops the unsaved writes of the test, and closes the window.
    /// </summary>
    sealed class Window : IDisposable
    {
        public readonly Form1 Form = new Form1();
        bool connected;

        public Window()
        {
            Form.Show();
            Application.DoEvents();
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true)[0];
        }

        public string Text(string name)
        {
            return Get<Control>(name).Text;
        }

        public void Tab(string page)
        {
            Get<TabControl>("tabControl1").SelectedTab = Get<TabPage>(page);
            Application.DoEvents();
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        /// <summary>Pumps the window's messages until the condition holds; false after 5 s.</summary>
        public bool WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > 5000)
                    return false;
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }

        public void Pump(int ms)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>Opens the stand-in's port; the full parameter read ends with the CAN receive ID.</summary>
        public void Connect()
        {
            var port = Get<ComboBox>("cbxComPort");
            port.SelectedIndex = port.Items.IndexOf("/dev/ttyUSB9");
            Assert.NotEqual(-1, port.SelectedIndex);
            Click("btnOpenComm");
            connected = true;
            Assert.True(WaitFor(() => Text("lbUartState") == "Connected" && Text("tbxCANReceID") == "400"),
                "parameter read did not finish: " + Text("tbxRecStr"));
            Pump(50);
        }

        public void Dispose()
        {
            if (connected)
            {
                Tab("tabPage_Ascii");
                Click("btnRestart");
                WaitFor(() => Text("tbxRecStr").Contains("baud="));
            }
            Form.Close();
            Form.Dispose();
        }
    }
}
