namespace UniversalMigrator.Extract.GoogleDrive;

/// <summary>
/// Display texts of the drive extractor.
/// </summary>
internal static class UTF8
{
	/// <summary>
	/// Title of the virtual drive that holds the items shared with the signed-in user.
	/// </summary>
	public static string DisplayHierarchiesDocumentDriveAgent_SharesTitle => "Shared with me";

	/// <summary>
	/// Title of the virtual drive that stands for the signed-in user's own drive.
	/// </summary>
	public static string DisplayHierarchiesDocumentDriveAgent_MyDriveTitle => "My Drive";
}
