/*
 * Drives the device through the CyUSB library's bulk endpoints. ConnectToUSBDevice finds the
 * device from the vendor and product IDs in a path and stores it in a static field. WriteData and
 * ReadData use that field for fixed 64-byte transfers, so a successful connect must come first.
 * DisconnectFromUSBDevice drops the device and disposes the device list.
 */
using System;
using CyUSB;
using System.Threading;

namespace PSoC1_USB_Bootloader_Host
{
    public class CDriver_CyUSB : CTransport
    {
        /// <summary>
        /// Static, so every instance shares one connected device.
        /// </summary>
        static CyUSB.CyUSBDevice m_cyDevice;

        private USBDeviceList _usbDevices;


        public override bool ConnectToUSBDevice(string Path)
        {
            try
            {
                _usbDevices = new USBDeviceList(CyConst.DEVICES_CYUSB);

                // The last "vid" and "pid" are used, skipping one separator character before four
                // hex digits, so "vid_1234&pid_abcd" gives 0x1234 and 0xABCD.
                int VidIndex = Path.LastIndexOf("vid");
                int PidIndex = Path.LastIndexOf("pid");
                string VidString = Path.Substring(VidIndex + 4, 4);
                string PidString = Path.Substring(PidIndex + 4, 4);
                m_cyDevice = _usbDevices[Convert.ToInt32(VidString, 16), Convert.ToInt32(PidString, 16)] as CyUSB.CyUSBDevice;
                if (m_cyDevice == null)
                {
                    return false;
                }
                else
                {
                    m_cyDevice.BulkOutEndPt.TimeOut = 6000;
                    m_cyDevice.BulkInEndPt.TimeOut = 6000;

                }
            }
            catch
            {
                // Any exception, such as a path too short for Substring or digits that are not
                // hex, is reported as false.
                return false;
            }
            return true;
        }
        public override bool DisconnectFromUSBDevice()
        {
            if (m_cyDevice != null)
            {
                m_cyDevice = null;
            }
            else
            {
                // With no device connected, this returns false before the device list is disposed.
                return false;
            }
            if (_usbDevices != null)
            {
                _usbDevices.Dispose();
                _usbDevices = null;
            }
            else
            {
                return false;
            }
            return true;
        }
        public override bool WriteData(ref byte[] dataPkt)
        {
            // Always sends 64 bytes, whatever the length of dataPkt.
            int length = 64;
            bool status = true;

            status &= m_cyDevice.BulkOutEndPt.XferData(ref dataPkt, ref length);
            Thread.Sleep(20);
			return status;

        }
        public override bool ReadData(out byte[] statusPacket)
        {
            int length = 64;
            statusPacket = new byte[length];
            bool status = true;

            status &= m_cyDevice.BulkInEndPt.XferData(ref statusPacket, ref length);

            // Status is true only if the transfer worked and byte 1 is 32. The branches below can
            // still set it true whatever the transfer result, for example when byte 0 is 2 and
            // byte 1 is 0.
            status &= (statusPacket[1] == 32);

            if (statusPacket[1] == 33)
            {
                status = true;
            }

            else if (statusPacket[0] == 1)
            {
                status = true;
            }
            else if (statusPacket[0] == 2)
            {
                if (statusPacket[1] == 0)
                {
                    status = true;
                }
            }
            return status;
        }
    }
}
