using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Extract.DynamicsBase;

public static class ActivityPartyJsonRoles
{
	/// <summary>
	/// The role an activity party's participation type mask names; a missing or unknown mask gives
	/// Unknown.
	/// </summary>
	public static ActivityPartyJsonRole Parse(long? Value)
		=> Value is { } Mask && Enum.IsDefined(typeof(ActivityPartyJsonRole), (int)Mask) ? (ActivityPartyJsonRole)Mask : ActivityPartyJsonRole.Unknown;
}
