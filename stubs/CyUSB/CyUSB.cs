/*
 * Name: CyUSB.cs
 *
 * Description:  A small working replacement for the CyUSB library, with only the members the
 *               bootloader host calls. The real library asks the Windows driver for the boards;
 *               this one asks a folder. A board plugged in is a file in the devices folder
 *               (USB_DEVICES, default /tmp/usb-devices) named like a Windows device path, e.g.
 *               "hid#vid_04b4&pid_e006" or "cyusb#vid_04b4&pid_e006"; its first line is the
 *               product name. Bulk transfers go to the board stand-in in libboard.so.
 */

using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;

namespace CyUSB
{
    public delegate void App_PnP_Callback(IntPtr pnpEvent, IntPtr hRemovedDevice);

    public static class CyConst
    {
        public const byte DEVICES_CYUSB = 0x01;
        public const byte DEVICES_HID = 0x02;
        public static readonly IntPtr DBT_DEVICEARRIVAL = new IntPtr(0x8000);
        public static readonly IntPtr DBT_DEVICEREMOVECOMPLETE = new IntPtr(0x8004);
    }

    public class USBDevice
    {
        private static int lastHandle;

        /// <summary>
        /// Passed to the PnP callback when this device is removed.
        /// </summary>
        internal readonly IntPtr Handle = new IntPtr(Interlocked.Increment(ref lastHandle));

        public string Path { get; internal set; }
        public string Product { get; internal set; }
        public int VendorID { get; internal set; }
        public int ProductID { get; internal set; }
    }

    public class CyHidDevice : USBDevice
    {
    }

    public class CyUSBDevice : USBDevice
    {
        public CyUSBEndPoint BulkOutEndPt { get; private set; }
        public CyUSBEndPoint BulkInEndPt { get; private set; }

        internal CyUSBDevice()
        {
            BulkOutEndPt = new CyUSBEndPoint(this, false);
            BulkInEndPt = new CyUSBEndPoint(this, true);
        }
    }

    public class CyUSBEndPoint
    {
        [DllImport("board")]
        private static extern bool BoardWrite(string path, byte[] packet);

        [DllImport("board")]
        private static extern bool BoardRead(string path, byte[] reply);

        private readonly CyUSBDevice device;
        private readonly bool bIn;

        public int TimeOut { get; set; }

        internal CyUSBEndPoint(CyUSBDevice device, bool bIn)
        {
            this.device = device;
            this.bIn = bIn;
        }

        /// <summary>
        /// Sends one 64-byte packet to the board (OUT) or receives its 64-byte reply (IN).
        /// False when the board is gone or, on IN, no reply is waiting.
        /// </summary>
        public bool XferData(ref byte[] buf, ref int len)
        {
            return bIn ? BoardRead(device.Path, buf) : BoardWrite(device.Path, buf);
        }
    }

    public class USBDeviceList
    {
        private static readonly Regex BoardName =
            new Regex(@"^(cyusb|hid)#vid_([0-9a-f]{4})&pid_([0-9a-f]{4})(?!.*\.log$)");

        private readonly List<USBDevice> devices = new List<USBDevice>();
        private readonly string folder;
        private readonly string driver;
        private FileSystemWatcher watcher;

        public USBDeviceList(byte DeviceMask)
        {
            folder = Environment.GetEnvironmentVariable("USB_DEVICES") ?? "/tmp/usb-devices";
            Directory.CreateDirectory(folder);
            driver = DeviceMask == CyConst.DEVICES_HID ? "hid" : "cyusb";
            Add();
        }

        /// <summary>
        /// Watches the folder: a board file that appears calls fnCallBack with
        /// DBT_DEVICEARRIVAL, one that goes with DBT_DEVICEREMOVECOMPLETE and its handle. The
        /// calls run on the thread that made the list.
        /// </summary>
        public USBDeviceList(byte DeviceMask, App_PnP_Callback fnCallBack) : this(DeviceMask)
        {
            SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
            watcher = new FileSystemWatcher(folder);
            watcher.Created += (sender, e) => context.Post(state =>
            {
                if (Driver(e.Name) == driver)
                    fnCallBack(CyConst.DBT_DEVICEARRIVAL, IntPtr.Zero);
            }, null);
            watcher.Deleted += (sender, e) => context.Post(state =>
            {
                USBDevice device = devices.Find(d => d.Path == e.FullPath);
                if (device != null)
                    fnCallBack(CyConst.DBT_DEVICEREMOVECOMPLETE, device.Handle);
            }, null);
            watcher.EnableRaisingEvents = true;
        }

        public int Count
        {
            get { return devices.Count; }
        }

        public USBDevice this[int index]
        {
            get { return devices[index]; }
        }

        /// <summary>
        /// The first device with this VID and PID, or null.
        /// </summary>
        public USBDevice this[int VID, int PID]
        {
            get { return devices.Find(d => d.VendorID == VID && d.ProductID == PID); }
        }

        /// <summary>
        /// Takes in the boards of this list's driver that are in the folder and not yet listed.
        /// </summary>
        public void Add()
        {
            string[] files = Directory.GetFiles(folder);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string path in files)
            {
                Match name = BoardName.Match(System.IO.Path.GetFileName(path));
                if (!name.Success || name.Groups[1].Value != driver || devices.Exists(d => d.Path == path))
                    continue;
                USBDevice device = driver == "hid" ? (USBDevice)new CyHidDevice() : new CyUSBDevice();
                device.Path = path;
                using (StreamReader reader = File.OpenText(path))
                    device.Product = reader.ReadLine() ?? "";
                device.VendorID = Convert.ToInt32(name.Groups[2].Value, 16);
                device.ProductID = Convert.ToInt32(name.Groups[3].Value, 16);
                devices.Add(device);
            }
        }

        public void Remove(IntPtr hDev)
        {
            devices.RemoveAll(d => d.Handle == hDev);
        }

        public void Dispose()
        {
            if (watcher != null)
                watcher.Dispose();
            devices.Clear();
        }

        private static string Driver(string fileName)
        {
            Match name = BoardName.Match(fileName);
            return name.Success ? name.Groups[1].Value : null;
        }
    }
}
