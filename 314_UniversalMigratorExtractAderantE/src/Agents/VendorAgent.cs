/*
 * Turns each Vendor into custom field value packets for its contact: the vendor's AccountNumber
 * and TaxId each become one CustomFieldValuePacket whose parent is the vendor's Contact_Id in the
 * contact packet table. Packets are built only when the contact custom-field include is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class VendorAgent : Agent<Vendor, Include_Any>
{
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Vendor Input, QueryExtractorInputContext InputContext)
    {
        // With the include off, the method yields nothing for this vendor.
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            (string TableName, string Name, string Value)[] CustomFieldValues = [
                (TableName: MigrationDbContextTables.ContactPacket, Name: CustomFieldDefinitionPacketNames.Account_Number, Value: Input.AccountNumber),
                (TableName: MigrationDbContextTables.ContactPacket, Name: CustomFieldDefinitionPacketNames.Employer_IdentificationNumber, Value: Input.TaxId)
            ];
            foreach ((string TableName, string Name, string Value) CustomFieldValue in CustomFieldValues)
            {
                // The id mixes migration, vendor and field name, so a vendor with Id 42 gets two
                // distinct ids, one per field.
                string Id = Frame.AggregateId(Migration.Id, $"{Input.Id}", CustomFieldValue.Name);
                Frame<CustomFieldValuePacket>? Output = new Frame<CustomFieldValuePacket>()
                {
                    Original = new()
                    {
                        Id = Id,
                        Value = CustomFieldValue.Value,
                        Parent = PolymorphicIds.From($"{Input.Contact_Id}", CustomFieldValue.TableName),
                        CustomFieldDefinition =
                        {
                            Id = Frame.AggregateId(CustomFieldValue.TableName, CustomFieldValue.Name)
                        }
                    }
                }.CreateIfValid();
                // CreateIfValid returned null, so the packet is dropped and the loop moves to the
                // next field.
                if (Output is not null)
                {
                    yield return Output;
                }
            }
        }
    }
}
