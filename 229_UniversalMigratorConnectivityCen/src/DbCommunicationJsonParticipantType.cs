/*
 * Defines long constants for the participant roles of a communication record.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public static class DbCommunicationJsonParticipantType
{
    public const long From = 1L;
    public const long To = 1L;
    public const long CC = 2L;
    public const long BCC = 3L;
}
