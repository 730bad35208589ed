/*
 * Drives BCR1DSample's buttons and reads back its barcode box and its call log, with environment
 * variables pointing the engine at a file of three barcodes. Each TriggerOn click yields the next
 * barcode, and tests poll the box because each result arrives later through the message window.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
	/// <summary>
	/// BCR1DSample's jobs through its form and the barcode engine stand-in. Each test opens the
	/// engine with the barcodes it writes itself and closes it at the end.
	/// </summary>
	public sealed class BarcodeTests : IDisposable
	{
		private readonly string input = Path.GetTempFileName();
		private readonly string log = Path.GetTempFileName();
		private readonly RunningProgram program;

		public BarcodeTests()
		{
			File.WriteAllLines(input, new[] { "0123456789", "HELLO-42", "LEFT-OVER" });
			Environment.SetEnvironmentVariable("BCR_DLL_INPUT", input);
			Environment.SetEnvironmentVariable("BCR_DLL_LOG", log);
			program = new RunningProgram(typeof(BCR1DSample.BCR1DSample).Assembly);
			// Filled before the open, so the empty box asserted first shows that opening clears
			// it.
			program.On(() => program.Form.Controls["TextBarData"].Text = "before open");
			program.Click("BCROpen");
		}

		private void Scan(string expected)
		{
			program.Click("TriggerOn");
			RunningProgram.WaitFor(() => program.Shown("TextBarData") == expected);
		}

		[Fact]
		public void OpenScansEachBarcodeInTurnAndCloseClearsAndStopsReading()
		{
			Assert.Equal("", program.Shown("TextBarData"));
			Scan("0123456789");
			Scan("HELLO-42");

			program.Click("BCRClose");
			Assert.Equal("", program.Shown("TextBarData"));
			program.Click("TriggerOn");
			// Nothing signals a read that must not happen, so a fixed wait gives a stray one time
			// to appear while LEFT-OVER is still unread.
			Thread.Sleep(500);
			Assert.Equal("", program.Shown("TextBarData"));
		}

		[Fact]
		public void AddPutsThePrefixAndSuffixesAroundTheNextScanOnlyWhenEachBoxHoldsOneChar()
		{
			program.On(() => program.Form.Controls["APrefix"].Text = "A");
			program.On(() => program.Form.Controls["ASuffix2"].Text = "Z");
			program.Click("AddPreSuf");
			Scan("A0123456789Z");

			// ASuffix2 still holds Z, yet the expected scan has neither A nor Z, so a box with two
			// chars also drops the earlier prefix and suffixes.
			program.On(() => program.Form.Controls["APrefix"].Text = "AB");
			program.Click("AddPreSuf");
			Scan("HELLO-42");
		}

		[Fact]
		public void EachSettingButtonSendsItsParameter()
		{
			foreach (string button in new[] { "BeepOn", "BeepOff", "TrgHost", "TrgBlink", "AddID", "DelCodeID",
				"EnableEAN13", "DisableEAN13", "SetLength", "TriggerOff" })
			{
				program.Click(button);
			}
			// 0x8A, 0x08, 0x07 and 0x2D are BAR_SET_TRIGGER, TRIGGER_HOST, TRIGGER_BLINK and
			// BAR_SET_CODEID; Skip(1) keeps one line written before these clicks out of the
			// comparison.
			Assert.Equal(new[]
			{
				"CodeSetBeep 1", "CodeSetBeep 0",
				"CodeSetParameters 0x8A 0x08 1", "CodeSetParameters 0x8A 0x07 1",
				"CodeSetParameters 0x2D 0x02 0", "CodeSetParameters 0x2D 0x00 0",
				"CodeSetParameters 0x05 0x01 0", "CodeSetParameters 0x05 0x00 0",
				"CodeSetParameters 0x14 0x00 0",
				"CodeTriggerStop",
			}, File.ReadAllLines(log).Skip(1));
		}

		public void Dispose()
		{
			program.Click("BCRClose");
			program.Dispose();
			File.Delete(input);
			File.Delete(log);
		}
	}
}
