/*
 * Turns each contact read from the contact cache into storage packets, one group per include flag.
 * The contact id and the contact-packet table type are computed once per contact and shared by
 * every packet it yields, so the related-entity link, custom field values, note and category
 * membership all point back to the same contact. Groups are yielded in a fixed order: contact,
 * employer link, custom fields, note, category membership. The note group reads its text from the
 * separately injected note cache rather than from the contact row.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;
using ContactPacketKind = UniversalMigrator.Storage.ContactPacketKind;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class ContactAgent : Agent<Contact, Include_Any>
{
    /// <summary>
    /// Each include flag below gates one of the packet groups yielded by ConvertItemAsync; an unset
    /// flag only skips that group.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    /// <summary>
    /// Enumerated directly by GetItemsAsync as the stream of contacts to convert.
    /// </summary>
    public required ContactCache Cache { protected get; init; }
    /// <summary>
    /// Used only to look up note text by the contact's Note_Id.
    /// </summary>
    public required NoteCache Notes { protected get; init; }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {
        // Computed once and reused as the packet id, the employee side of the employer link, the
        // parent of custom field values and notes, and the category participant.
        var id = GetContactId(Input.Id);
        // Every packet that refers back to the contact uses this table type, so parents and
        // participants resolve to contact packets.
        var type = MigrationDbContextTables.ContactPacket;
        
        if (FlagOptions.IsEnabled(Include_Contact, false))
        {
            // Only Company maps to Organization; every other contact type, including unknown ones,
            // becomes Person.
            var kind = Input.Contact_Type == Contact_Type.Company ? ContactPacketKind.Organization : ContactPacketKind.Person;
            // Prefix is preferred over Salutation, and null or empty values are dropped first:
            // Prefix "" with Salutation "Dr." gives "Dr.", and both empty gives string.Empty
            // rather than null.
            var prefix = new[] { Input.Prefix, Input.Salutation }.WhereIsNotNullOrEmpty().Distinct().FirstOrDefault() ?? string.Empty;
            
            yield return FrameExtensions.Create(
                new Frame<ContactPacket>
                {
                    Original =
                    {
                        Id = id,
                        Kind = kind,
                        FullName = Input.FullName,
                        Prefix = prefix,
                        FirstName = Input.FirstName,
                        MiddleName = Input.MiddleName,
                        LastName = Input.LastName,
                        Suffix = Input.Suffix,

                        Created =
                        {
                            OnBehalfOf = PolymorphicIds.FromUser(GetUserId(Input.Created_OnBehalfOf_Id)),
                        },
                    },

                    Source =
                    {
                        Content = SerializeToString(Input),
                    },
                }
                .WithMeta(Input, TargetTimeZone)
            );
        }
        
        // The employer side is the contact's company, resolved through GetContactId.
        if (FlagOptions.IsEnabled(Include_ContactRelatedContact, false))
        {
            // This link packet reuses the contact id as its own id, so a contact yields at most
            // one employer link.
            yield return FrameExtensions.Create(
                new Frame<ContactRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = id,

                        Parent =
                        {
                            Type = type,
                            Id = GetContactId(Input.ContactCompany_Id),
                            Role = ContactRelatedEntityPacketKind.Employer,
                        },
                        
                        Child =
                        {
                            Type = type,
                            Id = id,
                            Role = ContactRelatedEntityPacketKind.Employee,
                        },
                    },
                }
                .WithMeta(Input, TargetTimeZone)
            );
        }
        
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue, false))
        {
            // These five pairs are fixed, so one value packet is yielded per pair for every
            // contact whether or not the source column holds data; the birth date is shifted into
            // the target time zone before being turned into a string, and the currency is stored
            // as a preset id.
            foreach (var (definitionName, value) in
                     new (string DefinitionName, string Value)[]
                     {
                         (CustomFieldDefinitionPacketNames.Name_Nickname, Input.Custom_Contact_Nickname),
                         (CustomFieldDefinitionPacketNames.DriversLicense_Number, Input.Custom_Contact_DriversLicense),
                         (CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.Custom_Contact_SSN),
                         (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.Custom_Contact_DateOfBirth.WithTimeZone(TargetTimeZone.Value))),
                         (CustomFieldDefinitionPacketNames.Currency, GetCurrencyPresetId(Input.Custom_Contact_Currency_Id)),
                     })
            {
                // Definitions are looked up by table type and definition name, so these names must
                // match the custom field definitions registered for contact packets.
                var customFieldDefinitionId = GetCustomFieldDefinitionId(type, definitionName);
                
                // The value's id combines the contact id with the definition id, so the five
                // values of one contact do not share an id with each other or with the contact.
                yield return FrameExtensions.Create(
                    new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(id, customFieldDefinitionId),
                            Value = value,

                            Parent = PolymorphicIds.From(id, type),
                            
                            CustomFieldDefinition =
                            {
                                Id = customFieldDefinitionId,
                            },
                        },
                    }
                    .WithMeta(Input, TargetTimeZone)
                );
            }
        }
        
        if (FlagOptions.IsEnabled(Include_ContactNote, false))
        {
            // Unlike the contact packet this goes through CreateIfValid and gets no WithMeta; the
            // text is null when the note cache has no ById map or the lookup returns null.
            yield return FrameExtensions.CreateIfValid(
                new Frame<NotePacket>
                {
                    Original =
                    {
                        Id = GetNoteId(Input.Note_Id),

                        Description =
                        {
                            Text = Notes.ById?.TryGetValue(Input.Note_Id, default)?.Description,
                        },
                        
                        Parent = PolymorphicIds.From(id, type),
                    },
                }
            );
        }
        
        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact, false))
        {
            // Uses the contact id both as this packet's id and as the participant id, so each
            // contact yields at most one category membership, taken from ContactCategory_Id.
            yield return FrameExtensions.CreateIfValid(
                new Frame<ContactCategoryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = id,
                        
                        ContactCategory =
                        {
                            Id = GetCategoryPresetId(Input.ContactCategory_Id),
                        },
                        
                        Participant =
                        {
                            Type = type,
                            Id = id,
                        },
                    },
                }
            );
        }
    }
    
    /// <summary>
    /// The cache itself is the async sequence, so items are streamed straight from it without a
    /// query.
    /// </summary>
    protected override IAsyncEnumerable<Contact> GetItemsAsync(CancellationToken Token) => Cache;
}
