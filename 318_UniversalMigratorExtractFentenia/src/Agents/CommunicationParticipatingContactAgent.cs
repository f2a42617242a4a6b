/*
 * Turns one legacy participating-contact row into a single contact participation packet. The
 * packet links the contact given by PeopleId to the communication given by CommunicationId.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal class CommunicationParticipatingContactAgent : Agent<CommunicationParticipatingContact, Include_CommunicationParticipatingContact>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        CommunicationParticipatingContact Input,
        QueryExtractorInputContext InputContext)
    {
        // The packet Id is aggregated from the row's own id alone. A Sender role maps to
        // CorrespondenceSender, and every other role value becomes CorrespondenceTo.
        yield return new Storage.Frame<CommunicationParticipatingEntityPacket>
        {
            Original =
            {
                Id = Storage.Frame.AggregateId($"{Input.Id}"),
                Role = Input.Role == CommunicationParticipantRole.Sender ? CommunicationParticipatingPacketRole.CorrespondenceSender : CommunicationParticipatingPacketRole.CorrespondenceTo,
                Communication =
                {
                    Id = $"{Input.CommunicationId}",
                },
                Participant =
                {
                    Type = MigrationDbContextTables.ContactPacket,
                    Id = $"{Input.PeopleId}",
                },
            },
        }.Create();
    }
}
