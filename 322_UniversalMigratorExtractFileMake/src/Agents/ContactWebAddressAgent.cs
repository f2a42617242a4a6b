/*
 * Turns each contact web-address record into one web-address packet frame, and only when the
 * contact web-address include switch is enabled. The record's own id becomes the packet id. The
 * parent contact id is mapped through the contact resolver and attached as a reference into the
 * contact packet table. Metadata comes from the agent's meta resolver.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FileMakerPro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FileMakerPro.Agents;

internal class ContactWebAddressAgent : Agent<ContactWebAddress, Include_Any>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		ContactWebAddress Input,
		QueryExtractorInputContext InputContext)
	{
		// NotNull enforces that every web address carries an id before any frame is built.
		var id = Input.Id.NotNull();
		var parentContactId = ContactIdResolver.ResolveId(Input.ParentContactId);

		if (Include_ContactWebAddress.IsEnabled())
		{
			yield return
				new Frame<WebAddressPacket>
				{
					Original =
					{
						Id = id,
						DisplayOrder = Input.DisplayOrder,
						Subject = Input.Type,
						Location = AddressPacketLocations.Parse(Input.Type),
						Value = Input.Value,
						Parent = PolymorphicIds.From(parentContactId, MigrationDbContextTables.ContactPacket)
					}
				}
				.WithMeta(Input, MetaResolver)
				.Create();
		}
	}

	public required ContactToEntityIdConverter ContactIdResolver { protected get; init; }

	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
}
