/*
 * Turns each MatterNote row into at most one NotePacket frame. A packet is produced only while the
 * matter-note include switch is enabled; otherwise the item yields nothing. The packet id combines
 * the note-packet table with the source Id, and the parent id links the note to its matter packet.
 * Audit fields come from the base agent's created and updated helpers.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection.Emit;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Extractors;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents
{
    internal class MatterNoteAgent : Agent<MatterNote, Include_Any>
    {
        public required Include_MatterNote Include_MatterNote { protected get; init; }

        /// <inheritdoc />
        protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNote Input, QueryExtractorInputContext InputContext)
        {
            // The id is built before the include check but is only used inside it.
            string Id2 = Frame.AggregateId(MigrationDbContextTables.MatterNotePacket, $"{Input.Id}");


            if (Include_MatterNote.IsEnabled())
            {
                Frame<NotePacket> Add = new();
                Add.Original.Id = Id2;
                // A null subject becomes an empty string, so the packet never carries a null
                // subject.
                Add.Original.Subject = Input.Subject ?? "";
                Add.Original.Description = TextMember.FromText(Input.Description);
                // Action_At is moved into the configured target time zone, which is read here on
                // every conversion.
                Add.Original.Date = Input.Action_At.WithTimeZone(TargetTimeZone.Value);
                // The parent reference pairs the raw MatterId text with the matter packet table.
                Add.Original.Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket);

                Add.Original.Created.At = GetCreatedAt(Input);
                Add.Original.Created.By = PolymorphicIds.FromUser(GetCreatedBy(Input));
                Add.Original.Updated.At = GetUpdatedAt(Input);
                Add.Original.Updated.By = PolymorphicIds.FromUser(GetUpdatedBy(Input));

                yield return Add.Create();
            }
        }
    }
}
