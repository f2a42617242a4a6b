/*
 * Each legacy contact email record becomes exactly one email packet frame, which keeps the
 * record's id and value and points to the owning contact through a contact-typed polymorphic id.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.GoldMine.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.GoldMine.Agents;

internal class ContactEmailAddressAgent : Agent<ContactEmailAddress, Include_ContactEmailAddress>
{
    protected async override IAsyncEnumerable<object> ConvertItemAsync(ContactEmailAddress Input, QueryExtractorInputContext InputContext)
    {
		// The note agents call Create, but this agent calls CreateIfValid.
		yield return new Frame<EmailAddressPacket>
		{
			Original = { Id = Input.Id, Value = Input.Value, Parent = PolymorphicIds.FromContact(Input.ContactId) }
		}.CreateIfValid();
	}
}
