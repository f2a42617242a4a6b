/*
 * Turns each cached contact into at most one category-participation packet that links the contact,
 * as participant, to a category entry keyed by the subclass's category name and the value it reads
 * from the contact. Subclasses supply the category through the constructor and choose the contact
 * value in GetValue.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents;

abstract class ContactRelatedCategoryAgentBase(string Category) : Agent<Contact, Include_ContactCategoryParticipatingContact>
{
    protected string Category { get; } = Category;

    public required ContactCache Cache { protected get; init; }

    protected abstract string GetValue(Contact Input);

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {
        string? Value = GetValue(Input);
        // Blank values produce nothing, so contacts without a value for this category are skipped.
        // When Input.Id is null, the packet id is aggregated from the category and the literal
        // "Generated", while the participant id stays null.
        if (Value.IsNotBlank())
            yield return new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    // Hard-wire valid id format
                    Id = Frame.AggregateId(Category, Input.Id ?? "Generated"),
                    ContactCategory =
                    {
                        Id = Frame.AggregateId(Category, Value),
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = Input.Id,
                    },
                },
            }.Create();
    }

    protected override IAsyncEnumerable<Contact> GetItemsAsync(CancellationToken Token) => Cache;
}
