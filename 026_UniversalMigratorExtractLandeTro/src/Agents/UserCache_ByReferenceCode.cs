/*
 * Indexes users from UserCache by their ReferenceCode, so matters can find their responsible
 * attorney by code.
 */
using UniversalMigrator.Extract.LandeTro.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Agents;

internal class UserCache_ByReferenceCode : AsyncLookup<string, User, User>.FromQuery<UserCache>
{
	protected override string GetId(User Input)
	{
		return Input.ReferenceCode;
	}
}
