/*
 * Turns each person record read from the query into a contact packet plus phone, postal, email and
 * custom field value packets, and yields them as a lazy async stream. GetItemsAsync supplies the
 * records and ConvertItemAsync converts one record at a time. Every child packet's Parent is built
 * from the person id and the contact packet table name, which links it back to the contact packet.
 * Each packet kind is gated by its own include toggle, so any subset can be produced, and the
 * child sections run even when the contact section is switched off.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Common.LegalServer.Agents;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.LegalServer.Agents;

internal class PersonAgent : Agent<PersonJson, Include_Any>
{
    /// <summary>
    /// The include toggles are set once at initialization and can only be read from this class or
    /// subclasses, since the getter is protected.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    /// <summary>
    /// Source of person records; GetItemsAsync returns it directly as the item stream.
    /// </summary>
    public required PersonApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PersonJson Input, AgentContext InputContext)
    {
        // The id is keyed on the Uuid, while the numeric Id is used only as DisplayOrder. Every
        // child packet id is derived from this value, so changing it changes all of them.
        string id = GetPersonId(Input.Uuid);
        // Serves two purposes: it is the table prefix in each child's Parent reference, and it is
        // the prefix of the custom field definition ids.
        string aggregateIdPrefix = MigrationDbContextTables.ContactPacket;
    
        if (Include_Contact.IsEnabled(false))
        {
            // Null name parts are stored as empty strings. FullName joins the parts that
            // WhereIsNotBlank keeps with spaces, so First "Ana", Middle null and Last "Ruiz" gives
            // "Ana Ruiz". A null Date_Created leaves Created.At null through the null-conditional
            // call.
            var frame = new Frame<ContactPacket>
            {
                Original =
                {
                    Status = Input.Active ? PacketStatus.Active : PacketStatus.Inactive,
                    Id = id,
                    Kind = ContactPacketKind.Person,
                    DisplayOrder = Input.Id,
                    FullName = new[] { Input.First, Input.Middle, Input.Last }.WhereIsNotBlank().JoinSpace(),
                    Prefix = Input.Salutation ?? "",
                    FirstName = Input.First ?? "",
                    MiddleName = Input.Middle ?? "",
                    LastName = Input.Last ?? "",
                    Suffix = Input.Suffix ?? "",
                    Created = {At = Input.Date_Created?.WithOffset()},
                }, Source = {Content = Serialize(Input), View_Url = GetViewUrl(Input)}
            };

            // The contact packet goes through Create, while every child packet below goes through
            // CreateIfValid.
            yield return frame.Create();
        }

        if (Include_ContactPhoneNumber.IsEnabled(false))
        {
            // Five fixed slots. Each slot's Location label is combined with the person id to form
            // the packet id, so the five ids stay distinct. Fax shares the Business location with
            // Work and is told apart by its Fax kind.
            var items = new[]
            {
                (Location: "Home", Number: Input.Phone_Home, Subject: Input.Phone_Home_Note,
                    AddressPacketLocation: AddressPacketLocation.Personal, PhoneAddressPacketKind: PhoneAddressPacketKind.Phone),
                (Location: "Cell", Number: Input.Phone_Mobile, Subject: Input.Phone_Mobile_Note,
                    AddressPacketLocation: AddressPacketLocation.Mobile, PhoneAddressPacketKind: PhoneAddressPacketKind.Phone),
                (Location: "Work", Number: Input.Phone_Business, Subject: Input.Phone_Business_Note,
                    AddressPacketLocation: AddressPacketLocation.Business, PhoneAddressPacketKind: PhoneAddressPacketKind.Phone),
                (Location: "Fax", Number: Input.Phone_Fax, Subject: Input.Phone_Fax_Note,
                    AddressPacketLocation: AddressPacketLocation.Business, PhoneAddressPacketKind: PhoneAddressPacketKind.Fax),
                (Location: "Other", Number: Input.Phone_Other, Subject: Input.Phone_Other_Note,
                    AddressPacketLocation: AddressPacketLocation.Unknown, PhoneAddressPacketKind: PhoneAddressPacketKind.Phone)
            };
        
            // A packet is built for every slot, even when its number is null. The null becomes an
            // empty string, and whether the packet is emitted is left to CreateIfValid.
            foreach (var item in items)
            {
                var frame = new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, item.Location),
                        Kind = item.PhoneAddressPacketKind,
                        Subject = item.Subject ?? "",
                        Location = item.AddressPacketLocation,
                        PhoneNumber = item.Number ?? "",
                        Parent = PolymorphicIds.From(id, aggregateIdPrefix),
                    }
                };
            
                yield return frame.CreateIfValid();
            }
        }
    
        if (Include_ContactPostalAddress.IsEnabled(false))
        {
            // A single entry built from Address_Work. The "Home" label feeds only the id, while
            // the stored location is taken from AddressPacketLocation. When Address_Work is null,
            // every part becomes null through ?. and then an empty string.
            var items = new[]
            {
                (
                    Location: "Home",
                    Street: Input.Address_Work?.Street,
                    StreetExtra: Input.Address_Work?.Street_2,
                    City: Input.Address_Work?.City,
                    Region: Input.Address_Work?.State,
                    PostalCode: Input.Address_Work?.Zip,
                    AddressPacketLocation: AddressPacketLocation.Business
                )
            };
        
            foreach (var item in items)
            {
                // WithStreets receives both street lines after the object initializer has run.
                var frame = new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, item.Location),
                        Location = item.AddressPacketLocation,
                        City = item.City ?? "",
                        Region = item.Region ?? "",
                        PostalCode = item.PostalCode ?? "",
                        Parent = PolymorphicIds.From(id, aggregateIdPrefix),
                    }
                }.WithStreets(item.Street ?? "", item.StreetExtra ?? "");
            
                yield return frame.CreateIfValid();
            }
        }
    
        if (Include_ContactEmailAddress.IsEnabled(false))
        {    
            // A single email slot. Its "Home" label feeds only the id.
            var items = new[]
            {
                (
                    Location: "Home",
                    Value: Input.Email,
                    AddressPacketLocation: AddressPacketLocation.Personal
                )
            };
    
            foreach (var item in items)
            {
                var frame = new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, item.Location),
                        Location = item.AddressPacketLocation,
                        Value = item.Value ?? "",
                        Parent = PolymorphicIds.From(id, aggregateIdPrefix),
                    }
                };
    
                yield return frame.CreateIfValid();
            }
        }
        
        if (Include_ContactCustomFieldValue.IsEnabled(false))
        {
            // Gender and Language_Native always carry an empty value here. Bar_Number and
            // Donation_Name may be null and are then stored as empty strings.
            var items = new[]
            {
                (
                    CustomFieldDefinitionName: CustomFieldDefinitionPacketNames.Gender, 
                    Value: "", 
                    ValueStatus: PacketStatus.Active
                ),
                (
                    CustomFieldDefinitionName: CustomFieldDefinitionPacketNames.Language_Native, 
                    Value: "",
                    ValueStatus: PacketStatus.Active
                ),
                (
                    CustomFieldDefinitionName: CustomFieldDefinitionPacketNames.BarNumber, 
                    Value: Input.Bar_Number, 
                    ValueStatus: PacketStatus.Active 
                ),
                (
                    CustomFieldDefinitionName: CustomFieldDefinitionPacketNames.Name_Nickname, 
                    Value: Input.Donation_Name, 
                    ValueStatus: PacketStatus.Active
                ),
            };
    
            foreach (var item in items)
            {
                // The value id combines the person id with the definition name. The definition id
                // combines the table prefix with the same name, so every person's value for a
                // given field points at one shared definition id.
                var frame = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Status = item.ValueStatus,
                        Id = Frame.AggregateId(id, item.CustomFieldDefinitionName),
                        Value = item.Value ?? "",
                        Parent = PolymorphicIds.From(id, aggregateIdPrefix),
                        CustomFieldDefinition = {Id = Frame.AggregateId(aggregateIdPrefix, item.CustomFieldDefinitionName)}
                    }
                };
    
                yield return frame.CreateIfValid();
            }
        }
    }

    /// <summary>
    /// The method is not async because nothing is awaited. The query object is handed back as the
    /// enumerable.
    /// </summary>
    protected override IAsyncEnumerable<PersonJson> GetItemsAsync(CancellationToken Token)
    {        
        return Cache;
    }
}
