using System.Runtime.InteropServices;

namespace System.IO;

public static partial class FileSystem
{
	/// <summary>
	/// The network (UNC) form of a path on a mapped network drive, e.g. "Z:\Docs" on a drive mapped
	/// to \\server\share gives "\\server\share\Docs"; any other path, or one the network cannot
	/// resolve, comes back unchanged.
	/// </summary>
	public static string ToUniversalPath(string Path)
	{
		var Ret = Path;

		if (OperatingSystem.IsWindows() && Path.IsNotBlank())
		{
			var Size = 1024;
			var Buffer = Marshal.AllocHGlobal(Size);
			try
			{
				if (WNetGetUniversalName(Path, UNIVERSAL_NAME_INFO_LEVEL, Buffer, ref Size) == NO_ERROR)
				{
					// UNIVERSAL_NAME_INFO holds one pointer, to the universal name.
					Ret = Marshal.PtrToStringUni(Marshal.ReadIntPtr(Buffer)) ?? Path;
				}
			}
			finally
			{
				Marshal.FreeHGlobal(Buffer);
			}
		}

		return Ret;
	}

	private const int UNIVERSAL_NAME_INFO_LEVEL = 1;
	private const int NO_ERROR = 0;

	[DllImport("mpr.dll", CharSet = CharSet.Unicode)]
	private static extern int WNetGetUniversalName(string lpLocalPath, int dwInfoLevel, IntPtr lpBuffer, ref int lpBufferSize);
}
