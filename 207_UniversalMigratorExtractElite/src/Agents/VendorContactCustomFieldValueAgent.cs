/*
 * Turns each VendorContact from the injected VendorContactCache into two CustomFieldValuePacket
 * frames, each passed through CreateIfValid. TIN takes TaxNumber and Status_1099 takes
 * Status_1099. Each frame is parented to the contact id as a ContactPacket and refers to the same
 * definition ids that VendorContactCustomFieldDefinitionAgent emits.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents;

class VendorContactCustomFieldValueAgent : Agent<VendorContact, Include_ContactCustomFieldValue> 
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync
		(VendorContact Input, QueryExtractorInputContext InputContext)
	{
		string ContactId = GetVendorContactId(Input.Id);
		string ParentType = MigrationDbContextTables.ContactPacket;

		// The value id is Frame.AggregateId of the contact id and the definition id, tying each
		// value to one contact and one definition.
		Frame TIN_Value = new Frame<CustomFieldValuePacket>()
		{
			Original = { Id = Frame.AggregateId(ContactId, VendorContactCustomFieldDefinitions.TIN), Value = Input.TaxNumber, Parent = PolymorphicIds.From(ContactId, ParentType),
				CustomFieldDefinition = { Id = VendorContactCustomFieldDefinitions.TIN }
			}
		}.CreateIfValid();
		yield return TIN_Value;

		Frame Status_1099_Value = new Frame<CustomFieldValuePacket>()
		{
			Original = { Id = Frame.AggregateId(ContactId, VendorContactCustomFieldDefinitions.Status_1099), Value = Input.Status_1099, Parent = PolymorphicIds.From(ContactId, ParentType),
				CustomFieldDefinition = { Id = VendorContactCustomFieldDefinitions.Status_1099 }
			}
		}.CreateIfValid();
		yield return Status_1099_Value;
	}
	public required VendorContactCache Cache { protected get; init; }
	/// <summary>
	/// The cache itself is the item source and is enumerated directly.
	/// </summary>
	protected override IAsyncEnumerable<VendorContact> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
