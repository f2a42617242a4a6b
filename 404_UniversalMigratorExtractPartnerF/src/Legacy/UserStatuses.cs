/*
 * Turns a numeric status id into a UserStatus: 1 gives Active, 2 Left, 3 ExtendedLeave and 4
 * Disabled, while null or any other number gives Unknown.
 */
namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal static class UserStatuses
{
	public static UserStatus Parse(long? Id)
	{
		if (Id.HasValue)
		{
			switch (Id.GetValueOrDefault())
			{
			case 1L:
				return UserStatus.Active;
			case 2L:
				return UserStatus.Left;
			case 3L:
				return UserStatus.ExtendedLeave;
			case 4L:
				return UserStatus.Disabled;
			}
		}
		return UserStatus.Unknown;
	}
}
