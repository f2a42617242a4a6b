namespace System.Diagnostics;

public static partial class ProcessStartInfoExtensions
{
	/// <summary>
	/// Starts the file, address or program through the operating system's shell, which chooses how to open it.
	/// </summary>
	public static void ShellExecute(this ProcessStartInfo This)
	{
		This.UseShellExecute = true;
		Process.Start(This)?.Dispose();
	}
}
