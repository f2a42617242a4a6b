/*
 * Turns each client contact from the cache into five custom field value packets, one for each
 * Custom_ field, when the custom field value include flag is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

internal class ContactCustomFieldValueAgent_Client : Agent<Contact_Client, Include_Any>
{
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required Contact_ClientCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact_Client Input, QueryExtractorInputContext InputContext)
	{
		// The client id is converted to a contact id once, so every packet for this client uses it
		// in its own id and in its Parent.
		var Id = GetContactId_Client(Input.Id);
		// Each pair links a definition id to that field's value in string form. The flag is
		// checked before any pair is built.
		if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue)) foreach (var (Definition, StringValue) in new[]
		{
			(ContactCustomField_Dependents, CustomFieldValuePacket.StringValue(Input.Custom_Dependents)),
			(ContactCustomField_DOB, CustomFieldValuePacket.StringValue(Input.Custom_DOB)),
			(ContactCustomField_Gender, CustomFieldValuePacket.StringValue(Input.Custom_Gender)),
			(ContactCustomField_Marital, CustomFieldValuePacket.StringValue(Input.Custom_Marital)),
			(ContactCustomField_SSN, CustomFieldValuePacket.StringValue(Input.Custom_SSN)),
		}) yield return new Frame<CustomFieldValuePacket>
		{
			Original =
			{
				Id = Frame.AggregateId(Id, Definition),
				Value = StringValue,
				Parent = PolymorphicIds.FromContact(Id),
				CustomFieldDefinition = { Id = Definition },
			},
		}.CreateIfValid();
	}

	/// <summary>
	/// Items are read directly from the client cache, with no query of their own.
	/// </summary>
	protected override IAsyncEnumerable<Contact_Client> GetItemsAsync(CancellationToken Token) => Cache;
}
