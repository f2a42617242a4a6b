/*
 * Lists, for each field, two accepted header names; DocumentCategory2CsvConfiguration passes each
 * array to HeaderReferences.FromColumn to build that field's default column reference.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Worldox.Agents;

public static class
DocumentCategory2CsvColumns
{
    public static ImmutableArray<string> Id1 { get; } = ["Category 1", "Well, Category 1 was actually case in MeDoc"];
    public static ImmutableArray<string> Id2 { get; } = ["Category 2", "Category 2 Alternate"];
    public static ImmutableArray<string> Description2 { get; } = ["Description 2", "Description Eng 2"];
    public static ImmutableArray<string> Status2 { get; } = ["Status 2", "Active/Inactive 2"]; 
}
