/*
 * Turns one legacy MatterComment into a single note packet attached to its matter, emitted only
 * when Include_MatterNote is enabled. The note's parent is the matter packet identified by
 * Input.MatterId. The note records its creator and its creation time converted to the target time
 * zone.
 */
using System.Collections.Immutable;
using System.Numerics;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Affinity.Agents
{
    internal class MatterCommentAgent
        : Agent<MatterComment, Include_Any>
    {
        public required Include_MatterNote Include_MatterNote { protected get; init; }

        protected async override IAsyncEnumerable<object> ConvertItemAsync(
            MatterComment Input,
            QueryExtractorInputContext InputContext)
        {
            if (FlagOptions.IsEnabled(Include_MatterNote))
            {
                var packetTable = MigrationDbContextTables.MatterPacket;
                var packetNoteTable = MigrationDbContextTables.NotePacket;

                var id = $"{Input.Id}";

                // The creator must resolve. A reference code that maps to no user throws
                // InvalidOperationException during enumeration, so no note is emitted without an
                // author.
                var createdBy = GetUserId_ByReferenceCode(Input.Created_ByReference) ?? throw new InvalidOperationException();

                {
                    // The id combines the matter table, the note table and the comment's own id,
                    // so its parts differ from the matter-level note id in MatterAgent.
                    Frame<NotePacket> result = new Frame<NotePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(
                                packetTable,
                                packetNoteTable,
                                id),

                            Description = TextMember.FromText(Input.Description),

                            Parent = PolymorphicIds.From(
                                $"{Input.MatterId}",
                                packetTable),

                            Created =
                            {
                                At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                                By = PolymorphicIds.FromUser(createdBy)
                            }
                        }
                    }
                        .CreateIfValid();
                    yield return result;
                }
            }
        }
    }
}
