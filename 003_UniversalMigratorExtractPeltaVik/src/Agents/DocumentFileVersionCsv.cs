/*
 * Describes one document file version read from a CSV export, and lists the header names its
 * source columns are looked up by. DocumentFileVersionCsv is an immutable record whose fields must
 * all be set when it is created. Its debugger display adds the version's full path to the base
 * display. DocumentFileVersionCsvColumns keeps each header as an ImmutableArray of names.
 */
namespace UniversalMigrator.Extract.PeltaVik.Agents;

using System.Collections.Immutable;

public record DocumentFileVersionCsv : DisplayRecord
{
    public required string Nev { get; init; }

    public required string Document_DisplayNumber { get; init; }

    public required string Document_ContactId { get; init; }

    public required string Document_MatterId { get; init; }

    public required string Document_Category1Id { get; init; }

    public required string Document_Category2Id { get; init; }

    public required string Document_FileName { get; init; }

    public required string Document_FileNameExtension { get; init; }

    public required string Version_FullPath { get; init; }

    /// <summary>
    /// Unlike the display number beside it, this value is a decimal, so 1.10 and 1.1 compare equal
    /// even though they print differently.
    /// </summary>
    public required decimal Version_Number { get; init; }

    public required string Version_DisplayNumber { get; init; }

    /// <summary>
    /// The property is required but nullable, so the initializer must name the timestamp, yet null
    /// is allowed when no date is known.
    /// </summary>
    public required DateTimeOffset? Version_Created_At { get; init; }

    public required DateTimeOffset? Version_Updated_At { get; init; }

    public required string Version_Created_By { get; init; }

    public required string Version_Created_OnBehalfOf { get; init; }

    public required string Version_Comments { get; init; }

    /// <summary>
    /// Version_FullPath is appended after whatever the base record adds, so the debugger shows each
    /// version's file path.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Version_FullPath);
    }
}

/// <summary>
/// Each entry holds a single header name, and as a static get-only property its array is created
/// once and shared by every caller.
/// </summary>
public static class DocumentFileVersionCsvColumns
{
    public static ImmutableArray<string> Nev { get; } = ["Nev"];

    public static ImmutableArray<string> FilePath { get; } = ["CurrentGekoppeldeDocFilePathFull"];

    public static ImmutableArray<string> DocumentReferenceCode { get; } = ["DocumentReferentieCode"];

    public static ImmutableArray<string> DocumentName { get; } = ["DocumentNaam"];

    public static ImmutableArray<string> DocumentExtension { get; } = ["DocumentExtensieCode"];

    public static ImmutableArray<string> Version { get; } = ["CurrentGekoppeldeDocFileFullVersionNumber"];

    public static ImmutableArray<string> CreatedAt { get; } = ["CurrentGekoppeldeDocFileTsc"];

    public static ImmutableArray<string> UpdatedAt { get; } = ["CurrentGekoppeldeDocFileTsm"];

    public static ImmutableArray<string> ClientId { get; } = ["ZaakCode"];

    public static ImmutableArray<string> MatterId { get; } = ["AktieCode"];

    public static ImmutableArray<string> DocType1 { get; } = ["DocumentTypeCode1"];

    public static ImmutableArray<string> DocType2 { get; } = ["DocumentTypeCode2"];

    public static ImmutableArray<string> Author { get; } = ["Auteur"];

    public static ImmutableArray<string> Typist { get; } = ["Typist"];

    public static ImmutableArray<string> Comments { get; } = ["Opmerking"];
}
