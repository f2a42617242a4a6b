/*
 * Turns one legacy Client row into a stream of migration frames: a person contact packet, its
 * email addresses, its danger notes, a dependent link to a parent contact, and a set of custom
 * field values. Each group is emitted only when its matching Include flag is enabled, and each
 * group is checked on its own, so child packets can still be produced when the contact itself is
 * excluded. Every child packet reuses the same string id derived from the client id, either as its
 * parent reference or as the base of its own aggregated id. Frames are yielded lazily in a fixed
 * order (contact, emails, notes, related contact, custom fields), so nothing runs until the caller
 * enumerates the result.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawLogix.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Agents.IProviderAgentContext;

#nullable enable
namespace UniversalMigrator.Extract.LawLogix.Agents;
class ClientAgent : Agent<Client, Include_Any>
{
    /// <summary>
    /// These include switches are required init-only members, so the object initializer that builds
    /// the agent must set all five, and only this class and its subclasses can read them back.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

    /// <summary>
    /// Yields frames one at a time; the Input row is read in full for every group, and none of the
    /// groups depend on the frames emitted before them.
    /// </summary>
    protected override async IAsyncEnumerable<object?> ConvertItemAsync(Client Input, QueryExtractorInputContext InputContext)
    {
        #region General
        // A client with Id 42 gives the string "42", which becomes the contact packet id and the
        // parent id that every other frame here points back to.
        var Id = $"{Input.Id}";
        // Fixes the parent type for the email, note and custom field frames, so they always attach
        // to a contact packet.
        var ParentTable = MigrationDbContextTables.ContactPacket;
        #endregion

        // Only the contact frame calls Create; the child groups below call CreateIfValid instead.
        if (Include_Contact.IsEnabled())
        {
            // The whole Input row is serialized into Source.Content, and this is the only frame
            // here that carries the raw source record.
            yield return new Frame<ContactPacket>
            {
                Original = new()
                {
                    Id = Id,
                    Kind = ContactPacketKind.Person,
                    ReferenceCode = Input.ReferenceCode,
                    FullName = Input.FullName,
                    Prefix = Input.Salutation,
                    FirstName = Input.FirstNamme,
                    MiddleName = new string?[] { Input.MiddleName, Input.MiddleInitial }.WhereIsNotBlank().Coalesce(),
                    LastName = Input.LastNamme,
                    Created =
                    {
                        At = Input.DateCreated.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser($"{Input.CreatedBy}"),
                    },
                    Updated =
                    {
                        At = Input.DateCreated.WithTimeZone(TargetTimeZone.Value),
                    },
                },
                Source =
                {
                    Content = this.SerializeToString(Input),
                },
            }.Create();
        }

        // Maps Email to the Primary suffix with Personal location, EmailWork to Secondary with
        // Work, and AdditionalEmails to the AdditionalEmails suffix with Unknown location.
        if (Include_ContactEmailAddress.IsEnabled())
        {
            // One frame is built for each of the three slots even when the address is null or
            // blank; whether it is kept is left to CreateIfValid.
            foreach (var emailInput in new (string? Suffix, AddressPacketLocation Location, string? Email)[]
                {
                    (EmailAddressPacketNames.Primary, AddressPacketLocation.Personal, Input.Email),
                    (EmailAddressPacketNames.Secondary, AddressPacketLocation.Work, Input.EmailWork),
                    (EmailAddressPacketNames.AdditionalEmails, AddressPacketLocation.Unknown, Input.AdditionalEmails),
                })
            {
                // For client "42", the three frames get ids aggregated from "42" and each suffix,
                // so the suffix keeps the ids of the same client apart.
                yield return new Frame<EmailAddressPacket>
                {
                    Original = new()
                    {
                        Id = Frame.AggregateId(Id, emailInput.Suffix),
                        Location = emailInput.Location,
                        Value = emailInput.Email,
                        Parent = PolymorphicIds.From(Id, ParentTable),
                    },
                }.CreateIfValid();
            }
        }

        if (Include_ContactNote.IsEnabled())
        {
            // Each of the four danger fields becomes its own note, with the note name used as the
            // id suffix.
            foreach (var noteInput in new (string Suffix, string? Text)[]
                {
                    (NotePacketNames.Danger, Input.Danger),
                    (NotePacketNames.DangerExplanation, Input.DangerExplanation),
                    (NotePacketNames.DangerHr, Input.DangerHr),
                    (NotePacketNames.DangerHrExplanation, Input.DangerHrExplanation),
                })
            {
                // The text is wrapped through TextMember.FromText before being set as Description,
                // and empty slots still reach CreateIfValid.
                yield return new Frame<NotePacket>
                {
                    Original = new()
                    {
                        Id = Frame.AggregateId(Id, noteInput.Suffix),
                        Description = TextMember.FromText(noteInput.Text),
                        Parent = PolymorphicIds.From(Id, ParentTable),
                    },
                }.CreateIfValid();
            }
        }

        // Links this client as the child and Input.Parent_Id as the parent, both typed as contact
        // packets; if Parent_Id is null, string interpolation yields an empty parent id.
        if (Include_ContactRelatedContact.IsEnabled())
        {
            // Unlike the other groups, the id is aggregated with the Dependent name first and the
            // client id second.
            yield return new Frame<ContactRelatedEntityPacket>
            {
                Original = new()
                {
                    Id = Frame.AggregateId(CustomFieldDefinitionPacketNames.Dependent, Id),
                    ReferenceCode = CustomFieldDefinitionPacketNames.Dependent,
                    Parent =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = $"{Input.Parent_Id}",
                    },
                    Child =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = Id,
                    },
                },
            }.CreateIfValid();
        }

        // Some values are passed through CustomFieldValuePacket.StringValue so they fit the
        // string? slot of the tuple; the rest are copied as they are.
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // The list mixes short suffix names in scope here with
            // CustomFieldDefinitionPacketNames entries, and each pair yields one value frame for
            // this client.
            foreach (var customFieldInput in new (string Suffix, string? Value)[]
                {
                    (CustomField_BirthStateProvince, Input.BirthStateProvince),
                    (CustomField_Language, CustomFieldValuePacket.StringValue(Input.Language)),
                    (CustomField_A_Number, Input.A_Number),
                    (CustomField_Marriage_Province, Input.ProvinceMarried),
                    (CustomField_NationalityAdditional, Input.NationalityAdditional),
                    (CustomField_Visa_Country, Input.VisaCountry),
                    (CustomField_CountryLegalResident, Input.CountryLegalResident),
                    (CustomField_ResidencyPlace, Input.ResidencyPlace),
                    (CustomField_ResidencyClass, Input.ResidencyClass),
                    (CustomField_NaturalizationCity, Input.NaturalizationCity),
                    (CustomField_NaturalizationState, Input.NaturalizationState),
                    (CustomField_NaturalizationPlace, Input.NaturalizationPlace),
                    (CustomField_NaturalizationCertNumber, Input.NaturalizationCertNumber),
                    (CustomField_ImmigrationStatusOther, Input.ImmigrationStatusOther),
                    (CustomFieldDefinitionPacketNames.Immigration_Status, Input.ImmigrationStatus),
                    (CustomField_ImmigrationStatusCode, Input.ImmigrationStatusCode),
                    (CustomFieldDefinitionPacketNames.Marriage_City, Input.CityMiarried),
                    (CustomFieldDefinitionPacketNames.Marriage_Place, Input.PlaceMarried),
                    (CustomFieldDefinitionPacketNames.Marriage_Region, Input.StateMarried),
                    (CustomFieldDefinitionPacketNames.Marriage_Country, Input.CountryMarried),
                    (CustomFieldDefinitionPacketNames.Divorce_Place, Input.Divorce_Place),
                    (CustomFieldDefinitionPacketNames.Divorce_Region, Input.Divorce_State),
                    (CustomFieldDefinitionPacketNames.Divorce_Country, Input.Divorce_Country),
                    (CustomFieldDefinitionPacketNames.Divorce_Reason, Input.Divorce_Reason),
                    (CustomFieldDefinitionPacketNames.Citizenship_Country, Input.Citizenship),
                    (CustomFieldDefinitionPacketNames.Referral_Source, Input.LeadSource),
                    (CustomFieldDefinitionPacketNames.Occupation, Input.Occupation),
                    (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.DateOfBirth)),
                    (CustomFieldDefinitionPacketNames.Gender, CustomFieldValuePacket.StringValue(Input.Gender)),
                    (CustomFieldDefinitionPacketNames.Height, Input.Height),
                    (CustomFieldDefinitionPacketNames.Weight, Input.Weight),
                    (CustomFieldDefinitionPacketNames.Race, Input.Race),
                    (CustomFieldDefinitionPacketNames.Language_Native, Input.NativeLanguage),
                    (CustomFieldDefinitionPacketNames.Birth_City, Input.BirthCity),
                    (CustomFieldDefinitionPacketNames.Birth_Region, Input.BirthState),
                    (CustomFieldDefinitionPacketNames.Birth_Country, Input.BirthCountry),
                    (CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.SSN),
                    (CustomFieldDefinitionPacketNames.DriversLicense_Number, Input.DriversLicense),
                    (CustomFieldDefinitionPacketNames.Marriage_Status, CustomFieldValuePacket.StringValue(Input.Marital_Status)),
                    (CustomFieldDefinitionPacketNames.Nationality, Input.Nationality),
                    (CustomFieldDefinitionPacketNames.Religion, Input.Religion),
                })
            {
                // The value id combines the client id, the suffix and the contact table, so it is
                // specific to this client. The definition id is built only from the contact table
                // and the suffix, so every client's value for the same suffix points at one shared
                // definition.
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original = new()
                    {
                        Id = Frame.AggregateId(Id, customFieldInput.Suffix, MigrationDbContextTables.ContactPacket),
                        Value = customFieldInput.Value,
                        Parent = PolymorphicIds.From(Id, ParentTable),
                        CustomFieldDefinition =
                        {
                            Id = Frame.AggregateId(MigrationDbContextTables.ContactPacket, customFieldInput.Suffix),
                        },
                    },
                }.CreateIfValid();
            }
        }
    }
}
