/*
 * Holds one matter row as deserialized from JSON: its row version, identifiers, archived and
 * deleted state and its descriptions, all set only at initialisation.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.DebuggerDisplayBuilder;
using UniversalMigrator.Extensions;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.PowerBi;

/// <json>
/// {
///   "RowVersion": 1,
///   "MatterId": "aBc",
///   "IsArchived": false,
///   "Deleted": false,
///   "MatterFileName": "Filename - Smith v Jones",
///   "FileNumber": "EDD",
///   "FirstDescription": null,
///   "SecondDescription": null,
///   "CustomDescription": null
/// }
/// </json>
public record MatterReportJson : JsonRecord
{
    public long RowVersion { get; init; }
    public string? MatterId { get; init; }
    public bool IsArchived { get; init; }
    public bool Deleted { get; init; }
    public string? MatterFileName { get; init; }
    public string? FileNumber { get; init; }
    public string? FirstDescription { get; init; }
    public string? SecondDescription { get; init; }
    public string? CustomDescription { get; init; }

    /// <summary>
    /// Extends the base debugger display with the matter id, the deleted and archived status, and
    /// the file name, then puts FileNumber as a postfix flag labelled "MUL".
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(MatterId)
        .Status.IsDeleted(Deleted)
        .Status.IsArchived(IsArchived)
        .Data.Add(MatterFileName)
        .Postfix.AddFlag(FileNumber, "MUL");
}
