/*
 * Holds one relative folder path, starting as FolderNames.EmptyFolderName, and shows that path in
 * its debugger display.
 */
namespace UniversalMigrator.Storage;

public class FolderName : OwnedMember
{
	public String RelativePath { get; set; } = FolderNames.EmptyFolderName;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(RelativePath);
	}
}
