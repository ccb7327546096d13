using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


using CyUSB;

namespace PSoC1_USB_Bootloader_Host
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Null until SetDevice finds a matching device, then the HID or CyUSB variant.
        /// </summary>
        private CUSBBootloader Bootloader;
        private UpdatingStatusHandler eventUpdateStatus;
        private UpdatingPacketsHandler eventUpdatePackets;

        /// <summary>
        /// One list per driver class; the PnP callbacks keep each list current and re-run the
        /// lookup.
        /// </summary>
        private USBDeviceList _cyDevices;
        private USBDeviceList _hidDevices;

        private CyUSBDevice _cyDevice;

        private CyHidDevice _hidDevice;

        private string devicePath;

        private AboutBox frmAbout = new AboutBox();
        private Debug_Window debugWindow = new Debug_Window();

        /// <summary>
        /// Trace text of the last sent packet.
        /// </summary>
        private string debugString;
        /// <summary>
        /// Full trace text since start-up, used to refill a recreated debug window.
        /// </summary>
        private string debugHistory;

        public Form1()
        {
            InitializeComponent();
            debugWindow.SetMainForm(this);
        }

        /// <summary>
        /// CyUSB.NET Device insertion or removal event handler
        /// </summary>
        /// <param name="pnpEvent"></param>
        /// <param name="hRemovedDevice"></param>
        private void PnPCyUSBEventHandler(IntPtr pnpEvent, IntPtr hRemovedDevice)
        {
            // True if a device has been removed
            if (pnpEvent.Equals(CyConst.DBT_DEVICEREMOVECOMPLETE))
            {
                _cyDevices.Remove(hRemovedDevice);
                SetDevice();
            }

            // True if a device has been inserted
            if (pnpEvent.Equals(CyConst.DBT_DEVICEARRIVAL))
            {
                _cyDevices.Add();
                SetDevice();
            }
        }

        /// <summary>
        /// HID Device insertion or removal event handler
        /// </summary>
        /// <param name="pnpEvent"></param>
        /// <param name="hRemovedDevice"></param>
        private void PnPHIDEventHandler(IntPtr pnpEvent, IntPtr hRemovedDevice)
        {
            // True if a device has been removed
            if (pnpEvent.Equals(CyConst.DBT_DEVICEREMOVECOMPLETE))
            {
                _hidDevices.Remove(hRemovedDevice);
                SetDevice();
            }

            // True if a device has been inserted
            if (pnpEvent.Equals(CyConst.DBT_DEVICEARRIVAL))
            {
                _hidDevices.Add();
                SetDevice();
            }
        }

        /// <summary>
        /// Updates the UI when a device is either inserted or removed from the bus
        /// </summary>
        private void SetDevice()
        {
            // Convert.ToInt32 with base 16 accepts a "0x" prefix, so the default text "0x04B4"
            // parses as 0x04B4.
            try
            {
                // Cleared on every call so a removed device or a changed VID/PID leaves no old
                // match behind. Bootloader and devicePath are not cleared, so later code checks
                // these two fields instead.
                _cyDevice = null;
                _hidDevice = null;

                //CyUSB.NET does not know anything about HID components. However, it can detect when HID OS driver 
                //is attached to the device. Whether the device class driver is HID or not needs to be determined by 
                //the application. PID and VID of HID firmware should match the firmware in the *.dld file. Here VID and 
                //PID of `CyUSB.NET device and `HID device are used. Host application should use more rigorous 
                //method to determine VID, PID and device path (in case of HID firmware) of bootloader interface 
                //which goes beyond scope of this lab.
                if(_cyDevices.Count > 0)
                    _cyDevice = _cyDevices[Convert.ToInt32(DeviceVIDtbx.Text, 16), Convert.ToInt32(DevicePIDtbx.Text, 16)] as CyUSBDevice;

                if (_hidDevices.Count > 0)
                    _hidDevice = _hidDevices[Convert.ToInt32(DeviceVIDtbx.Text, 16), Convert.ToInt32(DevicePIDtbx.Text, 16)] as CyHidDevice;

                if (null != _hidDevice)
                {
                    Bootloader = new CUSB_HID_Bootloader();
                    devicePath = _hidDevice.Path;
                }

                // Checked after the HID branch, so when both lists hold a matching device the
                // CyUSB bootloader and path are used; the status label below prefers _cyDevice the
                // same way.
                if (null != _cyDevice)
                {
                    Bootloader = new CUSB_CyUSB_Bootloader();
                    devicePath = _cyDevice.Path;
                }
            }
            catch
            {
                // Reached when either text box doesn't parse as hex, e.g. empty or a bare "0x"
                // while typing. The lookup then uses VID 0, PID 0, _hidDevice stays null, and
                // Bootloader and devicePath keep their previous values.
                _cyDevice = _cyDevices[0, 0] as CyUSBDevice;
            }

            // show the connection state
            if (null != _cyDevice)
            {
                StatusLabel.Text = _cyDevice.Product + " connected";
                StatusLabel.ForeColor = Color.Green;
            }
            else if (null != _hidDevice)
            {
                StatusLabel.Text = _hidDevice.Product + " connected";
                StatusLabel.ForeColor = Color.Green;
            }
            else
            {
                StatusLabel.Text = "No device detected";
                StatusLabel.ForeColor = Color.Red;
            }
            // Any device change hides the progress bar.
            progressBar.Visible = false;
        }

        /// <summary>
        /// "About..." Menu Item handler 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AboutMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog hides rather than disposes the form on close, so the same AboutBox is
            // reused on every click.
            frmAbout.ShowDialog();
        }

        /// <summary>
        /// "List devices" button handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deviceListButton_Click(object sender, EventArgs e)
        {
            DataBox.Clear();

            int vid, pid;
            try
            {
                vid = Convert.ToInt32(DeviceVIDtbx.Text, 16);
                pid = Convert.ToInt32(DevicePIDtbx.Text, 16);
            }
            catch
            {
                // Text that isn't hex, such as an empty box, matches no device.
                return;
            }

            //List USBDeviceList
            for (int i = 0; i < _cyDevices.Count; i++)
            {
                CyUSBDevice temp = _cyDevices[i] as CyUSBDevice;
                // Only devices matching both text boxes are listed; the number keeps the index in
                // the full list, so gaps appear.
                if(vid == temp.VendorID && pid == temp.ProductID)
                {
                DataBox.AppendText("Device " + (i+1).ToString() + "\r\n");
                DataBox.AppendText("CyUSB   VID_" + String.Format("{0:X4}", temp.VendorID) +
                                         "&PID_" + String.Format("{0:X4}", temp.ProductID) +
                                          " , " + temp.Path + "\r\n");
                    DataBox.AppendText("\r\n\r\n");
                }
            }

            //List HIDDeviceList
            for (int i = 0; i < _hidDevices.Count; i++)
            {
                CyHidDevice temp = _hidDevices[i] as CyHidDevice;
                if (vid == temp.VendorID && pid == temp.ProductID)
                {
                    DataBox.AppendText("Device " + (_cyDevices.Count + i + 1).ToString() + "\r\n");
                    DataBox.AppendText("HID VID_" + String.Format("{0:X4}", temp.VendorID) +
                                             "&PID_" + String.Format("{0:X4}", temp.ProductID) +
                                              " , " + temp.Path + "\r\n");
                    DataBox.AppendText("\r\n\r\n");
                }
            }
        }

        /// <summary>
        /// Exit Menu Item handler. Call Close() method to start the App Close event sequence.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExitMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// This function is invoked when Form1 loads. Operations like setting Form state and UI may be done here.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Create USBDeviceList that shows CyUSB.NET enabled devices only
            _cyDevices = new USBDeviceList(CyConst.DEVICES_CYUSB, new App_PnP_Callback(PnPCyUSBEventHandler));

            // Create USBDeviceList that shows HID.NET enabled devices only
            _hidDevices = new USBDeviceList(CyConst.DEVICES_HID, new App_PnP_Callback(PnPHIDEventHandler));

            // SetDevice and both TextChanged handlers use the two lists, so the lists are created
            // before the first lookup. The designer sets the default VID/PID text before attaching
            // TextChanged, so no lookup runs earlier.
            progressBar.Visible = false;

            // Find and select _cyDevice or _hidDevice
            SetDevice();
        }
        /// <summary>
        ///  Upon changing the text in the Device VID TextBox this method will be called
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceVIDtbx_TextChanged(object sender, EventArgs e)
        {
            SetDevice();
        }

        /// <summary>
        /// Upon changing the text in the Device PID TextBox this method will be called
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DevicePIDtbx_TextChanged(object sender, EventArgs e)
        {   
            SetDevice();
        }

        /// <summary>
        /// "Device Manager" Menu Item handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("devmgmt.msc");
        }

        /// <summary>
        /// Show update of programming progress on the form
        /// </summary>
        /// <param name="state"></param>
        private void ProgramProgressShow(bool state)
        {
            // Created once and reused for both adding and removing the handler.
            if (null == eventUpdateStatus)
                eventUpdateStatus = new UpdatingStatusHandler(Bootloader_ProgramProcess);
            if (state)
            {
                // Bootloader must be non-null here; DnLoadBtn_Click_1 only calls this after a
                // device matched.
                Bootloader.OnStatusChange += eventUpdateStatus;
            }
            else
                Bootloader.OnStatusChange -= eventUpdateStatus;
        }

        /// <summary>
        /// Show update of debug trace its progress on the debug window
        /// </summary>
        /// <param name="state"></param>
        private void ProgressDebugShow(bool state)
        {
            if (null == eventUpdatePackets)
                eventUpdatePackets = new UpdatingPacketsHandler(Bootloader_DebugProcess);
            if (state)
            {
                Bootloader.OnSendPacket += eventUpdatePackets;
            }
            else
                Bootloader.OnSendPacket -= eventUpdatePackets;
        }

        /// <summary>
        /// Programming progress handling method on UID.
        /// </summary>
        /// <param name="STEP"></param>
        /// <param name="result"></param>
        private void Bootloader_ProgramProcess(Steps STEP, object[] result)
        {
            switch (STEP)
            {
                    case Steps.PARSEDDLD:    
                        // Every step except PROGRAM sends its pass flag alone in result[0] as a
                        // bool.
                        if ((bool) result[0])
                            DataBox.AppendText("Parsing DLD - Passed\r\n");
                        else
                            DataBox.AppendText("Parsing DLD - Failed\r\n");
                        break;

                    case Steps.CONNECTTOUSB:           
                        if ((bool)result[0])
                            DataBox.AppendText("\r\nConnecting to USB Device - Passed\r\n");
                        else
                            DataBox.AppendText("\r\nConnecting to USB Device - Failed\r\n");
                        break;

                    case Steps.ENTERBOOTLOADER:
                        if ((bool)result[0])
                        {
                            DataBox.AppendText("\r\nEntering Bootloader Mode - Passed\r\n");
                            DataBox.AppendText("\r\nProgram");
                        }
                        else
                            DataBox.AppendText("\r\nEntering Bootloader Mode - Failed\r\n");
                            break;

                    case Steps.PROGRAM:
                        progressBar.Visible = true;
                        // result holds { current block, total blocks, passed }. With { 5, 128,
                        // true } the bar sits at 5 of 128, Step is 12, and "Programming 5 of 128 -
                        // Passed" is appended.
                        progressBar.Maximum = Convert.ToInt32(result[1]);
                        progressBar.Step = Convert.ToInt32(result[1])/10;
                        progressBar.Value = Convert.ToInt32(result[0]);
                        if ((bool)result[2])
                            DataBox.AppendText("\r\n    Programming " + result[0] + " of " + result[1] + " - Passed");
                        else
                            DataBox.AppendText("\r\n    Programming " + result[0] + " of " + result[1] + " - Failed");
                        break;

                    case Steps.EXITBOOTLOADER:
                        if ((bool)result[0])
                            DataBox.AppendText("\r\n\r\nExiting Bootloader Mode - Passed\r\n");
                        else
                            DataBox.AppendText("\r\n\r\nExiting Bootloader Mode - Failed\r\n");
                            // Runs on both outcomes; only the AppendText above belongs to the
                            // else.
                            progressBar.Visible = false;
                            break;

                    case Steps.DISCONNECTFROMUSB:
                        if ((bool)result[0])
                            DataBox.AppendText("\r\nDisconnecting from USB Device - Passed\r\n");
                        else
                            DataBox.AppendText("\r\nDisconnecting from USB Device - Failed\r\n");
                        break;
            }
            // Paints now, because the message loop stays busy until UpdateFirmware returns inside
            // the click handler.
            DataBox.Update();
        }
        /// <summary>
        /// Progress handling method on Debug window.
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="data"></param>
        private void Bootloader_DebugProcess(Packets packet, byte[] data)
        {
            debugString =  packet.ToString() + ":\r\n";
            // Always dumps 64 bytes, so data must hold at least 64 elements. Each byte becomes two
            // hex digits and a space, 192 characters per packet.
            for (int i = 0; i < 64; i++)
                debugString += String.Format("{0:X2}", data[i]) + " ";
            debugString += "\r\n\r\n";
            debugWindow.AddString(debugString);
            // Only ever appended to, so it keeps every packet since start-up;
            // SetDebugWindowToolStripMenuItem uses it to refill a new debug window.
            debugHistory +=debugString;
        }

        /// <summary> 
        /// Determines success/failure in Int32s (!)
        /// </summary> 
        /// <param name="hr">Result to report.</param> 
        /// <returns>True if hr represents success</returns>         
        private bool SUCCEEDED(int hr)
        {
            // HRESULT convention: zero and positive values mean success, negative ones failure,
            // e.g. 0 passes and -1 fails.
            return hr >= 0;
        }

        /// <summary>
        /// Upon clicking the "Download Configuration Button" the method loads the selected .dld configuration file and calls the CyUSB library
        /// to download the data to the selected CyUSB device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DnLoadBtn_Click_1(object sender, EventArgs e)
        {
            // Clears only the window; debugHistory keeps the earlier runs.
            debugWindow.ClearTextBox();
            // Bootloader and devicePath are set whenever one of these is found, so this check
            // comes before their use in UpdateFirmware.
            if (null != _cyDevice || null != _hidDevice)
            {
                if (FOpenDlg.ShowDialog() == DialogResult.OK)
                {
                    DataBox.Clear();

                    // Get chosen filename from the OpenFileDialog component
                    string fName = FOpenDlg.FileName;

                    // Subscribed only for this run and removed afterwards, so a second download
                    // doesn't add a second handler and print every line twice.
                    ProgramProgressShow(true);
                    ProgressDebugShow(true);

                    // Try to update the device using the selected configuration dld file
                    this.UpdateFirmware(fName, devicePath);

                    ProgramProgressShow(false);
                    ProgressDebugShow(false);
                }
            }
            else
                MessageBox.Show("No Bootloadable Device Detected", "Device Error!");
        }

        
        //////////////////////////////////////////////////////////////////////////////////////////////////////////

        private int UpdateFirmware(string fName, string devicePath)
        {
            StatusLabel.ForeColor = Color.Black;
            StatusLabel.Text = "Downloading . . .";
            // Repaints so "Downloading . . ." is visible before the blocking call below.
            this.Refresh();
            
            // Downloads the project configuration to the selected device. 
            int result = Bootloader.UpdateFirmware(fName,devicePath);
            if (SUCCEEDED(result))
            {
            }
            else
            {
                // Attempt to communication with the device and determine if it's still there.
                SetDevice();
            }

 
            return result;
        }
        private void debugWindowToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // CheckOnClick toggles Checked, so each click shows or hides the window.
            if (debugWindowToolStripMenuItem.Checked)
                debugWindow.Show(this);
            if (!debugWindowToolStripMenuItem.Checked)
                debugWindow.Hide();
        }
        /// <summary>
        /// Setting Checked raises CheckedChanged when the value changes, which shows or hides the
        /// instance still held in debugWindow. The replacement created next is refilled with the
        /// whole trace history but is not shown here.
        /// </summary>
        public void SetDebugWindowToolStripMenuItem(bool value)
        {
            debugWindowToolStripMenuItem.Checked = value;
            debugWindow = new Debug_Window();
            debugWindow.SetMainForm(this);
            debugWindow.AddString(debugHistory);
        }
    }
}
