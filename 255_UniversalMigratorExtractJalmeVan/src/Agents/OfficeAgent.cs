/*
 * Converts one Office record into an OfficePacket frame holding its office id, subject and
 * serialized raw content. The frame is built only when the Include_Office flag is enabled;
 * otherwise the item yields nothing.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class OfficeAgent : Agent<Office, Include_Any>
{
	public required Include_Office Include_Office { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync (Office Input, QueryExtractorInputContext InputContext)
	{
		var OriginalId = GetOfficeId(Input.Id);

		if (FlagOptions.IsEnabled(Include_Office))
		{
			var xOffice = new Frame<OfficePacket>()
			{
				Original =
				{
					Id = OriginalId,
					Subject = Input.Subject,
				},
				Source =
				{
					Content = SerializeToString(Input.Raw_Content),
				},
			}.CreateIfValid();

			yield return xOffice;
		}
	}
}
