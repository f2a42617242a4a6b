/*
 * Maps folder class id 0 or 1 to its member; any other value, null included, gives Unknown.
 */
namespace UniversalMigrator.Extract.IManage.Legacy;

internal static class DocumentFolderType1s
{
	public static DocumentFolderType1 Parse(long? Input)
	{
		return Input switch
		{
			0L => DocumentFolderType1.Unknown0,
			1L => DocumentFolderType1.Unknown1,
			_ => DocumentFolderType1.Unknown,
		};
	}
}
