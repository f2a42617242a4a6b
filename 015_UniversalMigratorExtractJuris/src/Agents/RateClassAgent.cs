using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Juris.Agents;

/// <summary>
/// Each billing rate table becomes a rate class under its code, which matters and the users' rates
/// name; an inactive one stays inactive.
/// </summary>
internal class RateClassAgent : Agent<RateClass, Include_RateClass>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClass Input, QueryExtractorInputContext InputContext)
	{
		yield return new Frame<RateClassPacket>
		{
			Original =
			{
				Id = Input.Id,
				ReferenceCode = Input.Id,
				Subject = Input.Subject,
				Status = Input.Active ? PacketStatus.Active : PacketStatus.Inactive,
			},
		}.Create();
	}
}
