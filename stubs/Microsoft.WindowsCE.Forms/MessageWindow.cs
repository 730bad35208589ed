// Stand-in for the .NET Compact Framework's Microsoft.WindowsCE.Forms, with only the members that
// the programs call. A MessageWindow is registered with the coredll stand-in, and a message posted
// to its Hwnd from any thread reaches WndProc on the thread that made the window.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Microsoft.WindowsCE.Forms
{
	public struct Message
	{
		public int Msg;
	}

	public class MessageWindow
	{
		private delegate void WindowProc(int msg);

		[DllImport("coredll.dll")]
		private static extern IntPtr RegisterWindow(string name, WindowProc proc);

		private readonly SynchronizationContext context;
		// Kept in a field so that the collector does not free the procedure coredll calls.
		private readonly WindowProc proc;

		public MessageWindow()
		{
			context = SynchronizationContext.Current;
			proc = Receive;
			Hwnd = RegisterWindow("", proc);
		}

		public IntPtr Hwnd { get; private set; }

		private void Receive(int msg)
		{
			context.Post(state =>
			{
				Message message = new Message { Msg = msg };
				WndProc(ref message);
			}, null);
		}

		protected virtual void WndProc(ref Message m)
		{
		}
	}
}
