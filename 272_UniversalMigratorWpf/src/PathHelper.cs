namespace UniversalMigrator.Wpf;

public static class PathHelper
{
	/// <summary>
	/// A new file name with the given extension in the folder SubDirectory under the user's temporary
	/// folder, e.g. %TEMP%\Migration_Log\20240131\142305\k2x0f4qe.xml; nothing is created.
	/// </summary>
	public static string GetTemporaryFilePath(string SubDirectory, string Extension) =>
		System.IO.Path.Join(System.IO.Path.GetTempPath(), SubDirectory, System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetRandomFileName()) + Extension);
}
