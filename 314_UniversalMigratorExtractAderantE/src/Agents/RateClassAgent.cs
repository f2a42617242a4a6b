/*
 * Converts each extracted rate class row into one rate class packet while its include switch is
 * on; inactive rows are kept but marked as deleted.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class RateClassAgent
	:Agent<RateClass, Include_Any>
{
	public required Include_RateClass Include_RateClass { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClass Input, QueryExtractorInputContext InputContext)
	{
		string id = $"{Input.Id}";

		// When the switch is off the method yields nothing, so the row adds no packet.
		if (Include_RateClass.IsEnabled())
		{
			yield return new RateClassPacket
			{
				Status = Input.IsActive
					? PacketStatus.Active
					: PacketStatus.Deleted,
				Id = id,
				ReferenceCode = Input.ReferenceCode,
				Subject = Input.Subject,
				Updated =
				{
					At = Input.Updated_At,
				},
			}.Create();
		}
	}
}
