/*
 * Adds a string extension that normalises FirmCentral ids by coalescing, lowercasing and removing
 * every opening brace.
 */
using System;

#pragma warning disable CA1303 // Do not pass literals as localized parameters

namespace UniversalMigrator.Extract.FirmCentral.Legacy;

internal static class FirmCentralHelpers
{
    extension(string This)
    {
        public string SafeFirmCentralId() => This.Coalesce().ToLowerInvariant().Replace("{", "", StringComparison.InvariantCultureIgnoreCase);
    }
}
