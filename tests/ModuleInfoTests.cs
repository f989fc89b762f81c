/*
 * Opens the Module Information window against a Logger process loaded with register values and
 * checks what the window shows or says. In each test the Logger starts first, Ui queues steps for
 * the windows that open, and ShowDialog blocks until a step closes the window. Disposal then runs
 * form, Ui, Logger, so the device stays up while the window talks to it. Texts are gathered inside
 * the steps, while the controls still exist, and are asserted afterwards.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TCD_Utility.Tests
{
    /// <summary>
    /// The Module Information window against the logger stand-in.
    /// </summary>
    public class ModuleInfoTests
    {
        // A TCD-104, firmware 105, clock 2026/12/14 10:30:00, counters 100500 and 500, running,
        // sampling 1 s and 0 x 10 ms, overwrite on.
        public static readonly string[] Tcd104 = {
            "0x1E1=0x105", "0x1E2=0x104", "0x1E3=0x5443", "0x360=2026", "0x361=12", "0x362=14", "0x363=10",
            "0x364=30", "0x365=0", "0x366=0x8894", "0x367=1", "0x382=500", "0x36A=1", "0x36C=1", "0x372=1", "0x373=0" };

        /// <summary>
        /// Joins the Text of the named controls with '|'; Ui.Find takes the first match by index,
        /// so a missing name throws.
        /// </summary>
        private static string Show(Form form, params string[] names)
        {
            return string.Join("|", names.Select(name => Ui.Find<Control>(form, name).Text));
        }

        [Fact]
        public void OpeningShowsWhatTheLoggerHolds()
        {
            string info = null, log = null, labels = null;
            using (new Logger(Tcd104))
            using (new Ui(f =>
            {
                info = f.Text + "|" + Show(f, "txtModulename", "txtFirmwareVersion", "txtRTC");
                log = Show(f, "txtDataLogStatus", "txtLogCount", "txtLogTime", "txtMaxLogCount", "txtMaxLogTime", "txtSampleSec", "txtSample10ms", "cmbLogOverWrite");
                labels = Show(f, "labModuleName", "labRTC", "labLogTime", "tabPageLogSetting");
                f.Close();
            }))
            using (ModuleInfo form = new ModuleInfo())
                form.ShowDialog();

            Assert.Equal("Module Information|TCD-104|105|2026/12/14 10:30:00", info);
            // Log time is count times sampling: 100000 samples at 1 s is 100000 s, or 27h:46m:40s.
            // The maximum, 500000 s, shows as 138h:53m without seconds.
            Assert.Equal("1 (running)|100000|27h:46m:40s|500000|138h:53m|1|0|Yes", log);
            Assert.Equal("Module Name|Device Time|Log Time|Log Setting", labels);
        }

        [Fact]
        public void AdjustTimeSetsTheDeviceClockToThePcTime()
        {
            string rtc = null;
            using (new Logger(Tcd104))
            using (new Ui(f => { Ui.Click(f, "Adjust Time"); rtc = Ui.Find<Control>(f, "txtRTC").Text; f.Close(); }))
            using (ModuleInfo form = new ModuleInfo())
                form.ShowDialog();

            DateTime read = DateTime.ParseExact(rtc, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
            // Read back after the click, the device clock must be no more than 5 s behind or 1 s
            // ahead of the PC clock.
            Assert.InRange((DateTime.Now - read).TotalSeconds, -1, 5);
        }

        [Fact]
        public void AdjustTimeThatGetsNoAnswerSaysSoAndLeavesThePortFreeForTheNext()
        {
            string rtc = null;
            Ui ui;
            using (Logger logger = new Logger(Tcd104))
            using (ui = new Ui(
                f =>
                {
                    // STOP freezes the Logger process, so the first Adjust Time gets no answer and
                    // raises the single message. After CONT and a short wait, the second click
                    // must reach the device over the same port.
                    logger.Signal("STOP");
                    Ui.Click(f, "Adjust Time");
                    logger.Signal("CONT");
                    System.Threading.Thread.Sleep(500);
                    Ui.Click(f, "Adjust Time");
                    rtc = Ui.Find<Control>(f, "txtRTC").Text;
                    f.Close();
                },
                message => Ui.Click(message, "OK")))
            using (ModuleInfo form = new ModuleInfo())
                form.ShowDialog();

            Assert.Single(ui.Messages);
            DateTime read = DateTime.ParseExact(rtc, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
            Assert.InRange((DateTime.Now - read).TotalSeconds, -1, 5);
        }

        [Fact]
        public void SetWritesSamplingAndOverwriteAndShowsWhatIsReadBack()
        {
            string shown = null;
            Ui ui;
            using (new Logger(Tcd104))
            using (ui = new Ui(
                f =>
                {
                    Ui.Find<TabControl>(f, "tabModuleInfo").SelectedIndex = 1;
                    Ui.Find<Control>(f, "txtSampleSec").Text = "abc";
                    // After Set the boxes show what is read back: 1 in place of 'abc', 50 as
                    // typed, and No for index 0.
                    Ui.Find<Control>(f, "txtSample10ms").Text = "50";
                    Ui.Find<ComboBox>(f, "cmbLogOverWrite").SelectedIndex = 0;
                    Ui.Click(f, "Set");
                    shown = Show(f, "txtSampleSec", "txtSample10ms", "cmbLogOverWrite", "txtMaxLogTime");
                    f.Close();
                },
                message => Ui.Click(message, "OK")))
            using (ModuleInfo form = new ModuleInfo())
                form.ShowDialog();

            Assert.Equal(new[] { "Set OK." }, ui.Messages);
            // Max log time now uses 1 s plus 50 x 10 ms, which is 1.5 s: 500000 x 1.5 = 750000 s,
            // shown as 208h:20m.
            Assert.Equal("1|50|No|208h:20m", shown);
        }

        [Fact]
        public void AnUnknownModelLeavesModelClockAndMaxLogCountEmpty()
        {
            string shown = null;
            using (new Logger("0x1E1=0x105", "0x1E2=0x999", "0x1E3=0x5443", "0x366=10", "0x36A=7", "0x372=1"))
            using (new Ui(f => { shown = Show(f, "txtModulename", "txtFirmwareVersion", "txtRTC", "txtMaxLogCount", "txtLogCount", "txtDataLogStatus"); f.Close(); }))
            using (ModuleInfo form = new ModuleInfo())
                form.ShowDialog();

            // An unknown model leaves model, clock and max count empty, while firmware, count and
            // status still show.
            Assert.Equal("|105|||10|7 (error)", shown);
        }

        [Fact]
        public void TheLoggerIsFoundOnItsOwnPortBesideAPortWhoseNameBeginsTheSame()
        {
            // The newer port comes first in the list of ports here, so the other port is made last.
            string model = null;
            // The Logger takes /dev/ttyUSB17, and socat makes a pair of terminals linked at
            // /dev/ttyUSB1, whose name is a prefix of it; the window must pick the port that
            // answers.
            using (new Logger("/dev/ttyUSB17", Tcd104))
            using (Process other = Process.Start("socat", "PTY,link=/dev/ttyUSB1,rawer PTY,link=/tmp/tcd-other,rawer"))
            {
                // Waits up to 5 s (100 x 50 ms) for socat to create the link before the window
                // lists the ports.
                for (int i = 0; i < 100 && !File.Exists("/dev/ttyUSB1"); i++)
                    System.Threading.Thread.Sleep(50);
                using (new Ui(f => { model = Ui.Find<Control>(f, "txtModulename").Text; f.Close(); }))
                using (ModuleInfo form = new ModuleInfo())
                    form.ShowDialog();
                // Ends socat and waits for it, so its link does not outlast this test.
                Process.Start("kill", "-TERM " + other.Id).WaitForExit();
                other.WaitForExit();
            }

            Assert.Equal("TCD-104", model);
        }

        [Fact]
        public void WithoutALoggerTheWindowSaysDeviceNotFoundAndCloses()
        {
            Ui ui;
            // No Logger runs, so the only window to answer is the message box; not timing out
            // shows that the window closed itself after OK.
            using (ui = new Ui(message => Ui.Click(message, "OK")))
            using (ModuleInfo form = new ModuleInfo())
                form.ShowDialog();

            Assert.Equal(new[] { "Device not found." }, ui.Messages);
            Assert.False(ui.TimedOut);
        }
    }
}
