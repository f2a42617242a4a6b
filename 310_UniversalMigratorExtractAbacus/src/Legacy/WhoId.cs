/*
 * Identity for a user or group: an id starting with XL, ignoring case, counts as a group, any
 * other id as a user.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Abacus.Legacy;

using x = WhoId;

internal record WhoId : IdRecord<string>
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base
		.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(this.GetWhoType());

	public WhoType GetWhoType()
		=> GetWhoType(Id);

	public static WhoType GetWhoType(string Id)
	{
		var TYPE = WhoType.User;

		if (Id.StartsWith("XL", StringComparison.InvariantCultureIgnoreCase))
			TYPE = WhoType.Group;

		return TYPE;
	}
}
