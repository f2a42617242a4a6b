/*
 * Converts one stored web address row into packets attached to its owning contact: email rows
 * yield one email address packet per parsed address, and website rows yield a single web address
 * packet. The row's label subject, looked up through the label cache, supplies the subject,
 * location and display order for either kind. Each branch has its own include switch, and rows of
 * any other type yield nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

#nullable enable

internal class ContactWebAddressAgent : Agent<WebAddress, Include_Any>
{
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
	public required WebAddressLabelLexiconCache Labels { protected get; init; }
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(WebAddress Input, QueryExtractorInputContext InputContext)
	{
		var id = $"{Input.Id}";

		var contactId = $"{Input.ContactId}";

		var parentType = MigrationDbContextTables.ContactPacket;
		
		// The label cache is indexed by the row's label id, and Coalesce reduces the matching
		// subjects to one value, which is then parsed for both location and display order.
		var subject = Labels.ByIds[Input.WebAddressLabelId].Select(x => x.Subject).Coalesce();

		var location = AddressPacketLocations.Parse(subject);
		
		var index = PacketAddressIndexes.Parse(subject);

		var isPrimary = Input.IsPrimary;

		// Email is tested first, so an Email row with email output disabled falls to the Website
		// test, fails it on type, and yields nothing.
		if(Input.Type is WebAddressType.Email && Include_ContactEmailAddress.IsEnabled())
		{
			// A single Value may hold several email addresses; each parsed address becomes its own
			// packet.
			foreach (var @value in Input.Value.Parse().AsEmailAddresses().GetValue())
			{
				var emailAddressPacket = new Frame<EmailAddressPacket> {
	                Original = {
		                Id = Frame.AggregateId(id, @value.Address ?? "address"),
		                DisplayOrder = index,
		                Subject = subject,
		                Location = location,
		                IsPrimary = isPrimary,
		                Value = @value.Address,
		                Parent = PolymorphicIds.From(contactId, parentType),
	                },
				}.CreateIfValid();

				yield return emailAddressPacket!;
			}
		}
		else if (Input.Type is WebAddressType.Website && Include_ContactWebAddress.IsEnabled())
		{
			var webAddressPacket = new Frame<WebAddressPacket> {
                Original = {
	                Id = Frame.AggregateId(id, Input.Value),
	                DisplayOrder = index,
	                Subject = subject,
	                Location = location,
	                IsPrimary = isPrimary,
	                Value = Input.Value,
	                Parent = PolymorphicIds.From(contactId, parentType),
                },
			}.CreateIfValid();

			yield return webAddressPacket!;
		}
	}
}
