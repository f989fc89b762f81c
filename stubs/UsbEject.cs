// Stand-in for UsbEject.Library, which is not served here: the removable volumes of this machine
// (their mount points, as DriveInfo names them) and their eject, done by unmounting.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace UsbEject.Library
{
    public class Volume
    {
        public string LogicalDrive { get; internal set; }

        public void Eject(bool allowUI)
        {
            using (Process umount = Process.Start("umount", "\"" + LogicalDrive + "\""))
            {
                umount.WaitForExit();
            }
        }
    }

    public class VolumeDeviceClass
    {
        public List<Volume> Devices
        {
            get
            {
                List<Volume> volumes = new List<Volume>();
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    if (drive.DriveType == DriveType.Removable)
                        volumes.Add(new Volume { LogicalDrive = drive.Name.Replace("\\", "") });
                }
                return volumes;
            }
        }
    }
}
