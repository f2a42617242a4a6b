/*
 * Names participant roles; implicit values run from Unknown at 0 to Receiver_V2 at 3.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

enum CommunicationParticipantRole
{
    Unknown,
    Sender,
    Receiver_V0,
    Receiver_V2
}
