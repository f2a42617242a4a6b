/*
 * Turns each Tabs3 bill-to address record into up to two packets, a postal address and an email
 * address. Each packet is produced only when its own include flag is enabled. Both are parented to
 * the contact found in the contact cache by the record's contact key.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Disassemble.Chunks;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Agents;

/// <summary>
/// This agent is responsible for migrating the bill-to addresses from Tabs3.
/// </summary>
internal class BillToAddressAgent
	: Agent<BillToAddress, Include_Any>
{
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Caching.ContactCache_ByRpKey ContactCache { protected get; init; }
	#region ConvertItemAsync
	protected override async IAsyncEnumerable<object> ConvertItemAsync(BillToAddress Input, QueryExtractorInputContext InputContext)
	{
		var PartitionKey = $"{Input.Id}";
		// Takes the id of the first cached contact for this contact key as the parent key. If that
		// lookup yields no contact, the null-conditional gives null, which string interpolation
		// renders as nothing.
		var ParentRowKey = $"{ContactCache.ByIds[Input.ContactRpKey].FirstOrDefault()?.Id}";
		if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
		{
			// Create Frame
			var NewContactPostalAddress = new Frame<PostalAddressPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(PartitionKey, ParentRowKey, Identifier.Create().ToString()),
					DisplayOrder = Input.DisplayOrder,
					Location = AddressPacketLocation.Business,
					City = Input.City,
					Region = Input.State,
					PostalCode = Input.Zip,
					Country = Input.Country,
					Parent = PolymorphicIds.FromContact(ParentRowKey),
				},
			};
			// The three street lines are handed to WithStreets in order instead of being set on
			// the frame. When both flags are on, the postal packet is yielded before the email
			// packet.
			yield return PostalAddressPackets.WithStreets(NewContactPostalAddress, [
				Input.Line1,
				Input.Line2,
				Input.Line3,
			]).CreateIfValid();
		}
		if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
		{
			// Create Frame
			var NewContactEmailAddress = new Frame<EmailAddressPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(PartitionKey, ParentRowKey, Identifier.Create().ToString()),
					DisplayOrder = Input.DisplayOrder,
					Location = AddressPacketLocation.Business,
					Value = Input.Email,
					Parent = PolymorphicIds.FromContact(ParentRowKey),
				},
			};
			// The email packet uses the same partition and parent keys as the postal one, and its
			// freshly created identifier keeps the two aggregated ids apart.
			yield return NewContactEmailAddress.CreateIfValid();
		}
	}
	#endregion
}
