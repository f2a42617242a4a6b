/*
 * Turns each standalone matter note into a note packet attached to its matter. The matter is found
 * by looking up the note's matter key in a cache indexed by that key.
 */
using System.Linq;
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract;
using UniversalMigrator.Utility;

using UniversalMigrator.Storage;
using UniversalMigrator.Extract.Legacy;
using StringExtensions = System.StringExtensions_NullAndEmpty;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Extract.Tabs3Billing.Caching;

namespace UniversalMigrator.Extract.Tabs3Billing.Agents;

class MatterNoteAgent : Agent<MatterNote, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required MatterCache_ByReferenceCode Matters { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNote Input, QueryExtractorInputContext InputContext)
    {
        string Id = $"{Input.Id}";
        // An unmatched key gives "" through null interpolation, so the note then carries an empty
        // parent id.
        string MatterId = $"{Matters.ByIds[Input.Matter_RpKey].FirstOrDefault()?.Id}";

        if (Include_MatterNote.IsEnabled())
        {
            // The note id joins the note's own id with its matter id.
            yield return new Frame<NotePacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId(Id, MatterId),
                    Description = TextMember.FromText(Input.Description),
                    Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket)
                }
            }.CreateIfValid();
        }
    }
}
