/*
 * Reads and writes the settings of a serial-attached data logger over Modbus RTU, and can push a
 * firmware image to it. Each action opens the port through OpenPort, which finds the device by its
 * WMI port caption and builds a fresh master. It then does its register reads or writes, and
 * ClosePort releases the master and the port. The load handler fills both tabs. Adjust Time and
 * Set write the clock and the log settings and read them back. The firmware button decrypts a
 * chosen file and copies it to a removable volume. The model name read at load is shared state
 * that the Set and firmware handlers depend on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Linq.Expressions;
using System.Management;
using System.Windows.Forms;
using Modbus.Device;

namespace TCD_Utility
{
    public partial class ModuleInfo : Form
    {
        /// <summary>
        /// OpenPort overwrites this with the matched port name before the port opens.
        /// </summary>
        private string _port = "COM1";
        /// <summary>
        /// One port object is reused by every open. Its settings are rewritten on each successful
        /// OpenPort, and it is closed by ClosePort or, after the firmware command, directly.
        /// </summary>
        SerialPort serialPort = new SerialPort();
        /// <summary>
        /// Set only by the load handler, and only when the identity registers match a known type.
        /// While it is empty, the maximum log fields stay at zero and the firmware handler refuses
        /// every file.
        /// </summary>
        private string sModuleName = "";
        /// <summary>
        /// Modbus unit address used for every request in this form.
        /// </summary>
        byte slaveID = 1;
        /// <summary>
        /// Null until the first successful OpenPort. Each open replaces it with a new RTU master on
        /// serialPort, and ClosePort disposes it.
        /// </summary>
        private ModbusSerialMaster master;

        public ModuleInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills both tabs in one port session: identity, clock, log counts, sampling, status and
        /// overwrite flag, in that order. If the port cannot be opened, the close is queued with
        /// BeginInvoke so that it runs after this handler returns. An exception stops the remaining
        /// reads without a message.
        /// </summary>
        void ModuleInfo_Load(object sender, EventArgs e)
        {
            ushort[] registers;
            DateTime rtc;
            long Count;
            UInt64 Count_BeginAddress;
            ushort[] CountRegisters;
            long Count_Begin;
            long Sampling;
            long TimeInSecond;
            long MaxLogMinutes;
            TimeSpan time;
            ushort moduleType;

            if( OpenPort() == false )
            {
                MessageBox.Show(Language.GetValue("Msg", "DeviceNotFound") );
                this.BeginInvoke(new MethodInvoker(Close));
                return;
            }

            try
            {
                // Four identity registers: index 1 is shown in hexadecimal as the firmware version
                // (0x105 shows as 105). Index 2 holds the type code, and index 3 must equal 0x5443
                // before that type is used.
                registers = master.ReadHoldingRegisters(slaveID, 0x1E0, 0x4);
                this.txtFirmwareVersion.Text = registers[1].ToString("X");
                if( registers[3] == 0x5443 )
                {
                    moduleType = registers[2];
                    // Only the type codes 0x104 and 0x108 set a name; any other code leaves
                    // sModuleName empty.
                    switch( moduleType )
                    {
                        case 0x104:
                            this.txtModulename.Text = "TCD-104";
                            this.sModuleName = "TCD-104";
                            break;
                        case 0x108:
                            this.txtModulename.Text = "TCD-108";
                            this.sModuleName = "TCD-108";
                            break;
                    }
                }
                if( this.sModuleName.Length > 0 )
                {
                    // Read RTC and show PC time.
                    registers = master.ReadHoldingRegisters(slaveID, 0x360, 0x6);
                    // Registers 0 to 5 hold year, month, day, hour, minute and second. A value the
                    // DateTime constructor rejects, such as month 0, throws and ends the load in
                    // the catch.
                    rtc = new DateTime(registers[0], registers[1], registers[2], registers[3], registers[4], registers[5]);
                    this.txtRTC.Text = rtc.ToString("yyyy/MM/dd HH:mm:ss");
                    this.txtPCTime.Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                }
                // Log count
                Count_BeginAddress = 0x366;
                CountRegisters = master.ReadHoldingRegisters(slaveID, (ushort)(Count_BeginAddress), 0x2);
                // Two 16-bit registers form one 32-bit count, low word first: [0x0010, 0x0002]
                // gives 0x20010 = 131088.
                Count = (uint)((CountRegisters[1] << 16) | (CountRegisters[0]));

                Count_BeginAddress = 0x382;
                CountRegisters = master.ReadHoldingRegisters(slaveID, (ushort)(Count_BeginAddress), 0x2);
                // The count at 0x382 uses the same layout. The box shows the difference between
                // the two counts, e.g. 131088 - 131000 = 88.
                Count_Begin = (uint)((CountRegisters[1] << 16) | (CountRegisters[0]));
                this.txtLogCount.Text = (Count - Count_Begin).ToString();

                // Sampling
                CountRegisters = master.ReadHoldingRegisters(slaveID, 0x366 + 0xC, 0x2);
                // The registers at 0x372 hold the sampling interval as whole seconds and as tens
                // of milliseconds, each shown in its own box.
                this.txtSampleSec.Text = CountRegisters[0].ToString();
                this.txtSample10ms.Text = CountRegisters[1].ToString();
                // Gives the interval in milliseconds: 1 second and 50 give 1000 + 500 = 1500 ms.
                // The ushort products are computed as int, which holds even 65535 in both
                // registers.
                Sampling = CountRegisters[0] * 1000 + CountRegisters[1] * 10;
                MaxLogMinutes = 0;
                TimeInSecond = 0;
                switch( this.sModuleName )
                {
                    case "TCD-104":
                        // The full-log duration in minutes: 1000 ms sampling gives
                        // 1000 * 500000 / 1000 / 60 = 8333.
                        MaxLogMinutes = ( Sampling * 500000 / 1000 / 60);
                        this.txtMaxLogCount.Text = "500000";
                        break;
                    case "TCD-108":
                        // With 1500 ms sampling: 1500 * 330000 / 1000 / 60 = 8250 minutes, shown
                        // below as 137h:30m.
                        MaxLogMinutes = ( Sampling * 330000 / 1000 / 60);
                        this.txtMaxLogCount.Text = "330000";
                        break;
                }
                // Elapsed logging time is the record count times the interval: 7265 records at
                // 1000 ms give 7265 s.
                TimeInSecond = (Sampling * (Count - Count_Begin) ) / 1000;
                time = TimeSpan.FromSeconds(TimeInSecond);
                // Hours come from TotalHours, so they can pass 24 without wrapping. 7265 s shows
                // as 02h:01m:05s, with minutes and seconds as the remainders.
                this.txtLogTime.Text = string.Format("{0:D2}h:{1:D2}m:{2:D2}s",
                        (long)time.TotalHours,
                        time.Minutes,
                        time.Seconds);
                // Integer division and remainder split the minutes: 8250 becomes 137h:30m, without
                // the zero padding the log time uses. An unknown model leaves the value 0, shown
                // as 0h:0m.
                this.txtMaxLogTime.Text = ( MaxLogMinutes/60).ToString() + "h:" + (MaxLogMinutes % 60).ToString() + "m";

                // Three registers from 0x36A: index 0 is the logger status and index 2 is the
                // overwrite flag. Index 1 is not used here.
                registers = master.ReadHoldingRegisters(slaveID, 0x36A, 3);
                // Codes 0 to 2 get a name; any other code is shown followed by an error tag.
                switch( registers[0] )
                {
                    case 0:
                        this.txtDataLogStatus.Text = "0 (stopped)";
                        break;
                    case 1:
                        this.txtDataLogStatus.Text = "1 (running)";
                        break;
                    case 2:
                        this.txtDataLogStatus.Text = "2 (paused)";
                        break;
                    default:
                        this.txtDataLogStatus.Text = registers[0].ToString() + " (error)";
                        break;
                }
                // Any non-zero flag selects the second item, which matches the 0 or 1 that the Set
                // button writes.
                if( registers[2] == 0 )
                {
                    cmbLogOverWrite.SelectedIndex = 0;
                }
                else
                {
                    cmbLogOverWrite.SelectedIndex = 1;
                }

                ChangeLanguage();
            }
            catch( Exception )
            {

            }
            // Placed after the try/catch, so the port is closed whether or not a read failed.
            ClosePort();
        }

        /// <summary>
        /// Replaces the window title, tab titles, labels and button captions with strings that
        /// Language looks up by section and key.
        /// </summary>
        void ChangeLanguage()
        {
            Text = Language.GetValue("ModuleInformation", "ModuleInformation");
            this.tabPageModuleInfo.Text = Language.GetValue("ModuleInformation", "ModuleInformation");
            this.tabPageLogSetting.Text = Language.GetValue("ModuleInformation", "LogConfiguration");

            labModuleName.Text = Language.GetValue("ModuleInformation", "ModuleName");
            labFirmwareVersion.Text = Language.GetValue("ModuleInformation", "FirmwareVersion");
            labRTC.Text = Language.GetValue("ModuleInformation", "RTCTime");
            labPCTime.Text = Language.GetValue("ModuleInformation", "PCTime");
            btAdjustTime.Text = Language.GetValue("ModuleInformation", "AdjustTime");
            btUpdateFirmware.Text = Language.GetValue("ModuleInformation", "UpdateFirmware");
            btSet.Text = Language.GetValue("ModuleInformation", "Set");

            labDataLogStatus.Text = Language.GetValue("ModuleInformation", "DataLoggerStatus");

            labLogCount.Text = Language.GetValue("ModuleInformation", "LogCount");
            labLogTime.Text = Language.GetValue("ModuleInformation", "LogTime");

            labMaxLogCount.Text = Language.GetValue("ModuleInformation", "MaxLogCount");
            labMaxLogTime.Text = Language.GetValue("ModuleInformation", "MaxLogTime");

            labSampleInSec.Text = Language.GetValue("ModuleInformation", "SamplingSec");
            labSampleIn10ms.Text = Language.GetValue("ModuleInformation", "SamplingMs");

            labOverwriteOnDataLoggerFull.Text = Language.GetValue("ModuleInformation", "OverwriteOnDataLoggerFull");
        }

        /// <summary>
        /// Writes the PC clock to the six clock registers, then reads them back. The box then shows
        /// what the device holds, next to a fresh PC time.
        /// </summary>
        void btAdjustTime_Click(object sender, EventArgs e)
        {
            DateTime n;
            ushort[] registers;
            
            if (OpenPort() == false)
            {
                MessageBox.Show(Language.GetValue("Msg", "DeviceNotFound"));
                return;
            }
            // A device that does not answer, or a clock it cannot hold, is shown in a message, and
            // the port is closed either way.
            try
            {
                // Set RTC
                n = DateTime.Now;
                // Uses the same year-to-second layout at 0x360 that the load handler reads.
                registers = new ushort[6];
                registers[0] = (ushort)(n.Year);
                registers[1] = (ushort)(n.Month);
                registers[2] = (ushort)(n.Day);
                registers[3] = (ushort)(n.Hour);
                registers[4] = (ushort)(n.Minute);
                registers[5] = (ushort)(n.Second);
                master.WriteMultipleRegisters(slaveID, 0x360, registers);

                // Read RTC
                registers = master.ReadHoldingRegisters(slaveID, 0x360, 6);
                // Reading the registers back, rather than reusing n, shows the value the device
                // holds after the write.
                n = new DateTime(registers[0], registers[1], registers[2], registers[3], registers[4], registers[5]);
                this.txtRTC.Text = n.ToString("yyyy/MM/dd HH:mm:ss");
                this.txtPCTime.Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            }
            catch( Exception ex )
            {
                MessageBox.Show(ex.Message);
            }

            // Placed after the catch, so a failed write still releases the port.
            ClosePort();
        }

        private void ModuleInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Writes the sampling interval and the overwrite flag and shows a confirmation. It then
        /// re-reads sampling and status to refresh the boxes and the maximum log time. The log
        /// count and log time are not refreshed.
        /// </summary>
        void btSet_Click(object sender, EventArgs e)
        {
            ushort[] registers = new ushort[2];
            long MaxLogMinutes = 0;
            long Sampling;

            if (OpenPort() == false)
            {
                MessageBox.Show(Language.GetValue("Msg", "DeviceNotFound"));
                return;
            }

            // As in Adjust Time, a failure is shown in a message and the port is closed.
            try
            {
                // Text that is empty, not a number, or outside 0 to 65535 falls back to 1 second.
                // The tens-of-milliseconds box falls back to 0, so "abc" in both boxes writes [1,
                // 0].
                if (UInt16.TryParse(this.txtSampleSec.Text, out registers[0]) == false )
                {
                    registers[0] = 1;
                }
                if (UInt16.TryParse(this.txtSample10ms.Text, out registers[1]) == false )
                {
                    registers[1] = 0;
                }
                // Both interval registers go in one write, to the same 0x372 address the load
                // handler reads.
                master.WriteMultipleRegisters(slaveID, 0x366 + 0xC, registers);

                if( this.cmbLogOverWrite.SelectedIndex == 0 )
                {
                    registers[0] = 0;
                }
                else
                {
                    registers[0] = 1;
                }
                // The registers[0] slot now carries the flag. Address 0x36C is index 2 of the
                // 0x36A block read below, so the combo box round-trips through one register.
                master.WriteSingleRegister(slaveID, 0x36A + 2, registers[0]);
                // The confirmation appears before the read-back. If the read-back throws, the
                // catch shows a second message.
                MessageBox.Show(Language.GetValue("Msg", "SetOk"));

                // Sampling
                registers = master.ReadHoldingRegisters(slaveID, 0x366 + 0xC, 0x2);
                this.txtSampleSec.Text = registers[0].ToString();
                this.txtSample10ms.Text = registers[1].ToString();
                // Uses the same millisecond formula and per-model capacities as the load handler,
                // so the two places must change together.
                Sampling = registers[0] * 1000 + registers[1] * 10;
                MaxLogMinutes = 0;

                switch (this.sModuleName)
                {
                    case "TCD-104":
                        MaxLogMinutes = (Sampling * 500000 / 1000 / 60);
                        this.txtMaxLogCount.Text = "500000";
                        break;
                    case "TCD-108":
                        MaxLogMinutes = (Sampling * 330000 / 1000 / 60);
                        this.txtMaxLogCount.Text = "330000";
                        break;
                }
                this.txtMaxLogTime.Text = (MaxLogMinutes / 60).ToString() + "h:" + (MaxLogMinutes % 60).ToString() + "m";

                registers = master.ReadHoldingRegisters(slaveID, 0x36A, 3);
                switch (registers[0])
                {
                    case 0:
                        this.txtDataLogStatus.Text = "0 (stopped)";
                        break;
                    case 1:
                        this.txtDataLogStatus.Text = "1 (running)";
                        break;
                    case 2:
                        this.txtDataLogStatus.Text = "2 (paused)";
                        break;
                    default:
                        this.txtDataLogStatus.Text = registers[0].ToString() + " (error)";
                        break;
                }
                if (registers[2] == 0)
                {
                    cmbLogOverWrite.SelectedIndex = 0;
                }
                else
                {
                    cmbLogOverWrite.SelectedIndex = 1;
                }
            }
            catch( Exception ex )
            {
                MessageBox.Show(ex.Message);
            }
            ClosePort();
        }

        /// <summary>
        /// Matches a WMI Plug and Play caption that contains the fixed text below. It then opens
        /// that port at 115200 baud, 8 data bits, no parity and one stop bit, with a new RTU
        /// master. Returns true only once both exist. No match returns false silently; an exception
        /// shows its text and returns false.
        /// </summary>
        private bool OpenPort()
        {
            try
            {
                //WIN+R regedit
                //HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Enum\USB\VID_16C0&PID_05E1\5&EBB1E3E&0&1
                ///FriendlyName = "USB Serial Device (COM3)"
                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity WHERE Caption like '%(COM%'"))
                {
                    var ports = searcher.Get().Cast<ManagementBaseObject>().ToList().Select(p => p["Caption"].ToString());
                    // Builds "COMn - caption" for each port the framework lists, with the caption
                    // that names that port in parentheses, so COM1 does not take the caption of
                    // COM10; ports without a WMI caption get nothing after the dash.
                    var portList = SerialPort.GetPortNames().Select(n => n + " - " + ports.FirstOrDefault(s => s.Contains("(" + n + ")"))).ToList();
                    foreach (string s in portList)
                    {
                        // The first matching entry wins, so with two matching devices the port
                        // that comes first in GetPortNames order is used.
                        if( s.IndexOf("LANNOTRA TCD") > -1 )
                        {
                            // Recovers the bare port name from the parentheses of the matched caption.
                            for (int i = 0; i < SerialPort.GetPortNames().Length; i++ )
                            {
                                // A port name is accepted only when it appears inside parentheses,
                                // so COM1 does not match a caption for COM12.
                                if (s.IndexOf("(" + SerialPort.GetPortNames()[i] + ")") > -1)
                                {
                                    _port = SerialPort.GetPortNames()[i];
                                    serialPort.PortName = _port;
                                    serialPort.BaudRate = 115200;
                                    serialPort.Parity = Parity.None;
                                    serialPort.StopBits = StopBits.One;
                                    serialPort.DataBits = 8;
                                    serialPort.Open();

                                    master = ModbusSerialMaster.CreateRtu(serialPort);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                MessageBox.Show("Open port:" + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Disposes the master, then closes the port. Every caller here calls it only after
        /// OpenPort has returned true.
        /// </summary>
        private void ClosePort()
        {
            master.Dispose();
            serialPort.Close();
        }

        /// <summary>
        /// Writes an Explorer policy value with reg.exe, then asks for an .enc file whose path
        /// contains the model name. The file is decrypted and its size and CRC-32 are logged. A
        /// command then goes over serial, and the image is copied as firmware.bin to a removable
        /// volume with a known label, which is then ejected. Each step appends to
        /// update_firmware.log in the working directory.
        /// </summary>
        void btUpdateFirmware_Click(object sender, EventArgs e)
        {
            TextWriter tw = new StreamWriter("update_firmware.log", true);

            System.Diagnostics.Process process = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            startInfo.FileName = "reg.exe";
            startInfo.Verb = "runas";
            startInfo.Arguments = "ADD HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\Policies\\Explorer " +  
                                  "/v NoDriveTypeAutoRun /t REG_DWORD /d 255 /f";
            process.StartInfo = startInfo;
            process.Start();
            // The handler blocks until reg.exe exits, so the file dialog opens only after the
            // value is written.
            process.WaitForExit();

            this.openFileDialog1.InitialDirectory = App.app.Path;
            openFileDialog1.Filter = "Enc File (*.enc)|*.enc";
            openFileDialog1.FileName = "";
            openFileDialog1.CheckFileExists = true;
            string sFirmwareFile = "";

            // Only existing .enc files can be chosen. Cancelling skips every step except closing
            // the log.
            if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                this.openFileDialog1.InitialDirectory = "";
                sFirmwareFile = openFileDialog1.FileName;
                tw.WriteLine("===================================");
                tw.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") );
                tw.WriteLine("Module=" + this.sModuleName );
                tw.WriteLine("Firmware=" + sFirmwareFile);
                // The chosen file's path must contain the model name read at load, e.g. "TCD-104".
                // Without a model read at load, every file is refused.
                if( this.sModuleName == "" || sFirmwareFile.IndexOf(this.sModuleName) < 0 )
                {
                    tw.WriteLine("Firmware file name does not contain " + this.sModuleName + ".");
                    tw.Close();
                    MessageBox.Show("Firmware file name does not contain " + this.sModuleName + ".");
                    return;
                }

                // Create a progress form
                frmLoadingProgress loaddialog = new frmLoadingProgress();
                // Progress runs from 0 to 100: decryption fills about the first half, each waiting
                // second adds 3, and success sets it to 100.
                loaddialog.Max = 100;
                loaddialog.Show();
                loaddialog.ModuleName = "Updating firmware";

                // Read file
                byte[] bFile = File.ReadAllBytes(sFirmwareFile);
                List<byte> decryptedBytes = new List<byte>();
                // Cuts the file into 32-byte blocks, with a shorter last block: 70 bytes give
                // blocks of 32, 32 and 6. Whatever Security.Decrypt_ext returns for each block is
                // appended in order.
                for (int i = 0; i < bFile.Length; i = i + 32)
                {
                    // Stays between 0 and just under 50 in this phase: byte 32000 of 64000 gives
                    // 25. DoEvents keeps the dialog painting during the loop.
                    loaddialog.Value = i * 50 / bFile.Length;
                    Application.DoEvents();
                    List<byte> block = new List<byte>();
                    for (int j = 0; j < 32; j++)
                    {
                        if (i + j < bFile.Length)
                        {
                            block.Add(bFile[i + j]);
                        }
                    }
                    byte[] outputByte = Security.Decrypt_ext(block.ToArray());
                    for (int j = 0; j < outputByte.Length; j++)
                    {
                        decryptedBytes.Add(outputByte[j]);
                    }
                }
                byte[] OutputBytes = decryptedBytes.ToArray();
                // Calculate CRC-32
                GetCRC32Table();
                // The table is rebuilt on every call. This is the reflected CRC-32, started at
                // 0xffffffff, with a final XOR by the same value before it is logged and shown in
                // hexadecimal.
                UInt64 crc = 0xffffffff;
                for (int i = 0; i < OutputBytes.Length; i++)
                {
                    // The low byte of crc XOR the data byte picks the table entry. Values stay
                    // below 2^32 because the shift only lowers crc and the table entries are
                    // 32-bit.
                    crc = (crc >> 8) ^ Crc32Table[(crc ^ OutputBytes[i]) & 0xff];
                }
                tw.WriteLine("File size=" + OutputBytes.Length.ToString());
                tw.WriteLine("CRC32=" + (crc ^ 0xffffffff).ToString("X"));

                // A decrypted image of 30000 bytes or less counts as a read error, and nothing is
                // sent to the device.
                if (OutputBytes.Length > 30000)
                {
                    // Send command to device
                    if (OpenPort() == false)
                    {
                        tw.WriteLine(Language.GetValue("Msg", "DeviceNotFound"));
                        tw.Close();
                        MessageBox.Show(Language.GetValue("Msg", "DeviceNotFound"));
                        loaddialog.Close();
                        return;
                    }
                    // The command is written as raw text on the open port. The port is then closed
                    // directly, and the handler waits 3 s before polling drives.
                    serialPort.Write("$01ZL\r");
                    serialPort.Close();
                    System.Threading.Thread.Sleep(3000);
                    // Scan removable volume
                    System.Diagnostics.Stopwatch sw;
                    // Started after the 3 s pause. Polling stops once more than 10 s have passed
                    // since then, checked after each pass.
                    sw = new System.Diagnostics.Stopwatch();
                    sw.Start();
                    bool bWait = true;
                    bool bSuccess = false;

                    while (bWait)
                    {
                        // Each pass waits 1 s, adds 3 to the progress and lists all drives again.
                        System.Threading.Thread.Sleep(1000);
                        loaddialog.Value += 3;
                        Application.DoEvents();
                        // 檢查有哪幾碟
                        DriveInfo[] allDrives = System.IO.DriveInfo.GetDrives();
                        foreach (DriveInfo drive in allDrives)
                        {
                            // An exception on one drive, such as reading the label of a drive that
                            // is not ready, is ignored, and the next drive is checked.
                            try
                            {
                                if (drive.DriveType == DriveType.Removable && drive.VolumeLabel == "CRP DISABLD" | drive.VolumeLabel == "CRP1 ENABLD")
                                {
                                    // Waits for the volume with no time limit; the 10 s check runs
                                    // only after this loop ends.
                                    while (drive.IsReady == false)
                                    {
                                        System.Threading.Thread.Sleep(500);
                                    }
                                    // drive.Name ends in a backslash, e.g. E:\, so the image lands
                                    // at E:\firmware.bin. Any earlier file of that name is deleted
                                    // first.
                                    string sName = drive.Name + "firmware.bin";
                                    File.Delete(sName);
                                    using (BinaryWriter fw = new BinaryWriter(new FileStream(sName, FileMode.Create)))
                                        fw.Write(OutputBytes);
                                    System.Threading.Thread.Sleep(1000);
                                    bSuccess = true;
                                    bWait = false;
                                    // Eject USB
                                    UsbEject.Library.VolumeDeviceClass volumeDeviceClass = new UsbEject.Library.VolumeDeviceClass();
                                    foreach (UsbEject.Library.Volume device in volumeDeviceClass.Devices)
                                    {
                                        try
                                        {
                                            // LogicalDrive is compared with the drive name
                                            // stripped of its backslash, so E:\ matches E:. Only
                                            // the first matching volume is ejected, and eject
                                            // errors are ignored.
                                            if (device.LogicalDrive.Equals(drive.Name.Replace("\\", "")))
                                            {
                                                device.Eject(false);
                                                break;
                                            }
                                        }
                                        catch (Exception)
                                        { // Volume unsafe to eject
                                        }
                                    }
                                    // Stops scanning once one drive has been written.
                                    break;
                                }
                            }
                            catch (Exception)
                            { }
                        }
                        if (sw.ElapsedMilliseconds > 10000)
                        {
                            tw.WriteLine("Update firmware time out.");
                            MessageBox.Show("Update firmware time out.");
                            bWait = false;
                        }
                    }

                    // The final message repeats the size and the CRC-32 written to the log.
                    if( bSuccess == true )
                    {
                        loaddialog.Value = 100;
                        Application.DoEvents();
                        MessageBox.Show("File size=" +
                                        OutputBytes.Length.ToString() +
                                        ". CRC32=" + (crc ^ 0xffffffff).ToString("X") + ". Update firmware finished. Unplug USB cable and replug again.");
                    }
                }
                else
                {
                    MessageBox.Show("Read firmware error.");
                }

                // Closes the progress dialog on both the success path and the size-error path.
                loaddialog.Close();
            }
            tw.Close();
        }

        /// <summary>
        /// Lookup table of 256 CRC-32 entries; null until GetCRC32Table fills it.
        /// </summary>
        UInt64[] Crc32Table;

        /// <summary>
        /// Each entry is its index shifted right eight times, XORing in 0xEDB88320 whenever the bit
        /// shifted out is 1. Index 0 stays 0. Index 128 reaches 1 after seven plain shifts, and the
        /// eighth shift gives 0xEDB88320.
        /// </summary>
        public void GetCRC32Table()
        {
            UInt64 Crc;
            Crc32Table = new ulong[256];
            int i, j;

            for (i = 0; i < 256; i++)
            {
                Crc = (ulong)i;
                for (j = 8; j > 0; j--)
                {
                    if ((Crc & 1) == 1)
                        Crc = (Crc >> 1) ^ 0xEDB88320;
                    else
                        Crc >>= 1;
                }
                Crc32Table[i] = Crc;
            }

        }
    }
}
