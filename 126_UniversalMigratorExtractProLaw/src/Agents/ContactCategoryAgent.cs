using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.ProLaw.Agents;

/// <summary>
/// One contact category for each category text the contacts carry; id and subject are both that
/// text, which is the id the contacts link to.
/// </summary>
internal class ContactCategoryAgent : Agent<string, Include_ContactCategory> {
	public required ContactCache Contacts { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext) {
		yield return FrameExtensions.Create(new Frame<ContactCategoryPacket> {
			Original = {
				Id = Input,
				Subject = Input,
			},
		});
	}

	protected override IAsyncEnumerable<string> GetItemsAsync(System.Threading.CancellationToken Token)
		=> Contacts.ById.Values
			.Select(x => x.ContactCategory!)
			.WhereIsNotBlank()
			.Distinct()
			.ToAsyncEnumerable();
}
