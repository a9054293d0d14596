/*
 * Checks that the guards refuse bad input before a frame goes out. After most refused clicks,
 * tbxSendStr, which was cleared beforehand or never written, must still be empty. MessageBoxOf
 * yields the caption, a colon and the text, which is how "Error" and the text for "idunvalid" join
 * into the expected strings. The last two Facts never connect, so the serial port stays closed
 * throughout.
 */
using System.Windows.Forms;
using Xunit;

namespace LDMModbus.Tests
{
    /// <summary>The checks the jobs rest on: each gives its message and sends nothing.</summary>
    public class ErrorPathTests
    {
        [Fact]
        public void AnAddressOver246OrNotANumberIsRefused()
        {
            using (var w = new Window())
            {
                w.Connect();
                w.Tab("tabPage_para");
                // "247" fails CheckAddr's upper bound and "x1" fails Convert.ToByte's parse, and
                // both give the same message.
                foreach (string address in new[] { "247", "x1" })
                {
                    w.Get<TextBox>("tbxAddr").Text = address;
                    w.Get<TextBox>("tbxSendStr").Text = "";
                    Assert.Equal("Error: Invalid device address (0-246)", w.MessageBoxOf(() => w.Click("btnReadOut1")));
                    Assert.Equal("", w.Text("tbxSendStr"));
                }
                w.Tab("tabPage_distmeasure");
                w.Get<TextBox>("tbxAddr").Text = "300";
                // "300" overflows a byte, so CheckAddr refuses it in its catch before ReadRegister
                // clears or sends anything.
                Assert.Equal("Error: Invalid device address (0-246)", w.MessageBoxOf(() => w.Click("btnLDMRunSatte")));
                Assert.Equal("", w.Text("tbxSendStr"));
            }
        }

        [Fact]
        public void AValueOutOfItsRangeIsRefused()
        {
            using (var w = new Window())
            {
                w.Connect();
                w.Tab("tabPage_para");
                w.Get<TextBox>("tbxOut1On").Text = "-5";
                Assert.Equal("Error: Invalid parameter", w.MessageBoxOf(() => w.Click("btnSetOut1")));
                Assert.Equal("", w.Text("tbxSendStr"));

                // The mode goes out; its echo then finds the minimum over 2000000 and stops there.
                w.Get<TextBox>("DACMinScal").Text = "2000001";
                Assert.Equal("Error: Invalid parameter", w.MessageBoxOf(() =>
                {
                    w.Click("btnDACModeSet");
                    w.WaitFor(() => w.Text("tbxRecStr") != "");
                    w.Pump(100);
                }));
                // Register 0x000A is written with value 2, and the assert below holds that no
                // frame for register 0x000B follows.
                Assert.StartsWith("01 06 00 0A 00 02", w.Text("tbxSendStr"));
                Assert.DoesNotContain("00 0B", w.Text("tbxSendStr"));

                // A CAN box left empty or holding a minus sign takes its default back.
                string[][] cases = { new[] { "tbxCANBaud", "", "125", "10~1000" },
                    new[] { "tbxCANReceID", "-5", "774", "0~2045" }, new[] { "tbxCANTranID", "", "646", "0~2045" } };
                foreach (string[] c in cases)
                {
                    // Focusing the box first means that moving focus to btnCANSet makes the box
                    // lose focus, which is when its range check runs.
                    w.Get<TextBox>(c[0]).Focus();
                    w.Get<TextBox>(c[0]).Text = c[1];
                    Assert.Equal("Error: The legal parameter range:" + c[3] + "!", w.MessageBoxOf(() => w.Get<Button>("btnCANSet").Focus()));
                    Assert.Equal(c[2], w.Text(c[0]));
                }
            }
        }

        [Fact]
        public void AClickWhileThePortIsClosedAsksToOpenItFirst()
        {
            using (var w = new Window())
            {
                w.Tab("tabPage_para");
                Assert.Equal("Error: Open the serial port first", w.MessageBoxOf(() => w.Click("btnReadOut1")));
                Assert.Equal("Error: Open the serial port first", w.MessageBoxOf(() => w.Click("btnSetIN0Func")));
                w.Tab("tabPage_Ascii");
                Assert.Equal("Error: Open the serial port first", w.MessageBoxOf(() => w.Click("btnReadRange")));
            }
        }

        [Fact]
        public void ALetterInANumericBoxIsRefused()
        {
            using (var w = new Window())
            {
                // '7' is let through, while 'a' is refused and raises the message.
                Assert.True(w.KeyPress("tbxAddr", '7'));
                Assert.Equal("Error: Numbers only!", w.MessageBoxOf(() => Assert.False(w.KeyPress("tbxAddr", 'a'))));
            }
        }
    }
}
