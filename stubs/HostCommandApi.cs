// Stand-in for the host launcher's command API: only the types that the plug-in's commands use,
// so that they build and run without the host program.
using System;

namespace GarraDor.Applications.Sylpheen.Commands
{
	/// <summary>
	/// Base of every command that the host runs
	/// </summary>
	public abstract class CommandBase
	{
		/// <summary>
		/// Runs the command
		/// </summary>
		public abstract void Execute();
	}

	/// <summary>
	/// A command that the user invokes by typing a text
	/// </summary>
	public interface ITextInvocationCommand
	{
		/// <summary>
		/// The text that invokes the command
		/// </summary>
		string CommandText {
			get;
		}
	}

	/// <summary>
	/// Names the public static string property through which the host sets the command's text
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class StaticCommandAttribute : System.Attribute
	{
		private string propertyName;
		private string defaultValue;

		/// <summary>
		/// Constructor
		/// </summary>
		public StaticCommandAttribute(string propertyName, string defaultValue)
		{
			this.propertyName = propertyName;
			this.defaultValue = defaultValue;
		}
		/// <summary>
		/// Name of the static property
		/// </summary>
		public string PropertyName {
			get { return propertyName; }
		}
		/// <summary>
		/// The text's default value
		/// </summary>
		public string DefaultValue {
			get { return defaultValue; }
		}
	}

	/// <summary>
	/// The command's caption
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class CommandCaptionAttribute : System.Attribute
	{
		private string caption;

		/// <summary>
		/// Constructor
		/// </summary>
		public CommandCaptionAttribute(string caption)
		{
			this.caption = caption;
		}
		/// <summary>
		/// The caption
		/// </summary>
		public string Caption {
			get { return caption; }
		}
	}

	/// <summary>
	/// The command's category
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class CommandCategoryAttribute : System.Attribute
	{
		private string category;

		/// <summary>
		/// Constructor
		/// </summary>
		public CommandCategoryAttribute(string category)
		{
			this.category = category;
		}
		/// <summary>
		/// The category
		/// </summary>
		public string Category {
			get { return category; }
		}
	}

	/// <summary>
	/// The command's description
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class CommandDescriptionAttribute : System.Attribute
	{
		private string description;

		/// <summary>
		/// Constructor
		/// </summary>
		public CommandDescriptionAttribute(string description)
		{
			this.description = description;
		}
		/// <summary>
		/// The description
		/// </summary>
		public string Description {
			get { return description; }
		}
	}
}
