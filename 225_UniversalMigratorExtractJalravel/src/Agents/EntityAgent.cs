/*
 * Converts one legacy entity record into a lazy stream of migration packets: the contact itself,
 * then its email, web, note, phone, postal, related-contact and custom-field packets. Each group
 * is emitted only when its matching Include flag is enabled, and groups do not depend on one
 * another. Phone numbers, postal addresses and related parties are not stored on the entity. They
 * are reached through group ids that are looked up in many-to-many link caches and then resolved
 * against record caches. Every child packet's id combines the entity id with a per-item key.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Storage;
using Entity = UniversalMigrator.Extract.Jalravel.Legacy.Entity;

namespace UniversalMigrator.Extract.Jalravel.Agents;

/// <summary>
/// Agent that handles one legacy Entity per call; the base Agent type drives ConvertItemAsync and
/// consumes what it yields.
/// </summary>
class EntityAgent : Agent<Entity, Include_Any>
{
    /// <summary>
    /// Each Include_* flag gates one packet group in ConvertItemAsync. Like every dependency here,
    /// it is required and init-only, so it must be supplied in the object initializer, and only
    /// this class and its subclasses can read it.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    /// <summary>
    /// Searches link records by a link id; used only for related contacts, to find the
    /// entity-context rows attached to a party's role link.
    /// </summary>
    public required ManyToManySearch ManyToManySearch { protected get; init; }
	/// <summary>
	/// Lookup caches shared with the rest of the run. The agent only reads them, so they must
	/// already be filled before items are converted.
	/// </summary>
	public required EntityPhoneAddressCache PhoneAddresses { protected get; init; }
    public required EntityPostalAddressCache PostalAddresses { protected get; init; }
    public required PartyCache Parties { protected get; init; }
    public required EntityContextCache EntityContexts { protected get; init; }
    public required ManyToManyEntityPartyParticipantCache EntityPartyLinks { protected get; init; }
    public required ManyToManyPartyParticipantCache PartyLinks { protected get; init; }
    public required ManyToManyEntityPostalAddressCache PostalAddressLinks { protected get; init; }
    public required ManyToManyEntityPhoneAddressCache PhoneAddressLinks { protected get; init; }
    /// <summary>
    /// Yields packets in a fixed order: contact, emails, websites, notes, phones, postal addresses,
    /// related contacts, custom fields. Because the method is an iterator, nothing runs until the
    /// caller enumerates. A caller that stops early never reaches the later groups.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Entity Input, QueryExtractorInputContext InputContext)
    {
        // Computed once and reused as the packet id, as the parent id of every child, and as the
        // first part of every aggregate child id.
        var entityId = Input.Id.GetEntityId();
        // Children always name the contact table and entity id as their parent, even when
        // Include_Contact is off and no contact packet is yielded in this call.
        var parentTable = MigrationDbContextTables.ContactPacket;
        if (Include_Contact.IsEnabled())
        {
            // Any kind other than Person is treated as an organisation.
            var kind = Input.Kind == EntityKind.Person ? ContactPacketKind.Person : ContactPacketKind.Organisation;
            var title = Input.Title;
            var fullName = Input.FullName;
            var firstName = Input.FirstName;
            var middleName = Input.MiddleName;
            var lastName = Input.LastName;
            var displayName = Input.ActualName;
            // Organisations keep no personal name parts. Their full name comes from ActualName,
            // which is used nowhere else. For example, a Person keeps FullName, while an
            // Organisation's FullName is replaced by ActualName and its other name fields by
            // What.Thrice.AndAgain().
            if (kind == ContactPacketKind.Organisation)
            {
                title = What.Thrice.AndAgain();
                fullName = displayName;
                firstName = What.Thrice.AndAgain();
                middleName = What.Thrice.AndAgain();
                lastName = What.Thrice.AndAgain();
            }
            var item = new Frame<ContactPacket>
            {
                Original =
                {
                    Id = entityId,
                    Kind = kind,
                    FullName = fullName,
                    FirstName = firstName,
                    MiddleName = middleName,
                    LastName = lastName,
                    Title = title
                }
            }.Create();
            yield return item;
        }
        // Two fixed email slots, Email1 as Work and Email2 as Other, both with display order 1.
        // The slots are told apart only by their subject strings, which also feed their ids.
        if (Include_ContactEmailAddress.IsEnabled())
        {
            (string Subject, AddressPacketLocation Location, int DisplayOrder, string? Value)[] values = [
                (What.Thrice.Email1Subject(), AddressPacketLocation.Work, 1, Input.Email1),
                (What.Thrice.Email2Subject(), AddressPacketLocation.Other, 1, Input.Email2),
            ];
            
            // A packet is built for each slot even when its value is null; CreateIfValid decides
            // what comes out, and the result is yielded as is.
            foreach (var (subject, location, displayOrder, value) in values)
            {
                var id = Frame.AggregateId(entityId, subject);
                var email = new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = id,
                        DisplayOrder = displayOrder,
                        Subject = subject,
                        Location = location,
                        Value = value,
                        Parent = PolymorphicIds.From(entityId, parentTable),
                    }
                }.CreateIfValid();
                yield return email;
            }
        }
        // A single fixed Work slot filled from Website; the loop form mirrors the email block so
        // more slots can be listed the same way.
        if (Include_ContactWebAddress.IsEnabled())
        {
            (string Subject, AddressPacketLocation Location, int DisplayOrder, string? Value)[] values = [
                (What.Thrice.WebsiteSubject(), AddressPacketLocation.Work, 1, Input.Website),
            ];
            foreach (var (subject, location, displayOrder, value) in values)
            {
                var id = Frame.AggregateId(entityId, subject);
                var website = new Frame<WebAddressPacket>
                {
                    Original =
                    {
                        Id = id,
                        DisplayOrder = displayOrder,
                        Subject = subject,
                        Location = location,
                        Value = value,
                        Parent = PolymorphicIds.From(entityId, parentTable),
                    }
                }.CreateIfValid();
                yield return website;
            }
        }
        // One note built from Notes, with its text wrapped by TextMember.FromText; the id is keyed
        // on the notes subject, giving one note per entity.
        if (Include_ContactNote.IsEnabled())
        {
            (string Subject, string? Description)[] values = [
                (What.Thrice.NotesSubject(), Input.Notes),
            ];
            foreach (var (subject, value) in values)
            {
                var id = Frame.AggregateId(entityId, subject);
                var note = new Frame<NotePacket>
                {
                    Original =
                    {
                        Id = id,
                        Subject = subject,
                        Description = TextMember.FromText(value),
                        Parent = PolymorphicIds.From(entityId, parentTable),
                    }
                }.CreateIfValid();
                yield return note;
            }
        }
        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Resolves the entity's PhoneAddressGroupId through the link cache to phone address
            // ids. The enumerator is disposed when this block ends.
            using var phoneLinks = PhoneAddressLinks.ByIds.TryGetValue(Input.PhoneAddressGroupId).GetEnumerator();
            while (phoneLinks.MoveNext())
            {
                var phoneAddress = PhoneAddresses.ById.TryGetValue(phoneLinks.Current);
                // Linked ids with no cached phone address are skipped silently.
                if (phoneAddress is not null)
                {
                    // Keyed on the source phone id, so two phones on the same entity get distinct
                    // ids.
                    var id = Frame.AggregateId(entityId, $"{phoneAddress.Id}");
                    var phone = new Frame<PhoneAddressPacket>
                    {
                        Original =
                        {
                            Id = id,
                            Kind = PhoneAddressPacketKinds.Parse(phoneAddress.Label, PhoneAddressPacketKind.Phone),
                            DisplayOrder = phoneAddress.Id,
                            Subject = phoneAddress.Label,
                            Location = AddressPacketLocations.Parse(phoneAddress.Label, AddressPacketLocation.Other),
                            IsPrimary = phoneAddress.IsPrimary,
                            PhoneNumber = phoneAddress.Value,
                            Parent = PolymorphicIds.From(entityId, parentTable),
                        }
                    }.CreateIfValid();
                    yield return phone;
                }
            }
        }
        // Same shape as the phone block: the postal group id is resolved through the postal link
        // cache, and ids missing from the postal cache are skipped.
        if (Include_ContactPostalAddress.IsEnabled())
            {
                using var phoneLinks = PostalAddressLinks.ByIds.TryGetValue(Input.PostalAddressGroupId).GetEnumerator();
                while (phoneLinks.MoveNext())
                {
                    var phoneAddress = PostalAddresses.ById.TryGetValue(phoneLinks.Current);
                    if (phoneAddress is not null)
                    {
                        // Keyed on the source postal address id, as with phones.
                        var id = Frame.AggregateId(entityId, $"{phoneAddress.Id}");
                        var postalAddress = new Frame<PostalAddressPacket>
                        {
                            Original =
                            {
                                Id = id,
                                DisplayOrder = phoneAddress.Id,
                                Subject = phoneAddress.Label,
                                Location = AddressPacketLocations.Parse(phoneAddress.Label, AddressPacketLocation.Other),
                                IsPrimary = phoneAddress.IsPrimary,
                                AttentionTo = phoneAddress.Address_AttentionTo,
                                City = phoneAddress.Address_City,
                                Region = new string[]{phoneAddress.Address_Region_Full, phoneAddress.Address_Region }.WhereIsNotBlank().Coalesce(), 
                                PostalCode = phoneAddress.Address_PostalCode,
                                Country = phoneAddress.Address_Country,
                                Parent = PolymorphicIds.From(entityId, parentTable),
                            }
                        }.WithStreets([
                            phoneAddress.Address_Line1,
                            phoneAddress.Address_Line2,
                            phoneAddress.Address_Line3
                        ]).CreateIfValid();
                        yield return postalAddress;
                    }
                }
            }
        if (Include_ContactRelatedContact.IsEnabled())
        {
            // Follows the entity's PartyGroupId to party ids, then each party's EntityLinkId to
            // the member entities that become child contacts.
            using var partyLinks = EntityPartyLinks.ByIds.TryGetValue(Input.PartyGroupId).GetEnumerator();
            while (partyLinks.MoveNext())
            {
                var party = Parties.ById.TryGetValue(partyLinks.Current);
                if (party is not null)
                {
                    // Collects (child, role, index) triples before any packet is built, so
                    // duplicates can be removed first.
                    var items = new List<(string ChildId, string? RelationshipRole, long? ListIndex)>();
                    foreach (var entityLinkId in PartyLinks.ByIds.TryGetValue(party.EntityLinkId).ToList())
                    {
                        var childId = entityLinkId.GetEntityId();
                        var countBefore = items.Count;
                        // The role search depends only on the party, not on the child. Every child
                        // of a party gets the same roles. With children A and B and contexts
                        // (Chair, 1) and (Member, 2), four triples are collected.
                        foreach (var entityContextLink in ManyToManySearch.ByLink(party.EntityParticipantRoleLinkId))
                        {
                            var entityContext = EntityContexts.ById.TryGetValue(entityContextLink.Child.Id);
                            if (entityContext is not null)
                                items.Add((childId, entityContext.Role, entityContext.Number));
                        }
                        // The fallback is tested per child, so each child that received no
                        // context role still gets a fallback entry.
                        if (items.Count == countBefore)
                           items.Add((childId, What.Thrice.AndAgain(), null));
                    }
                    // Value tuples compare field by field. A child listed twice with the same role
                    // and index yields a single packet.
                    items = [.. items.Distinct()];
                    foreach (var (childId, relationshipRole, listIndex) in items)
                    {
                        // The id includes party, child, role and index, so one child can appear
                        // once per role under the same party.
                        var id = Frame.AggregateId(entityId, $"{party.Id}", childId, relationshipRole, $"{listIndex}");
                        // The entity is the Group side and each linked entity is the GroupMember
                        // side, with the context role on the member. DisplayOrder is the context
                        // number, or null for fallback entries.
                        var contactRelatedEntity = new Frame<ContactRelatedEntityPacket>
                        {
                            Original =
                            {
                                Id = id,
                                DisplayOrder = listIndex,
                                Parent = {
                                    Type = parentTable,
                                    Id = entityId,
                                    Kind = ContactRelatedEntityPacketKind.Group
                                },
                                Child = {
                                    Type = MigrationDbContextTables.ContactPacket,
                                    Id = childId,
                                    Kind = ContactRelatedEntityPacketKind.GroupMember,
                                    Role = relationshipRole
                                }
                            }
                        }.CreateIfValid();
                        yield return contactRelatedEntity;
                    }
                }
            }
        }
        // Fixed field list. Some names come from What.Thrice and others from
        // CustomFieldDefinitionPacketNames; every source value is passed through
        // CustomFieldValuePacket.StringValue.
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            (string Name, string? Value)[] values = [
				(What.Thrice.TradingNameField(), CustomFieldValuePacket.StringValue(Input.TradingName)),
				(What.Thrice.OrgNameField(), CustomFieldValuePacket.StringValue(Input.OrgName)),
				(CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.Birth_Date)),
				(CustomFieldDefinitionPacketNames.Birth_Place, CustomFieldValuePacket.StringValue(Input.Birth_Place)),
				(CustomFieldDefinitionPacketNames.Death_IsDeceased, CustomFieldValuePacket.StringValue(Input.Death_IsDeceased)),
				(CustomFieldDefinitionPacketNames.Death_Place, CustomFieldValuePacket.StringValue(Input.Death_Place)),
				(CustomFieldDefinitionPacketNames.Death_Date, CustomFieldValuePacket.StringValue(Input.Death_Date)),
				(What.Thrice.BusinessNumberField(), CustomFieldValuePacket.StringValue(Input.BusinessNumber)),
				(What.Thrice.OrgNumberField(), CustomFieldValuePacket.StringValue(Input.OrgNumber)),
				(What.Thrice.OrgTypeField(), CustomFieldValuePacket.StringValue(Input.OrgType)),
				];
            foreach (var (name, value) in values)
            {
                // The value id is keyed on entity and field name, while the definition id below is
                // keyed on table and field name only. All entities therefore point at one shared
                // definition per field.
                var id = Frame.AggregateId(entityId, name);
                var customFieldValue = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = id,
                        Value = value,
                        Parent = PolymorphicIds.From(entityId, parentTable),
                        CustomFieldDefinition = { Id = Frame.AggregateId(parentTable, name) },
                    }
                }.CreateIfValid();

                // A packet is built for every listed field, whatever its value; what is yielded is
                // whatever CreateIfValid returns.
                yield return customFieldValue;
            }
        }
    }
}
