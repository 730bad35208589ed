using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

[module: DefaultCharSet(CharSet.Unicode)]

namespace BCR1DSample
{
	/// <summary>
	/// This class define barcode window
	/// Process barcode data and uninitialize windows
	/// </summary>
	public class MsgWindow : Microsoft.WindowsCE.Forms.MessageWindow
	{
		private BCR1DSample msgform;
	
		public MsgWindow(BCR1DSample msgform)
		{
			this.msgform = msgform;
		}

		/// <summary>
		/// Only WM_BARCODE_COMPLETE is handled here. Every message, including that one, still goes
		/// on to base.WndProc.
		/// </summary>
		protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message msg)
		{
			// A new buffer for each message, so no chars from an earlier, longer scan are left
			// over.
			char[] cData = new char[1024];
			string strData;
			uint result;

			switch( msg.Msg )
			{
				case BCR_DLL.WM_BARCODE_COMPLETE: // if read barcode data form driver
					// The length passed here must match the size of cData, or the driver may write
					// past the array; change both together.
					result = BCR_DLL.CodeReadString(cData, 1024); // read barcode data
					// The string ends at the driver's terminating NUL; a failed read shows nothing.
					strData = result == BCR_DLL.BARCODE_OK ? new string(cData).TrimEnd('\0') : ""; // parse barcode buffer

					// The form must expose TextBarData for this window to write each scan into.
					msgform.TextBarData.Text = strData; // set value of barcode data
					break;
			}


			base.WndProc(ref msg);
		}
	}
	


	/// <summary>
	/// This is main class
	/// Execute barcode sample application.
	/// </summary>
	static class Program 
	{
		/// <summary>
		/// This is a principal function
		/// Sample application run.
		/// </summary>
		[MTAThread]
		static void Main() 
		{
			// Blocks until the form closes, so the program ends when the form is closed.
			Application.Run(new BCR1DSample());
		}
	}


	/// <summary>
	/// define barcode DLL
	/// any structure, define and function to control barcode engine
	/// </summary>
	internal class BCR_DLL
	{
		public const string DLLName = "BCR_DLL.dll";


		///////////////////////////////////////////////////////////////////////////
		// define product version
		public const int BARCODE_DRIVER_VERSION = 100;


		///////////////////////////////////////////////////////////////////////////
		// define return value
		public const int BARCODE_OK 				= 2000;
		/// <summary>
		/// Every driver result is in the 2000 range. 2000 is success and anything else is an error;
		/// compare the uint results against these values.
		/// </summary>
		public const int BARCODE_ERROR_POWERON 		= 2001;
		public const int BARCODE_ERROR_POWEROFF 	= 2002;
		public const int BARCODE_ERROR_SERIAL_OPEN 	= 2010;
		public const int BARCODE_ERROR_SERIAL_CLOSE 	= 2011;
		public const int BARCODE_ERROR_SERIAL_CLEAR 	= 2012;
		public const int BARCODE_ERROR_SERIAL_DATA 	= 2013;
		public const int BARCODE_ERROR_FILE_SETTING 	= 2014;
		public const int BARCODE_ERROR_ALREADY_USED    = 2015;


		///////////////////////////////////////////////////////////////////////////
		// define serial parameter
		public const int BAR_SET_TRIGGER			= 0x8A;

		public const int TRIGGER_PULSE 				= 0x02;
		public const int TRIGGER_HOST 				= 0x08;
		public const int TRIGGER_BLINK 				= 0x07;
		public const int TRIGGER_CONTINUOUS 		= 0x04;
		public const int TRIGGER_LEVEL 				= 0x00;

		public const int BAR_SET_CODEID 			= 0x2D;
		public const int ENABLE_CODEID 				= 0x02;
		public const int DISABLE_CODEID 			= 0x00;

		public const int BAR_SET_PRESUFFIX			= 0xEB;

		/// <summary>
		/// The modes combine as bits: PRE = 4, SUF1 = 1 and SUF2 = 2. For example, 4 + 1 + 2 = 7
		/// gives prefix plus both suffixes, and 4 + 1 = 5 gives PRESUF1.
		/// </summary>
		public const int SET_MODE_PRESUF1SUF2 		= 7;
		public const int SET_MODE_NONE 				= 0;
		public const int SET_MODE_SUF1 				= 1;
		public const int SET_MODE_SUF2				= 2;
		public const int SET_MODE_SUF1SUF2			= 3;
		public const int SET_MODE_PRE				= 4;
		public const int SET_MODE_PRESUF1			= 5;
		public const int SET_MODE_PRESUF2			= 6;

		public const int SET_PREFIX					= 105;
		public const int SET_SUFFIX1				= 104;
		public const int SET_SUFFIX2				= 106;

		// user defined message
		public const int WM_USER						= 0x400;
		/// <summary>
		/// 0x400 + 5001 = 1024 + 5001 = 6025; the next message is 6026. The driver must post the
		/// same numbers for WndProc to match them.
		/// </summary>
		public const int WM_BARCODE_MESSAGE				= WM_USER+5001;
		public const int WM_BARCODE_COMPLETE			= WM_USER+5002;


		///////////////////////////////////////////////////////////////////////////
		// define bar code types
		public const int BARCODE_ENABLE			= 1;
		public const int BARCODE_DISABLE		= 0;

		public const int BARCODE_TYPE_CODE39			= 0;
		public const int BARCODE_TYPE_CODABAR			= 7;					
		public const int BARCODE_TYPE_CODE128			= 8;	
		public const int BARCODE_TYPE_DISCRETE2OF5		= 5;	
		public const int BARCODE_TYPE_INTERLEAVED2OF5   = 6;	
		public const int BARCODE_TYPE_CODE93			= 9;

		public const int BARCODE_TYPE_UPC_A				= 1;
		public const int BARCODE_TYPE_UPC_E				= 2;
		public const int BARCODE_TYPE_UPC_E1			= 12;
		public const int BARCODE_TYPE_EAN8				= 4;
		public const int BARCODE_TYPE_EAN13				= 3;
		public const int BARCODE_TYPE_MSIPLESSEY		= 11;

		/// <summary>
		/// Same value as BARCODE_TYPE_CODE128, so a type value of 8 cannot tell Code 128 from
		/// EAN-128.
		/// </summary>
		public const int BARCODE_TYPE_EAN128			= 8;
		public const int BARCODE_UCCEAN_128_CODE		= 14;
		public const int BARCODE_ISBT_128_CODE			= 84;
		public const int BARCODE_TYPE_TRIOPTIC_CODE39	= 13;
		public const int BARCODE_TYPE_BOOKLAND_EAN		= 83;
		public const int BARCODE_TYPE_COUPON_CODE		= 85;



		///////////////////////////////////////////////////////////////////////////
		// define length of bar code
		public const int ANY_LENGTH	= 0;
		public const int LENGTH_INTERLEAVED2OF5_CODE	= 22;
		public const int LENGTH_DISCRETE2OF5_CODE		= 20;
		public const int LENGTH_CODABAR_CODE			= 24;


		
		///////////////////////////////////////////////////////////////////////////
		// BCR_DLL interface function 
		// Initializes the barcode engine
		[DllImport(DLLName, SetLastError=true)]
		public static extern uint CodeOpen(IntPtr hAppWinHnd);


		///////////////////////////////////////////////////////////////////////////
		// BCR_DLL interface function 
		// Uninitializes the barcode engine
		[DllImport(DLLName, SetLastError=true)]
		public static extern uint CodeClose();


		///////////////////////////////////////////////////////////////////////////
		// BCR_DLL interface function 
		// Get barcode drivier's version
		[DllImport(DLLName, SetLastError=true)]
		public static extern uint CodeVersion();
		

		///////////////////////////////////////////////////////////////////////////
		// BCR_DLL interface function 
		// Get barcode data.
		[DllImport(DLLName, SetLastError=true)]		
		public static extern uint CodeRead(char [] a_pData, int length);


		///////////////////////////////////////////////////////////////////////////
		// BCR_DLL interface function 
		// Get barcode string data.
		[DllImport(DLLName, SetLastError=true)]		
		public static extern uint CodeReadString(char [] a_pData, int length);


		///////////////////////////////////////////////////////////////////////////
		// BCR_DLL interface function 
		// Set initialize setting 
		[DllImport(DLLName, SetLastError=true)]	
		public static extern uint CodeSetDefault();


		///////////////////////////////////////////////////////////////////////////
		// BCR_DLL interface function 
		// Set barcode's parameter
		[DllImport(DLLName, SetLastError=true)]
		public static extern uint CodeSetParameters(
			char paramNumber	// index number
			, char paramValue	// set value
			,bool bTemporary    // temporary setting
			);


		///////////////////////////////////////////////////////////////////////////
		// BCR_DLL interface function 
		// Start the barcode trigger.
		[DllImport(DLLName, SetLastError=true)]
		public static extern uint CodeTriggerStart();


		///////////////////////////////////////////////////////////////////////////
		// BCR_DLL interface function
		// Stop the barcode trigger.
		[DllImport(DLLName, SetLastError=true)]
		public static extern uint CodeTriggerStop();

		///////////////////////////////////////////////////////////////////////////
		// BCR_DLL interface function 
		// Set barcode buzzer
		[DllImport(DLLName, SetLastError=true)]	
		public static extern uint CodeSetBeep(bool bBeep);





		///////////////////////////////////////////////////////////////////////////
		// It contained the window handle for PDA
		// It receive user defined message from barcode driver
		// find window handle for PDA
		[DllImport("coredll.dll", SetLastError=true, CharSet=CharSet.Auto)]
		public static extern IntPtr FindWindow(
			string lpClassName, 
			string lpWindowName
			);
	
		

		///////////////////////////////////////////////////////////////////////////
		// CE function for send message to alorithm
		[DllImport("coredll.dll", SetLastError=true, CharSet=CharSet.Auto)]
		public static extern IntPtr PostMessage(
			IntPtr hwnd,	// handle to destination window
			uint wMsg,		// message
			uint wParam,	// first message parameter
			uint lParam		// second message parameter
			);
	}
}
