/*
 * Checks the window's start-up as a user first sees it: a zero distance comes from an ini file,
 * and the buttons, a tab and the rate list carry English texts. The assembly attribute turns off
 * parallel tests, so every test class has the working directory and serial ports to itself.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LDMModbus.Tests
{
    public class StartTests
    {
        [Fact]
        public void FormLoadReadsZerodistFromIniAndShowsEnglishTexts()
        {
            // The file must exist before Form1 is built and shown, because the load reads it;
            // section A090 holds the value 12345.
            File.WriteAllText(Path.Combine(Directory.GetCurrentDirectory(), "paraSet.ini"), "[A090]\nZerodist=12345\n");
            using (var form = new Form1())
            {
                form.Show();
                Application.DoEvents();

                // The depth tab holding tbxZerodist is taken out of the window at load.
                var zerodist = (TextBox)typeof(Form1).GetField("tbxZerodist", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal("12345", zerodist.Text);
                Assert.Equal("Open", form.Controls.Find("btnOpenComm", true)[0].Text);
                Assert.Equal("Parameters", form.Controls.Find("tabPage_para", true)[0].Text);
                var firq = (ComboBox)form.Controls.Find("cbxFirq", true)[0];
                // The order of this list matters: WriteTests expects 20Hz at index 3 and 30Hz at
                // index 4.
                Assert.Equal(new[] { "Single", "5Hz", "10Hz", "20Hz", "30Hz", "Variable rate" },
                    firq.Items.Cast<object>().Select(i => i.ToString()).ToArray());
            }
        }
    }
}
