/*
 * Maps a communication code, ignoring case, to a CommunicationType member; null, empty or any text
 * other than those six single letters yields Unknown.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

using System;

internal static class CommunicationTypes
{
    public static CommunicationType Parse(String? Input)
        => Input?.ToUpperInvariant() switch
        {
            "B"  => CommunicationType.UnknownB,
            "E"  => CommunicationType.UnknownE,
            "N"  => CommunicationType.UnknownN,
            "P"  => CommunicationType.UnknownP,
            "R"  => CommunicationType.UnknownR,
            "T"  => CommunicationType.UnknownT,
            _    => CommunicationType.Unknown
        };
}
