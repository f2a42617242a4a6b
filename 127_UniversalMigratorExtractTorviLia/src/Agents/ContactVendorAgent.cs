/*
 * Converts each legacy vendor record into a company contact, two contact custom-field values and a
 * membership in the static vendor contact category. Each of the three outputs has its own include
 * switch. All three share the contact id from GetContactVendorId. The value and membership ids
 * combine that id with the definition or category id, so rerunning the same vendor reproduces the
 * same ids.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Args;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class ContactVendorAgent : Agent<ContactVendor, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactVendor Input, QueryExtractorInputContext InputContext)
    {
        var Id = GetContactVendorId(Input.Id);
        // The contact table is used three ways: to build the definition ids, as the value's parent
        // type and as the participant type.
        var Type = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled() == true)
        {
            yield return new Frame<ContactPacket>()
            {
                Original =
                {
                    Id = Id,
                    Kind = ContactPacketKind.Company,
                    FullName = Input.Full_Name,
                }
            }.Create();
        }

        if (Include_ContactCustomFieldValue.IsEnabled() == true)
        {
            // The Is1099 flag is converted to a string value, while the SSN is passed through as
            // is and can be null.
            var Values = new (string Id, string? Value)[]
            {
                (Custom_Contact_Is1099, CustomFieldValuePacket.StringValue(Input.Custom_Contact_Is1099!)),
                (CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.Custom_Contact_SSN),
            };

            foreach (var (_Id, Value) in Values)
            {
                // The definition id depends only on the table and field name, so the values of
                // every vendor point to the same shared definitions.
                var CustomFieldDefinitionId = Frame.AggregateId(Type, _Id);

                yield return new Frame<CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, CustomFieldDefinitionId),
                        Value = Value,
                        Parent = PolymorphicIds.From(Id, Type),
                        CustomFieldDefinition = { Id = CustomFieldDefinitionId },
                    }
                }.CreateIfValid();
            }
        }

        if (Include_ContactCategoryParticipatingContact.IsEnabled() == true)
        {
            // The category is found by name, not per record, so every vendor joins the same vendor
            // category.
            var ContactCategoryId = GetStaticContactCategoryId(ContactCategoryPacketNames.Vendor);

            yield return new Frame<ContactCategoryParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId(ContactCategoryId, Id),
                    ContactCategory = { Id = ContactCategoryId },
                    Participant = { Type = Type, Id = Id },
                }
            }.CreateIfValid();
        }
    }
}
