namespace UniversalMigrator.Extract.DocumentLocator;

/// <summary>
/// Brings the names that the legacy store keeps to what today's file systems take.
/// </summary>
internal static class Modernizer
{
	/// <summary>
	/// The legacy file name as a file name: each character that a file name may not hold becomes
	/// '_' (see <see cref="System.IO.FileSystem.SafeFileName"/>).
	/// </summary>
	public static string Adapter(string FileName) => FileName.SafeFileName();
}
