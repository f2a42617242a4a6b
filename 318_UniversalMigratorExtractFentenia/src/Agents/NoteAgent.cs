/*
 * Turns each note into zero or more note packets, one for every relation row linking it to a
 * parent record, with the source-side description, date and author carried over. The parent kind
 * is chosen by priority: document file relations win, then matter, then contact. Each kind is
 * considered only when its include flag is enabled and an earlier kind found nothing. A note with
 * no enabled, matching relations produces no output.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal class NoteAgent : Agent<NoteEntry, Include_Any>
{
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
    public required NoteRelatedContactCache_ByParentId ContactNotes { protected get; init; }
    public required NoteRelatedMatterCache_ByParentId MatterNotes { protected get; init; }
    public required NoteRelatedDocumentCache_ByParentId DocumentFileNotes { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(NoteEntry Input, QueryExtractorInputContext InputContext)
    {
        string parentTableName = string.Empty;
        IEnumerable<NoteRelated>? parentRelations = null;



        // Only the first kind that yields at least one relation is used. The later checks test
        // parentRelations for null, so a note linked to both a document file and a matter is
        // emitted only under the document file.
        if (Include_DocumentFileNote.IsEnabled())
        {
            var parent = DocumentFileNotes.ByIds[Input.Id].ToList();

            if (parent != null && parent.Count >= 1)
            {
                parentRelations = parent; ;
                parentTableName = MigrationDbContextTables.DocumentFilePacket;
            }
        }

        if (parentRelations == null && Include_MatterNote.IsEnabled())
        {
            var parent = MatterNotes.ByIds[Input.Id].ToList();

            if (parent != null && parent.Count >= 1)
            {
                parentRelations = parent; ;
                parentTableName = MigrationDbContextTables.MatterPacket;
            }
        }

        if (parentRelations == null && Include_ContactNote.IsEnabled())
        {
            var parent = ContactNotes.ByIds[Input.Id].ToList();

            if (parent != null && parent.Count >= 1)
            {
                parentRelations = parent; ;
                parentTableName = MigrationDbContextTables.ContactPacket;
            }
        }

        // Both the table name and the relations are set together in each branch, so this passes
        // only when one of the three lookups matched.
        if (parentTableName.IsNotBlank() && parentRelations != null)
        {
            foreach (var item in parentRelations)
            {
                // The id combines the service identifier, note id, parent table and relation id,
                // so one note with several relations gets distinct ids. For example, note 42 with
                // matter relations 7 and 8 gives two packets, each with its own id and with Parent
                // set from that relation's ParentId.
                var output_id = Frame.AggregateId(InputContext.Source.ServiceIdentifier, $"{Input.Id}", parentTableName, $"{item.Id}");

                var output = new Frame<NotePacket>();

                output.Original.Id = output_id;

                output.Original.Description = TextMember.FromText(Input.Description);
                // The local date keeps its wall-clock value and is tagged with the target time
                // zone, while the UTC created and updated stamps below are converted into that
                // zone.
                output.Original.Date = Input.Date_Local.WithTimeZone(await TargetTimeZone);

                output.Original.Parent = PolymorphicIds.From($"{item.ParentId}", parentTableName);

                output.Original.Created.At = Input.Created_At_Utc.FromUtcToTimeZone(await TargetTimeZone);
                output.Original.Created.By = PolymorphicIds.FromUser($"{Input.AuthorId}");

                output.Original.Updated.At = Input.Updated_At_Utc.FromUtcToTimeZone(await TargetTimeZone);

                yield return output.CreateIfValid();
            }
        }

    }
}
