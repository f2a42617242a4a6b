/*
 * Lists, for each document category field, the CSV header names that may hold it: a primary name
 * followed by an alternative. AsImmutableArray wraps each new array without copying it.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

using CsvHelper;

namespace UniversalMigrator.Extract.Worldox.Agents;

public static class DocumentCategory1CsvColumns
{
	public static ImmutableArray<string> Id1 { get; } = ImmutableCollectionsMarshal.AsImmutableArray(new[] { "ID1", "Id1_Alt" });
	public static ImmutableArray<string> Description1 { get; } = ImmutableCollectionsMarshal.AsImmutableArray(new[] { "Description1_ftsCol", "Description1_Alt" });
	public static ImmutableArray<string> Status1 { get; } = ImmutableCollectionsMarshal.AsImmutableArray(new[] { "Status1_Leg", "Status1_Alt" });
}
