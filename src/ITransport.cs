/*
 * The connect, disconnect, write and read calls each USB transport driver provides.
 */
namespace PSoC1_USB_Bootloader_Host
{
    public interface ITransport
    {
        bool ConnectToUSBDevice(string Path);
        bool DisconnectFromUSBDevice();
        bool WriteData(ref byte[] dataPkt);
        bool ReadData(out byte[] statusPacket);
    }
}
