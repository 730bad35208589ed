/*
 * Writes card swipes as lines to the reader's input file and checks the four boxes, which show
 * each track without its sentinels plus the raw line, Error for a line with no sentinels, and the
 * captions again after a close.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
	/// <summary>
	/// MSRSample's jobs through its form and the card reader stand-in, with swipes that each test
	/// writes itself; the reader is closed at the end of each.
	/// </summary>
	public sealed class CardReaderTests : IDisposable
	{
		internal static readonly string[] Boxes = { "EditTrack1", "EditTrack2", "EditTrack3", "EditTrack4" };
		/// <summary>
		/// Captions are what the boxes show before any swipe and after a close; StartTests reuses
		/// both arrays.
		/// </summary>
		internal static readonly string[] Captions = { "Track 1", "Track 2", "Track 3", "Raw data" };
		private readonly string input = Path.GetTempFileName();
		private readonly string log = Path.GetTempFileName();
		private readonly RunningProgram program;

		public CardReaderTests()
		{
			Environment.SetEnvironmentVariable("MSR_DLL_INPUT", input);
			Environment.SetEnvironmentVariable("MSR_DLL_LOG", log);
			program = new RunningProgram(typeof(MSRSample.MSRSample).Assembly);
		}

		private string[] Shown()
		{
			return Array.ConvertAll(Boxes, program.Shown);
		}

		private void ShowsSoon(params string[] expected)
		{
			RunningProgram.WaitFor(() => Shown().SequenceEqual(expected));
		}

		[Fact]
		public void EachTrackOfASwipeFillsItsBoxAndABadSwipeShowsError()
		{
			File.Delete(input);
			// A named pipe: opening it for writing waits until the reader opens it, so MSROpen
			// must come first, and one writer then feeds both swipes.
			Process.Start("mkfifo", input).WaitForExit();
			program.Click("MSROpen");
			using (StreamWriter swipes = new StreamWriter(new FileStream(input, FileMode.Open, FileAccess.Write)))
			{
				swipes.Write("%B4111^DOE/JANE^2912?;4111=2912?;0123456789?\n");
				// Flushing pushes the line through the pipe before the wait, instead of leaving it
				// in the writer's buffer.
				swipes.Flush();
				ShowsSoon("B4111^DOE/JANE^2912", "4111=2912", "0123456789", "%B4111^DOE/JANE^2912?;4111=2912?;0123456789?");

				swipes.Write("no sentinel here\n");
				swipes.Flush();
				ShowsSoon("Error", "Error", "Error", "Error");
			}
		}

		[Fact]
		public void OpenClosesTheReaderWhereItIsOpenAndCloseShowsTheCaptionsAndStopsReading()
		{
			program.Click("MSROpen");
			program.Click("MSROpen");
			// A second open logs a close first; only the first word of each line is compared.
			Assert.Equal(new[] { "MSROpen", "MSRClose", "MSROpen" }, File.ReadAllLines(log).Select(line => line.Split(' ')[0]));

			File.AppendAllText(input, ";5555=1234?\n");
			// A line holding only track 2 leaves the other track boxes showing their captions.
			ShowsSoon("Track 1", "5555=1234", "Track 3", ";5555=1234?");
			program.Click("MSRClose");
			Assert.Equal(Captions, Shown());

			File.AppendAllText(input, ";6666=1234?\n");
			Thread.Sleep(500);
			Assert.Equal(Captions, Shown());
		}

		[Fact]
		public void BeepButtonsTurnTheReadersBeepOnAndOff()
		{
			program.Click("BeepOn");
			program.Click("BeepOff");
			// The reader is never opened here, so the log holds just these two lines.
			Assert.Equal(new[] { "MSRBeepOn 1", "MSRBeepOn 0" }, File.ReadAllLines(log));
		}

		public void Dispose()
		{
			program.Click("MSRClose");
			program.Dispose();
			File.Delete(input);
			File.Delete(log);
		}
	}
}
