/*
 * Converts cached event attendee records into calendar-entry participant packets. GetItemsAsync
 * streams the records from Cache, and ConvertItemAsync resolves each attendee's RelationId to a
 * parent table and id through TableNames. A packet is emitted only for contact or user parents
 * whose include option is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class CalendarEntryParticipantAgent
    : Agent<EventAttendeeJson, Include_Any> {

    public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required EventAttendeeApiQuery Cache { protected get; init; }
    public required TableNameResolver TableNames { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(EventAttendeeJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient) {

        // A missing Id throws instead of silently skipping the attendee.
        var id = Input.Id ?? throw new InvalidOperationException("Id is null");

        var packetStatus = GetPacketStatus(Input);

        var (right_Id, right_TableName) = TableNames
            .GetParent([Input.RelationId]);

        // Each table is paired with its own include. A contact parent with the contact include off
        // yields nothing even when the user include is on. Any other table yields nothing at all.
        if (!(right_TableName == MigrationDbContextTables.ContactPacket && Include_CalendarEntryParticipatingContact.IsEnabled()
            || right_TableName == MigrationDbContextTables.UserPacket && Include_CalendarEntryParticipatingUser.IsEnabled())) {
            yield break;
        }

        Frame<CalendarEntryParticipatingEntityPacket> item = new();

        item.Original.Status = packetStatus;
        item.Original.Id = id;

        item.Original.CalendarEntry.Id = Input.EventId ?? throw new InvalidOperationException("EventId is null");
        // The participant is recorded as a table name plus id, so the same packet shape covers
        // contacts and users.
        item.Original.Participant.Type = right_TableName;
        item.Original.Participant.Id = right_Id;

        // Source keeps the full serialized attendee alongside the mapped fields.
        item.Source.Content = Serialize(Input);

        yield return item
            .WithMeta(Input)
            .Create();
    }

    protected override IAsyncEnumerable<EventAttendeeJson> GetItemsAsync(CancellationToken Token)
        => Cache;

}
