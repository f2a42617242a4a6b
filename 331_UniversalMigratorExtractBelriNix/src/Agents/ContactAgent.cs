/*
 * Turns one legacy contact row into migration packets: a contact packet, one custom-field value
 * packet per mapped source column, and a link to a parent contact. Each group is produced only
 * when its own include setting is enabled. All three groups share the contact's Id, so the values
 * and the link point back to the contact packet. Packets are yielded lazily, in that order, as the
 * caller enumerates.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BelriNix.Agents;

internal class ContactAgent
    : Agent<Contact, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    public required ValidPicklistItemCache PicklistItemCache { protected get; init; }

    /// <summary>
    /// Only "Attorney Client" becomes an organization; every other value, including the two listed
    /// person types, any unknown text and null, falls through to Person.
    /// </summary>
    ContactPacketKind ParseContactType(string Type) => Type switch
    {
        "Attorney Client" => ContactPacketKind.Organization,
        "Attorney - External" => ContactPacketKind.Person,
        "Employee" => ContactPacketKind.Person,
        _ => ContactPacketKind.Person,
    };

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {
        // A row without an Id gets a fresh one. It is computed once here so the contact, its field
        // values and its link all refer to the same value within this call.
        var Id = Input.Id ?? Ids.NewGuid;
        var Table = MigrationDbContextTables.ContactPacket;
        
        if (Include_Contact.IsEnabled())
        {
            var ContactFrame = new Frame<ContactPacket>();
            // Inactive source contacts are still emitted, but marked Destroyed rather than
            // skipped.
            ContactFrame.Original.Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Destroyed;
            ContactFrame.Original.Id = Id;
            ContactFrame.Original.Kind = this.ParseContactType(Input.CardType);
            ContactFrame.Original.ReferenceCode = Input.FullName;
            ContactFrame.Original.FullName = Input.FullName;
            ContactFrame.Original.Prefix = GetPickListItemValue(Input.Salutation_Id, PicklistItemCache);
            ContactFrame.Original.FirstName = Input.FirstName;
            ContactFrame.Original.MiddleName = Input.MiddleName;
            ContactFrame.Original.LastName = Input.LastName;
            ContactFrame.Original.Title = GetPickListItemValue(Input.Title_Id, PicklistItemCache);
            ContactFrame.Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
            ContactFrame.Original.Created.By = PolymorphicIds.FromUser(Input.Created_By_UserId);
            ContactFrame.Original.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);
            // Keeps the full serialized source row beside the mapped fields.
            ContactFrame.Source.Content = this.SerializeToString(Input);
            yield return ContactFrame.Create();
        }

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Each pair maps a field-definition path to the raw source string. The two dates go
            // through CustomFieldValuePacket.StringValue first so every entry is a string.
            foreach (var (CustomFieldPath, Value) in new (string CustomFieldPath, string Value)[]
            {
                (CustomFieldDefinitionPacketNames.Name_AlsoKnownAs, Input.CustomField_Alias),
                (CustomField_Generation, Input.CustomField_Generation_Id),
                (CustomFieldDefinitionPacketNames.PrimaryPointOfContact_Name, Input.CustomField_PointOfContact_Name),
                (CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.CustomField_SSN),
                (CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, Input.CustomField_TID),
                (CustomFieldDefinitionPacketNames.Ethnicity, Input.CustomField_Ethnic_Id),
                (CustomFieldDefinitionPacketNames.Gender, Input.CustomField_Gender_Id),
                (CustomFieldDefinitionPacketNames.Marriage_Status, Input.CustomField_Marital_Id),
                (CustomFieldDefinitionPacketNames.DriversLicense_Number, Input.CustomField_LicenseNumber),
                (CustomFieldDefinitionPacketNames.Name_Nickname, Input.NickName),
                (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.CustomField_DateOfBirth)),
                (CustomFieldDefinitionPacketNames.Death_Date, CustomFieldValuePacket.StringValue(Input.CustomField_DateOfDeath))
            })
            {
                // This id depends only on the contact table and the field path, not on the
                // contact, so every contact's value for a field points at the same definition.
                var CustomFieldId = Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldPath);
                // Combining the contact Id with the definition id gives a separate value id for
                // each contact and field pair.
                var Id2 = Frame.AggregateId(Id, CustomFieldId);
                    
                var ValueFrame = new Frame<CustomFieldValuePacket>();
                ValueFrame.Original.Id = Id2;
                // The Constants.Null marker is stored as an empty string instead of passing
                // through as text.
                ValueFrame.Original.Value = (Value == Constants.Null) ? string.Empty : Value;
                ValueFrame.Original.Parent = PolymorphicIds.From(Id, Table);
                ValueFrame.Original.CustomFieldDefinition.Id = CustomFieldId;
                yield return ValueFrame.CreateIfValid();
            }
        }

        // At most one link is produced per contact, with the contact as child and its
        // ContactRelated_ParentContact_Id as parent.
        if (Include_ContactRelatedContact.IsEnabled())
        {
            var RelatedFrame = new Frame<ContactRelatedEntityPacket>();
            // The link id comes from both ends of the link, so it differs for each contact and
            // parent pair.
            RelatedFrame.Original.Id = Frame.AggregateId(Id, Input.ContactRelated_ParentContact_Id);
            RelatedFrame.Original.Parent.Type = MigrationDbContextTables.ContactPacket;
            RelatedFrame.Original.Parent.Id = Input.ContactRelated_ParentContact_Id;
            RelatedFrame.Original.Child.Type = MigrationDbContextTables.ContactPacket;
            RelatedFrame.Original.Child.Id = Id;
            yield return RelatedFrame.CreateIfValid();
        }   
    }
}
