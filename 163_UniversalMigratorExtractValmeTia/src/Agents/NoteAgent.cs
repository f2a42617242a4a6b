/*
 * Turns one legacy note into note packets attached either to a matter or to a contact. The parent
 * kind is picked first from the matter cache, then each of the two note includes that accepts that
 * kind yields its own frame. Both frames are built from the same note fields, so if both includes
 * accept the parent kind, the same note comes out twice.
 */
namespace UniversalMigrator.Extract.ValmeTia.Agents;

internal class NoteAgent : Agent<Legacy.Note, Include_Any>
{
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required Caching.MatterCache Matters { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Note Input, QueryExtractorInputContext InputContext)
    {
        var nId = Input.Id;

        // When neither note include is enabled, nothing is yielded and the cache lookup is
        // skipped.
        if (Include_ContactNote.IsEnabled() || Include_MatterNote.IsEnabled())
        {
            var pt = Storage.MigrationDbContextTables.ContactPacket;
            // The parent becomes a matter only when the matter cache holds an entry for ParentId
            // whose Id is not blank. A missing entry gives null, then an empty string, so the
            // parent stays a contact.
            if ((Matters.ByIds[Input.ParentId].FirstOrDefault()?.Id ?? string.Empty).IsNotBlank())
            {
                pt = Storage.MigrationDbContextTables.MatterPacket;
            }

            if (Include_ContactNote.Includes_Parent(pt))
            {
                var n = new Storage.Frame<Storage.NotePacket>()
                {
                    Original =
                    {
                        Id = nId,
                        Description = Storage.TextMember.FromText(Input.Content),
                        Parent = Storage.PolymorphicIds.From(Input.ParentId, pt),
                        Created =
                        {
                            By = Storage.PolymorphicIds.FromUser(Input.UserId),
                        },
                    },
                }.CreateIfValid();
                // The frame is yielded as CreateIfValid returns it.
                yield return n;
            }

            if (Include_MatterNote.Includes_Parent(pt))
            {
                var n = new Storage.Frame<Storage.NotePacket>()
                {
                    Original =
                    {
                        Id = nId,
                        Description = Storage.TextMember.FromText(Input.Content),
                        Parent = Storage.PolymorphicIds.From(Input.ParentId, pt),
                        Created =
                        {
                            By = Storage.PolymorphicIds.FromUser(Input.UserId),
                        },
                    },
                }.CreateIfValid();
                yield return n;
            }
        }
    }
}
