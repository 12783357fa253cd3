using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;

using Xunit;

namespace CyriNo.SylpheenPlugins.PowerControlCommands.Tests
{
	/// <summary>
	/// Starts the example as the README does, types lines into it and reads what it prints
	/// </summary>
	public class ExampleTests
	{
		/// <summary>
		/// Runs the example with the given arguments and input; returns the lines that it printed
		/// </summary>
		private static string[] RunExample(string arguments, params string[] input)
		{
			ProcessStartInfo start = new ProcessStartInfo("dotnet", "run --no-build --project example -- " + arguments);
			start.WorkingDirectory = System.IO.Path.GetFullPath(System.IO.Path.Combine(AppContext.BaseDirectory, "../../../.."));
			start.RedirectStandardInput = true;
			start.RedirectStandardOutput = true;
			start.StandardOutputEncoding = System.Text.Encoding.UTF8;
			using (Process process = Process.Start(start)) {
				foreach (string line in input) {
					process.StandardInput.WriteLine(line);
				}
				process.StandardInput.Close();
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				Assert.Equal(0, process.ExitCode);
				return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
			}
		}

		/// <summary>
		/// The lines that the Windows stand-in printed, one for each call
		/// </summary>
		private static string[] WindowsCalls(string[] output)
		{
			return output.Where(line => Regex.IsMatch(line, @"^\w+\(.*\)$")).ToArray();
		}

		/// <summary>
		/// Lists every command with its attributes and text; a text that no command has, an empty
		/// one included, runs nothing
		/// </summary>
		[Fact]
		public void ListsCommandsAndRunsNothingForAnUnknownText()
		{
			string[] output = RunExample("StandbyCommand=standby", "off", "");

			Assert.Contains("[電源管理] ディスプレイ電源オフ: ディスプレイの電源を切ります。 ()", output);
			Assert.Contains("[電源管理] 休止状態: システムを休止状態にします。 ()", output);
			Assert.Contains("[電源管理] スタンバイ: システムをスタンバイ状態にします。 (standby)", output);
			Assert.Contains("No command has the text \"off\".", output);
			Assert.Contains("No command has the text \"\".", output);
			Assert.Empty(WindowsCalls(output));
		}

		/// <summary>
		/// Typing a command's text makes that command's Windows calls and no others
		/// </summary>
		[Theory]
		[InlineData("DisplayTurnOffCommand", new[] { "GetForegroundWindow()", "SendMessage(1, 0x112, 0xF170, 2)" })]
		[InlineData("HibernationCommand", new[] { "SetSystemPowerState(0, 0)" })]
		[InlineData("StandbyCommand", new[] { "SetSystemPowerState(1, 0)" })]
		public void TypingACommandsTextRunsIt(string command, string[] expectedCalls)
		{
			string[] output = RunExample(command + "=run", "run");

			Assert.Equal(expectedCalls, WindowsCalls(output));
		}
	}
}
