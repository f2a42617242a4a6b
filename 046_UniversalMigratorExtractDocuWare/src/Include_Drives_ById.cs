using System.Collections.Immutable;

namespace UniversalMigrator.Extract.DocuWare;

/// <summary>
/// The cabinets whose ids are listed (matched without regard to case).
/// </summary>
public record Include_Drives_ById
    : Include_Drives
{
    public ImmutableArray<string>? DriveIds { get; init; }
}
