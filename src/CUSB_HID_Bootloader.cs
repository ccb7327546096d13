/*
 * Runs the bootloader steps over the HID transport set in the constructor. Enter and exit write
 * the whole parsed block unchanged, with no 64-byte trim, and report the OUT packet only after a
 * successful write.
 */
using System.Security;
using System.Windows.Forms;

namespace PSoC1_USB_Bootloader_Host
{
    public class CUSB_HID_Bootloader : CUSBBootloader
    {
        #region CTOR/DTOR
        public CUSB_HID_Bootloader()
        {
            m_Transport = new CDriver_HID();
        }
        #endregion

        #region CUSBBootloader.Overrides
        protected override int EnterBootloader(byte[] data)
        {
            if (m_Transport.WriteData(ref data) == false)
                return (-1);


            NotifyPackets(Packets.OUT, data);

            byte[] in_data;
            if (m_Transport.ReadData(out in_data) == false)
                return (-1);

            NotifyPackets(Packets.IN, in_data);


            return 1; //Means Success
        }

        /// <summary>
        /// Once the write succeeds, this returns 1 whatever the reply read gives, and the IN packet
        /// is reported in either case.
        /// </summary>
        protected override int ExitBootloader(byte[] data)
        {
            if (m_Transport.WriteData(ref data) == false)
                return (-1);


            NotifyPackets(Packets.OUT, data);

            byte[] in_data;
            m_Transport.ReadData(out in_data);

            NotifyPackets(Packets.IN, in_data);


            return 1;  //Means Success 
        }
        #endregion

    }
}
