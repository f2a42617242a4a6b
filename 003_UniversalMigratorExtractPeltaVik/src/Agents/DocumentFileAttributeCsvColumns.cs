/*
 * Maps each attribute field to the CSV header names it can be read from; ClientId and MatterId
 * accept several alternative headers.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Extract.PeltaVik.Agents;

public static class DocumentFileAttributeCsvColumns
{
    /// <summary>
    /// AsImmutableArray wraps the array built by the collection expression as an ImmutableArray
    /// without copying it.
    /// </summary>
    public static ImmutableArray<string> Nev { get; } = ImmutableCollectionsMarshal.AsImmutableArray([
        "AT_ID"
    ]);
    public static ImmutableArray<string> Name { get; } = ImmutableCollectionsMarshal.AsImmutableArray([
        "AT_DESC"
    ]);
    public static ImmutableArray<string> Parents { get; } = ImmutableCollectionsMarshal.AsImmutableArray([
        "AT_PARENT"
    ]);
    public static ImmutableArray<string> Locations { get; } = ImmutableCollectionsMarshal.AsImmutableArray([
        "AT_LOC"
    ]);
    public static ImmutableArray<string> ClientId { get; } = ImmutableCollectionsMarshal.AsImmutableArray([
        "ATTNO",
        "USERNO"
    ]);
    public static ImmutableArray<string> MatterId { get; } = ImmutableCollectionsMarshal.AsImmutableArray([
        "SUBNO",
        "MATTNO",
        "AT_MATT"
    ]);
}
