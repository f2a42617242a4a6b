namespace System.IO;

/// <summary>
/// Well-known folders of this machine, grouped by scope.
/// </summary>
public static class SpecialDirectories
{
	/// <summary>
	/// Folders that stay on this machine for the current user.
	/// </summary>
	public static class Local
	{
		public static SpecialDirectory LocalApplicationData { get; } = new(Environment.SpecialFolder.LocalApplicationData);
	}
}

/// <summary>
/// One well-known folder; its location is looked up when a path is asked for.
/// </summary>
public sealed record SpecialDirectory(Environment.SpecialFolder Folder)
{
	/// <summary>
	/// The folder's location with the parts appended, e.g. GetPath("App", "Logs"); the folder need
	/// not exist yet.
	/// </summary>
	public string GetPath(params string[] Parts) => Path.Combine([Environment.GetFolderPath(Folder, Environment.SpecialFolderOption.DoNotVerify), .. Parts]);
}
