/*
 * Produces one note category packet for each distinct non-blank category name found in the cached
 * matter notes, using the name as both id and subject. MatterNoteAgent refers to a category by
 * that same name, so the link packets it emits match these ids.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

/// <summary>
/// Exports <see cref="NoteCategoryPacket"/> from the distinct
/// <see cref="MatterNote.NoteCategory"/> subjects.
/// </summary>
internal class MatterNoteCategoryAgent : Agent<string, Include_Any>
{
    public required Include_NoteCategory Include_NoteCategory { protected get; init; }

    public required MatterNoteCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
    {
        if (FlagOptions.IsEnabled(Include_NoteCategory))
        {
            Frame<NoteCategoryPacket> NoteCategoryPacket = new ()
            {
                Original =
                {
                    Id = Input,
                    Subject = Input,
                },
            };

            var i = NoteCategoryPacket.Create();

            yield return i;
        }
    }

    /// <summary>
    /// Example: notes with categories "A", null, "A" and "B" give the items "A" and "B", so each
    /// category is emitted once.
    /// </summary>
    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token) => Cache.SafeValues
        .Select(x => x.NoteCategory)
        .WhereIsNotBlank()
        .Distinct()
        .ToAsyncEnumerable();
}
