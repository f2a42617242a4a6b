/*
 * Converts each legacy company row into up to three packets, each yielded only when its include
 * flag is enabled: an organization contact, a note holding the company comment, and a link from
 * that contact to its category. All three are keyed by the id from GetCompanyId, which is how the
 * note and the link point back at the contact.
 */
namespace UniversalMigrator.Extract.TelteFen.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

class CompanyAgent: Agent<Legacy.Company, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(Legacy.Company Input, QueryExtractorInputContext InputContext)
    {
        var Id = GetCompanyId(Input.Id);
        var ParentType = MigrationDbContextTables.ContactPacket;
        if (Include_Contact.IsEnabled())
            yield return new Frame<ContactPacket>
            {
                Original =
                {
                    Id = Id,
                    Kind = ContactPacketKind.Organization,
                    ReferenceCode = Input.ReferenceCode,
                    FullName = Input.FullName,
                }
            }.WithMeta(Input, TargetTimeZone).Create();
        // The note reuses the contact's id as its own and names that contact, as a ContactPacket,
        // as its parent, so each company gives at most one note.
        if (Include_ContactNote.IsEnabled())
            yield return new Frame<NotePacket>
            {
                Original =
                {
                    Id = Id,
                    Description = { Text = Input.Comment },
                    Parent = PolymorphicIds.From(Id, ParentType),
                }
            }.WithMeta(Input, TargetTimeZone).Create();
        if (Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            // Frame.AggregateId combines the company id with the category id text, giving each
            // company-category pair its own link id; this packet goes through CreateIfValid rather
            // than Create.
            var CategoryId = $"{Input.Category_Id}";
            yield return new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(Id, CategoryId),
                    ContactCategory = { Id = CategoryId },
                    Participant = { Type = ParentType, Id = Id },
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }
    }
}
