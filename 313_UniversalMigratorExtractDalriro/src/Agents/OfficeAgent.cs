/*
 * Maps each legacy office to one office packet with its display order, reference code and
 * description, emitting nothing when the office include option is off.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;

class OfficeAgent
	: Agent<Office, Include_Any>
{
	public required Include_Office Include_Office { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		Office Input, QueryExtractorInputContext InputContext)
	{
		var outputId = GetOfficeId(Input.Id);

		if (Include_Office.IsEnabled())
		{
			// An inactive office still yields a packet, marked Deleted rather than skipped.
			var itemStatus = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted;

			var outputItem = new Frame<OfficePacket>
			{
				Original =
				{
					Status = itemStatus,
					Id = outputId,
					DisplayOrder = Input.DisplayOrder,
					ReferenceCode = Input.ReferenceCode,
					Description = Input.Description,
				},
			};

			yield return outputItem.Create();
		}
	}
}
