/*
 * Converts each Office into an OfficePacket that carries the converted id and the office's full
 * name as its subject. This happens only when the office include switch is enabled, and that
 * switch is off by default.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LandeTro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LandeTro.Agents;

internal class OfficeAgent : Agent<Office, Include_Any>
{
	public required Include_Office Include_Office { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Office Input, QueryExtractorInputContext InputContext)
	{
		var OfficeId = GetOfficeId(Input.Id);

		if (Include_Office.IsEnabled(false))
		{
			yield return new Frame<OfficePacket>
			{
				Original =
				{
					Id = OfficeId,
					Subject = Input.FullName
				}
			}.Create();
		}
	}
}
