/*
 * Abstract base implementing ITransport with all four members left abstract, for each USB driver
 * to supply.
 */
namespace PSoC1_USB_Bootloader_Host
{
    public abstract class CTransport : ITransport
    {
        #region ITransport Members

        public abstract bool ConnectToUSBDevice(string Path);
        public abstract bool DisconnectFromUSBDevice();
        public abstract bool WriteData(ref byte[] dataPkt);
        public abstract bool ReadData(out byte[] statusPacket);
        #endregion
    }
}
