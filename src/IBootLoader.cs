namespace PSoC1_USB_Bootloader_Host
{
    /// <summary>
    /// Update stages reported through OnStatusChange, in the order they run.
    /// </summary>
    public enum Steps
    {
        PARSEDDLD,
        CONNECTTOUSB,
        ENTERBOOTLOADER,
        PROGRAM,
        EXITBOOTLOADER,
        DISCONNECTFROMUSB
    }
    //step and value object array provided
    public delegate void UpdatingStatusHandler(Steps STEP, object[] result);
    /// <summary>
    /// Direction of a packet reported through OnSendPacket.
    /// </summary>
    public enum Packets
    {
        IN,
        OUT
    }
    //packet and data array provided
    public delegate void UpdatingPacketsHandler(Packets packet, byte[] data);
    public interface IBootloader
    {
        /// <summary>
        /// Flashes the file at filePath onto the device at devicePath and returns a status code.
        /// </summary>
        int UpdateFirmware(string filePath, string devicePath);
        event UpdatingStatusHandler OnStatusChange;
        event UpdatingPacketsHandler OnSendPacket;
    }
}
