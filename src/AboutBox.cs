/*
 * Shows the About dialog: it adds the running assembly's four-part version to the end of the label
 * text set by the designer, and the OK button closes the dialog.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace PSoC1_USB_Bootloader_Host
{
    /// <summary>
    /// Summary description for AboutBox.
    /// </summary> 
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();

            string version = GetAssemblyVersion();

            labelVersion.Text += version;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            Close();
        }

        string GetAssemblyVersion()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;

            int major = version.Major;
            int minor = version.Minor;
            int build = version.Build;
            int revision = version.Revision;

            String str_version;

            str_version = major.ToString() + "." +
                minor.ToString() + "." +
                build.ToString() + "." +
                revision.ToString();

            return (str_version);
        }
    }
}
