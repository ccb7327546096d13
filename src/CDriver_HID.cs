/*
 * Drives the device as a Windows HID through native calls. ConnectToUSBDevice opens the path,
 * reads the device's capabilities and sizes the input and output report buffers from them.
 * WriteData and ReadData then move one whole report per call through the shared static handle and
 * buffers. WriteData puts a zero report ID before the packet. ReadData hands back the input buffer
 * itself and succeeds only when it holds a recognised status.
 */
using System;

namespace PSoC1_USB_Bootloader_Host
{
    public class CDriver_HID : CTransport
    {
        /// <summary>
        /// Static, like both report buffers, so all instances share one open device.
        /// </summary>
        private static IntPtr hidHandle;
        private HID_API.HIDP_CAPS hidCaps = new HID_API.HIDP_CAPS();
        private IntPtr preparsedDataPointer = new IntPtr();
        private static byte[] hidInputReport;
        private static byte[] hidOutputReport;

        private HID_API.COMMTIMEOUTS intervalTimeouts;

        public override bool ConnectToUSBDevice(string Path)
        {
            uint dwShareMode = HID_API.FILE_SHARE_READ | HID_API.FILE_SHARE_WRITE;
            hidHandle = HID_API.CreateFile(Path, HID_API.GENERIC_READ | HID_API.GENERIC_WRITE,
                                                 dwShareMode, 0, HID_API.OPEN_EXISTING, 0, 0);
            intervalTimeouts = new HID_API.COMMTIMEOUTS();
            intervalTimeouts.ReadIntervalTimeout = 5000;
            intervalTimeouts.ReadTotalTimeoutConstant = 5000;
            intervalTimeouts.ReadTotalTimeoutMultiplier = 5000;
            // The timeouts are set before the handle is checked for validity.
            HID_API.SetCommTimeouts(hidHandle, ref intervalTimeouts);
            
            if (hidHandle != new IntPtr(HID_API.INVALID_HANDLE_VALUE))
            {
                if (HID_API.HidD_GetPreparsedData(hidHandle, ref preparsedDataPointer))
                {
                    HID_API.HidP_GetCaps(preparsedDataPointer, ref hidCaps);
                    // The preparsed data is freed right after the capabilities are copied into
                    // hidCaps, which then sizes every report.
                    HID_API.HidD_FreePreparsedData(preparsedDataPointer);
                    hidOutputReport = new byte[hidCaps.OutputReportByteLength];
                    hidInputReport = new byte[hidCaps.InputReportByteLength];
                    if ((hidInputReport == null) || (hidOutputReport == null))
                    {
                        return false;
                    }
                }
                else
                {
                    // If the capabilities cannot be read, the handle is closed before returning
                    // false.
                    HID_API.CloseHandle(hidHandle);
                    return false;
                }
                HID_API.HidD_FlushQueue(hidHandle);
            }
            else
            {
                return false;

            }
            return true;
        }
        public override bool DisconnectFromUSBDevice()
        {
            return HID_API.CloseHandle(hidHandle);

        }
        public override bool WriteData(ref byte[] dataPkt)
        {
            
            UInt32 numOfBytesWritten = 0; 
            
            hidOutputReport[0] = 0x00;

            // Copies OutputReportByteLength - 1 bytes. With a 65-byte report, dataPkt must hold at
            // least 64 bytes, or the indexing throws.
            for (int i = 1; i < hidCaps.OutputReportByteLength; i++)
            {               
                hidOutputReport[i] = dataPkt[i - 1];
            }
            HID_API.OVERLAPPED hidOverlapped = new HID_API.OVERLAPPED();
            // The event is manual-reset and created already signalled. It is closed right after
            // the write.
            hidOverlapped.hEvent = HID_API.CreateEvent(IntPtr.Zero, true, true, "");
            //Send the report
            Boolean success = HID_API.WriteFile(hidHandle, hidOutputReport, hidCaps.OutputReportByteLength, ref numOfBytesWritten, ref hidOverlapped);
            HID_API.CloseHandle(hidOverlapped.hEvent);
            return success;
        }
        public override bool ReadData(out byte[] statusPacket)
        {
            Boolean success = false;
            uint countOfBytesRead = 0; 
            HID_API.OVERLAPPED hidOverlapped = new HID_API.OVERLAPPED();

            {
                success = HID_API.ReadFile(hidHandle, hidInputReport, hidCaps.InputReportByteLength, out countOfBytesRead, ref hidOverlapped);
            }
            HID_API.CloseHandle(hidOverlapped.hEvent);

            // No copy is made. The caller gets the shared input buffer, which the next ReadData
            // overwrites.
            statusPacket = hidInputReport;

            // Fails unless bytes 1 and 2 are both 32 or both 33, or byte 0 (the report ID) is 0 and
            // byte 1 is 1 or 2.
            if (((statusPacket[1] != 32) || (statusPacket[2] != 32))
                && (((statusPacket[1] != 33) || (statusPacket[2] != 33)))
                && (((statusPacket[0] != 0) || (statusPacket[1] != 1)))
                    && (((statusPacket[0] != 0) || (statusPacket[1] != 2))) )
            {
                return false;
            }
            return success;
        }
    }
}
