using System;
using System.Windows.Forms;

namespace MSRSample
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[MTAThread]
		static void Main()
		{
			// Runs the message loop until the MSRSample form is closed.
			Application.Run(new MSRSample());
		}
	}
}
