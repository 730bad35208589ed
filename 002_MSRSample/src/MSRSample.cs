/*
 * A form that drives a device through MSR_DLL: Open, Close, BeepOn and BeepOff buttons call into
 * it, and four text boxes hold three tracks and raw data. The constructor builds the controls
 * first, then a MsgWin bound to this form, then fills the text boxes with placeholder captions.
 * Open first closes any window titled "MSR_MW" and then passes MsgWin's handle to MSROpen. Close
 * restores the same placeholder captions before calling MSRClose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MSRSample
{
    /// <summary>
    /// Main form.
    /// </summary>
    public class MSRSample : Form
    {
        /// <summary>
        /// Message Window
        /// </summary>
        private MsgWindow MsgWin;

        /// Track 1
        public System.Windows.Forms.TextBox EditTrack1;
        /// Track 2
        public System.Windows.Forms.TextBox EditTrack2;
        /// Track 3
        public System.Windows.Forms.TextBox EditTrack3;
        /// Raw data
        public System.Windows.Forms.TextBox EditTrack4;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public MSRSample()
        {
            // Required for Win Form Designer support
            InitializeComponent();

            // Create message window
            MsgWin = new MsgWindow(this);

            // Initialize edit boxes
            EditTrack1.Text = "Track 1";
            EditTrack2.Text = "Track 2";
            EditTrack3.Text = "Track 3";
            // These captions must match the ones MSRClose_Click restores, so a closed device
            // always shows the same starting text.
            EditTrack4.Text = "Raw data";
        }

        /// <summary>
        /// Called when screen is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MSRSample_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// MSRDevice Open
        /// </summary>
        private void MSROpen_Click(object sender, System.EventArgs e)
        {
            // Both buttons stay disabled while the handler runs, and the Sleep below blocks the UI
            // thread for that time.
            MSROpen.Enabled = false;
            MSRClose.Enabled = false;

            // First Check if MSR_MW window exists
            IntPtr hWnd = MSR_DLL.FindWindow(null, "MSR_MW");
            // FindWindow returns IntPtr.Zero when no window has that title, and then the open goes
            // ahead at once.
            if (hWnd != IntPtr.Zero)
            {
                // Send close message to MSR_MW window
                MSR_DLL.PostMessage(hWnd, MSR_DLL.WM_CLOSE, 0, 0);

                // wait 1000ms
                System.Threading.Thread.Sleep(1000);
            }

            // The handle comes from MsgWin, not from this form, so the device is tied to the
            // message window created in the constructor.
            MSR_DLL.MSROpen(MsgWin.Hwnd);

            // MSROpen's return value is not used, so the buttons come back on whatever the
            // outcome.
            MSROpen.Enabled = true;
            MSRClose.Enabled = true;
        }

        /// <summary>
        /// MSRDevice Close
        /// </summary>
        private void MSRClose_Click(object sender, System.EventArgs e)
        {
            MSROpen.Enabled = false;
            MSRClose.Enabled = false;

            // The boxes are reset before the device is closed, so the form shows the starting text
            // once Close has run.
            EditTrack1.Text = "Track 1";
            EditTrack2.Text = "Track 2";
            EditTrack3.Text = "Track 3";
            EditTrack4.Text = "Raw data";


            // Close the device
            MSR_DLL.MSRClose();

            MSROpen.Enabled = true;
            MSRClose.Enabled = true;
        }

        /// <summary>
        /// MSRDevice BeepOn
        /// </summary>
        private void BeepOn_Click(object sender, System.EventArgs e)
        {
            // Turn beep on
            MSR_DLL.MSRBeepOn(true);
        }

        /// <summary>
        /// MSRDevice BeepOff
        /// </summary>
        private void BeepOff_Click(object sender, System.EventArgs e)
        {
            // Turn beep off
            MSR_DLL.MSRBeepOn(false);
        }

        /// <summary>
        /// Clean up resources.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components starts as null and InitializeComponent never assigns it, so this check
            // keeps Dispose from calling through a null reference.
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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.MSROpen = new System.Windows.Forms.Button();
            this.MSRClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.EditTrack1 = new System.Windows.Forms.TextBox();
            this.EditTrack2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.EditTrack3 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.BeepOn = new System.Windows.Forms.Button();
            this.BeepOff = new System.Windows.Forms.Button();
            this.EditTrack4 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // MSROpen
            // 
            this.MSROpen.Location = new System.Drawing.Point(8, 7);
            this.MSROpen.Name = "MSROpen";
            this.MSROpen.Size = new System.Drawing.Size(66, 26);
            this.MSROpen.TabIndex = 0;
            this.MSROpen.Text = "Open";
            this.MSROpen.Click += new System.EventHandler(this.MSROpen_Click);
            // 
            // MSRClose
            // 
            this.MSRClose.Location = new System.Drawing.Point(147, 7);
            this.MSRClose.Name = "MSRClose";
            this.MSRClose.Size = new System.Drawing.Size(66, 26);
            this.MSRClose.TabIndex = 1;
            this.MSRClose.Text = "Close";
            this.MSRClose.Click += new System.EventHandler(this.MSRClose_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 23);
            this.label1.Text = "Track1";
            // 
            // EditTrack1
            // 
            this.EditTrack1.Location = new System.Drawing.Point(12, 57);
            this.EditTrack1.Multiline = true;
            this.EditTrack1.Name = "EditTrack1";
            this.EditTrack1.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.EditTrack1.Size = new System.Drawing.Size(206, 32);
            this.EditTrack1.TabIndex = 3;
            // 
            // EditTrack2
            // 
            this.EditTrack2.Location = new System.Drawing.Point(12, 112);
            this.EditTrack2.Multiline = true;
            this.EditTrack2.Name = "EditTrack2";
            this.EditTrack2.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.EditTrack2.Size = new System.Drawing.Size(206, 29);
            this.EditTrack2.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 23);
            this.label2.Text = "Track2";
            // 
            // EditTrack3
            // 
            this.EditTrack3.Location = new System.Drawing.Point(13, 170);
            this.EditTrack3.Multiline = true;
            this.EditTrack3.Name = "EditTrack3";
            this.EditTrack3.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.EditTrack3.Size = new System.Drawing.Size(206, 25);
            this.EditTrack3.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 147);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 21);
            this.label3.Text = "Track3";
            // 
            // BeepOn
            // 
            this.BeepOn.Location = new System.Drawing.Point(13, 261);
            this.BeepOn.Name = "BeepOn";
            this.BeepOn.Size = new System.Drawing.Size(66, 26);
            this.BeepOn.TabIndex = 10;
            this.BeepOn.Text = "BeepOn";
            this.BeepOn.Click += new System.EventHandler(this.BeepOn_Click);
            // 
            // BeepOff
            // 
            this.BeepOff.Location = new System.Drawing.Point(147, 261);
            this.BeepOff.Name = "BeepOff";
            this.BeepOff.Size = new System.Drawing.Size(66, 26);
            this.BeepOff.TabIndex = 11;
            this.BeepOff.Text = "BeepOff";
            this.BeepOff.Click += new System.EventHandler(this.BeepOff_Click);
            // 
            // EditTrack4
            // 
            this.EditTrack4.Location = new System.Drawing.Point(13, 226);
            this.EditTrack4.Multiline = true;
            this.EditTrack4.Name = "EditTrack4";
            this.EditTrack4.Size = new System.Drawing.Size(206, 29);
            this.EditTrack4.TabIndex = 16;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 200);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 23);
            this.label4.Text = "Raw Data";
            // 
            // MSRSample
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(229, 298);
            this.Controls.Add(this.EditTrack4);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.BeepOff);
            this.Controls.Add(this.BeepOn);
            this.Controls.Add(this.EditTrack3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.EditTrack2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.EditTrack1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.MSRClose);
            this.Controls.Add(this.MSROpen);
            this.MaximizeBox = false;
            this.Name = "MSRSample";
            this.Text = "MSRSample";
            this.Load += new System.EventHandler(this.MSRSample_Load);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// InitializeComponent creates and places these controls, and the Open and Close handlers
        /// switch MSROpen and MSRClose on and off.
        /// </summary>
        private MainMenu mainMenu1;
        private Button MSROpen;
        private Button MSRClose;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button BeepOn;
        private Button BeepOff;
        private Label label4;
    }
}
