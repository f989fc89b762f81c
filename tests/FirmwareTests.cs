/*
 * Drives Update Firmware in the Module Information window through Ui steps while a Logger process
 * answers as the device, then checks the message texts, the progress window and the newest entry
 * of update_firmware.log. Each Update call queues the window's step first, then the file dialog's,
 * then the caller's answers for the windows that follow. A reg folder under stubs goes first on
 * PATH so that its reg command is found.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TCD_Utility.Tests
{
    /// <summary>
    /// Update Firmware in the Module Information window, against the logger stand-in, with the
    /// reg.exe stand-in on PATH as the start puts it.
    /// </summary>
    public class FirmwareTests
    {
        public FirmwareTests()
        {
            // xUnit makes a new instance for each test, so the StartsWith check stops the folder
            // being prepended again; ':' is the Unix PATH separator.
            string reg = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs/reg"));
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(reg))
                Environment.SetEnvironmentVariable("PATH", reg + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        private static string LastLog()
        {
            // The last entry, without its separator and date lines.
            string log = File.ReadAllText("update_firmware.log").Replace("\r", "");
            // Entries follow a line ending in '=', so the newest one starts past the last '=\n';
            // the next Substring then drops its date line.
            string last = log.Substring(log.LastIndexOf("=\n") + 2);
            return last.Substring(last.IndexOf('\n') + 1);
        }

        private static string Update(string file, params Action<Form>[] answers)
        {
            Ui ui;
            // The window's step clicks Update Firmware and closes the window once that click
            // returns; Messages collects the text of each message box.
            using (ui = new Ui(new Action<Form>[] { f => { Ui.Click(f, "Update Firmware"); f.Close(); }, dialog => Ui.ChooseFile(dialog, file) }.Concat(answers).ToArray()))
            using (ModuleInfo form = new ModuleInfo())
                form.ShowDialog();
            Assert.False(ui.TimedOut);
            return string.Join("|", ui.Messages);
        }

        [Fact]
        public void AFirmwareFileIsDecryptedLoggedWithItsCrcAndTheLoggerToldToStartItsBootloader()
        {
            // The plain firmware is (i * 7) % 251 for 40000 bytes; python3's zlib.crc32 of it is
            // 0x986F6697. An .enc file is the plain bytes XORed with this build's key.
            byte[] plain = Enumerable.Range(0, 40000).Select(i => (byte)(i * 7 % 251)).ToArray();
            string file = Path.Combine(Ui.NewFolder(), "TCD-104_v106.enc");
            byte[] encrypted = new byte[plain.Length];
            // 40000 bytes make 1250 whole 32-byte blocks, and since XOR undoes itself, Decrypt_ext
            // over the plain blocks yields the encrypted file.
            for (int i = 0; i < plain.Length; i += 32)
                Security.Decrypt_ext(plain.Skip(i).Take(32).ToArray()).CopyTo(encrypted, i);
            File.WriteAllBytes(file, encrypted);
            int progress = 0;
            bool progressOpen = true;
            string messages;
            using (Logger logger = new Logger(ModuleInfoTests.Tcd104))
            {
                messages = Update(file,
                    loading => { },
                    timeout => { progress = ((frmLoadingProgress)Application.OpenForms.Cast<Form>().First(f => f is frmLoadingProgress)).Value; Ui.Click(timeout, "OK"); });
                progressOpen = Application.OpenForms.Cast<Form>().Any(f => f is frmLoadingProgress && f.Visible);
                Assert.True(logger.Printed("$01ZL"));
            }

            Assert.Equal("Update firmware time out.", messages);
            Assert.InRange(progress, 51, 99);
            Assert.False(progressOpen);
            Assert.Equal("Module=TCD-104\nFirmware=" + file + "\nFile size=40000\nCRC32=986F6697\nUpdate firmware time out.\n", LastLog());
        }

        [Fact]
        public void AFileWhoseNameLacksTheModelOrAnyFileForAnUnknownModelIsRefused()
        {
            string file = Path.Combine(Ui.NewFolder(), "TCD-108_v106.enc");
            File.WriteAllBytes(file, new byte[40000]);
            string messages, unknown;
            using (Logger logger = new Logger(ModuleInfoTests.Tcd104))
                messages = Update(file, message => Ui.Click(message, "OK"));
            // With a model the window does not know, the model name is empty, so the refusal reads
            // 'does not contain .'.
            using (Logger logger = new Logger("0x1E1=0x105", "0x1E2=0x999", "0x1E3=0x5443", "0x366=10", "0x372=1"))
                unknown = Update(file, message => Ui.Click(message, "OK"));

            Assert.Equal("Firmware file name does not contain TCD-104.", messages);
            Assert.Equal("Firmware file name does not contain .", unknown);
            Assert.EndsWith("Firmware file name does not contain .\n", LastLog());
        }
    }
}
