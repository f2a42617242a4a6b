using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

/// <summary>
/// Converts ZalroRio MatterNote records.
/// </summary>
/// <remarks>
/// Maps to NotePacket. Transforms the matter note into a NotePacket
/// attached to its matter.
/// </remarks>
internal class MatterNoteAgent : Agent<MatterNote, Include_Any>
{
    /// <summary>
    /// Gets the matter note include option.
    /// </summary>
    public required Include_MatterNote Include_MatterNote { protected get; init; }

    /// <inheritdoc/>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNote Input, QueryExtractorInputContext InputContext)
    {
        // Combining the record id with the legacy type name separates note ids from other packets
        // that reuse the same numeric id.
        var Id = Frame.AggregateId([$"{Input.Id}", nameof(Extract.ZalroRio.Legacy.MatterNote)]);

        if (Include_MatterNote.IsEnabled())
        {
            var Frame = new Frame<NotePacket>
            {
                Original =
                {
                    Id = Id,
                    Description = TextMember.FromText(Input.Description),
                    Parent = PolymorphicIds.From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket),
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                    }
                }
            };

            yield return Frame.CreateIfValid();
        }
    }
}
