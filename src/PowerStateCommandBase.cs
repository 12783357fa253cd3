/*
 * Serves as the base for commands that suspend or hibernate Windows, with a subclass choosing the
 * mode through the constructor flag that Execute later reads. On NT-family platforms, Execute
 * first enables the shutdown privilege in the process token by calling OpenProcessToken,
 * LookupPrivilegeValue and AdjustTokenPrivileges in that order. It then calls SetSystemPowerState
 * with the stored flag and fForce false. When any privilege step fails, a Win32Exception carrying
 * the last Win32 error is thrown, so the power call is never reached.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace CyriNo.SylpheenPlugins.PowerControlCommands
{
	/// <summary>
	/// 電源状態を制御するコマンドのベース
	/// </summary>
	public abstract class PowerStateCommandBase : GarraDor.Applications.Sylpheen.Commands.CommandBase
	{
		// 休止、スタンバイ切り替え
		private bool isSuspend;

		/// <summary>
		/// These two token access rights are OR-ed together in SetShutdownPrivilege so the token
		/// can be both queried and adjusted.
		/// </summary>
		private const int TOKEN_ADJUST_PRIVILEGES = 0x20;
		private const int TOKEN_QUERY = 0x08;
		/// <summary>
		/// This attribute is written into the single privilege entry so that AdjustTokenPrivileges
		/// enables it rather than removing or disabling it.
		/// </summary>
		private const int SE_PRIVILEGE_ENABLED = 0x02;
		private const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";

		/// <summary>
		/// 電源状態を変更する
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError=true)]
		internal static extern bool SetSystemPowerState(bool fSuspend, bool fForce);

		/// <summary>
		/// プロセス アクセス トークンを取得する
		/// </summary>
		[System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError=true)]
		internal static extern bool OpenProcessToken(
			IntPtr ProcessHandle,
			int DesiredAccess,
			ref IntPtr TokenHandle);

		/// <summary>
		/// 特権ID (LUID) を取得
		/// </summary>
		[System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
		internal static extern bool LookupPrivilegeValue(string lpSystemName,
			string lpName,
			ref long lpLuid);

		/// <summary>
		/// アクセス トークンの権限を変更する
		/// </summary>
		[System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
		internal static extern bool AdjustTokenPrivileges(IntPtr TokenHandle,
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)] bool DisableAllPrivileges,
			ref TOKEN_PRIVILEGES NewState,
			int BufferLength,
			IntPtr PreviousState,
			IntPtr ReturnLength);

		/// <summary>
		/// ローカル識別子
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
		internal struct LUID_AND_ATTRIBUTES
		{

			/// <summary>
			/// A LUID is 64 bits wide, so it is marshalled here as one long.
			/// </summary>
			public long Luid;

			public int Attributes;

		}

		/// <summary>
		/// 特権権限情報構造体
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
		internal struct TOKEN_PRIVILEGES
		{

			/// <summary>
			/// This is set to 1 because the struct carries exactly one inline privilege entry.
			/// </summary>
			public int PrivilegeCount;

			public LUID_AND_ATTRIBUTES Privilege;

		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PowerStateCommandBase(bool isSuspend)
		{
			this.isSuspend = isSuspend;
		}

		/// <summary>
		/// 実行
		/// </summary>
		public override void Execute()
		{
			try {
				// NT系OSならシャットダウン権限をとる
				if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT) {
					SetShutdownPrivilege();
				}
				// True requests suspend (standby) and false requests hibernation; passing false
				// for fForce means the suspend is not forced.
				SetSystemPowerState(this.isSuspend, false);
			} catch (System.Exception ex) {
				throw ex;
			}
		}

		/// <summary>
		/// シャットダウン権限取得
		/// </summary>
		private static void SetShutdownPrivilege()
		{
			// The token opened belongs to the current process, so the privilege applies only to
			// this process.
			IntPtr hProcess = Process.GetCurrentProcess().Handle;
			IntPtr hAccestoken = IntPtr.Zero;
			if (!OpenProcessToken(hProcess,
				TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY,
				ref hAccestoken))
			{
				throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(), "トークンを取得できませんでした。");
			}
			long luid = 0;
			// A null system name looks the privilege up on the local machine.
			if (!LookupPrivilegeValue(null,
				SE_SHUTDOWN_NAME,
				ref luid)) {
				throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(), "LUIDを取得できませんでした。");
			}
			TOKEN_PRIVILEGES priv = new TOKEN_PRIVILEGES();
			priv.PrivilegeCount = 1;
			priv.Privilege = new LUID_AND_ATTRIBUTES();
			priv.Privilege.Luid = luid;
			priv.Privilege.Attributes = SE_PRIVILEGE_ENABLED;
			// Passing a buffer length of 0 and null pointers means the previous privilege state is
			// not returned.
			if (!AdjustTokenPrivileges(hAccestoken, false, ref priv, 0, IntPtr.Zero, IntPtr.Zero)) {
				throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(), "SE_SHUTDOWN_NAME特権を設定できませんでした。");
			}
		}
	}
}
