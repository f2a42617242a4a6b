/*
 * Resolves root folder ids. With no drive, or a blank drive id, the literal "root" alias is used;
 * otherwise the drive's own id stands for its root.
 */
namespace UniversalMigrator.Connectivity.Google;

public static class DriveEntryIds
{
	public static string Root { get; } = "root";

	public static string GetRoot(DriveJson? Input)
	{
		if (Input is { } drive)
		{
			return GetDriveRoot(drive);
		}
		else
		{
			return GetMyRoot();
		}
	}

	/// <summary>
	/// Whitespace-only drive ids count as no drive, so they fall back to the "root" alias.
	/// </summary>
	public static string GetRoot(string? DriveId)
	{
		if (DriveId is { } driveId && driveId.IsNotBlank())
		{
			return GetDriveRoot(driveId);
		}
		else
		{
			return GetMyRoot();
		}
	}

	public static string GetMyRoot()
	{
		return Root;
	}

	public static string GetDriveRoot(string? DriveId)
	{
		return DriveId!;
	}

	public static string GetDriveRoot(DriveJson Input)
	{
		return GetDriveRoot(Input.Id);
	}

	public static string GetId(string Id, DriveJson? Drive)
	{
		return GetId(Id, Drive?.Id);
	}

	/// <summary>
	/// Only the exact id "root" is rewritten, and only when a non-blank drive id is given. For
	/// example, GetId("root", "abc") gives "abc", while GetId("xyz", "abc") stays "xyz".
	/// </summary>
	public static string GetId(string Id, string? DriveId)
	{
		var value = Id;

		if (Id == Root)
		{
			if(DriveId is {} driveId && driveId.IsNotBlank())
			{
				value = driveId;
			}
		}

		return value;
	}
}
