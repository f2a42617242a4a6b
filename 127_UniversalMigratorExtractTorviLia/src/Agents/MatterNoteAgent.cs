/*
 * Turns each legacy matter note into at most one note frame attached to its matter. The creator
 * and updater are resolved by username, and every timestamp is shifted into the target time zone.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TorviLia.Agents.Base;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class MatterNoteAgent
    : Agent<MatterNote, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNote Input, QueryExtractorInputContext InputContext)
    {
        // The packet id is aggregated under the BinaryPacket name, keyed by the legacy note Id.
        var packetId = Frame.AggregateId(nameof(BinaryPacket), $"{Input.Id}");
        var matterId = GetMatterId(Input.MatterId);
        var createdUserId = GetUserIdByUsername(Input.CreatedByUserName);
        var updatedUserId = GetUserIdByUsername(Input.UpdatedByUserName);
        // The note date falls back in order: the due date at midnight, then Created_At, then
        // Updated_At. A note without a due date therefore takes its creation time, and the date
        // stays null only if all three are missing.
        var date = new DateTime?[]
        {
            Input.Date_Due?.ToDateTime(TimeOnly.MinValue),
            Input.Created_At,
            Input.Updated_At
        }
        .WhereIsNotNull()
        .FirstOrDefault();

        // The parent is a polymorphic reference to the matter in the MatterPacket table.
        if (Include_MatterNote.IsEnabled())
            yield return new Frame<NotePacket>
            {
                Original =
                {
                    Id = packetId,
                    Description = { Text = Input.Description },
                    Date = date.WithTimeZone(TargetTimeZone.Value),
                    Parent = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(createdUserId),
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(updatedUserId),
                    }
                }
            }
            .Create();
    }
}
