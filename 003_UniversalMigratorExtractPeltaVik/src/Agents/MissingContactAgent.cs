/*
 * Creates placeholder contacts for contact ids that document versions refer to but the
 * client-matter data lacks. GetItemsAsync selects those ids from the two caches, and
 * ConvertItemAsync emits one warning-tagged contact frame per id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeltaVik.Agents;

internal class MissingContactAgent : Agent<string, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_DocumentFileVersionCsv_FullPath VersionsCsv { protected get; init; }
	public required Include_ClientMatterCsv_FullPath ClientMatterCsv { protected get; init; }
	public required DocumentFileVersionCsvCache_ByContactId Cache { protected get; init; }
	public required ClientMatterCsvCache_ByClientId Existing { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
	{
		// When contact output is disabled, the id yields nothing.
		if (Include_Contact.IsEnabled())
		{
			var summary = GetSynthDetails(VersionsCsv, ClientMatterCsv);

			// The id serves as Id, reference code and full name, and the kind stays Unknown.
			var contact = new Frame<ContactPacket>()
			{
				Comment = FrameComments.Warning(summary),
				Original =
				{
					Id = Input,
					Kind = ContactPacketKind.Unknown,
					ReferenceCode = Input,
					FullName = Input
				}
			}.Create();

			yield return contact;
		}
	}

	protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
	{
		// For example, with keys A, B and blank, where Existing holds B, only A is yielded.
		return Cache.ByIds
			.Where(x => !string.IsNullOrWhiteSpace(x.Key) && !Existing.ByIds.Contains(x.Key))
			.Select(x => x.Key)
			.ToList()
			.ToAsyncEnumerable();
	}
}
