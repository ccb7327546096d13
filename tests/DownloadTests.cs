/*
 * Checks that the host downloads a .dld file to a board through either the HID or the CyUSB
 * subclass, and that it stops at the first step that fails. Each test writes a two-block file and
 * plugs a board with the TestBoards helpers. It then records every status event, plus the final
 * return code, as strings. In the success case, the board's .log file shows the packets it
 * received, in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace PSoC1_USB_Bootloader_Host.Tests
{
    public class DownloadTests : TestBoards
    {
        /// <summary>
        /// Enter and Exit rows are padded with zeros to 128 hex digits, which is one 64-byte packet
        /// each, and the board log is expected to repeat them unchanged.
        /// </summary>
        private const string Enter = "A1";
        private const string Exit = "A2";
        /// <summary>
        /// Twelve header bytes of 01, shared by every block row and every packet built from it.
        /// </summary>
        private const string Header = "010101010101010101010101";

        /// <summary>
        /// A .dld of two blocks, each of 12 header bytes, 32 bytes of low and 32 of high.
        /// </summary>
        private string WriteDld()
        {
            string dld = Path.Combine(Folder, "test.dld");
            // Each block row is 24 + 64 + 64 hex digits, so the host has to split it into two
            // packets: half 00 carries the low 32 bytes and half 01 the high 32.
            File.WriteAllLines(dld, new[] {
                Enter.PadRight(128, '0'),
                Header + Repeat("02") + Repeat("03"),
                Header + Repeat("FF") + Repeat("80"),
                Exit.PadRight(128, '0') });
            return dld;
        }

        private static string Repeat(string hexByte)
        {
            return string.Concat(Enumerable.Repeat(hexByte, 32));
        }

        /// <summary>
        /// A block packet as the board logs it: header, half, 32 data bytes, checksum, zeros.
        /// </summary>
        private static string Packet(string half, string data, string checkSum)
        {
            // Header 24 + half 2 + data 64 + checksum 2 + zeros 36 gives 128 hex digits, the same
            // size as Enter and Exit. For half 00 and data 02 the checksum is 12 × 1 + 0 + 32 × 2
            // = 76, which is 4C.
            return Header + half + Repeat(data) + checkSum + new string('0', 36);
        }

        private static List<string> Download(CUSBBootloader bootloader, string dld, string board)
        {
            List<string> steps = new List<string>();
            // Each step is logged with its result values joined by spaces, as in "PROGRAM 1 2
            // True". The return code of UpdateFirmware is added last: 1 on success and -1 on
            // failure in these tests.
            bootloader.OnStatusChange += (step, result) => steps.Add(step + " " + string.Join(" ", result));
            steps.Add(bootloader.UpdateFirmware(dld, board).ToString());
            return steps;
        }

        [Theory]
        [InlineData("hid")]
        [InlineData("cyusb")]
        public void DownloadReachesTheBoardPacketByPacket(string driver)
        {
            string board = Plug(driver + "#vid_04b4&pid_e006", "PSoC1");
            CUSBBootloader bootloader = driver == "hid" ? (CUSBBootloader)new CUSB_HID_Bootloader() : new CUSB_CyUSB_Bootloader();
            List<Packets> packets = new List<Packets>();
            bootloader.OnSendPacket += (packet, data) => packets.Add(packet);

            List<string> steps = Download(bootloader, WriteDld(), board);

            Assert.Equal(new[] { "PARSEDDLD True", "CONNECTTOUSB True", "ENTERBOOTLOADER True",
                "PROGRAM 1 2 True", "PROGRAM 2 2 True", "EXITBOOTLOADER True", "DISCONNECTFROMUSB True", "1" }, steps);
            // Checksum: the sum of bytes 0 to 44, modulo 256.
            Assert.Equal(new[] {
                Enter.PadRight(128, '0'),
                Packet("00", "02", "4C"), Packet("01", "03", "6D"),
                Packet("00", "FF", "EC"), Packet("01", "80", "0D"),
                Exit.PadRight(128, '0') }, File.ReadAllLines(board + ".log"));
            // Six packets (enter, four halves, exit), each sent as OUT and then answered by IN.
            Assert.Equal(Enumerable.Repeat(new[] { Packets.OUT, Packets.IN }, 6).SelectMany(p => p), packets);
        }

        [Fact]
        public void AStepThatFailsEndsTheDownload()
        {
            string dld = WriteDld();
            // A path that was never plugged, so connecting fails and no later step is reported.
            string board = Path.Combine(Folder, "cyusb#vid_04b4&pid_e006");
            Assert.Equal(new[] { "PARSEDDLD True", "CONNECTTOUSB False", "-1" },
                Download(new CUSB_CyUSB_Bootloader(), dld, board));

            board = Plug("hid#vid_04b4&pid_e006", "PSoC1");
            CUSB_HID_Bootloader bootloader = new CUSB_HID_Bootloader();
            bootloader.OnStatusChange += (step, result) =>
            {
                // Removing the board once the bootloader is entered makes the first PROGRAM step
                // fail.
                if (step == Steps.ENTERBOOTLOADER)
                    File.Delete(board);
            };
            Assert.Equal(new[] { "PARSEDDLD True", "CONNECTTOUSB True", "ENTERBOOTLOADER True", "PROGRAM 1 2 False", "-1" },
                Download(bootloader, dld, board));

            // A board whose status reply is an error, and a file that isn't hex.
            board = Plug("hid#vid_04b4&pid_e007", "PSoC1\n4040");
            Assert.Equal(new[] { "PARSEDDLD True", "CONNECTTOUSB True", "ENTERBOOTLOADER False", "-1" },
                Download(new CUSB_HID_Bootloader(), dld, board));
            // Parsing runs first, so a file that isn't hex ends the download before any connect.
            File.WriteAllText(dld, "not a dld\n");
            Assert.Equal(new[] { "PARSEDDLD False", "-1" }, Download(new CUSB_HID_Bootloader(), dld, board));
        }
    }
}
