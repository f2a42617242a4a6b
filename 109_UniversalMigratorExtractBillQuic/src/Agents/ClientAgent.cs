/*
 * Turns one legacy client record into a lazy stream of migration frames. It yields a contact
 * packet and, for each enabled Include_ toggle, child packets: phones, email, web address, postal
 * address, note, custom field values and rate class assignments. Every child id is derived from
 * the client's packet id, and every child points back to the contact through a parent or
 * assigned-to reference built from that id and the contact table name. The contact frame is
 * finished with Create; every child frame is finished with CreateIfValid.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;


using Frame = UniversalMigrator.Storage.Frame;
using PF = UniversalMigrator.Storage.PolymorphicIds;


namespace UniversalMigrator.Extract.BillQuick.Agents;


/// <summary>
/// Agent that maps a Client input into frames. The per-client work lives in ConvertItemAsync.
/// </summary>
internal class ClientAgent:Agent<Client,Include_Any>
{
    /// <summary>
    /// Each required toggle below must be supplied at construction and gates exactly one block of
    /// ConvertItemAsync, except Include_ContactCustomFieldValue, which gates two.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_RateClassAssignedToContact Include_RateClassAssignedToContact { protected get; init; }


    /// <summary>
    /// Nothing is awaited; the method is async only so it can yield into an IAsyncEnumerable. The
    /// consumer receives frames in the order the blocks appear, and only while it keeps
    /// enumerating.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Client Input,QueryExtractorInputContext InputContext)
    {


        // The single root id for this client: the contact uses it directly and all children build
        // theirs from it.
        var PacketId = GetClientId(Input.Id);
        string ContactPacketTable = MigrationDbContextTables.ContactPacket;


        // Only Inactive maps to Archived; Unknown and any unlisted value fall back to Active. This
        // status is set on the contact and phone packets only.
        PacketStatus ContactPacketStatus = Input.Status switch
        {
            ClientStatus.Active => PacketStatus.Active,
            ClientStatus.Inactive => PacketStatus.Archived,
            ClientStatus.Unknown => PacketStatus.Active,
            _ => PacketStatus.Active,
        };


        if(Include_Contact.IsEnabled())
        {
            var Kind = ContactPacketKind.Organization;
            // A client counts as an Individual if either the first or the last name is non-blank.
            // For example, a record with only FullName filled stays an Organization.
            if(Input.FirstName.IsNotBlank() || Input.LastName.IsNotBlank()) Kind=ContactPacketKind.Individual;
            // Unlike the children, the contact frame uses Create rather than CreateIfValid.
            yield return new Frame<ContactPacket>()
            {
                Original=new()
                {
                    Status=ContactPacketStatus,
                    Id=PacketId,
                    Kind=Kind,
                    FullName=Input.FullName,
                    Prefix=Input.Prefix,
                    FirstName=Input.FirstName,
                    MiddleName=Input.MiddleName,
                    LastName=Input.LastName,
                }
            }.WithMeta(Input, TargetTimeZone).Create();
        }




        if(Include_ContactPhoneNumber.IsEnabled())
        {
            // Five fixed phone slots. Index becomes the id suffix, so slot 3 of client X gets
            // PrefixId(X, 3) and each slot keeps a distinct, stable id. Only the main slot is
            // primary and carries an extension. Mobile is tagged Billing, and both faxes are
            // tagged Shipping with the Fax kind.
            var Records = new[]
            {
                (Index: 1, IsMain: true, PhoneNumber: Input.Phone_Main, PhoneNumberExtension: Input.Phone_MainExtension,Location: AddressPacketLocation.Unknown, PhoneAddressPacketKind: PhoneAddressPacketKind.Voice),
                (Index: 2, IsMain: false, PhoneNumber: Input.Phone_1, PhoneNumberExtension: string.Empty, Location: AddressPacketLocation.Unknown, PhoneAddressPacketKind: PhoneAddressPacketKind.Voice),
                (Index: 3, IsMain: false, PhoneNumber: Input.Phone_Mobile, PhoneNumberExtension: string.Empty, Location: AddressPacketLocation.Billing, PhoneAddressPacketKind: PhoneAddressPacketKind.Voice),
                (Index: 4, IsMain: false, PhoneNumber: Input.Phone_Fax_1, PhoneNumberExtension: string.Empty, Location: AddressPacketLocation.Shipping, PhoneAddressPacketKind: PhoneAddressPacketKind.Fax),
                (Index: 5, IsMain: false, PhoneNumber: Input.Phone_Fax_2, PhoneNumberExtension: string.Empty, Location: AddressPacketLocation.Shipping, PhoneAddressPacketKind: PhoneAddressPacketKind.Fax),
            };
            // A frame is built for every slot, filled or not; CreateIfValid decides what comes out
            // of each one.
            foreach(var x in Records)
            {
                yield return new Frame<PhoneAddressPacket>()
                {
                    Original=new()
                    {
                        Status=ContactPacketStatus,
                        Id=Frame.PrefixId(PacketId,(long?)x.Index),
                        Kind=x.PhoneAddressPacketKind,
                        Location=x.Location,
                        IsPrimary=x.IsMain,
                        PhoneNumber=x.PhoneNumber,
                        Extension=x.PhoneNumberExtension,
                        Parent=PF.From(PacketId,ContactPacketTable),
                    }
                }.WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
        }

        // Email, web, postal and note each exist at most once per client, so they reuse PacketId
        // unchanged as their own id; the packet type keeps them apart.
        if(Include_ContactEmailAddress.IsEnabled())
        {
            yield return new Frame<EmailAddressPacket>()
            {
                Original=new()
                {
                    Id=PacketId,
                    Location=AddressPacketLocation.Unknown,
                    Value=Input.Email,
                    Parent=PF.From(PacketId,ContactPacketTable),
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }

        // The web address block follows the same single-frame pattern as email, with no location
        // set.
        if(Include_ContactWebAddress.IsEnabled())
        {
            yield return new Frame<WebAddressPacket>()
            {
                Original=new()
                {
                    Id=PacketId,
                    Value=Input.WebAddress,
                    Parent=PF.From(PacketId,ContactPacketTable),
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }

        // The postal address is also built once per client and reuses PacketId.
        if(Include_ContactPostalAddress.IsEnabled())
        {
            // Street1 and Street2 are passed to WithStreets in that order, after the other address
            // fields are set in the initializer.
            yield return new Frame<PostalAddressPacket>()
            {
                Original=new()
                {
                    Id=PacketId,
                    City=Input.City,
                    Region=Input.Region,
                    PostalCode=Input.PostalCode,
                    Country=Input.Country,
                    Parent=PF.From(PacketId,ContactPacketTable),
                }
            }.WithStreets([Input.Street1,Input.Street2]).WithMeta(Input, TargetTimeZone).CreateIfValid();
        }




        // The note block also emits at most one frame per client.
        if(Include_ContactNote.IsEnabled())
        {
            // The memo is stored as RTF in the source and goes through TextMember.FromRtf before
            // it becomes the note description.
            yield return new Frame<NotePacket>()
            {
                Original=new()
                {
                    Id=PacketId,
                    Description=TextMember.FromRtf(Input.Memo),
                    Parent=PF.From(PacketId,ContactPacketTable),
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }



        if(Include_ContactCustomFieldValue.IsEnabled())
        {
            // Field-backed values on the contact table. ClientSince is converted into
            // TargetTimeZone before it becomes a string. Payment term and currency values are not
            // strings: they are ids resolved through GetTermsId and GetCurrencyId, scoped to the
            // contact table.
            var Records = new[]
            {
                (Field: Custom_Contact_ClientSince, Value: CustomFieldValuePacket.StringValue(Input.Custom_Contact_ClientSince.WithTimeZone(TargetTimeZone.Value))),
                (Field: Custom_Contact_JointInvoice, Value: CustomFieldValuePacket.StringValue(Input.Custom_Contact_JointInvoice)),
                (Field: Custom_Contact_EmailInvoice, Value: CustomFieldValuePacket.StringValue(Input.Custom_Contact_EmailInvoice)),
                (Field: Custom_Contact_PaymentTermId, Value: GetTermsId(ContactPacketTable,Input.Custom_Contact_PaymentTerm_Id)),
                (Field: CustomFieldDefinitionPacketNames.Currency, Value: GetCurrencyId(ContactPacketTable,Input.Custom_Contact_Currency_Id))
            };
            foreach(var Record in Records)
            {
                // The definition id is looked up per field. The value id prefixes PacketId with
                // it, so each client and field pair gets its own id.
                var CustomFieldDefinitionPacketId = GetCustomFieldDefinitionId(ContactPacketTable, Record.Field);
                yield return new Frame<CustomFieldValuePacket>()
                {
                    Original=new()
                    {
                        Id=Frame.PrefixId(CustomFieldDefinitionPacketId,PacketId),
                        Value=Record.Value,
                        Parent=PF.From(PacketId,ContactPacketTable),
                        CustomFieldDefinition={ Id=CustomFieldDefinitionPacketId },
                    }
                }.WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
        }


        // This block runs under the same toggle as the block above but draws on different
        // defaults: Other1 to Other5, each carrying its own table and field.
        if(Include_ContactCustomFieldValue.IsEnabled())
        {
            var Records = new[]
            {
                (FieldDefinition: CustomFieldDefinitionDefaults.Custom_Contact_Other1, Value: CustomFieldValuePacket.StringValue(Input.Custom_Contact_Other1)),
                (FieldDefinition: CustomFieldDefinitionDefaults.Custom_Contact_Other2, Value: CustomFieldValuePacket.StringValue(Input.Custom_Contact_Other2)),
                (FieldDefinition: CustomFieldDefinitionDefaults.Custom_Contact_Other3, Value: CustomFieldValuePacket.StringValue(Input.Custom_Contact_Other3)),
                (FieldDefinition: CustomFieldDefinitionDefaults.Custom_Contact_Other4, Value: CustomFieldValuePacket.StringValue(Input.Custom_Contact_Other4)),
                (FieldDefinition: CustomFieldDefinitionDefaults.Custom_Contact_Other5, Value: CustomFieldValuePacket.StringValue(Input.Custom_Contact_Other5)),
            };
            foreach(var Record in Records)
            {
                // Here the table comes from the default entry rather than ContactPacketTable,
                // though the parent is still the contact.
                var CustomFieldDefinitionPacketId = GetCustomFieldDefinitionId(Record.FieldDefinition.Table, Record.FieldDefinition.Field);
                yield return new Frame<CustomFieldValuePacket>()
                {
                    Original=new()
                    {
                        Id=Frame.PrefixId(CustomFieldDefinitionPacketId,PacketId),
                        Value=Record.Value,
                        Parent=PF.From(PacketId,ContactPacketTable),
                        CustomFieldDefinition={Id=CustomFieldDefinitionPacketId},
                    }
                }.WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
        }

        // The client's fee schedule is assigned under two schedule types.
        if(Include_RateClassAssignedToContact.IsEnabled())
        {
            // Standard and Cost both resolve the same Input.FeeScheduleId, but GetFeeScheduleId
            // receives the type, so each can map to a different rate class.
            foreach(var X in new[] { FeeScheduleType.Standard, FeeScheduleType.Cost })
            {
                // The enum name becomes the suffix: PrefixId(PacketId, "Standard") and
                // PrefixId(PacketId, "Cost"). This keeps the two assignments distinct.
                var PacketId2 = Frame.PrefixId(PacketId, $"{X}");
                yield return new Frame<RateClassAssignedToEntityPacket>
                {
                    Original=new()
                    {
                        Id=PacketId2,
                        RateClass={ Id=GetFeeScheduleId(X,Input.FeeScheduleId) },
                        AssignedTo=PolymorphicIds.From(PacketId,ContactPacketTable),
                    }
                }.WithMeta(Input, TargetTimeZone).CreateIfValid();
            }
        }
    }
}
