using System;
using System.Runtime.InteropServices;

namespace PSoC1_USB_Bootloader_Host
{
    /// <summary>
    /// The class that contains all the OS level I/O functions from the hid.dll and setupapi.dll
    /// The data members, functions and structures correspond to the ones defined OS level Windows  
    /// SDK dll header files. 
    /// </summary>
    public class HID_API
    {
        /// <summary>
        /// uint because 0x80000000 exceeds int.MaxValue. The other access and share flags fit in
        /// int and need a cast for CreateFile's uint parameters.
        /// </summary>
        internal const uint GENERIC_READ = 0x80000000;      //  generic read access
        internal const int GENERIC_WRITE = 0x40000000;      //  generic write access
        internal const int FILE_SHARE_READ = 0x00000001;    //  share for reading
        internal const int FILE_SHARE_WRITE = 0x00000002;   //  share for writing
        /// <summary>
        /// Limits SetupDiGetClassDevs to devices currently attached.
        /// </summary>
        internal const int DIGCF_PRESENT = 0x00000002;
        /// <summary>
        /// Makes SetupDiGetClassDevs treat the GUID as a device interface class, such as the one
        /// from HidD_GetHidGuid.
        /// </summary>
        internal const int DIGCF_DEVICEINTERFACE = 0x00000010;
        /// <summary>
        /// CreateFile fails instead of creating anything if the device path does not exist.
        /// </summary>
        internal const int OPEN_EXISTING = 3;
        /// <summary>
        /// CreateFile returns this value as an IntPtr on failure, so compare against new
        /// IntPtr(INVALID_HANDLE_VALUE), not IntPtr.Zero.
        /// </summary>
        internal const int INVALID_HANDLE_VALUE = -1;

        #region API Function Listing
        //API function from hid.dll.
        /// <summary>
        /// Get Global Unique Identifier for HID class
        /// </summary>
        /// <param name="HidGuid">GUID object to be retrieved</param>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern void HidD_GetHidGuid(ref System.Guid HidGuid);

        //API functions from setupapi.dll.
        /// <summary>
        ///	Get a handle to dev information
        /// </summary>
        /// <param name="ClassGuid">GUID object to be used</param>
        /// <param name="Enumerator">handle to VID_000000 object. not used in our example, set to IntPtr.Zero</param>
        /// <param name="hwndParent">parent window handle. not used in our example, set to IntPtr.Zero</param>
        /// <param name="Flags">flags</param>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr SetupDiGetClassDevs(ref Guid ClassGuid,
                                                          IntPtr Enumerator,
                                                          IntPtr hwndParent,
                                                          int Flags);

        //API function from kernel32.dll.
        /// <summary>
        ///	Creates an event handle that can be used to catch the hardware events in our program
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern IntPtr CreateEvent(IntPtr lpEventAttributes,
                                                  bool bManualReset,
                                                  bool bInitialState,
                                                  string lpName);

        //API function from kernel32.dll.
        /// <summary>
        ///	 Closes access to objects
        /// </summary>
        /// <param name="hObject">handle to an open object</param>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool CloseHandle(IntPtr hObject);

