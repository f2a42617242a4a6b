/*
 * Turns each legacy matter note into at most one NotePacket frame, which is yielded only when the
 * matter-note include option is enabled; otherwise the note produces nothing. The note is attached
 * to its matter through a polymorphic parent reference that names the matter packet table.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Needles.Agents
{
    internal class MatterNoteAgent : Agent<MatterNote, Include_Any>
    {
        /// <summary>
        /// Gate for note output, checked for each item, so turning it off makes every note yield an
        /// empty sequence.
        /// </summary>
        public required Include_MatterNote Include_MatterNote { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            MatterNote Input,
            QueryExtractorInputContext InputContext)
        {
            // Computed before the include check, so it runs even when no frame is yielded.
            var noteId = GetMatterNoteId(Input.Id);

            if (Include_MatterNote.IsEnabled())
            {
                var matterId = GetMatterId(Input.MatterId);

                // Paired with matterId in the polymorphic Parent, so the reference records which
                // table the id belongs to.
                string containingTableName = MigrationDbContextTables.MatterPacket;

                // Each local timestamp gets TargetTimeZone.Value attached. The creator is resolved
                // as a user from Staff_Id, while Updated records only a time.
                yield return new Frame<NotePacket>
                {
                    Original =
                    {
                        Id = noteId,
                        Subject = Input.Topic,
                        Description = TextMember.FromText(Input.Note),
                        Date = Input.Note_Date_Local.WithTimeZone(TargetTimeZone.Value),
                        Parent = PolymorphicIds.From(matterId, containingTableName),
                        Created =
                        {
                            At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
                            By = PolymorphicIds.FromUser(Input.Staff_Id)
                        },
                        Updated =
                        {
                            At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value)
                        }
                    }
                }.Create();
            }
        }
    }
}
