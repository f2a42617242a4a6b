/*
 * Turns each legacy ContactType row into one contact category packet, copying its Id as a string
 * along with its reference code and subject.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.CasePeerDb.Agents;

internal class ContactCategoryAgent : Agent<ContactType, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactType Input, QueryExtractorInputContext InputContext)
	{
		// If the contact category switch is off, the iterator yields nothing, so this row adds no
		// packet.
		if (Include_ContactCategory.IsEnabled())
		{
			Frame<ContactCategoryPacket> On = new Frame<ContactCategoryPacket>();
			On.Original.Id = $"{Input.Id}";
			On.Original.ReferenceCode = Input.ReferenceCode;
			On.Original.Subject = Input.Subject;

			yield return On.Create();
		}
	}
}
