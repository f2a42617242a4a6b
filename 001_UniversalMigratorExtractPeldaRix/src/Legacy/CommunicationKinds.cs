/*
 * Maps a communication kind code to CommunicationKind, ignoring case, so "email" gives Email;
 * null, any other text and padded codes give Unknown.
 */
namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal static class CommunicationKinds
{
    public static CommunicationKind Parse( string? Input )
    {
        CommunicationKind Result = Input?.ToUpperInvariant() switch
        {
            "MESSAGE" => CommunicationKind.Message,
            "PHONE" => CommunicationKind.Phone,
            "EMAIL" => CommunicationKind.Email,
            _ => CommunicationKind.Unknown,
        };

        return Result;
    }
}
