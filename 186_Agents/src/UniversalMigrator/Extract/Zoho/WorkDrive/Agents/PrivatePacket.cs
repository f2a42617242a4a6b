namespace UniversalMigrator.Extract.Zoho.WorkDrive.Agents;

/// <summary>
/// The folder that holds each user's private folders in the extracted tree.
/// </summary>
internal static class PrivatePacket
{
	public const string DirSingular = "Private";
}
