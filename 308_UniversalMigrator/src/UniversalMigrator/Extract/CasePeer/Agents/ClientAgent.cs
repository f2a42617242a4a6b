/*
 * Turns each client record from the injected ClientApiQuery into a stream of migration frames: one
 * person contact, then up to two email addresses, three phone numbers and two postal addresses,
 * and four custom field values. Each group is produced only when its own include switch is
 * enabled. GetItemsAsync hands the records over, and ConvertItemAsync maps one record at a time.
 * Every child frame takes its id from the contact id plus a slot number or field name, and points
 * back to the contact through a parent reference built from the contact table name.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents;

/// <summary>
/// Agent whose input items are ClientJson records. The include switches and the record source are
/// all required init-only properties, so they must be set when the agent is constructed.
/// </summary>
internal class ClientAgent : Agent<ClientJson, Include_Any>
{
    /// <summary>
    /// Each include switch is checked on its own. Disabling Include_Contact does not stop the child
    /// groups, and those frames still carry a Parent that refers to the contact id.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    /// <summary>
    /// Source of client records. GetItemsAsync returns it directly as the async sequence of items
    /// to convert.
    /// </summary>
    public required ClientApiQuery Cache { protected get; init; }

    /// <summary>
    /// Yields frames lazily in a fixed order: the contact, then emails, phones, postal addresses
    /// and custom fields. Each slot's number becomes both the suffix of its aggregate id and its
    /// DisplayOrder. Custom field values instead use the definition name as the suffix, and resolve
    /// their definition id from the contact table name and that same name. When Attributes is null,
    /// every text value falls back to an empty string, and every preferred flag ends up false
    /// because null never equals a slot digit.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientJson
        Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        //  +-------------+
        //  | ContactPack |
        //  +----+--------+
        //       |1
        //       |
        //       |*
        var contactId = GetClientId(Input.Id);
        // Shared by every child frame below, both as the Parent's table and as the scope for the
        // static custom field definition lookup, so all children attach to the same contact
        // packet.
        var parentTableName = MigrationDbContextTables.ContactPacket;
        // Only the contact frame carries Source data: the serialized input and its view URL. It is
        // finished with WithMeta and Create, whereas the child frames use CreateIfValid.
        if (Include_Contact.IsEnabled())
            yield return new Frame<ContactPacket>
            {
                Original =
                {
                    Id = contactId,
                    Kind = ContactPacketKind.Person,
                    FirstName = Input.Attributes?.FirstName ?? "",
                    MiddleName = Input.Attributes?.MiddleName ?? "",
                    LastName = Input.Attributes?.LastName ?? "",
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.WithMeta(Input).Create();

        //  +-----------------------------+
        //  | ContactPacket               |
        //  |   +-------------------+     |
        //  |   | EmailAddressPacket|     |
        //  |   +-------------------+     |
        //  |                             |
        //  +-----------------------------+
        if (Include_ContactEmailAddress.IsEnabled())
            foreach (var (emailAddress, emailAddressSubject) in new[]
                     {
                         (Input.Attributes?.Email, 1),
                         (Input.Attributes?.Email2, 2),
                     })
                yield return new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, $"{emailAddressSubject}"),
                        DisplayOrder = emailAddressSubject,
                        Value = emailAddress ?? "",
                        Parent = PolymorphicIds.From(contactId, parentTableName),
                    },
                }.CreateIfValid();

        //  +-----------------------------+
        //  | ContactPacket               |
        //  |   +-------------------+     |
        //  |   | PhoneAddressPacket|     |
        //  |   +-------------------+     |
        //  |                             |
        //  +-----------------------------+
        if (Include_ContactPhoneNumber.IsEnabled())
            foreach (var (phoneNumber, phoneNumberExtension, phoneNumberType, phoneNumberSubject, preferredPhone) in
                     new[]
                     {
                         ( ParsePhoneNumber(Input.Attributes?.Phone1), Input.Attributes?.Phone1Ext, Input.Attributes?.Phone1Type, 1, Input.Attributes?.PreferredPhone == "1" ),
                         ( ParsePhoneNumber(Input.Attributes?.Phone2), Input.Attributes?.Phone2Ext, Input.Attributes?.Phone2Type, 2, Input.Attributes?.PreferredPhone == "2" ),
                         ( ParsePhoneNumber(Input.Attributes?.Phone3), Input.Attributes?.Phone3Ext, Input.Attributes?.Phone3Type, 3, Input.Attributes?.PreferredPhone == "3" ),
                     })
            {
                // The raw phone type string drives both the location and the kind, and a null type
                // is passed to both parsers as it is. Subject keeps that raw text, or an empty
                // string when it is null.
                var location = AddressPacketLocations.Parse(phoneNumberType);
                // Kind is parsed from the same type string as the location, so a single field sets
                // both properties.
                var kind = PhoneAddressPacketKinds.Parse(phoneNumberType);
                // IsPrimary is true only for the slot whose number matches PreferredPhone. For
                // example, PreferredPhone "2" marks just the second slot, which also gets
                // DisplayOrder 2 and an id aggregated from the contact id and "2".
                yield return new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, $"{phoneNumberSubject}"),
                        Kind = kind,
                        DisplayOrder = phoneNumberSubject,
                        Subject = phoneNumberType ?? "",
                        Location = location,
                        IsPrimary = preferredPhone,
                        PhoneNumber = phoneNumber,
                        Extension = phoneNumberExtension ?? "",
                        Parent = PolymorphicIds.From(contactId, parentTableName),
                    },
                }.CreateIfValid();
            }

        //  +-----------------------------+
        //  | ContactPacket               |
        //  |   +---------------------+   |
        //  |   | PostalAddressPacket |   |
        //  |   +---------------------+   |
        //  |                             |
        //  +-----------------------------+
        if (Include_ContactPostalAddress.IsEnabled())
            foreach (var (addressSubject, addressType, street1, street2, addressCity, addressState, zip,
                     preferredAddress) in new[]
                     {
                         (1, Input.Attributes?.AddressType1, Input.Attributes?.Street1Address1, Input.Attributes?.Street2Address1, Input.Attributes?.AddressCity1, Input.Attributes?.AddressState1, Input.Attributes?.Zip1, Input.Attributes?.PreferredAddress == "1"),
                         (2, Input.Attributes?.AddressType2, Input.Attributes?.Street1Address2, Input.Attributes?.Street2Address2, Input.Attributes?.AddressCity2, Input.Attributes?.AddressState2, Input.Attributes?.Zip2, Input.Attributes?.PreferredAddress == "2"),
                     })
            {
                // A mailing address, like any unrecognised or missing type, is filed under Other.
                var location = addressType switch
                {
                    ClientJsonAddressType.Home => AddressPacketLocation.Home,
                    ClientJsonAddressType.Work => AddressPacketLocation.Work,
                    _ => AddressPacketLocation.Other,
                };
                // Subject is the address type rendered as text, and a null type renders as an
                // empty string. The two street lines are passed through WithStreets before
                // validation, with missing lines replaced by empty strings, so the list always has
                // two entries.
                yield return new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, $"{addressSubject}"),
                        DisplayOrder = addressSubject,
                        Subject = $"{addressType}",
                        Location = location,
                        IsPrimary = preferredAddress,
                        City = addressCity ?? "",
                        Region = addressState ?? "",
                        PostalCode = zip ?? "",
                        Parent = PolymorphicIds.From(contactId, parentTableName),
                    },
                }.WithStreets([
                    street1 ?? "",
                    street2 ?? "",
                ]).CreateIfValid();
            }

        //  +-----------------------------+
        //  | ContactPacket               |
        //  |   +----------------------+  |
        //  |   | CustomFieldValuePack |  |
        //  |   +----------------------+  |
        //  |                             |
        //  +-----------------------------+
        if (Include_ContactCustomFieldValue.IsEnabled())
            foreach (var (customFieldDefinitionName, customFieldValue) in new[]
                     {
                         (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue( Input.Attributes?.DoB )),
                         (CustomFieldDefinitionPacketNames.Gender, Input.Attributes?.Gender),
                         (CustomFieldDefinitionPacketNames.Pronouns, Input.Attributes?.Pronouns),
                         (CustomFieldDefinitionPacketNames.Language_Native, GetLanguageId(Input.Relationships?.Language?.Data?.Id)),
                     })
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, customFieldDefinitionName),
                        Value = customFieldValue ?? "",
                        Parent = PolymorphicIds.From(contactId, parentTableName),
                        CustomFieldDefinition =
                        {
                            Id = GetStaticCustomFieldDefinitionId(parentTableName, customFieldDefinitionName),
                        },
                    },
                }.CreateIfValid();
    }

    /// <summary>
    /// Supplies the records to convert by returning the Cache query itself; the token is not used
    /// here.
    /// </summary>
    protected override IAsyncEnumerable<ClientJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
