using System.Runtime.InteropServices;

namespace Framework.Console;

/// <summary>
/// A windowed program (WinExe) starts without a console. Attach gives it the console of the
/// process that started it, or a new one when that process has none; a process that has a console
/// keeps it, and elsewhere than on Windows a process always has the one it was started with.
/// </summary>
public static class ParentConsole
{
	private const int ATTACH_PARENT_PROCESS = -1;

	[DllImport("kernel32.dll")]
	private static extern nint GetConsoleWindow();

	[DllImport("kernel32.dll", SetLastError = true)]
	private static extern bool AttachConsole(int ProcessId);

	[DllImport("kernel32.dll", SetLastError = true)]
	private static extern bool AllocConsole();

	public static void Attach()
	{
		if (OperatingSystem.IsWindows() && GetConsoleWindow() == 0 && !AttachConsole(ATTACH_PARENT_PROCESS))
		{
			AllocConsole();
		}
	}
}
