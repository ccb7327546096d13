/*
 * Runs a firmware update in a fixed order. It reads a text file of hex lines into fixed-size byte
 * blocks and connects through m_Transport, which each subclass sets in its constructor. The first
 * block goes to the subclass's EnterBootloader, every middle block goes through Program as two
 * 64-byte packets, and the last block goes to ExitBootloader; then the device is disconnected.
 * Each stage reports its outcome through OnStatusChange, and each packet sent or received is
 * echoed through OnSendPacket. The first failing stage ends the run, and every stage that fails
 * after the connect disconnects before returning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace PSoC1_USB_Bootloader_Host
{
    public abstract class CUSBBootloader : IBootloader
    {
        #region Internal Variables
        /// <summary>
        /// Every connect, write, read and disconnect in this class goes through this object, so a
        /// subclass must set it before UpdateFirmware is called.
        /// </summary>
        protected CTransport m_Transport;
        #endregion

        #region IBootloader.Implementation
        #region Public Methods
        /// <summary>
        /// Returns -1 if parsing, connecting or the final disconnect fails, and the negative code
        /// of any bootloader step that fails; otherwise it returns ExitBootloader's result.
        /// </summary>
        public int UpdateFirmware(string filePath, string devicePath)
        {
            int hr = 0;
            object[] values;

            List<byte[]> ListData;

            //start the process of parsing the data file
            if (ParseDldFile(filePath, out ListData) == false)
            {
                values = new object[] { false };
                /*local function coupled with event*/NotifyStepCompleted(Steps.PARSEDDLD, values);
                return (-1);
            }
            else
            {
                values = new object[] { true };
                /*local function coupled with event*/NotifyStepCompleted(Steps.PARSEDDLD, values);
            }

            //continue to connecting the target usb device
            if (ConnectToUSBDevice(devicePath) == false)
            {
                values = new object[] { false };
                /*local function coupled with event*/NotifyStepCompleted(Steps.CONNECTTOUSB, values);
                return (-1);
            }
            else
            {
                values = new object[] { true };
                /*local function coupled with event*/NotifyStepCompleted(Steps.CONNECTTOUSB, values);
            }

            // at this point the connection between the application and the target device has been establish sucessfuly. Proceed connecting to the bootloader
            hr = EnterBootloader(ListData[0]);
            // Only a negative hr counts as failure, so the 1 that the subclasses return is
            // success.
            if (SUCCEEDED(hr) == false)
            {
                values = new object[] { false };
                /*local function coupled with event*/NotifyStepCompleted(Steps.ENTERBOOTLOADER, values);
                DisconnectFromUSBDevice();
                return hr;
            }
            else
            {
                values = new object[] { true };
                /*local function coupled with event*/NotifyStepCompleted(Steps.ENTERBOOTLOADER, values);
            }

            //start programing the target device
            for (int i = 1; i < (ListData.Count - 1); i++)
            {
                // Only the middle blocks are programmed here: with N blocks, indices 1 to N-2 are
                // sent, so a 10-line file programs 8 blocks and reports progress as 1 of 8 through
                // 8 of 8.
                hr = Program(ListData[i]);
                if (SUCCEEDED(hr) == false)
                {
                    // PROGRAM handlers receive {index, total, ok}, while every other step receives
                    // only {ok}.
                    values = new object[] { i, (ListData.Count - 2), false };
                    /*local function coupled with event*/NotifyStepCompleted(Steps.PROGRAM, values);
                    DisconnectFromUSBDevice();
                    return hr;
                }
                else
                {
                    values = new object[] { i, (ListData.Count - 2), true };
                    /*local function coupled with event*/NotifyStepCompleted(Steps.PROGRAM, values);
                }
            }


            // finish programming and go back to the boot process
            hr = ExitBootloader(ListData[ListData.Count - 1]);
            if (SUCCEEDED(hr) == false)
            {
                values = new object[] { false };
                /*local function coupled with event*/NotifyStepCompleted(Steps.EXITBOOTLOADER, values);
                DisconnectFromUSBDevice();
                return hr;
            }
            else
            {
                values = new object[] { true };
                /*local function coupled with event*/NotifyStepCompleted(Steps.EXITBOOTLOADER, values);
            }

            //disconnect from the target usb device
            if (DisconnectFromUSBDevice() == false)
            {
                values = new object[] { false };
                /*local function coupled with event*/NotifyStepCompleted(Steps.DISCONNECTFROMUSB, values);
                return (-1);
            }
            else
            {
                values = new object[] { true };
                /*local function coupled with event*/NotifyStepCompleted(Steps.DISCONNECTFROMUSB, values);
            }


            return hr;
        }

        #endregion
        #region Events and Functions
        /// <summary>
        /// Raised once per stage with a Steps value and a values array whose shape depends on the
        /// step.
        /// </summary>
        public event UpdatingStatusHandler OnStatusChange;
        /// <summary>
        /// Raised for every OUT packet written and every IN packet read, in both Program and the
        /// subclass overrides.
        /// </summary>
        public event UpdatingPacketsHandler OnSendPacket;
        #endregion
        #endregion

        #region Abstract Functions
        /// <summary>
        /// The subclass gets the first parsed block here and the last one in ExitBootloader, and
        /// must return a non-negative value on success.
        /// </summary>
        protected abstract int EnterBootloader(byte[] data);
        protected abstract int ExitBootloader(byte[] data);
        #endregion

        #region Helpers Methods
        /// <summary>
        /// Splits one 78-byte block into two 64-byte packets. Bytes 0-11 are copied to both. Byte
        /// 12 is 0 in the low packet and 1 in the high packet. Block bytes 12-43 fill positions
        /// 13-44 of the low packet, and block bytes 44-75 fill positions 13-44 of the high packet.
        /// Byte 45 holds a checksum, block bytes 76-77 are never sent, and packet bytes 46-63 stay
        /// zero.
        /// </summary>
        protected void GetUSBPackets(byte[] data, out byte[] packetLow, out byte[] packetHigh)
        {
            packetLow = new byte[64];  // hardcoded too actaul value
            packetHigh = new byte[64]; // hardcoded too actaul value

            for (int i = 0; i < 12; i++)
            {
                packetLow[i] = data[i];
                packetHigh[i] = data[i];
            }
            packetLow[12] = 0x00;
            packetHigh[12] = 0x01;

            int Start = 44;
            int Offset = 0;
            for (int i = 12; i < 44; i++)
            {
                packetLow[i + 1] = data[i];
                packetHigh[i + 1] = data[Start + Offset];
                Offset++;
            }

            // Index 45 is still zero when the sum is taken, so the checksum in effect covers bytes
            // 0-44.
            packetLow[45] = CheckSum(packetLow);
            packetHigh[45] = CheckSum(packetHigh);

        }
        /// <summary>
        /// Reads every line first, then turns each pair of hex characters into one byte of a new
        /// zeroed 78-byte array. For example, "0A1B" gives bytes 0x0A, 0x1B and then zeros. A blank
        /// line becomes an all-zero block, and an odd final character is ignored.
        /// </summary>
        protected bool ParseDldFile(string fileName, out List<byte[]> dataList)
        {
            ArrayList data = new ArrayList();
            dataList = new List<byte[]>();

            StreamReader streamReader = new StreamReader(fileName);

            if (streamReader == null)
                return (false);

            string strLine;
            while ((strLine = streamReader.ReadLine()) != null)
            {
                data.Add(strLine);
            }

            streamReader.Close();

            try
            {
                foreach (string s in data)
                {
                    byte[] source = new byte[78];  //hardcoded to the exact value
                    // Lines of up to 156 characters fit in the block; a longer line throws inside
                    // the try and makes the parse return false.
                    for (int Offset = 0; Offset < (s.Length / 2); Offset++)
                    {
                        string str_value = s.Substring((Offset * 2), 2);
                        source[Offset] = Convert.ToByte(Convert.ToInt32(str_value, 16));
                    }
                    dataList.Add(source);
                }
            }
            catch
            {
                // A line that isn't hex, or is longer than a block, fails the parse.
                return (false);
            }

            return (true);

        }
        private byte CheckSum(byte[] data)
        {
            int sum = 0;
            // At most 46 × 255 = 11730, so the int sum cannot overflow; the result keeps only the
            // low byte, for example 0x1234 gives 0x34.
            for (byte i = 0; i < 46; i++)
            {
                sum += data[i];
            }

            return (byte)(sum % 256);
        }
        protected bool ConnectToUSBDevice(string Path)
        {
            return m_Transport.ConnectToUSBDevice(Path);

        }
        protected bool DisconnectFromUSBDevice()
        {
            return m_Transport.DisconnectFromUSBDevice();
        }
        #endregion

        #region Event Functions
        /// <summary>
        /// The event is raised only when a handler is subscribed, so a run with no listeners still
        /// completes.
        /// </summary>
        private void NotifyStepCompleted(Steps STEP, object[] values)
        {
            if (OnStatusChange != null)
                OnStatusChange(STEP, values);
        }
        protected void NotifyPackets(Packets packet, byte[] values)
        {
            if (OnSendPacket != null)
                OnSendPacket(packet, values);
        }
        private static bool SUCCEEDED(int hr)
        {
            return (hr) >= 0;
        }
        #endregion

        #region Program Methods
        /// <summary>
        /// Sends the low packet and then the high packet, each followed by a 50 ms pause and one
        /// read, and returns 0 once both exchanges succeed. A failed write returns -1 before
        /// anything is reported, and a failed read returns -1 after only the OUT packet has been
        /// reported.
        /// </summary>
        protected int Program(byte[] data)
        {
            byte[] in_data;

            byte[] packetLow;
            byte[] packetHigh;
            GetUSBPackets(data, out packetLow, out packetHigh);

            //sending the first 64 bytes upstream ...
            if (m_Transport.WriteData(ref packetLow) == true)
            {
                NotifyPackets(Packets.OUT, packetLow);

                Thread.Sleep(50);

                if (m_Transport.ReadData(out in_data) == false)
                    return (-1);

                NotifyPackets(Packets.IN, in_data);
            }
            else
                return (-1);

            //sending the second 64 bytes upstream ...
            if (m_Transport.WriteData(ref packetHigh) == true)
            {
                NotifyPackets(Packets.OUT, packetHigh);

                Thread.Sleep(50);

                if (m_Transport.ReadData(out in_data) == false)
                    return (-1);

                NotifyPackets(Packets.IN, in_data);
            }
            else
                return (-1);


            return (0);
        }


        #endregion
    }
}
