/*
 * Declares bindings to a native magnetic-stripe reader library and to the coredll FindWindow and
 * PostMessage functions, together with track selectors, status codes and custom window message
 * numbers. MsgWindow is a hidden message window: when one of those custom messages arrives, it
 * reads the matching track through MSRReadString into a fresh buffer, strips trailing nulls and
 * shows the text in one of the MSRSample form's four EditTrack boxes.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;

[module: DefaultCharSet(CharSet.Unicode)]

namespace MSRSample
{
	class MSR_DLL
	{
		public const string DLLName = "MSR_DLL.dll";

		//Card reader function (by array)
		[DllImport(DLLName, EntryPoint = "MSROpen", SetLastError = true)]
		public static extern uint MSROpen(IntPtr hAppWinHnd);

		[DllImport(DLLName, EntryPoint = "MSRClose", SetLastError = true)]
		public static extern uint MSRClose();

		/// <summary>
		/// These selectors are passed as CardType to MSRRead or MSRReadString; GET_ALL is the one
		/// used when the completion message arrives.
		/// </summary>
		public const int GET_TRK_1 = 1;
		public const int GET_TRK_2 = 2;
		public const int GET_TRK_3 = 3;
		public const int GET_ALL = 4;

		[DllImport(DLLName, EntryPoint = "MSRRead", SetLastError = true)]
		public static extern uint MSRRead(
			Int32 CardType,
			char[] a_pData,
			Int32 length
		);

		//Card reader function (by string)
		[DllImport(DLLName, EntryPoint = "MSRReadString", SetLastError = true)]
		public static extern uint MSRReadString(
			Int32 CardType,
			char[] a_tData,
			Int32 length
		);

		[DllImport(DLLName, EntryPoint = "MSRBeepOn", SetLastError = true)]
		public static extern uint MSRBeepOn(bool bBeep);

		//error codes
		public const int CARDREADER_DRIVER_VERSION = 101;
		public const int CARDREADER_OK = 2000;
		public const int CARDREADER_ERROR_POWERON = 2001;
		public const int CARDREADER_ERROR_POWEROFF = 2002;
		public const int CARDREADER_ERROR_SERIAL_OPEN = 2010;
		public const int CARDREADER_ERROR_SERIAL_CLOSE = 2011;
		public const int CARDREADER_ERROR_SERIAL_CLEAR = 2012;
		public const int CARDREADER_ERROR_SERIAL_DATA = 2013;
		public const int CARDREADER_ERROR_FILE_SETTING = 2014;
		public const int CARDREADER_ERROR_ALREADY_USED = 2015;


		[DllImport("coredll.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern IntPtr FindWindow(
			string lpClassName,
			string lpWindowName
		);

		[DllImport("coredll.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern IntPtr PostMessage(
			IntPtr hwnd,
			uint wMsg,
			uint wParam,
			uint lParam
		);


		/// <summary>
		/// Custom messages are offsets from WM_USER (0x400), so WM_CARD_TRACK_1_RECEIVE is 0x400 +
		/// 82 = 0x452; note that track 1 uses 82 while tracks 2 and 3 use 79 and 80.
		/// </summary>
		public const int WM_USER = 0x400;
		public const int WM_COMM_RXCHAR_MESSAGE = (WM_USER + 77);
		public const int WM_COMM_RXCHAR_COMPLETE = (WM_USER + 78);

		public const int WM_CARD_TRACK_1_RECEIVE = (WM_USER + 82);
		public const int WM_CARD_TRACK_2_RECEIVE = (WM_USER + 79);
		public const int WM_CARD_TRACK_3_RECEIVE = (WM_USER + 80);
		public const int WM_CARD_ERROR_READ = (WM_USER + 81);

		public const int WM_CLOSE = 0x0010;
	}

	public class MsgWindow : MessageWindow
	{
		/// <summary>
		/// The form whose EditTrack1 to EditTrack4 boxes receive the results; it is set once by the
		/// constructor.
		/// </summary>
		private MSRSample msgform;
		public MsgWindow(MSRSample msgform)
		{
			this.msgform = msgform;
		}

		protected override void WndProc(ref Message msg)
		{
			// Each message gets new 1024-char buffers, and the length passed to MSRReadString is
			// that same 1024, so the length must change with the buffer size.
			char[] Track1 = new char[1024];
			char[] Track2 = new char[1024];
			char[] Track3 = new char[1024];
			char[] rxdata = new char[1024];
			string data;

			switch (msg.Msg)
			{
				// Accepted as a no-op; it still reaches base.WndProc.
				case MSR_DLL.WM_COMM_RXCHAR_MESSAGE:
					break;

				case MSR_DLL.WM_CARD_TRACK_1_RECEIVE:
					MSR_DLL.MSRReadString(MSR_DLL.GET_TRK_1, Track1, 1024);
					// The string spans the whole buffer, so unused zero chars are trimmed: "ABC"
					// followed by 1021 nulls becomes "ABC".
					data = new string(Track1).TrimEnd('\0');
					msgform.EditTrack1.Text = data;
					break;

				case MSR_DLL.WM_CARD_TRACK_2_RECEIVE:
					MSR_DLL.MSRReadString(MSR_DLL.GET_TRK_2, Track2, 1024);
					data = new string(Track2).TrimEnd('\0');
					msgform.EditTrack2.Text = data;
					break;

				case MSR_DLL.WM_CARD_TRACK_3_RECEIVE:
					MSR_DLL.MSRReadString(MSR_DLL.GET_TRK_3, Track3, 1024);
					data = new string(Track3).TrimEnd('\0');
					msgform.EditTrack3.Text = data;
					break;

				case MSR_DLL.WM_COMM_RXCHAR_COMPLETE:
					MSR_DLL.MSRReadString(MSR_DLL.GET_ALL, rxdata, 1024);
					data = new string(rxdata).TrimEnd('\0');
					msgform.EditTrack4.Text = data;
					break;

				// A read error marks all four boxes as "Error" without calling the native library.
				case MSR_DLL.WM_CARD_ERROR_READ:
					msgform.EditTrack1.Text = "Error";
					msgform.EditTrack2.Text = "Error";
					msgform.EditTrack3.Text = "Error";
					msgform.EditTrack4.Text = "Error";
					break;
			}

			// Every message, handled or not, is also passed on to the base MessageWindow.
			base.WndProc(ref msg);
		}
	}
}
