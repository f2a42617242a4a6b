/*
 * Holds the shared Contact label as a text value built once.
 */
using UniversalMigrator.Storage.Legacy;

#nullable enable

namespace UniversalMigrator.Extract.Docketwise.Legacy;

internal class DataType
{
    internal static RegionalizedString Contact { get; } = "Contact".AsText();
}
