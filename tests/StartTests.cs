/*
 * Starts each sample once and checks what its form shows at first, and for MSRSample that a
 * message posted to its message window reaches it.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

namespace Tests
{
	public class StartTests
	{
		[DllImport("coredll.dll")]
		private static extern IntPtr PostMessage(IntPtr hwnd, uint msg, uint wParam, uint lParam);

		[Fact]
		public void BCR1DSampleShowsItsFormWithAllItsControls()
		{
			using (RunningProgram program = new RunningProgram(typeof(BCR1DSample.BCR1DSample).Assembly))
			{
				Assert.Equal("BCR1DSample", program.On(() => program.Form.Text));
				// The 22 counts every control, including four that are not named in the list
				// below.
				Assert.Equal(22, program.On(() => program.Form.Controls.Count));
				foreach (string name in new[] { "BCROpen", "BCRClose", "TextBarData", "TriggerOn", "TriggerOff", "BeepOn", "BeepOff",
					"TrgHost", "TrgBlink", "AddID", "DelCodeID", "APrefix", "ASuffix1", "ASuffix2", "AddPreSuf",
					"EnableEAN13", "DisableEAN13", "SetLength" })
				{
					Assert.True(program.On(() => program.Form.Controls[name].Visible), name);
				}
			}
		}

		[Fact]
		public void MSRSampleShowsTheCaptionsAndAPostedReadErrorReachesItsMessageWindow()
		{
			using (RunningProgram program = new RunningProgram(typeof(MSRSample.MSRSample).Assembly))
			{
				string[] boxes = CardReaderTests.Boxes;
				Assert.Equal(CardReaderTests.Captions, Array.ConvertAll(boxes, program.Shown));

				// MsgWin is private, so its window handle is reached through reflection.
				object msgWin = program.Form.GetType().GetField("MsgWin", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(program.Form);
				IntPtr hwnd = (IntPtr)msgWin.GetType().GetProperty("Hwnd").GetValue(msgWin);
				// 0x400 + 81 is WM_USER + 81; a non-zero result means the post succeeded, and all
				// boxes then showing Error proves the window handled it.
				Assert.NotEqual(IntPtr.Zero, PostMessage(hwnd, 0x400 + 81, 0, 0));

				RunningProgram.WaitFor(() => Array.TrueForAll(boxes, box => program.Shown(box) == "Error"));
			}
		}
	}
}
