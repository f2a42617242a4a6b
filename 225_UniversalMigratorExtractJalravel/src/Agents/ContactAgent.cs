/*
 * Reads contacts straight from the contact cache. For each contact, it yields a packet for every
 * distinct person linked through the contact's entity link id, tying that person to the contact's
 * category. No packets are yielded unless the participating-contact include switch is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Extract.Jalravel.Xml;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class ContactAgent : Agent<Contact, Include_Any>
{
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact
        { protected get; init; }

    public required ContactCache Cache { protected get; init; }
    public required ManyToManySearch ManyToMany { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {
        var contactId = AgentExtensions.GetContactId(Input.Id);

        if (Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            var contactCategoryId = Input.ContactCategoryId.GetContactCategoryId();

            // Keeps only link children whose SQL class model parses to Person. Distinct drops a
            // person reached through several links, so each packet id built from contactId and
            // personId appears once.
            var persons = ManyToMany.ByLink(Input.EntityLinkId)
                .Where(x => SqlClassModels.Parse(x.Child.SqlClassModel) == SqlClassModels.Person)
                .Select(x => x.Child.Id)
                .Distinct()
                .ToList();

            foreach (var person in persons)
            {
                var personId = AgentExtensions.GetEntityId(person);

                // The participant is typed as a contact packet even though the child is a person,
                // and the id pairs the contact with that person.
                var ccpep = new Frame<ContactCategoryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, personId),
                        ContactCategory =
                        {
                            Id = contactCategoryId
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = personId
                        }
                    }
                }.Create();

                yield return ccpep;
            }
        }
    }

    /// <summary>
    /// The cache itself is returned as the item source, so conversion covers exactly the contacts
    /// it holds.
    /// </summary>
    protected override IAsyncEnumerable<Contact> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
