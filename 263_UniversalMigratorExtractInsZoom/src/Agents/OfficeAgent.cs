/*
 * Turns a legacy office into an office packet holding its id and reference code when
 * Include_Office is enabled.
 */
using UniversalMigrator.Storage.PacketTypings;

namespace UniversalMigrator.Extract.InsZoom.Agents;

using Input = Legacy.Office;

internal class OfficeAgent : Agent<Input, Include_Any>
{
	public required Include_Office Include_Office { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Input Input, QueryExtractorInputContext InputContext)
	{
		var id = GetOfficeId(Input.Id);

		if (Include_Office.IsEnabled())
		{
			// Unlike the task and note agents, this frame calls no WithMeta, so no input metadata
			// or time zone is attached.
			var result = new Frame<OfficePacket>
			{
				Original =
				{
					Id = id,
					ReferenceCode = Input.ReferenceCode,
				},
			}.CreateIfValid();

			if (result is not null)
				yield return result;
		}
	}
}
