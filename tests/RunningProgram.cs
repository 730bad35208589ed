using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Runs a program's Main, as a user starts it, and works its form from the test through the
	/// thread that runs it.
	/// </summary>
	public sealed class RunningProgram : IDisposable
	{
		private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
		private static readonly BlockingCollection<Assembly> Programs = new BlockingCollection<Assembly>();
		private static readonly AutoResetEvent Ended = new AutoResetEvent(false);

		/// <summary>
		/// One thread runs every program in turn: Mono's Windows Forms posts through the
		/// synchronization context to the thread that first used it, so each form lives there.
		/// </summary>
		static RunningProgram()
		{
			new Thread(() =>
			{
				foreach (Assembly program in Programs.GetConsumingEnumerable())
				{
					program.EntryPoint.Invoke(null, null);
					Ended.Set();
				}
			}) { IsBackground = true }.Start();
		}

		public RunningProgram(Assembly program)
		{
			Programs.Add(program);
			WaitFor(() => (Form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Assembly == program)) != null
				&& Form.IsHandleCreated && Form.Visible);
		}

		public Form Form { get; private set; }

		public T On<T>(Func<T> action)
		{
			return (T)Form.Invoke(action);
		}

		/// <summary>The text that a box shows.</summary>
		public string Shown(string box)
		{
			return On(() => Form.Controls[box].Text);
		}

		public void Click(string button)
		{
			On(() => { ((Button)Form.Controls[button]).PerformClick(); return 0; });
		}

		public static void WaitFor(Func<bool> condition)
		{
			Stopwatch waited = Stopwatch.StartNew();
			while (!condition())
			{
				Assert.True(waited.Elapsed < Timeout, "timed out");
				Thread.Sleep(50);
			}
		}

		public void Dispose()
		{
			On(() => { Form.Close(); return 0; });
			Assert.True(Ended.WaitOne(Timeout), "the program did not end");
		}
	}
}
