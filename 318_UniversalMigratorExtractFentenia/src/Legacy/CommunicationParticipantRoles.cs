/*
 * Maps a legacy member-type code to a participant role: 0 and 2 give separate receiver values, 1
 * gives Sender, and anything else gives Unknown.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal static class CommunicationParticipantRoles
{
    public static CommunicationParticipantRole Parse(long Input) => Input switch
    {
        0 => CommunicationParticipantRole.Receiver_V0,
        1 => CommunicationParticipantRole.Sender,
        2 => CommunicationParticipantRole.Receiver_V2,
        _ => CommunicationParticipantRole.Unknown,
    };
}
