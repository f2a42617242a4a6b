/*
 * Marks a file version as system generated when it has version 0 and a specific marker reference
 * code.
 */
using UniversalMigrator.Extract.EDocs.Legacy;

namespace UniversalMigrator.Extract.EDocs.Legacy;

internal static class DocumentFileVersionExtensions
{
    public static bool IsSystemGenerated(this DocumentFileVersion This)
    {
        bool IsSysGenerated = false;

        // Both tests must hold: version 1 carrying the marker, or version 0 with any other
        // reference code, returns false.
        if (This.Version == 0 && This.ReferenceCode.AsText().Equals("!50NumbersToBeRemoved!convert"))
        {
            IsSysGenerated = true;
        }

        return IsSysGenerated;
    }
}
