/*
 * Name: CUSB_CyUSB_Bootloader.cs
 *
 * Description:  Object to handle USB communication. Override the CUSBBootloader abstract class. 
 */

using System;

namespace PSoC1_USB_Bootloader_Host
{
    public class CUSB_CyUSB_Bootloader : CUSBBootloader
    {
        #region CTOR/DTOR
        public CUSB_CyUSB_Bootloader()
        {
            m_Transport = new CDriver_CyUSB();
        }
        #endregion

        #region CUSBBootloader.Overrides
        /// <summary>
        /// Sends only the first 64 bytes of the block as one packet and then reads one reply, so
        /// block bytes 64-77 are not sent. The OUT packet is reported even if the write failed, and
        /// the IN packet even if the read failed, before -1 is returned. On success it returns 1,
        /// which UpdateFirmware treats as success.
        /// </summary>
        protected override int EnterBootloader(byte[] data)
        {
            byte[] in_buff;

            // Write/read USB interrupts here.
            byte[] out_buff = new byte[64];  //USB packets are 64 byte Full-speed 
            bool result;

            for (int i = 0; i < out_buff.Length; i++)
                out_buff[i] = data[i];

            result = m_Transport.WriteData(ref out_buff);
            NotifyPackets(Packets.OUT, out_buff);

            if (result == false)
                return (-1);


            result = m_Transport.ReadData(out in_buff);
            NotifyPackets(Packets.IN, in_buff);

            if (result == false)
                return (-1);


            return 1; // Means Success
        }
        /// <summary>
        /// Handles the final parsed block with the same exchange: the first 64 bytes go out and one
        /// reply is read. It returns -1 if the write or the read fails, and 1 otherwise.
        /// </summary>
        protected override int ExitBootloader(byte[] data)
        {
            byte[] in_buff;

            byte[] out_buff = new byte[64];  // USB packes are 64 byte Full-speed
            bool result;

            for (int i = 0; i < out_buff.Length; i++)
                out_buff[i] = data[i];

            result = m_Transport.WriteData(ref out_buff);
            NotifyPackets(Packets.OUT, out_buff);

            if (result == false)
                return (-1);


            result = m_Transport.ReadData(out in_buff);
            NotifyPackets(Packets.IN, in_buff);


            if (result == false)
                return (-1);


            return 1; //Means Success
        }
        #endregion
    }
}
