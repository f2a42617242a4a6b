/*
 * Turns each matter note record from the injected query into at most one note packet, and only
 * when the matter-note include switch is on. GetItemsAsync hands the query itself to the base
 * Agent as the item stream, and ConvertItemAsync maps one record at a time.
 */
namespace UniversalMigrator.Extract.Bill4Time.Agents
{
    using System.Collections.Generic;
    using System.Threading;
    using UniversalMigrator.Agents;
    using UniversalMigrator.Connectivity.Bill4Time;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Common.Bill4Time;
    using UniversalMigrator;

    internal class MatterNoteAgent : Agent<MatterNoteJson, Include_Any>
    {
        protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterNoteJson Input, QueryExtractorInputContext InputContext)
        {
            // The root client id is combined with the note Id, and a null Id falls back to the
            // root's UnknownId, so every record still gets a key.
            var id = Frame.AggregateId(new[] { Context.Root.ClientId, Input.Id ?? Context.Root.UnknownId });

            if (this.Include_MatterNote.IsEnabled())
            {
                // Parent points at the matter packet named by ProjectId, and the creator at the
                // user named by EmployeeId, both passed as text ids.
                var packet = new Frame<NotePacket>()
                {
                    Original =
                    {
                        Id = id,
                        Description = TextMember.FromText(Input.LogText),
                        Date = Input.LogDate,
                        Parent = PolymorphicIds.From($"{Input.ProjectId}", MigrationDbContextTables.MatterPacket),
                        Created = { By = PolymorphicIds.FromUser($"{Input.EmployeeId}") },
                    },
                };

                var output = packet.CreateIfValid();
                yield return output;
            }
            yield break;
        }

        protected override IAsyncEnumerable<MatterNoteJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }

        public required UniversalMigrator.Agents.Include_MatterNote Include_MatterNote { protected get; init; }
        public required MatterNoteApiQuery Cache { protected get; init; }
    }
}
