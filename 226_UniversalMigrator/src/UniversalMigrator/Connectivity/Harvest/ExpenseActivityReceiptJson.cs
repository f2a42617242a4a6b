/*
 * Immutable record holding an expense receipt's URL, file name, size and content type; its
 * debugger display adds the file name to the base display.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Harvest;

public record ExpenseActivityReceiptJson : DisplayRecord
{
    public required string? Url { get; init; }

    public required string? File_Name { get; init; }

    public required long File_Size { get; init; }

    public required string? Content_Type { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(File_Name);
}
