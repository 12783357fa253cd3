/*
 * Puts the system into standby: the constructor passes true to PowerStateCommandBase, whose
 * Execute hands that flag to SetSystemPowerState as the suspend request. Command text sits in a
 * static field shared by all instances and is set through the static InvocationCommandText
 * property.
 */
using System;

namespace CyriNo.SylpheenPlugins.PowerControlCommands
{
	/// <summary>
	/// システムをスタンバイ状態にするコマンド
	/// </summary>
	[GarraDor.Applications.Sylpheen.Commands.StaticCommand("InvocationCommandText", "")]
	[GarraDor.Applications.Sylpheen.Commands.CommandCaption("スタンバイ")]
	[GarraDor.Applications.Sylpheen.Commands.CommandDescription("システムをスタンバイ状態にします。")]
	[GarraDor.Applications.Sylpheen.Commands.CommandCategory("電源管理")]
	public class StandbyCommand : PowerStateCommandBase, GarraDor.Applications.Sylpheen.Commands.ITextInvocationCommand
	{
		// コマンドテキスト
		private static string commandText = "";
		/// <summary>
		/// コマンドテキスト
		/// </summary>
		public string CommandText {
			get { return commandText; }
		}
		/// <summary>
		/// コマンドテキスト
		/// </summary>
		public static String InvocationCommandText {
			get { return commandText; }
			// Setting this changes CommandText for every instance at once.
			set { commandText = value; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StandbyCommand() :
			base(true)
		{
		}
	}
}
