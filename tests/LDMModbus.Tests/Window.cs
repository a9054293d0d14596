using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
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

        /// <summary>Raises KeyDown on a control as a key press of the user does.</summary>
        public void KeyDown(string name, Keys key)
        {
            Raise(name, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>Raises KeyPress on a control; true when the control took the character.</summary>
        public bool KeyPress(string name, char c)
        {
            var e = new KeyPressEventArgs(c);
            Raise(name, "OnKeyPress", e);
            return !e.Handled;
        }

        void Raise(string name, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Control>(name), new object[] { e });
        }

        /// <summary>Picks a radio button as a mouse click does: it takes the focus, then is clicked.</summary>
        public void Pick(string radio)
        {
            Get<RadioButton>(radio).Focus();
            Get<RadioButton>(radio).PerformClick();
        }

        /// <summary>
        /// Runs act and answers the boxes it shows (modal under Mono) as a user who accepts them:
        /// OK or Yes in a message box, Save in a file dialog, which keeps its offered name. Gives
        /// the last message box's "caption: text", or null when none was shown.
        /// </summary>
        public string MessageBoxOf(Action act)
        {
            string shown = null;
            var answered = new System.Collections.Generic.HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != Form && answered.Add(f)).ToList())
                {
                    if (box.GetType().Name == "MessageBoxForm")
                        shown = box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    Button accept = box.Controls.OfType<Button>().First(b => new[] { "OK", "Yes", "Save" }.Contains(b.Text));
                    // Clicked after the tick: a box it opens runs its own loop.
                    box.BeginInvoke((Action)accept.PerformClick);
                }
            };
            timer.Start();
            act();
            timer.Stop();
            return shown;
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

        /// <summary>Reads every parameter again with "Read all"; the read ends with the CAN receive ID.</summary>
        public void ReadAll()
        {
            Tab("tabPage_para");
            Get<TextBox>("tbxCANReceID").Text = "";
            Click("btnReadTemp");
            Assert.True(WaitFor(() => Text("tbxCANReceID") != "" && Text("tbxCANReceID") != "0"), "read did not finish");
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
