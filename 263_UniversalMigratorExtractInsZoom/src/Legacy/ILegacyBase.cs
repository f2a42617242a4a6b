/*
 * Declares read-only, nullable audit fields recording who created and last updated a record.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

interface ILegacyBase
{
    DateTime? Created_At { get; }

    string? Created_By { get; }

    DateTime? Updated_At { get; }

    string? Updated_By { get; }
}
