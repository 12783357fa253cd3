/*
 * Turns the display off as a host command: Execute sends WM_SYSCOMMAND with SC_MONITORPOWER and
 * the off value to the foreground window through user32. The command text lives in one static
 * field, so every instance reports the same text. That text is read or replaced through the static
 * InvocationCommandText property, which the StaticCommand attribute names with an empty default.
 */
using System;
using System.Threading;

using GarraDor.Applications.Sylpheen.Commands;

namespace CyriNo.SylpheenPlugins.PowerControlCommands
{
	/// <summary>
	/// ディスプレイの電源をオフにする
	/// </summary>
	[StaticCommand("InvocationCommandText", "")]
	[CommandCaption("ディスプレイ電源オフ")]
	[CommandCategory("電源管理")]
	[CommandDescription("ディスプレイの電源を切ります。")]
	public class DisplayTurnOffCommand : GarraDor.Applications.Sylpheen.Commands.CommandBase, GarraDor.Applications.Sylpheen.Commands.ITextInvocationCommand
	{
		/// <summary>
		/// メッセージ送信
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32")]
		private static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);

		/// <summary>
		/// ウィンドウハンドルを取得
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32")]
		private static extern int GetForegroundWindow();

		/// <summary>
		/// コマンドテキスト
		/// </summary>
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
			set { commandText = value; }
		}

		#region ICommand メンバ

		/// <summary>
		/// 実行
		/// </summary>
		public override void Execute()
		{
			// Blocks the calling thread for one second before the message is sent.
			Thread.Sleep(1000);
			const int WM_SYSCOMMAND = 0x0112;
			const int SC_MONITORPOWER = 0xF170;
			const int MONITOR_OFF = 0x0002;
			// The foreground window receives the message, and the value SendMessage returns is not
			// used.
			SendMessage(GetForegroundWindow(),WM_SYSCOMMAND,SC_MONITORPOWER,MONITOR_OFF);
		}
		#endregion

	}
}
