/*
 * Converts each legacy matter into one matter packet, taking its client contact from the first
 * cached matter-client link for that matter's Id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Proclaim.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Proclaim.Agents;

class MatterAgent : Agent<Matter, Include_Matter>
{
	public required MatterClientContactCache Clients { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
	{
		// With no linked contact, ClientId is null and the interpolated Id below becomes an empty
		// string.
		var ClientId = Clients.ByIds[Input.Id].FirstOrDefault()?.ContactId;

		var Matter = new MatterPacket()
		{
			Id = Input.Id ?? "",

			ReferenceCode = Input.ReferenceCode,

			ClientContact =
			{
				Id = $"{ClientId}"
			},

			PracticeArea =
			{
				Id = $"{Input.PracticeAreaId}"
			},
		}
		.Create();

		yield return Matter!;
	}
}
