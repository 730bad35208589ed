/*
 * A Windows CE form drives a barcode reader through static calls on BCR_DLL, with one button per
 * call. The constructor builds the controls and then a MsgWindow bound to the form. Open hands
 * that window's handle to CodeOpen, so the window must exist before any click. Most handlers send
 * one CodeSetParameters pair. The prefix/suffix handler reads three one-character boxes, picks a
 * mode from which ones are filled, and sends the mode and then each character with 800 ms pauses
 * between calls. All calls run on the UI thread, so the form stops responding until each one
 * returns.
 */
namespace BCR1DSample
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Microsoft.WindowsCE.Forms;

	/// <summary>
	/// BCR1DSample 의 요약 설명입니다.
	/// </summary>
	public class BCR1DSample : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;

		private System.Windows.Forms.Button    BCROpen     ;
		private System.Windows.Forms.Button    BCRClose    ;
		private System.Windows.Forms.Button    BeepOff     ;
		private System.Windows.Forms.Button    BeepOn      ;
		private System.Windows.Forms.Button    TriggerOn   ;
		private System.Windows.Forms.Button    TriggerOff  ;
		private System.Windows.Forms.Label     label1      ;
		private System.Windows.Forms.Button    TrgHost     ;
		private System.Windows.Forms.Button    TrgBlink    ;
		private System.Windows.Forms.Button    AddID       ;
		private System.Windows.Forms.Button    DelCodeID   ;
		private System.Windows.Forms.TextBox   APrefix      ;
		private System.Windows.Forms.Label     label2      ;
		private System.Windows.Forms.Label     label3      ;
		private System.Windows.Forms.Label     label4      ;
		private System.Windows.Forms.Button    AddPreSuf   ;
		private System.Windows.Forms.TextBox   ASuffix1    ;
		private System.Windows.Forms.TextBox   ASuffix2    ;
		private System.Windows.Forms.Button    EnableEAN13;
		private System.Windows.Forms.Button    DisableEAN13;
		/// <summary>
		/// Public, unlike the other controls, so code outside this form can reach it; Open and
		/// Close both clear it.
		/// </summary>
		public System.Windows.Forms.TextBox TextBarData;
		private System.Windows.Forms.Button    SetLength;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Created once in the constructor with this form, and its Hwnd is the handle passed to
		/// CodeOpen.
		/// </summary>
		MsgWindow  MsgWin;

		/// <summary>
		/// 사용되고 있는 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it stays null here and only
			// base.Dispose runs.
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.BCROpen = new System.Windows.Forms.Button();
            this.BCRClose = new System.Windows.Forms.Button();
            this.TextBarData = new System.Windows.Forms.TextBox();
            this.BeepOff = new System.Windows.Forms.Button();
            this.BeepOn = new System.Windows.Forms.Button();
            this.TriggerOn = new System.Windows.Forms.Button();
            this.TriggerOff = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.TrgHost = new System.Windows.Forms.Button();
            this.TrgBlink = new System.Windows.Forms.Button();
            this.AddID = new System.Windows.Forms.Button();
            this.DelCodeID = new System.Windows.Forms.Button();
            this.APrefix = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.AddPreSuf = new System.Windows.Forms.Button();
            this.ASuffix1 = new System.Windows.Forms.TextBox();
            this.ASuffix2 = new System.Windows.Forms.TextBox();
            this.EnableEAN13 = new System.Windows.Forms.Button();
            this.DisableEAN13 = new System.Windows.Forms.Button();
            this.SetLength = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // BCROpen
            // 
            this.BCROpen.Location = new System.Drawing.Point(22, 4);
            this.BCROpen.Name = "BCROpen";
            this.BCROpen.Size = new System.Drawing.Size(53, 15);
            this.BCROpen.TabIndex = 0;
            this.BCROpen.Text = "Open";
            this.BCROpen.Click += new System.EventHandler(this.BCROpen_Click);
            // 
            // BCRClose
            // 
            this.BCRClose.Location = new System.Drawing.Point(130, 4);
            this.BCRClose.Name = "BCRClose";
            this.BCRClose.Size = new System.Drawing.Size(49, 15);
            this.BCRClose.TabIndex = 1;
            this.BCRClose.Text = "Close";
            this.BCRClose.Click += new System.EventHandler(this.BCRClose_Click);
            // 
            // TextBarData
            // 
            this.TextBarData.Location = new System.Drawing.Point(9, 21);
            this.TextBarData.Multiline = true;
            this.TextBarData.Name = "TextBarData";
            this.TextBarData.Size = new System.Drawing.Size(211, 29);
            this.TextBarData.TabIndex = 2;
            // 
            // BeepOff
            // 
            this.BeepOff.Location = new System.Drawing.Point(121, 78);
            this.BeepOff.Name = "BeepOff";
            this.BeepOff.Size = new System.Drawing.Size(68, 24);
            this.BeepOff.TabIndex = 4;
            this.BeepOff.Text = "BeepOff";
            this.BeepOff.Click += new System.EventHandler(this.BeepOff_Click);
            // 
            // BeepOn
            // 
            this.BeepOn.Location = new System.Drawing.Point(14, 78);
            this.BeepOn.Name = "BeepOn";
            this.BeepOn.Size = new System.Drawing.Size(68, 24);
            this.BeepOn.TabIndex = 3;
            this.BeepOn.Text = "BeepOn";
            this.BeepOn.Click += new System.EventHandler(this.BeepOn_Click);
            // 
            // TriggerOn
            // 
            this.TriggerOn.Location = new System.Drawing.Point(14, 52);
            this.TriggerOn.Name = "TriggerOn";
            this.TriggerOn.Size = new System.Drawing.Size(76, 24);
            this.TriggerOn.TabIndex = 5;
            this.TriggerOn.Text = "Trigger On";
            this.TriggerOn.Click += new System.EventHandler(this.TriggerOn_Click);
            // 
            // TriggerOff
            // 
            this.TriggerOff.Location = new System.Drawing.Point(121, 52);
            this.TriggerOff.Name = "TriggerOff";
            this.TriggerOff.Size = new System.Drawing.Size(78, 24);
            this.TriggerOff.TabIndex = 6;
            this.TriggerOff.Text = "Trigger Off";
            this.TriggerOff.Click += new System.EventHandler(this.TriggerOff_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 105);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 34);
            this.label1.Text = "Trigger Mode :";
            // 
            // TrgHost
            // 
            this.TrgHost.Location = new System.Drawing.Point(71, 105);
            this.TrgHost.Name = "TrgHost";
            this.TrgHost.Size = new System.Drawing.Size(45, 24);
            this.TrgHost.TabIndex = 8;
            this.TrgHost.Text = "Host";
            this.TrgHost.Click += new System.EventHandler(this.TrgHost_Click);
            // 
            // TrgBlink
            // 
            this.TrgBlink.Location = new System.Drawing.Point(152, 105);
            this.TrgBlink.Name = "TrgBlink";
            this.TrgBlink.Size = new System.Drawing.Size(47, 24);
            this.TrgBlink.TabIndex = 10;
            this.TrgBlink.Text = "Blink";
            this.TrgBlink.Click += new System.EventHandler(this.TrgBlink_Click);
            // 
            // AddID
            // 
            this.AddID.Location = new System.Drawing.Point(11, 137);
            this.AddID.Name = "AddID";
            this.AddID.Size = new System.Drawing.Size(101, 23);
            this.AddID.TabIndex = 11;
            this.AddID.Text = "Add Code ID";
            this.AddID.Click += new System.EventHandler(this.AddID_Click);
            // 
            // DelCodeID
            // 
            this.DelCodeID.Location = new System.Drawing.Point(119, 137);
            this.DelCodeID.Name = "DelCodeID";
            this.DelCodeID.Size = new System.Drawing.Size(99, 23);
            this.DelCodeID.TabIndex = 12;
            this.DelCodeID.Text = "Delete Code ID";
            this.DelCodeID.Click += new System.EventHandler(this.DelCodeID_Click);
            // 
            // APrefix
            // 
            this.APrefix.Location = new System.Drawing.Point(18, 177);
            this.APrefix.Name = "APrefix";
            this.APrefix.Size = new System.Drawing.Size(33, 23);
            this.APrefix.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 161);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.Text = "Prefix";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(69, 161);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 16);
            this.label3.Text = "Suffix1";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(124, 161);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 16);
            this.label4.Text = "Suffix2";
            // 
            // AddPreSuf
            // 
            this.AddPreSuf.Location = new System.Drawing.Point(177, 171);
            this.AddPreSuf.Name = "AddPreSuf";
            this.AddPreSuf.Size = new System.Drawing.Size(41, 26);
            this.AddPreSuf.TabIndex = 19;
            this.AddPreSuf.Text = "Add";
            this.AddPreSuf.Click += new System.EventHandler(this.AddPreSuf_Click);
            // 
            // ASuffix1
            // 
            this.ASuffix1.Location = new System.Drawing.Point(72, 177);
            this.ASuffix1.Name = "ASuffix1";
            this.ASuffix1.Size = new System.Drawing.Size(33, 23);
            this.ASuffix1.TabIndex = 20;
            // 
            // ASuffix2
            // 
            this.ASuffix2.Location = new System.Drawing.Point(129, 177);
            this.ASuffix2.Name = "ASuffix2";
            this.ASuffix2.Size = new System.Drawing.Size(33, 23);
            this.ASuffix2.TabIndex = 21;
            // 
            // EnableEAN13
            // 
            this.EnableEAN13.Location = new System.Drawing.Point(12, 203);
            this.EnableEAN13.Name = "EnableEAN13";
            this.EnableEAN13.Size = new System.Drawing.Size(209, 20);
            this.EnableEAN13.TabIndex = 22;
            this.EnableEAN13.Text = "Enable BARCODE_TYPE_CODE93";
            this.EnableEAN13.Click += new System.EventHandler(this.EnableEAN13_Click);
            // 
            // DisableEAN13
            // 
            this.DisableEAN13.Location = new System.Drawing.Point(12, 226);
            this.DisableEAN13.Name = "DisableEAN13";
            this.DisableEAN13.Size = new System.Drawing.Size(209, 20);
            this.DisableEAN13.TabIndex = 23;
            this.DisableEAN13.Text = "Disable BARCODE_TYPE_CODE93";
            this.DisableEAN13.Click += new System.EventHandler(this.DisableEAN13_Click);
            // 
            // SetLength
            // 
            this.SetLength.Location = new System.Drawing.Point(26, 250);
            this.SetLength.Name = "SetLength";
            this.SetLength.Size = new System.Drawing.Size(172, 22);
            this.SetLength.TabIndex = 28;
            this.SetLength.Text = "Length";
            this.SetLength.Click += new System.EventHandler(this.SetLength_Click);
            // 
            // BCR1DSample
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(227, 282);
            this.Controls.Add(this.SetLength);
            this.Controls.Add(this.DisableEAN13);
            this.Controls.Add(this.EnableEAN13);
            this.Controls.Add(this.ASuffix2);
            this.Controls.Add(this.ASuffix1);
            this.Controls.Add(this.AddPreSuf);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.APrefix);
            this.Controls.Add(this.DelCodeID);
            this.Controls.Add(this.AddID);
            this.Controls.Add(this.TrgBlink);
            this.Controls.Add(this.TrgHost);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TriggerOff);
            this.Controls.Add(this.TriggerOn);
            this.Controls.Add(this.BeepOff);
            this.Controls.Add(this.BeepOn);
            this.Controls.Add(this.TextBarData);
            this.Controls.Add(this.BCRClose);
            this.Controls.Add(this.BCROpen);
            this.MaximizeBox = false;
            this.Name = "BCR1DSample";
            this.Text = "BCR1DSample";
            this.Load += new System.EventHandler(this.BCR1DSample_Load);
            this.ResumeLayout(false);
        }
		#endregion

		public BCR1DSample()
		{
			//
			// Windows Form 디자이너 지원에 필요한 메서드입니다.
			//
			InitializeComponent();
			// Built after InitializeComponent, so the MsgWindow receives a form whose controls,
			// TextBarData among them, already exist.
			MsgWin = new MsgWindow(this);
		}

		/// <summary>
		/// Empty, but InitializeComponent binds it to Load, so removing it means removing that
		/// binding too.
		/// </summary>
		private void BCR1DSample_Load(object sender, System.EventArgs e)
		{
		}

		private void BCROpen_Click(object sender, System.EventArgs e)
		{
			// Both buttons are greyed while the blocking call runs on the UI thread and are
			// re-enabled once it returns, whatever its outcome.
			BCROpen.Enabled = false;
			BCRClose.Enabled = false;

			// The reader is opened against MsgWin's window handle rather than the form's own
			// handle.
			BCR_DLL.CodeOpen(MsgWin.Hwnd);
			// Clears any text left over from an earlier session.
			TextBarData.Text = "";

			BCROpen.Enabled = true;
			BCRClose.Enabled = true;
		}

		private void BCRClose_Click(object sender, System.EventArgs e)
		{
			BCROpen.Enabled = false;
			BCRClose.Enabled = false;

			// Same disable, call, clear and re-enable order as Open, here around CodeClose.
			BCR_DLL.CodeClose();
			TextBarData.Text = "";

			BCROpen.Enabled = true;
			BCRClose.Enabled = true;
		}

		private void TriggerOn_Click(object sender, System.EventArgs e)
		{
			// Host trigger mode is sent before every start, so Trigger On sends host mode even
			// after Blink was chosen.
			BCR_DLL.CodeSetParameters((char)BCR_DLL.BAR_SET_TRIGGER, (char)BCR_DLL.TRIGGER_HOST, true);
			BCR_DLL.CodeTriggerStart();
		}

		private void TriggerOff_Click(object sender, System.EventArgs e)
		{
			// Sends only the stop; no trigger mode is sent with it.
			BCR_DLL.CodeTriggerStop();
		}

		private void BeepOn_Click(object sender, System.EventArgs e)
		{
			// BeepOn and BeepOff differ only in this argument.
			BCR_DLL.CodeSetBeep(true);
		}

		private void BeepOff_Click(object sender, System.EventArgs e)
		{
			BCR_DLL.CodeSetBeep(false);
		}

		private void TrgHost_Click(object sender, System.EventArgs e)
		{
			// Same call as the first step of Trigger On, but the trigger is not started.
			BCR_DLL.CodeSetParameters((char)BCR_DLL.BAR_SET_TRIGGER, (char)BCR_DLL.TRIGGER_HOST, true);
		}

		private void TrgBlink_Click(object sender, System.EventArgs e)
		{
			// Differs from Host only in the mode value. Both trigger-mode calls pass true as the
			// third argument, while the code-ID, prefix/suffix, raw-parameter and length calls
			// pass false.
			BCR_DLL.CodeSetParameters((char)BCR_DLL.BAR_SET_TRIGGER, (char)BCR_DLL.TRIGGER_BLINK, true);
		}

		private void AddID_Click(object sender, System.EventArgs e)
		{
			// Add and Delete send under BAR_SET_CODEID and differ only in the second value.
			BCR_DLL.CodeSetParameters((char)BCR_DLL.BAR_SET_CODEID, (char)BCR_DLL.ENABLE_CODEID, false);
		}

		private void DelCodeID_Click(object sender, System.EventArgs e)
		{
			BCR_DLL.CodeSetParameters((char)BCR_DLL.BAR_SET_CODEID, (char)BCR_DLL.DISABLE_CODEID, false);
		}

		private void EnableEAN13_Click(object sender, System.EventArgs e)
		{
			// Sends raw parameter 0x05 with value 0x01; the Disable handler sends the same
			// parameter with 0x00.
			BCR_DLL.CodeSetParameters('\x05', '\x01', false);
		}

		private void DisableEAN13_Click(object sender, System.EventArgs e)
		{
			BCR_DLL.CodeSetParameters('\x05', '\x00', false);
		}

		private void AddPreSuf_Click(object sender, System.EventArgs e)
		{
			// Each array starts with one element, so indexing [0] stays in range in every case.
			// ToCharArray replaces an array only when its box holds exactly one character, so each
			// replacement also has one element.
			char[] Prefix = new char[1];
			char[] Suffix1 = new char[1];
			char[] Suffix2 = new char[1];
			int    Combination = 0;

			// A box counts only when it holds exactly one character. All three empty, or any box
			// with two or more characters, leaves Combination at 0 and takes case 0.
			if( APrefix.TextLength == 1 && ASuffix1.TextLength == 1 && ASuffix2.TextLength == 1 )
			{
				Combination = 1;
				Prefix = APrefix.Text.ToCharArray();
				Suffix1 = ASuffix1.Text.ToCharArray();
				Suffix2 = ASuffix2.Text.ToCharArray();
			}
			// The seven tests are mutually exclusive, so at most one sets Combination and their
			// order does not matter. Example: prefix "#", Suffix1 "!" and an empty Suffix2 match
			// only this test and give case 2.
			if( APrefix.TextLength == 1 && ASuffix1.TextLength == 1 && ASuffix2.TextLength == 0 )
			{
				Combination = 2;
				Prefix = APrefix.Text.ToCharArray();
				Suffix1 = ASuffix1.Text.ToCharArray();
			}
			if( APrefix.TextLength == 1 && ASuffix1.TextLength == 0 && ASuffix2.TextLength == 0 )
			{
				Combination = 3;
				Prefix = APrefix.Text.ToCharArray();
			}
			if( APrefix.TextLength == 1 && ASuffix1.TextLength == 0 && ASuffix2.TextLength == 1 )
			{
				Combination = 4;
				Prefix = APrefix.Text.ToCharArray();
				Suffix2 = ASuffix2.Text.ToCharArray();
			}
			if( APrefix.TextLength == 0 && ASuffix1.TextLength == 0 && ASuffix2.TextLength == 1 )
			{
				Combination = 5;
				Suffix2 = ASuffix2.Text.ToCharArray();
			}
			if( APrefix.TextLength == 0 && ASuffix1.TextLength == 1 && ASuffix2.TextLength == 1 )
			{
				Combination = 6;
				Suffix1 = ASuffix1.Text.ToCharArray();
				Suffix2 = ASuffix2.Text.ToCharArray();
			}
			if( APrefix.TextLength == 0 && ASuffix1.TextLength == 1 && ASuffix2.TextLength == 0 )
			{
				Combination = 7;
				Suffix1 = ASuffix1.Text.ToCharArray();
			}

			// The value sent with BAR_SET_PRESUFFIX adds 4 for a prefix, 1 for Suffix1 and 2 for
			// Suffix2. For example, prefix and Suffix2 give case 4 and value 6. Case 0 sends 0.
			switch(Combination)
			{
				// Sends the mode alone, with no characters following.
				case 0:
					BCR_DLL.CodeSetParameters((char)BCR_DLL.BAR_SET_PRESUFFIX, (char)BCR_DLL.SET_MODE_NONE, false);
					break;

				case 1:
					BCR_DLL.CodeSetParameters((char)BCR_DLL.BAR_SET_PRESUFFIX, (char)BCR_DLL.SET_MODE_PRESUF1SUF2, false);
					// Every case sends the mode first and then its characters, with an 800 ms
					// Sleep before each character. Case 1 therefore holds the UI thread for 2.4 s.
					System.Threading.Thread.Sleep(800);
					// Each character is sent as typed.
					BCR_DLL.CodeSetParameters((char)BCR_DLL.SET_PREFIX, Prefix[0], false);
					System.Threading.Thread.Sleep(800);
					BCR_DLL.CodeSetParameters((char)BCR_DLL.SET_SUFFIX1, Suffix1[0], false);
					System.Threading.Thread.Sleep(800);
					BCR_DLL.CodeSetParameters((char)BCR_DLL.SET_SUFFIX2, Suffix2[0], false);
					break;	
				
				case 2:
					BCR_DLL.CodeSetParameters((char)BCR_DLL.BAR_SET_PRESUFFIX, (char)BCR_DLL.SET_MODE_PRESUF1, false);
					System.Threading.Thread.Sleep(800);
					BCR_DLL.CodeSetParameters((char)BCR_DLL.SET_PREFIX, Prefix[0], false);
					System.Threading.Thread.Sleep(800);
					BCR_DLL.CodeSetParameters((char)BCR_DLL.SET_SUFFIX1, Suffix1[0], false);
					break;	

				case 3:
					BCR_DLL.CodeSetParameters((char)BCR_DLL.BAR_SET_PRESUFFIX, (char)BCR_DLL.SET_MODE_PRE, false);
					System.Threading.Thread.Sleep(800);
					BCR_DLL.CodeSetParameters((char)BCR_DLL.SET_PREFIX, Prefix[0], false);
					break;	

				case 4:
					BCR_DLL.CodeSetParameters((char)BCR_DLL.BAR_SET_PRESUFFIX, (char)BCR_DLL.SET_MODE_PRESUF2, false);
					System.Threading.Thread.Sleep(800);
					BCR_DLL.CodeSetParameters((char)BCR_DLL.SET_PREFIX, Prefix[0], false);
					System.Threading.Thread.Sleep(800);
					BCR_DLL.CodeSetParameters((char)BCR_DLL.SET_SUFFIX2, Suffix2[0], false);
					break;	

				case 5:
					BCR_DLL.CodeSetParameters((char)BCR_DLL.BAR_SET_PRESUFFIX, (char)BCR_DLL.SET_MODE_SUF2, false);
					System.Threading.Thread.Sleep(800);
					BCR_DLL.CodeSetParameters((char)BCR_DLL.SET_SUFFIX2, Suffix2[0], false);
					break;	

				case 6:
					BCR_DLL.CodeSetParameters((char)BCR_DLL.BAR_SET_PRESUFFIX, (char)BCR_DLL.SET_MODE_SUF1SUF2, false);
					System.Threading.Thread.Sleep(800);
					BCR_DLL.CodeSetParameters((char)BCR_DLL.SET_SUFFIX1, Suffix1[0], false);
					System.Threading.Thread.Sleep(800);
					BCR_DLL.CodeSetParameters((char)BCR_DLL.SET_SUFFIX2, Suffix2[0], false);
					break;	

				case 7:
					BCR_DLL.CodeSetParameters((char)BCR_DLL.BAR_SET_PRESUFFIX, (char)BCR_DLL.SET_MODE_SUF1, false);
					System.Threading.Thread.Sleep(800);
					BCR_DLL.CodeSetParameters((char)BCR_DLL.SET_SUFFIX1, Suffix1[0], false);
					break;	
								
			}
		}

		private void SetLength_Click(object sender, System.EventArgs e)
		{
			// Raw parameter 0x14 with value 0x00. No box is read, so this button sends the same
			// pair every time.
			BCR_DLL.CodeSetParameters('\x14', '\x00', false);	
		}
	}
}
