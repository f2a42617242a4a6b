/*
 * Turns each legacy client record into a lazy stream of migration frames. It yields a contact
 * packet, office phone and fax packets, links from the client to five attorney-role users, and one
 * custom field value for each client-parent definition in the shared assignment cache. Each group
 * runs only when its include flag is enabled, always in that order. The client id is the parent of
 * every child frame, and each child's id is built from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class ContactClientAgent : Agent<ContactClient, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactRelatedUser Include_ContactRelatedUser { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    /// <summary>
    /// Cache whose Values are filtered down to client-parent definitions in the custom field step.
    /// </summary>
    public required CustomFieldDefinitionAssignmentCache CustomFieldAssignments { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactClient Input, QueryExtractorInputContext InputContext)
    {
        // This one id is both the contact packet's id and the parent id of every later frame, so
        // all child frames hang off this contact.
        var Id = GetContactClientId(Input.Id);
        var ParentType = MigrationDbContextTables.ContactPacket;
        if (Include_Contact.IsEnabled())
        {
            // ParseName splits the full name into kind and name parts, and the unsplit full name
            // is kept on the packet alongside them.
            ContactPacket.ParseName(Input.Full_Name, out var Kind, out var Prefix, out var FirstName, out var MiddleName, out var LastName, out var Suffix);
            yield return new Frame<ContactPacket>
            {
                Original = {
                    Id = Id,
                    Kind = Kind,
                    FullName = Input.Full_Name,
                    Prefix = Prefix,
                    FirstName = FirstName,
                    MiddleName = MiddleName,
                    LastName = LastName,
                    Suffix = Suffix
                }
            }.Create();
        }
        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Phone and fax are both tagged as office address. Interpolation turns a null value
            // into an empty string. The id combines client id, kind and location, so phone and fax
            // get distinct ids.
            foreach (var (Value, Location, phoneKind) in new[]
                     { 
                         ($"{Input.Phone}", AddressPacketLocation.OfficeAddress, PhoneAddressPacketKind.OfficePhone), 
                         ($"{Input.Fax}", AddressPacketLocation.OfficeAddress, PhoneAddressPacketKind.OfficeFax)
                     })
                yield return new Frame<PhoneAddressPacket>
                {
                    Original = {
                        Id = Frame.AggregateId(Id, $"{phoneKind}", $"{Location}"),
                        Kind = phoneKind,
                        Location = Location,
                        PhoneNumber = Value,
                        Parent = PolymorphicIds.From(Id, ParentType)
                    }
                }.CreateIfValid();
        }
        if (Include_ContactRelatedUser.IsEnabled())
        {
            // Originating and responsible roles use the shared definition names, while billing,
            // reporting and other use this agent's own role constants. Each tuple yields one link,
            // with an id made from the client id and the preset kind.
            foreach (var (customFieldPresetKind, RoleKind, UserId) in new[] { 
                        (CustomFieldPresetKind.OriginatingAttorney, CustomFieldDefinitionPacketNames.OriginatingAttorney, Input.OriginatingAttorney_User_Id),
                        (CustomFieldPresetKind.ResponsibleAttorney, CustomFieldDefinitionPacketNames.ResponsibleAttorney, Input.ResponsibleAttorney_User_Id),
                        (CustomFieldPresetKind.BillingAttorney, AttorneyRole_Billing, Input.BillingAttorney_User_Id),
                        (CustomFieldPresetKind.ReportingAttorney, AttorneyRole_Reporting, Input.ReportingAttorney_User_Id),
                        (CustomFieldPresetKind.OtherAttorney, AttorneyRole_Other, Input.OtherAttorney_User_Id),
                    })
                yield return new Frame<ContactRelatedEntityPacket>
                {
                    Original = {
                        Id = Frame.AggregateId(Id, $"{customFieldPresetKind}"),
                        Parent = {
                            Type = ParentType,
                            Id = Id,
                            Kind = FieldKind_Client
                        },
                        Child = {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = UserId,
                            Kind = RoleKind
                        }
                    }
                }.CreateIfValid();
        }
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // ToList fixes the filtered definitions before any frame is yielded.
            foreach (var definition in CustomFieldAssignments.Values.Where(x => x.Parent_Type == CustomFieldParentType.Client).ToList())
            {
                // A column missing from the record's values falls back to Constants.NullValue.
                var presetValue = Input.Values.TryGetValue(definition.Parent_Column) ?? Constants.NullValue;
                var presetOwner = presetValue;
                // Blank values skip the option lookup and are stored as they are. A custom option
                // lookup also takes the definition's source column, while a standard one does not.
                if (presetOwner.IsNotBlank() && definition.Preset_Kind == CustomFieldPresetKind.CustomOptionDefinition)
                    presetOwner = GetCustomOptionDefinitionId(definition.Id.Item1, definition.Id.Item2, definition.Source_Column, presetValue);
                else if (presetOwner.IsNotBlank() && definition.Preset_Kind == CustomFieldPresetKind.StandardOptionDefinition)
                    presetOwner = GetStandardOptionDefinitionId(definition.Id.Item1, definition.Id.Item2, presetValue);
                // The value id adds the parent type and both parts of the definition id to the
                // client id, while the definition reference uses only the two definition-id parts.
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original = {
                        Id = Frame.AggregateId(Id, ParentType, definition.Id.Item1, definition.Id.Item2),
                        Value = presetOwner,
                        Parent = PolymorphicIds.From(Id, ParentType),
                        CustomFieldDefinition = {
                            Id = Frame.AggregateId(definition.Id.Item1, definition.Id.Item2)
                        },
                    }
                }.CreateIfValid();
            }
        }
    }
}
