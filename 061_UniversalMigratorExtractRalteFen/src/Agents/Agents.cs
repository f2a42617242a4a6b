/*
 * Turns RalteFen records into migration packets. Each agent takes one input record, resolves its
 * ids and user references through lookup helpers and caches, and yields one packet for each
 * include flag that is enabled. CalendarEntryParticipatingContactAgent yields at most one
 * participant link per record. ContactAgent can yield a contact, a category link, a note and two
 * custom field values from the same record, all keyed by that contact's id and stamped with the
 * same updating user.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RalteFen.Agents;

/// <summary>
/// Turns one participating-contact record into a calendar participant link whose participant is
/// typed as the contact table. Its target id comes from GetContactId, the same helper ContactAgent
/// uses for its contact ids.
/// </summary>
internal class CalendarEntryParticipatingContactAgent
    : Agent<CalendarEntryParticipatingContact, Include_Any>
{
    public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
    public required UserCache_ByUserName Users { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(CalendarEntryParticipatingContact Input, QueryExtractorInputContext InputContext)
    {
        var id = GetCalendarEntryParticipatingContactId(Input.Id);
        if (FlagOptions.IsEnabled(Include_CalendarEntryParticipatingContact))
        {
            // Updated.At is converted to the target time zone here directly, whereas ContactAgent
            // applies WithMeta instead. The updating user is found by user name in the Users
            // cache.
            var calendarEntryParticipatingContactPacket = new Frame<CalendarEntryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = id,
                    CalendarEntry = { Id = GetCalendarEntryId(Input.CalendarEntryId) },
                    Participant = { Type = MigrationDbContextTables.ContactPacket, Id = GetContactId(Input.ContactId) },
                    Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(GetUserId_ByUserName(Users, Input.Updated_ByIdUserName)) }
                }
            }.CreateIfValid();
            yield return calendarEntryParticipatingContactPacket;
        }
    }
}

internal class ContactAgent
    : Agent<Contact, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required LookUpCodeCache_ByLookUpCodeCategory_BySubject ContactCategories { protected get; init; }
    public required UserCache_ByUserName UserCache { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {
        var id = GetContactId(Input.Id);
        // Used both as the category link's participant type and as the parent type of notes and
        // custom values, so all of them point back to the contact table.
        var parentTableName = MigrationDbContextTables.ContactPacket;
        // Resolved once before any flag check, so every packet built from this record carries the
        // same updating user.
        var updatedByUserId = GetUserId_ByUserName(UserCache, Input.UpdatedBy_Username);
        if (FlagOptions.IsEnabled(Include_Contact))
        {
            // Only Kind is taken from the parsed full name; the name parts in the packet are
            // copied from the input's own fields.
            ContactPacket.ParseName(Input.FullName, out var kind, out var prefix, out var first, out var middle, out var last, out var suffix);
            var contactPacket = new Frame<ContactPacket>
            {
                Original =
                {
                    Id = id,
                    Kind = kind,
                    FullName = Input.FullName,
                    Prefix = Input.Prefix,
                    FirstName = Input.FirstName,
                    MiddleName = Input.MiddleName,
                    LastName = Input.LastName,
                    Suffix = Input.Suffix,
                    Title = Input.Title,
                    Updated = { By = PolymorphicIds.FromUser(updatedByUserId) }
                }
            }.WithMeta(Input, TargetTimeZone).Create();
            yield return contactPacket;
        }
        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
        {
            var contactCategoryId = GetContactCategoryId_BySubject(ContactCategories, Input.ContactCategory_Subject);
            // The link reuses the contact's id as its own id, so a contact yields at most one
            // category link. The category is found by subject in the look-up code cache.
            var contactCategoryPacket = new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = id,
                    ContactCategory = { Id = contactCategoryId },
                    Participant = { Type = parentTableName, Id = id },
                    Updated = { By = PolymorphicIds.FromUser(updatedByUserId) }
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
            yield return contactCategoryPacket;
        }
        if (FlagOptions.IsEnabled(Include_ContactNote))
        {
            // The note body is converted from the record's HTML notes and is parented to the
            // contact by its id and table name.
            var notePacket = new Frame<NotePacket>
            {
                Original =
                {
                    Id = id,
                    Description = TextMember.FromHtml(Input.Notes),
                    Parent = PolymorphicIds.From(id, parentTableName),
                    Updated = { By = PolymorphicIds.FromUser(updatedByUserId) }
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
            yield return notePacket;
        }
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
        {
            // Each pair names a custom field and its value. IsPrivate is passed through
            // StringValue first, so both values are held in the same form.
            var customFieldValues = new[]
            {
                (Custom_Name: Custom_Contact_Company, Custom_Value: Input.Custom_Contact_Company),
                (Custom_Name: Custom_Contact_IsPrivate, Custom_Value: CustomFieldValuePacket.StringValue(Input.Custom_Contact_IsPrivate))
            };
            foreach (var (Custom_Name, Custom_Value) in customFieldValues)
            {
                var customFieldDefinitionId = GetCustomFieldDefinitionId(parentTableName, Custom_Name);
                // Prefixing the value id with the definition id keeps the two values apart,
                // although both belong to one contact. For contact id X, Company and IsPrivate
                // each get their own definition id combined with X.
                var customFieldValuePacket = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.PrefixId(customFieldDefinitionId, id),
                        Value = Custom_Value,
                        Parent = PolymorphicIds.From(id, parentTableName),
                        CustomFieldDefinition = { Id = customFieldDefinitionId },
                        Updated = { By = PolymorphicIds.FromUser(updatedByUserId) }
                    }
                }.WithMeta(Input, TargetTimeZone).CreateIfValid();
                yield return customFieldValuePacket;
            }
        }
    }
}
