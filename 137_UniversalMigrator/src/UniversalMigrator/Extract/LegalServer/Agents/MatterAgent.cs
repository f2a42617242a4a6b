/*
 * Converts each LegalServer matter record into migration packets: the matter itself, its client as
 * a contact, its adverse and non-adverse parties as contacts, its assignments as participating
 * users, linked contacts, and custom field values for both contacts and the matter.
 * ConvertItemAsync sets the order: it runs the per-party converters first, then the client, then
 * the matter, and streams everything they yield. Which packet groups come out depends on the
 * Include_ option objects set at construction, each checked through FlagOptions.IsEnabled. Ids are
 * derived from the matter and party Uuids. The client contact shares the matter's id, which is how
 * the matter's ClientContact reference reaches it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Collections.Immutable;
using UniversalMigrator;
using UniversalMigrator.Common.LegalServer.Agents;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LegalServer.Agents;

internal partial class MatterAgent : Agent<MatterJson, Include_Any>
{
    /// <summary>
    /// Each Include_ property is a required, init-only option object. The converters pass it to
    /// FlagOptions.IsEnabled to decide whether a whole block of packets is produced.
    /// </summary>
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    /// <summary>
    /// The matter query is the agent's item source; GetItemsAsync returns it as it is.
    /// </summary>
    public required MatterApiQuery Cache { protected get; init; }

    /// <summary>
    /// Output follows the order of the statements: all adverse parties, then non-adverse parties,
    /// then linked contacts, then the client contact and finally the matter packets. Each party
    /// list goes through EmptyIfNull first, so a matter with no parties still yields its client and
    /// matter packets.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, AgentContext InputContext)
    {
        // Computed once and passed to every converter. It is the id of the matter packet and also
        // of the client contact.
        var MatterId = GetMatterId(Input.Uuid);

        foreach (var Item in Input.Adverse_Parties.EmptyIfNull())
            await foreach (var P in ConvertAdversePartyAsync(MatterId, Item, InputContext).DefaultAwait())
                yield return P;

        // Non-adverse parties are converted by ConvertNonAdversePartyAsync in
        // MatterAgent.NonAdverseParty.cs, with the same packet groups but always as a person.
        foreach (var Item in Input.Non_Adverse_Parties.EmptyIfNull())
            await foreach (var P in ConvertNonAdversePartyAsync(MatterId, Item, InputContext).DefaultAwait())
                yield return P;

        foreach (var Item in Input.Contacts.EmptyIfNull())
            await foreach (var P in ConvertMatterParticipatingContactAsync(MatterId, Item, InputContext).DefaultAwait())
                yield return P;

        await foreach (var P in ConvertClientAsync(MatterId, Input, InputContext).DefaultAwait())
            yield return P;

        await foreach (var P in ConvertMatterAsync(MatterId, Input, InputContext).DefaultAwait())
            yield return P;
    }

    protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token) => Cache;

    /// <summary>
    /// Builds the client's phone note. A false IsSafe adds a "Not Safe" line ahead of the note,
    /// while null counts as safe. Blank parts are removed before JoinLine, so (false, "after 5pm")
    /// gives "Not Safe" and "after 5pm" on separate lines, (true, "after 5pm") gives just the note,
    /// and (null, "") leaves nothing to join.
    /// </summary>
    internal static string GetIsSafeAndNote(bool? IsSafe, string Note)
    {
        return StringExtensions_Join.JoinLine(new[]
        {
            IsSafe.GetValueOrDefault(true) ? string.Empty : "Not Safe",
            Note
        }.WhereIsNotBlank());
    }

    /// <summary>
    /// Produces the same packet groups as the non-adverse conversion, with three differences: the
    /// contact may be an organization, the category is AdverseParty, and physical-description
    /// fields are added as custom values.
    /// </summary>
    protected async IAsyncEnumerable<object> ConvertAdversePartyAsync(string MatterId, AdversePartyJson Input, AgentContext InputContext)
    {
        // Child packet ids combine this id with a slot or field name, and each Parent names the
        // contact table with this id.
        var AdversePartyId = GetAdversePartyId(Input.Uuid);

        if (FlagOptions.IsEnabled(Include_Contact))
        {
            var Kind = ContactPacketKind.Organization;
            var OrganizationName = Input.Organization_Name ?? string.Empty;
            var First = Input.First ?? string.Empty;
            var Middle = Input.Middle ?? string.Empty;
            var Last = Input.Last ?? string.Empty;
            var Suffix = Input.Suffix ?? string.Empty;

            // A blank organization name means a person. Kind switches to Person and FullName is
            // built from the name parts, so an empty organization name with First "A" and Last "B"
            // gives FullName "A B".
            if (OrganizationName.IsBlank())
            {
                Kind = ContactPacketKind.Person;
                OrganizationName = StringExtensions_Join.JoinSpace(new[]
                {
                    First,
                    Middle,
                    Last
                }.WhereIsNotBlank());
            }
            else
            {
                // With a non-blank organization name, all personal name parts are cleared. An
                // organization contact then carries only FullName, even when the source also had a
                // first or last name.
                First = string.Empty;
                Middle = string.Empty;
                Last = string.Empty;
                Suffix = string.Empty;
            }

            // Emitted with Create whenever the flag is on. An inactive party is kept and marked
            // Deleted.
            yield return new Frame<ContactPacket>
            {
                Original =
                {
                    Status = Input.Active ? PacketStatus.Normal : PacketStatus.Deleted,
                    Id = AdversePartyId,
                    Kind = Kind,
                    FullName = OrganizationName,
                    FirstName = First,
                    MiddleName = Middle,
                    LastName = Last,
                    Suffix = Suffix
                },
                Source = { Content = Serialize(Input) }
            }.Create();
        }

        // Four phone slots. Business and Fax share the Work location and differ by Kind and by the
        // slot constant in the id. Notes are copied as they are, whereas the client's phone notes
        // pass through GetIsSafeAndNote.
        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
            foreach (var item in new[]
            {
                new
                {
                    Id = ContactPacketNames.ContactPhoneNumber_Personal,
                    Value = Input.Phone_Home,
                    Note = Input.Phone_Home_Note,
                    Location = AddressPacketLocation.Home,
                    Kind = PhoneAddressPacketKind.Phone
                },
                new
                {
                    Id = ContactPacketNames.ContactPhoneNumber_Mobile,
                    Value = Input.Phone_Mobile,
                    Note = Input.Phone_Mobile_Note,
                    Location = AddressPacketLocation.Mobile,
                    Kind = PhoneAddressPacketKind.Phone
                },
                new
                {
                    Id = ContactPacketNames.ContactPhoneNumber_Business,
                    Value = Input.Phone_Business,
                    Note = Input.Phone_Business_Note,
                    Location = AddressPacketLocation.Work,
                    Kind = PhoneAddressPacketKind.Phone
                },
                new
                {
                    Id = ContactPacketNames.ContactPhoneNumber_Fax,
                    Value = Input.Phone_Fax,
                    Note = Input.Phone_Fax_Note,
                    Location = AddressPacketLocation.Work,
                    Kind = PhoneAddressPacketKind.Fax
                }
            })
                yield return new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(AdversePartyId, item.Id),
                        Kind = item.Kind,
                        Subject = item.Note ?? string.Empty,
                        Location = item.Location,
                        PhoneNumber = item.Value ?? string.Empty,
                        Parent = PolymorphicIds.From(AdversePartyId, MigrationDbContextTables.ContactPacket),
                    }
                }.CreateIfValid();

        // The second street line is read from Street_Address_2, and the county comes from the
        // lookup's value name.
        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
            foreach (var item in new[]
            {
                new
                {
                    Id = ContactPacketNames.ContactAddress_Personal,
                    Street_1 = Input.Street_Address,
                    Street_2 = Input.Street_Address_2,
                    City = Input.City,
                    State = Input.State,
                    Zip = Input.Zip_Code,
                    County = Input.County?.Lookup_Value_Name ?? string.Empty,
                    Location = AddressPacketLocation.Home
                }
            })
                yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(AdversePartyId, item.Id),
                        Location = item.Location,
                        City = item.City ?? string.Empty,
                        Region = item.State ?? string.Empty,
                        PostalCode = item.Zip ?? string.Empty,
                        County = item.County ?? string.Empty,
                        Parent = PolymorphicIds.From(AdversePartyId, MigrationDbContextTables.ContactPacket),
                    }
                }, new[]
                {
                    item.Street_1 ?? string.Empty,
                    item.Street_2 ?? string.Empty
                }).CreateIfValid();

        // A single email slot, keyed by ContactEmailAddress_Personal under this party's id.
        if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
            foreach (var item in new[]
            {
                new
                {
                    Id = ContactPacketNames.ContactEmailAddress_Personal,
                    Value = Input.Email,
                    Location = AddressPacketLocation.Home
                },
            })
                yield return new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(AdversePartyId, item.Id),
                        Location = item.Location,
                        Value = item.Value ?? string.Empty,
                        Parent = PolymorphicIds.From(AdversePartyId, MigrationDbContextTables.ContactPacket),
                    }
                }.CreateIfValid();

        // Files the contact under the AdverseParty category, linking the category name to this
        // party's contact id.
        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
            foreach (var item in new[]
            {
                ContactCategoryPacketNames.AdverseParty
            })
                yield return new Frame<ContactCategoryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(AdversePartyId, item),
                        ContactCategory = { Id = item },
                        Participant =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = AdversePartyId
                        }
                    }
                }.CreateIfValid();

        // Lookup-valued fields go through GetCustomFieldPresetValues. This list adds Company_Type
        // from Business_Type, which the non-adverse list does not include, and has no
        // Citizenship_Status or Birth_Country entry.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
            foreach (var item in GetCustomFieldPresetValues(AdversePartyId, MigrationDbContextTables.ContactPacket,
            (CustomFieldDefinitionPacketNames.Company_Type, Input.Business_Type),
            (CustomFieldDefinitionPacketNames.Gender, Input.Gender),
            (CustomFieldDefinitionPacketNames.Immigration_Status, Input.Immigration_Status),
            (CustomFieldDefinitionPacketNames.Language_Native, Input.Language),
            (CustomFieldDefinitionPacketNames.Marriage_Status, Input.Marital_Status),
            (CustomFieldDefinitionPacketNames.Race, Input.Race)
            ))
                yield return item;

        // Plain values are built inline. Each value id pairs the party id with the field name, and
        // each definition id pairs the contact table with the field name, so all contacts share
        // one definition per field.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
            foreach (var item in new[]
            {
                new
                {
                    // Dates go through StringValue. The license, colours, height, weight, Ssn and
                    // visa number are used as the strings they already are, with null becoming
                    // empty below.
                    Value = CustomFieldValuePacket.StringValue(Input.Date_Of_Birth),
                    FieldName = CustomFieldDefinitionPacketNames.Birth_Date,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = CustomFieldValuePacket.StringValue(Input.Approximate_DoB),
                    FieldName = CustomFieldDefinitionPacketNames.Birth_Date_Approximate,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Drivers_License,
                    FieldName = CustomFieldDefinitionPacketNames.DriversLicense_Number,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Eye_Color,
                    FieldName = CustomFieldDefinitionPacketNames.EyeColor,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Hair_Color,
                    FieldName = CustomFieldDefinitionPacketNames.HairColor,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Height,
                    FieldName = CustomFieldDefinitionPacketNames.Height,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Ssn,
                    FieldName = CustomFieldDefinitionPacketNames.SocialSecurityNumber,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Visa_Number,
                    FieldName = CustomFieldDefinitionPacketNames.Visa_Number,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Weight,
                    FieldName = CustomFieldDefinitionPacketNames.Weight,
                    Status = PacketStatus.Normal
                }
            })
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Status = item.Status,
                        Id = Frame.AggregateId(AdversePartyId, item.FieldName),
                        Value = item.Value ?? string.Empty,
                        Parent = PolymorphicIds.From(AdversePartyId, MigrationDbContextTables.ContactPacket),
                        CustomFieldDefinition = { Id = Frame.AggregateId(MigrationDbContextTables.ContactPacket, item.FieldName) }
                    }
                }.CreateIfValid();

        // The participation id equals the contact id. The role is chosen the same way as for
        // non-adverse parties, with AdverseParty as the second candidate after the relationship
        // type.
        if (FlagOptions.IsEnabled(Include_MatterParticipatingContact))
            yield return new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = AdversePartyId,
                    Matter = { Id = MatterId },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = AdversePartyId,
                        Role = new[]{
                            Input.Relationship_Type?.Lookup_Value_Name,
                            ContactCategoryPacketNames.AdverseParty
                        }.WhereIsNotBlank().Coalesce()!
                    }
                }
            }.Create();
    }

    /// <summary>
    /// Writes the matter's client as a contact whose id is the matter id itself, and
    /// ConvertMatterAsync's ClientContact points at that same id. The client's data lives on the
    /// MatterJson, so the whole matter is serialized as the contact's source, together with a view
    /// URL.
    /// </summary>
    protected async IAsyncEnumerable<object> ConvertClientAsync(string MatterId, MatterJson Input, AgentContext InputContext)
    {
        if (FlagOptions.IsEnabled(Include_Contact))
        {
            var KnownContactId = MatterId;

            // No Status is set here, unlike the party contacts. FullName is joined from the raw
            // name parts with blanks filtered out, while the separate name fields turn null into
            // empty strings.
            yield return new Frame<ContactPacket>
            {
                Original =
                {
                    Id = KnownContactId,
                    Kind = ContactPacketKind.Person,
                    FullName = StringExtensions_Join.JoinSpace(new[] { Input.First, Input.Middle, Input.Last }.WhereIsNotBlank()),
                    Prefix = Input.Prefix?.Lookup_Value_Name ?? string.Empty,
                    FirstName = Input.First ?? string.Empty,
                    MiddleName = Input.Middle ?? string.Empty,
                    LastName = Input.Last ?? string.Empty,
                    Suffix = Input.Suffix ?? string.Empty
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();
        }

        // Five phone slots, including Other. Each note is built by GetIsSafeAndNote from the
        // slot's safe flag and its note, so a number marked unsafe carries "Not Safe" in its
        // Subject.
        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
            foreach (var item in new[]
            {
                new
                {
                    Id = ContactPacketNames.ContactPhoneNumber_Personal,
                    Value = Input.Home_Phone,
                    Note = GetIsSafeAndNote(Input.Home_Phone_Safe, Input.Home_Phone_Note),
                    Location = AddressPacketLocation.Home,
                    Kind = PhoneAddressPacketKind.Phone
                },
                new
                {
                    Id = ContactPacketNames.ContactPhoneNumber_Mobile,
                    Value = Input.Mobile_Phone,
                    Note = GetIsSafeAndNote(Input.Mobile_Phone_Safe, Input.Mobile_Phone_Note),
                    Location = AddressPacketLocation.Mobile,
                    Kind = PhoneAddressPacketKind.Phone
                },
                new
                {
                    Id = ContactPacketNames.ContactPhoneNumber_Business,
                    Value = Input.Work_Phone,
                    Note = GetIsSafeAndNote(Input.Work_Phone_Safe, Input.Work_Phone_Note),
                    Location = AddressPacketLocation.Work,
                    Kind = PhoneAddressPacketKind.Phone
                },
                new
                {
                    Id = ContactPacketNames.ContactPhoneNumber_Fax,
                    Value = Input.Fax_Phone,
                    Note = GetIsSafeAndNote(Input.Fax_Phone_Safe, Input.Fax_Phone_Note),
                    Location = AddressPacketLocation.Work,
                    Kind = PhoneAddressPacketKind.Fax
                },
                new
                {
                    Id = ContactPacketNames.ContactPhoneNumber_Other,
                    Value = Input.Other_Phone,
                    Note = GetIsSafeAndNote(Input.Other_Phone_Safe, Input.Other_Phone_Note),
                    Location = AddressPacketLocation.Other,
                    Kind = PhoneAddressPacketKind.Phone
                }
            })
                yield return new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(MatterId, item.Id),
                        Kind = item.Kind,
                        Subject = item.Note ?? string.Empty,
                        Location = item.Location,
                        PhoneNumber = item.Value ?? string.Empty,
                        Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.ContactPacket),
                    }
                }.CreateIfValid();

        // The home and mailing addresses come from two nested objects. When one of them is null,
        // every field reads as null and becomes an empty string, which leaves CreateIfValid to
        // decide about that address. No county is set for the client.
        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
            foreach (var item in new[]
            {
                new
                {
                    Id = ContactPacketNames.ContactAddress_Personal,
                    Street_1 = Input.Client_Address_Home?.Street,
                    Street_2 = Input.Client_Address_Home?.Street_2,
                    City = Input.Client_Address_Home?.City,
                    State = Input.Client_Address_Home?.State,
                    Zip = Input.Client_Address_Home?.Zip,
                    Location = AddressPacketLocation.Home
                },
                new
                {
                    Id = ContactPacketNames.ContactAddress_Mailing,
                    Street_1 = Input.Client_Address_Mailing?.Street,
                    Street_2 = Input.Client_Address_Mailing?.Street_2,
                    City = Input.Client_Address_Mailing?.City,
                    State = Input.Client_Address_Mailing?.State,
                    Zip = Input.Client_Address_Mailing?.Zip,
                    Location = AddressPacketLocation.Mailing
                }
            })
                yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(MatterId, item.Id),
                        Location = item.Location,
                        City = item.City ?? string.Empty,
                        Region = item.State ?? string.Empty,
                        PostalCode = item.Zip ?? string.Empty,
                        Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.ContactPacket),
                    }
                }, new[]
                {
                    item.Street_1 ?? string.Empty,
                    item.Street_2 ?? string.Empty
                }).CreateIfValid();

        if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
            foreach (var item in new[]
            {
                new
                {
                    Id = ContactPacketNames.ContactEmailAddress_Personal,
                    Value = Input.Client_Email_Address,
                    Location = AddressPacketLocation.Home
                },
            })
                yield return new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(MatterId, item.Id),
                        Location = item.Location,
                        Value = item.Value ?? string.Empty,
                        Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.ContactPacket),
                    }
                }.CreateIfValid();

        // Files the client under the Client category, keyed by the matter id.
        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
            foreach (var item in new[]
            {
                ContactCategoryPacketNames.Client
            })
                yield return new Frame<ContactCategoryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(MatterId, item),
                        ContactCategory = { Id = item },
                        Participant =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = MatterId
                        }
                    }
                }.CreateIfValid();

        // Fourteen lookup-valued client fields. The owner is the contact table with the matter id,
        // so these values belong to the client contact, not to the matter.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
            foreach (var item in GetCustomFieldPresetValues(MatterId, MigrationDbContextTables.ContactPacket,
            (CustomFieldDefinitionPacketNames.Birth_Country, Input.Birth_Country),
            (CustomFieldDefinitionPacketNames.Ethnicity, Input.Ethnicity),
            (CustomFieldDefinitionPacketNames.Education_Highest, Input.Highest_Education),
            (CustomFieldDefinitionPacketNames.Education_Status, Input.School_Status),
            (CustomFieldDefinitionPacketNames.Gender, Input.Client_Gender),
            (CustomFieldDefinitionPacketNames.Job_Status, Input.Employment_Status),
            (CustomFieldDefinitionPacketNames.Origin_Country, Input.Country_Of_Origin),
            (CustomFieldDefinitionPacketNames.Residence_Country, Input.Country_Of_Residence),
            (CustomFieldDefinitionPacketNames.Residence_Situation, Input.Current_Living_Situation),
            (CustomFieldDefinitionPacketNames.Immigration_Status, Input.Immigration_Status),
            (CustomFieldDefinitionPacketNames.Language_Native, Input.Language),
            (CustomFieldDefinitionPacketNames.Marriage_Status, Input.Marital_Status),
            (CustomFieldDefinitionPacketNames.Military_Service, Input.Military_Service),
            (CustomFieldDefinitionPacketNames.Race, Input.Race)
            ))
                yield return item;

        // External_Id is marked Archived, while every other field here is Normal.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
            foreach (var item in new[]
            {
                new
                {
                    // Value ids are AggregateId(MatterId, field name), the same form the matter's
                    // own custom values use in ConvertMatterAsync. Because the matter and the
                    // client share MatterId, only the field name keeps a client value's id apart
                    // from a matter value's id.
                    Value = CustomFieldValuePacket.StringValue(Input.Victim_Of_Domestic_Violence),
                    FieldName = CustomFieldDefinitionPacketNames.Abuse_IsVictim,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Birth_City,
                    FieldName = CustomFieldDefinitionPacketNames.Birth_City,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = CustomFieldValuePacket.StringValue(Input.Date_Of_Birth),
                    FieldName = CustomFieldDefinitionPacketNames.Birth_Date,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Birth_State,
                    FieldName = CustomFieldDefinitionPacketNames.Birth_Region,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Drivers_License,
                    FieldName = CustomFieldDefinitionPacketNames.DriversLicense_Number,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Eye_Color,
                    FieldName = CustomFieldDefinitionPacketNames.EyeColor,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Hair_Color,
                    FieldName = CustomFieldDefinitionPacketNames.HairColor,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Height,
                    FieldName = CustomFieldDefinitionPacketNames.Height,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = CustomFieldValuePacket.StringValue(Input.Disabled),
                    FieldName = CustomFieldDefinitionPacketNames.Medical_IsDisabled,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = CustomFieldValuePacket.StringValue(Input.Veteran),
                    FieldName = CustomFieldDefinitionPacketNames.Military_IsVeteran,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Ssn,
                    FieldName = CustomFieldDefinitionPacketNames.SocialSecurityNumber,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Visa_Number,
                    FieldName = CustomFieldDefinitionPacketNames.Visa_Number,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Weight,
                    FieldName = CustomFieldDefinitionPacketNames.Weight,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.External_Id,
                    FieldName = CustomFieldDefinitionPacketNames.External_Id,
                    Status = PacketStatus.Archived
                }
            })
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Status = item.Status,
                        Id = Frame.AggregateId(MatterId, item.FieldName),
                        Value = item.Value ?? string.Empty,
                        Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.ContactPacket),
                        CustomFieldDefinition = { Id = Frame.AggregateId(MigrationDbContextTables.ContactPacket, item.FieldName) }
                    }
                }.CreateIfValid();
    }

    /// <summary>
    /// Emits the matter packet, one participating-user packet per assignment, and the matter's
    /// custom field values, each group behind its own flag.
    /// </summary>
    protected async IAsyncEnumerable<object> ConvertMatterAsync(string MatterId, MatterJson Input, AgentContext InputContext)
    {
        var KnownMatterId = MatterId;

        // Self is a copy made with a with expression that clears notes, events, tasks, documents,
        // adverse parties and contacts, so the matter's serialized source leaves those collections
        // out. Input itself is unchanged and still supplies every field below.
        var Self = Input with
        {
            Notes = default,
            Events = default,
            Tasks = default,
            Documents = default,
            Adverse_Parties = default,
            Contacts = default
        };

        if (FlagOptions.IsEnabled(Include_Matter))
            yield return new Frame<MatterPacket>
            {
                Original =
                {
                    Status = PacketStatuses.Parse(Input.Case_Disposition?.Lookup_Value_Name) ?? PacketStatus.Normal,
                    Id = KnownMatterId,
                    DisplayOrder = Input.Id,
                    ReferenceCode = Input.Case_Number ?? string.Empty,
                    Subject = Input.Client_Full_Name ?? string.Empty,
                    Date_Closed = Input.Date_Closed?.WithOffset(),
                    Date_Opened = Input.Date_Opened?.WithOffset(),
                    ClientContact = { Id = KnownMatterId }
                },
                Source =
                {
                    Content = Serialize(Self),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();

        // Each assignment becomes a user participation whose id combines the matter id with the
        // assignment's Uuid, so two assignments of one user give two packets. The role is the
        // assignment type's value name, or empty.
        if (FlagOptions.IsEnabled(Include_MatterParticipatingUser))
            foreach (var item in Input.Assignments.EmptyIfNull())
            {
                yield return new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(KnownMatterId, item.Uuid),
                        Matter = { Id = KnownMatterId },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = GetUserId(item.User?.Uuid),
                            Role = item.Type?.Lookup_Value_Name ?? string.Empty
                        }
                    },
                    Source = { Content = Serialize(item) }
                }.Create();
            }

        // Lookup-valued matter fields. The owner table is MatterPacket, so these definitions stay
        // separate from the contact fields even where a name matches. Five entries use literal
        // field names instead of CustomFieldDefinitionPacketNames constants.
        if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
            foreach (var item in GetCustomFieldPresetValues(KnownMatterId, MigrationDbContextTables.MatterPacket,
            (CustomFieldDefinitionPacketNames.Intake_Type, Input.Intake_Type),
            (CustomFieldDefinitionPacketNames.Referral_Source, Input.How_Referred),
            (CustomFieldDefinitionPacketNames.Rejection_Reason, Input.Intake_Type),
            ("Legal Problem Category", Input.Legal_Problem_Category),
            ("Legal Problem Code", Input.Legal_Problem_Code),
            ("Case Disposition", Input.Case_Disposition),
            ("Case Type", Input.Case_Type),
            ("Pro Bono Engagement Type", Input.Pro_Bono_Engagement_Type)
            ))
                yield return item;

        if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
            foreach (var item in new[]
            {
                new
                {
                    // IntakeSpecialist stores the user id from GetUserId rather than a name. Dates
                    // and the rejection flag go through StringValue.
                    Value = CustomFieldValuePacket.StringValue(Input.Intake_Date),
                    FieldName = CustomFieldDefinitionPacketNames.Intake_Date,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = GetUserId(Input.Intake_User?.Uuid),
                    FieldName = CustomFieldDefinitionPacketNames.IntakeSpecialist,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = CustomFieldValuePacket.StringValue(Input.Rejected),
                    FieldName = CustomFieldDefinitionPacketNames.Rejection_Status,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = CustomFieldValuePacket.StringValue(Input.Date_Rejected),
                    FieldName = CustomFieldDefinitionPacketNames.Rejection_Date,
                    Status = PacketStatus.Normal
                },
                new
                {
                    Value = Input.Rejected_Reason,
                    FieldName = CustomFieldDefinitionPacketNames.Rejection_Reason,
                    Status = PacketStatus.Normal
                }
            })
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Status = item.Status,
                        Id = Frame.AggregateId(KnownMatterId, item.FieldName),
                        Value = item.Value ?? string.Empty,
                        Parent = PolymorphicIds.From(KnownMatterId, MigrationDbContextTables.MatterPacket),
                        CustomFieldDefinition = { Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, item.FieldName) }
                    }
                }.CreateIfValid();
    }

    /// <summary>
    /// Links an existing contact to the matter. The packet id comes from the link record's own Id,
    /// and the participant is the person id derived from Contact_Uuid, so no contact packet is
    /// created here. The role is the case contact type's value name, or empty.
    /// </summary>
    protected async IAsyncEnumerable<object> ConvertMatterParticipatingContactAsync(string MatterId, MatterParticipatingContactJson Input, AgentContext InputContext)
    {
        var Id = GetMatterParticipatingContactId(Input.Id);

        if (FlagOptions.IsEnabled(Include_MatterParticipatingContact))
        {
            var ContactId = GetPersonId(Input.Contact_Uuid);
            var ContactType = MigrationDbContextTables.ContactPacket;

            yield return new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    Matter = { Id = MatterId },
                    Participant =
                    {
                        Type = ContactType,
                        Id = ContactId,
                        Role = Input.Case_Contact_Type?.Lookup_Value_Name ?? string.Empty
                    }
                },
                Source = { Content = Serialize(Input) }
            }.Create();
        }
    }
}
