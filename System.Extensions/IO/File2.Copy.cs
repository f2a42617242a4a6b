namespace System.IO;

public static partial class File2
{
	/// <summary>
	/// Copies Source to Destination, making the destination's folder first when missing (unless
	/// told not to); with Overwrite an existing destination is replaced.
	/// </summary>
	public static void Copy(string Source, string Destination, bool Overwrite = false, bool CreateDestinationParentDirectory = true)
	{
		if (CreateDestinationParentDirectory && Path.GetDirectoryName(Path.GetFullPath(Destination)) is { } Folder)
			Directory.CreateDirectory(Folder);

		File.Copy(Source, Destination, Overwrite);
	}

	/// <summary>
	/// Copies source to destination, making the destination's folder first when missing (unless
	/// told not to); with replace an existing destination is replaced. With appendLongPrefix both
	/// full paths get the Windows long-path prefix \\?\ on Windows, so paths past 260 characters
	/// copy too. (The Overwrite form above has the same first four parameter types, hence the fifth.)
	/// </summary>
	public static void Copy(string source, string destination, bool replace, bool appendLongPrefix, bool createDestinationParentDirectory = true)
	{
		var From = Path.GetFullPath(source);
		var To = Path.GetFullPath(destination);
		if (createDestinationParentDirectory && Path.GetDirectoryName(To) is { } Folder)
			Directory.CreateDirectory(Folder);

		if (appendLongPrefix && OperatingSystem.IsWindows())
		{
			From = WithLongPrefix(From);
			To = WithLongPrefix(To);
		}
		File.Copy(From, To, replace);
	}

	private static string WithLongPrefix(string FullPath) => FullPath.StartsWith(@"\\?\", StringComparison.Ordinal)
		? FullPath
		: FullPath.StartsWith(@"\\", StringComparison.Ordinal) ? @"\\?\UNC\" + FullPath[2..] : @"\\?\" + FullPath;
}
