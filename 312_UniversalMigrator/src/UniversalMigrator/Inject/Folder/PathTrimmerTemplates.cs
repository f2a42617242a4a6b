/*
 * Ready-made trimming presets. Default sets every limit to int.MaxValue, so no realistic segment
 * reaches it, while Small caps each kind at 20 characters with the ellipsis in the middle.
 */
namespace UniversalMigrator.Inject.Folder;

public static class PathTrimmerTemplates
{
	public static PathTrimmerTemplate Default { get; } = new()
	{
		Contacts = new()
		{
			MaxFolderLength = int.MaxValue,
			Ellipsize = EllipsizePosition.Middle
		},
		Matters = new()
		{
			MaxFolderLength = int.MaxValue,
			Ellipsize = EllipsizePosition.Middle
		},
		Folders = new()
		{
			MaxFolderLength = int.MaxValue,
			Ellipsize = EllipsizePosition.Middle
		},
		Documents = new()
		{
			MaxLength = int.MaxValue,
			Ellipsize = EllipsizePosition.Middle
		}
	};

	/// <summary>
	/// Example: a 35-character contact name is over 20, so under this preset it goes to Ellipsize
	/// with the Middle position, while a 15-character name stays within the limit.
	/// </summary>
	public static PathTrimmerTemplate Small { get; } = new()
	{
		Contacts = new()
		{
			MaxFolderLength = 20,
			Ellipsize = EllipsizePosition.Middle
		},
		Matters = new()
		{
			MaxFolderLength = 20,
			Ellipsize = EllipsizePosition.Middle
		},
		Folders = new()
		{
			MaxFolderLength = 20,
			Ellipsize = EllipsizePosition.Middle
		},
		Documents = new()
		{
			MaxLength = 20,
			Ellipsize = EllipsizePosition.Middle
		}
	};
}
