/*
 * Parses ClassName=text arguments, loads the plug-in assembly beside the program, and for each
 * exported concrete command class with a static-command attribute writes its text into the named
 * static property, creates it and prints its category, caption, description and text. Then each
 * input line runs the first command whose text equals it, until input ends.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using GarraDor.Applications.Sylpheen.Commands;

namespace CyriNo.SylpheenPlugins.PowerControlCommands.Example
{
	/// <summary>
	/// Does the host's part: loads the plug-in, sets each command's text, lists the commands and
	/// runs the one whose text is typed
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Entry point; each argument is ClassName=text
		/// </summary>
		public static void Main(string[] args)
		{
			Dictionary<string, string> texts = new Dictionary<string, string>();
			foreach (string arg in args) {
				int separator = arg.IndexOf('=');
				// The text is everything after the first '=', so "A=b=c" maps A to "b=c"; a
				// repeated class name keeps its last text.
				texts[arg.Substring(0, separator)] = arg.Substring(separator + 1);
			}

			Assembly plugin = Assembly.LoadFrom(System.IO.Path.Combine(AppContext.BaseDirectory, "PowerControlCommands.dll"));
			List<CommandBase> commands = new List<CommandBase>();
			foreach (Type type in plugin.GetExportedTypes()) {
				StaticCommandAttribute staticCommand = type.GetCustomAttribute<StaticCommandAttribute>();
				if (type.IsAbstract || !typeof(CommandBase).IsAssignableFrom(type) || staticCommand == null) {
					continue;
				}
				string text;
				if (!texts.TryGetValue(type.Name, out text)) {
					// Classes not named in the arguments get the attribute's default text.
					text = staticCommand.DefaultValue;
				}
				type.GetProperty(staticCommand.PropertyName, BindingFlags.Public | BindingFlags.Static).SetValue(null, text);
				CommandBase command = (CommandBase)Activator.CreateInstance(type);
				commands.Add(command);
				Console.WriteLine("[{0}] {1}: {2} ({3})",
					type.GetCustomAttribute<CommandCategoryAttribute>().Category,
					type.GetCustomAttribute<CommandCaptionAttribute>().Caption,
					type.GetCustomAttribute<CommandDescriptionAttribute>().Description,
					((ITextInvocationCommand)command).CommandText);
			}

			string line;
			while ((line = Console.ReadLine()) != null) {
				// An empty line matches nothing, even a command whose text is empty.
				CommandBase found = commands.Find(command => line != "" && ((ITextInvocationCommand)command).CommandText == line);
				if (found == null) {
					Console.WriteLine("No command has the text \"{0}\".", line);
				} else {
					found.Execute();
				}
			}
		}
	}
}
