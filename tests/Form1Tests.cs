/*
 * Drives Form1 without a user. It shows the form, sets the VID and PID text boxes and clicks the
 * list button by control name, then reads the status label and the DataBox text. Boards are
 * plugged and pulled with the TestBoards helpers. WaitFor pumps the message loop for tests in
 * which the board changes after the form is already shown.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PSoC1_USB_Bootloader_Host.Tests
{
    public class Form1Tests : TestBoards
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own form.
        /// </summary>
        private readonly Form1 form = new Form1();

        private ToolStripItem StatusLabel
        {
            get { return ((StatusStrip)form.Controls["statusStrip"]).Items["StatusLabel"]; }
        }

        /// <summary>
        /// Runs the message loop until the condition holds, or five seconds have passed.
        /// </summary>
        private void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The five-second limit turns a status that never changes into a failed assert instead
            // of a hung test.
            while (!condition() && watch.ElapsedMilliseconds < 5000)
            {
                // Lets the form handle its queued messages between checks.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public override void Dispose()
        {
            form.Dispose();
            base.Dispose();
        }

        [Fact]
        public void StartFindsTheMatchingBoard()
        {
            Plug("hid#vid_04b4&pid_e006", "PSoC1 HID");
            form.Show();

            // Show alone finds the board that matches the default VID and PID, with no click
            // needed.
            Assert.Equal("PSoC1 HID connected", StatusLabel.Text);
            Assert.Equal(Color.Green, StatusLabel.ForeColor);
        }

        [Fact]
        public void EachVidPidEditLooksTheBoardUpAgain()
        {
            Plug("cyusb#vid_1234&pid_0001", "Other");
            form.Show();
            Assert.Equal("No device detected", StatusLabel.Text);

            // Each Text change reruns the lookup, and the board's name appears only once both
            // fields match it.
            form.Controls["DeviceVIDtbx"].Text = "0x1234";
            form.Controls["DevicePIDtbx"].Text = "0x0001";
            Assert.Equal("Other connected", StatusLabel.Text);

            // An empty VID matches no board and turns the label red.
            form.Controls["DeviceVIDtbx"].Text = "";
            Assert.Equal("No device detected", StatusLabel.Text);
            Assert.Equal(Color.Red, StatusLabel.ForeColor);
        }

        [Fact]
        public void ListDevicesShowsTheMatchingBoardsOfBothDrivers()
        {
            string cyBoard = Plug("cyusb#vid_04b4&pid_e006", "A");
            string hidBoard = Plug("hid#vid_04b4&pid_e006", "B");
            Plug("hid#vid_1234&pid_0001", "C");
            form.Show();

            ((Button)form.Controls["deviceListButton"]).PerformClick();

            string text = form.Controls["DataBox"].Text;
            // Only boards that match the VID and PID boxes are listed, the CyUSB one first, and
            // the VID_1234 board is left out.
            Assert.Contains("Device 1\r\nCyUSB   VID_04B4&PID_E006 , " + cyBoard + "\r\n", text);
            Assert.Contains("HID VID_04B4&PID_E006 , " + hidBoard + "\r\n", text);
            Assert.DoesNotContain("VID_1234", text);

            // With an empty VID the list comes back empty.
            form.Controls["DeviceVIDtbx"].Text = "";
            ((Button)form.Controls["deviceListButton"]).PerformClick();
            Assert.Equal("", form.Controls["DataBox"].Text);
        }

        [Fact]
        public void StatusFollowsABoardPluggedInAndPulledOut()
        {
            form.Show();
            // Plugged after Show, so the status changes only once the form notices the board,
            // which is why WaitFor is needed.
            string board = Plug("cyusb#vid_04b4&pid_e006", "PSoC1 CyUSB");
            WaitFor(() => StatusLabel.Text != "No device detected");
            Assert.Equal("PSoC1 CyUSB connected", StatusLabel.Text);

            // Deleting the board's file acts as pulling the board out.
            File.Delete(board);
            WaitFor(() => StatusLabel.Text != "PSoC1 CyUSB connected");
            Assert.Equal("No device detected", StatusLabel.Text);
        }
    }
}
