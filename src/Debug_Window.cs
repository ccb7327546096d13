/*
 * Read-only log window for packet text: AddString appends text and scrolls to the end. When the
 * window closes, it calls SetDebugWindowToolStripMenuItem(false) on the form given to SetMainForm,
 * so SetMainForm must be called before the window can close.
 */
using System.Windows.Forms;

namespace PSoC1_USB_Bootloader_Host
{
    public partial class Debug_Window : Form
    {
        private Form1 form = null;

        public Debug_Window()
        {
            InitializeComponent();
        }

        public void SetMainForm(Form1 frm)
        {
            form = frm;
        }

        public void AddString(string debugData)
        {
            this.textBoxDebug.Text += (debugData);
            this.textBoxDebug.SelectionStart = this.textBoxDebug.TextLength;
            this.textBoxDebug.ScrollToCaret();
            // Update repaints the text box at once, so appended text appears without waiting for
            // the next paint.
            this.textBoxDebug.Update();
        }

        public void ClearTextBox()
        {
            this.textBoxDebug.Clear();
        }

        public void ActivateWindow(bool state)
        {
            this.TopMost = true;
        }

        private void Debug_Window_FormClosed(object sender, FormClosedEventArgs e)
        {
            form.SetDebugWindowToolStripMenuItem(false);
        }
    }
}
