namespace PSoC1_USB_Bootloader_Host
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FOpenDlg = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.DataBox = new System.Windows.Forms.TextBox();
            this.DeviceVIDtbx = new System.Windows.Forms.TextBox();
            this.DeviceVIDLbl = new System.Windows.Forms.Label();
            this.DevicePIDLbl = new System.Windows.Forms.Label();
            this.DevicePIDtbx = new System.Windows.Forms.TextBox();
            this.VIDPIDWarningLbl = new System.Windows.Forms.Label();
            this.deviceListButton = new System.Windows.Forms.Button();
            this.DnLoadBtn = new System.Windows.Forms.Button();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.debugToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(441, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExitMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // ExitMenuItem
            // 
            this.ExitMenuItem.Name = "ExitMenuItem";
            this.ExitMenuItem.Size = new System.Drawing.Size(103, 22);
            this.ExitMenuItem.Text = "Exit";
            this.ExitMenuItem.Click += new System.EventHandler(this.ExitMenuItem_Click);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.Checked = true;
            this.debugToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceManagerToolStripMenuItem,
            this.debugWindowToolStripMenuItem});
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.debugToolStripMenuItem.Text = "Debug";
            // 
            // deviceManagerToolStripMenuItem
            // 
            this.deviceManagerToolStripMenuItem.Name = "deviceManagerToolStripMenuItem";
            this.deviceManagerToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.deviceManagerToolStripMenuItem.Text = "Device Manager";
            this.deviceManagerToolStripMenuItem.Click += new System.EventHandler(this.deviceManagerToolStripMenuItem_Click);
            // 
            // debugWindowToolStripMenuItem
            // 
            this.debugWindowToolStripMenuItem.CheckOnClick = true;
            this.debugWindowToolStripMenuItem.Name = "debugWindowToolStripMenuItem";
            this.debugWindowToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.debugWindowToolStripMenuItem.Text = "Debug Window";
            this.debugWindowToolStripMenuItem.CheckedChanged += new System.EventHandler(this.debugWindowToolStripMenuItem_CheckedChanged);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AboutMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // AboutMenuItem
            // 
            this.AboutMenuItem.Name = "AboutMenuItem";
            this.AboutMenuItem.Size = new System.Drawing.Size(218, 22);
            this.AboutMenuItem.Text = "About \"PSoC1 USB Host\" ...";
            this.AboutMenuItem.Click += new System.EventHandler(this.AboutMenuItem_Click);
            // 
            // FOpenDlg
            // 
            this.FOpenDlg.DefaultExt = "hex";
            this.FOpenDlg.Filter = "Download files (*.dld)|*.dld|Intel HEX files (*.hex)|*.hex";
            this.FOpenDlg.Title = "Select configuration file.";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel,
            this.progressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 461);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(441, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "Ready";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(38, 17);
            this.StatusLabel.Text = "Ready";
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // DataBox
            // 
            this.DataBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataBox.BackColor = System.Drawing.SystemColors.Window;
            this.DataBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.DataBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DataBox.Location = new System.Drawing.Point(12, 115);
            this.DataBox.MinimumSize = new System.Drawing.Size(409, 339);
            this.DataBox.Multiline = true;
            this.DataBox.Name = "DataBox";
            this.DataBox.ReadOnly = true;
            this.DataBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DataBox.Size = new System.Drawing.Size(409, 339);
            this.DataBox.TabIndex = 3;
            // 
            // DeviceVIDtbx
            // 
            this.DeviceVIDtbx.Location = new System.Drawing.Point(254, 28);
            this.DeviceVIDtbx.MaxLength = 6;
            this.DeviceVIDtbx.MinimumSize = new System.Drawing.Size(6, 4);
            this.DeviceVIDtbx.Name = "DeviceVIDtbx";
            this.DeviceVIDtbx.Size = new System.Drawing.Size(67, 20);
            this.DeviceVIDtbx.TabIndex = 4;
            this.DeviceVIDtbx.Text = "0x04B4";
            this.DeviceVIDtbx.TextChanged += new System.EventHandler(this.DeviceVIDtbx_TextChanged);
            // 
            // DeviceVIDLbl
            // 
            this.DeviceVIDLbl.AutoSize = true;
            this.DeviceVIDLbl.Location = new System.Drawing.Point(165, 31);
            this.DeviceVIDLbl.Name = "DeviceVIDLbl";
            this.DeviceVIDLbl.Size = new System.Drawing.Size(66, 13);
            this.DeviceVIDLbl.TabIndex = 5;
            this.DeviceVIDLbl.Text = "Device VID*";
            // 
            // DevicePIDLbl
            // 
            this.DevicePIDLbl.AutoSize = true;
            this.DevicePIDLbl.Location = new System.Drawing.Point(165, 56);
            this.DevicePIDLbl.Name = "DevicePIDLbl";
            this.DevicePIDLbl.Size = new System.Drawing.Size(66, 13);
            this.DevicePIDLbl.TabIndex = 7;
            this.DevicePIDLbl.Text = "Device PID*";
            // 
            // DevicePIDtbx
            // 
            this.DevicePIDtbx.Location = new System.Drawing.Point(254, 53);
            this.DevicePIDtbx.MaxLength = 6;
            this.DevicePIDtbx.MinimumSize = new System.Drawing.Size(6, 4);
            this.DevicePIDtbx.Name = "DevicePIDtbx";
            this.DevicePIDtbx.Size = new System.Drawing.Size(67, 20);
            this.DevicePIDtbx.TabIndex = 6;
            this.DevicePIDtbx.Text = "0xE006";
            this.DevicePIDtbx.TextChanged += new System.EventHandler(this.DevicePIDtbx_TextChanged);
            // 
            // VIDPIDWarningLbl
            // 
            this.VIDPIDWarningLbl.AutoSize = true;
            this.VIDPIDWarningLbl.Location = new System.Drawing.Point(12, 37);
            this.VIDPIDWarningLbl.Name = "VIDPIDWarningLbl";
            this.VIDPIDWarningLbl.Size = new System.Drawing.Size(67, 26);
            this.VIDPIDWarningLbl.TabIndex = 8;
            this.VIDPIDWarningLbl.Text = "VID: 0x04B4\r\nPID: 0xE006";
            // 
            // deviceListButton
            // 
            this.deviceListButton.Location = new System.Drawing.Point(15, 79);
            this.deviceListButton.Name = "deviceListButton";
            this.deviceListButton.Size = new System.Drawing.Size(74, 30);
            this.deviceListButton.TabIndex = 9;
            this.deviceListButton.Text = "List devices";
            this.deviceListButton.UseVisualStyleBackColor = true;
            this.deviceListButton.Click += new System.EventHandler(this.deviceListButton_Click);
            // 
            // DnLoadBtn
            // 
            this.DnLoadBtn.Location = new System.Drawing.Point(127, 79);
            this.DnLoadBtn.Name = "DnLoadBtn";
            this.DnLoadBtn.Size = new System.Drawing.Size(194, 30);
            this.DnLoadBtn.TabIndex = 10;
            this.DnLoadBtn.Text = "Download Configuration to Device";
            this.DnLoadBtn.UseVisualStyleBackColor = true;
            this.DnLoadBtn.Click += new System.EventHandler(this.DnLoadBtn_Click_1);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = false;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(441, 483);
            this.Controls.Add(this.DnLoadBtn);
            this.Controls.Add(this.deviceListButton);
            this.Controls.Add(this.DataBox);
            this.Controls.Add(this.VIDPIDWarningLbl);
            this.Controls.Add(this.DevicePIDLbl);
            this.Controls.Add(this.DevicePIDtbx);
            this.Controls.Add(this.DeviceVIDLbl);
            this.Controls.Add(this.DeviceVIDtbx);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(449, 175);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PSoC1 USBFS Bootloader";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;

        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutMenuItem;

        private System.Windows.Forms.OpenFileDialog FOpenDlg;

        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;

        private System.Windows.Forms.TextBox DataBox;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private System.Windows.Forms.TextBox DeviceVIDtbx;
        private System.Windows.Forms.Label DeviceVIDLbl;
        private System.Windows.Forms.Label DevicePIDLbl;
        private System.Windows.Forms.TextBox DevicePIDtbx;
        private System.Windows.Forms.Label VIDPIDWarningLbl;
        private System.Windows.Forms.ToolStripMenuItem deviceManagerToolStripMenuItem;
        private System.Windows.Forms.Button deviceListButton;
        private System.Windows.Forms.Button DnLoadBtn;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.ToolStripMenuItem debugWindowToolStripMenuItem;

    }
}