        //API function from kernel32.dll.
        /// <summary>
        ///	  Returns a handle
        /// </summary>
        /// <param name="strName">The port name</param>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern IntPtr CreateFile(string strName,
                                                 uint nAccess,
                                                 uint nShareMode,
                                                 uint lpSecurity,
                                                 uint nCreationFlags,
                                                 uint nAttributes,
                                                 uint lpTemplate);

        //API function from kernel32.dll.
        /// <summary>
        ///	 Write outbuffer to device.
        /// </summary>
        /// <param name="hFile">The handle to the hid object</param>
        /// <param name="lpBuffer">The reference of output buffer object</param>
        /// <param name="nNumberOfBytesToWrite">length of the outbuffer</param>
        /// <param name="lpNumberOfBytesWritten">object holding the number of bytes actually written</param>
        /// <param name="lpOverlapped">overlap structure object which signals the caller when the I/O is done.</param>
        [DllImport("kernel32.dll")]
        internal static extern bool WriteFile(IntPtr hFile,
                                              byte[] lpBuffer,
                                              uint nNumberOfBytesToWrite,
                                              ref uint lpNumberOfBytesWritten,
                                              [In] ref OVERLAPPED lpOverlapped);

        //API function from kernel32.dll.
        /// <summary>
        ///	  Read inbuffer from device.
        /// </summary>
        /// <param name="hFile">The handle to the hid object</param>
        /// <param name="lpBuffer">The reference of input buffer object</param>
        /// <param name="nNumberOfBytesToRead">length of the inbuffer</param>
        /// <param name="lpNumberOfBytesRead">object holding the number of bytes actually read</param>
        /// <param name="lpOverlapped">overlap structure object which signals the caller when the I/O is done.</param>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool ReadFile(IntPtr hFile,
                                             [Out] byte[] lpBuffer,
                                             uint nNumberOfBytesToRead,
                                             out uint lpNumberOfBytesRead,
                                             [In] ref OVERLAPPED lpOverlapped);

        //API function from kernel32.dll.
        /// <summary>
        ///	  Set communication timeout parameters of the device to be accessed
        /// </summary>
        /// <param name="hFile">The handle to the hid object</param>
        /// <param name="lpCommTimeouts">COMMTIMEOUTS structure to be set to the device with specifying the access semantics</param>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool SetCommTimeouts(IntPtr hFile,
                                                    [In] ref COMMTIMEOUTS lpCommTimeouts);

        //API function from hid.dll.
        /// <summary>
        ///	  Get preparsed data in OS internal format
        /// </summary>
        /// <param name="HidDeviceObject">The handle to the hid object</param>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern bool HidD_GetPreparsedData(IntPtr HidDeviceObject,
                                                          ref IntPtr PreparsedData);

        //API function from hid.dll.
        /// <summary>
        ///	  Frees the preparsed data that HidD_GetPreparsedData returned
        /// </summary>
        /// <param name="PreparsedData">The preparsed data of the hid object</param>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern bool HidD_FreePreparsedData(IntPtr PreparsedData);

        //API function from hid.dll.
        /// <summary>
        ///	  Get HIDP_CAPS structure from the OS preparsed data and fills it with HIDP_CAPS stuff
        /// </summary>
        /// <param name="PreparsedData">The preparsed data of the hid object</param>
        /// <param name="Capabilities">HIDP_CAPS to be requested to be filled by OS</param>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern int HidP_GetCaps(IntPtr PreparsedData,
                                                ref HIDP_CAPS Capabilities);

        //API function from hid.dll.
        /// <summary>
        ///	  Clears out all report bytes in the buffer
        /// </summary>
        /// <param name="HidDeviceObject">The handle to the hid object</param>
        [DllImport("hid.dll", SetLastError = true)]

        internal static extern bool HidD_FlushQueue(IntPtr HidDeviceObject);
        #endregion

        #region API Structure Listing
        //API structure used by SetCommTimeouts
        /// <summary>Time-out values for read and write operations.</summary> 
        internal struct COMMTIMEOUTS
        {
            /// <summary>
            /// Field order follows the native COMMTIMEOUTS; reordering breaks the marshalled
            /// layout. The total timeout per call is multiplier × bytes + constant, in
            /// milliseconds.
            /// </summary>
            internal uint ReadIntervalTimeout;
            internal uint ReadTotalTimeoutMultiplier;
            internal uint ReadTotalTimeoutConstant;
            internal uint WriteTotalTimeoutMultiplier;
            internal uint WriteTotalTimeoutConstant;
        }

        //API structure used by HidP_GetCaps
        /// <summary>Report capabilities of a top-level collection.</summary>
        public struct HIDP_CAPS
        {
            /// <summary>The top-level collection Usage associated with the application</summary> 
            public ushort Usage;
            /// <summary>The top-level collection UsagePage associated with the application</summary> 
            public ushort UsagePage;
            /// <summary>The device's input report length, in bytes.</summary> 
            public ushort InputReportByteLength;
            /// <summary>The device's output report length, in bytes.</summary> 
            public ushort OutputReportByteLength;
            /// <summary>The device's feature report length, in bytes.</summary> 
            public ushort FeatureReportByteLength;
            /// <summary>
            /// Exactly 17 reserved ushorts, so the fields after them land at the native offsets: 5
            /// + 17 + 10 ushorts make the 64-byte structure HidP_GetCaps fills.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
            public ushort[] Reserved;
            /// <summary>The number of link collection nodes.</summary> 
            public ushort NumberLinkCollectionNodes;
            /// <summary>Number of input buttons that can be obtained from the hid device</summary> 
            public ushort NumberInputButtonCaps;
            /// <summary>Number of input values, at most, that can be obtained from the hid device</summary> 
            public ushort NumberInputValueCaps;
            /// <summary>Number of input value indices that can be obtained from the hid device,</summary> 
            public ushort NumberInputDataIndices;
            /// <summary>Number of output buttons that will be used in the output functions</summary> 
            public ushort NumberOutputButtonCaps;
            /// <summary>Max. number of output values that will be used in the out functions</summary> 
            public ushort NumberOutputValueCaps;
            /// <summary>Number of output value indices that will be used in the out functions</summary> 
            public ushort NumberOutputDataIndices;
            /// <summary>Number of feature buttons that will be used in the feature functions</summary> 
            public ushort NumberFeatureButtonCaps;
            /// <summary>Max. number of feature values that will be used in the feature I/O</summary> 
            public ushort NumberFeatureValueCaps;
            /// <summary>Number of feature value indices that will be used in the feature I/O</summary> 
            public ushort NumberFeatureDataIndices;
        };

        //API structure used by read and write file functions
        /// <summary>Contains information used in asynchronous (or overlapped) input and output (I/O)</summary> 
        internal struct OVERLAPPED
        {
            /// <summary>
            /// Internal and InternalHigh are pointer-sized, so the struct is 20 bytes in a 32-bit
            /// process and 32 bytes in a 64-bit one, matching the native layout.
            /// </summary>
            internal IntPtr Internal;
            internal IntPtr InternalHigh;
            internal Int32 Offset;
            internal Int32 OffsetHigh;
            /// <summary>
            /// Event handle, e.g. from CreateEvent, that is signalled when the overlapped I/O
            /// completes.
            /// </summary>
            internal IntPtr hEvent;
        };
        #endregion
    }
}
