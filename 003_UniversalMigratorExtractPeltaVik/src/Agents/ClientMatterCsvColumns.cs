/*
 * Lists the export column names for each client/matter field, one name per field, as immutable
 * arrays.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Extract.PeltaVik.Agents;

public static class ClientMatterCsvColumns
{
    /// <summary>
    /// AsImmutableArray wraps the collection-expression array without copying it; no other
    /// reference to that array exists, so the result cannot change.
    /// </summary>
    public static ImmutableArray<string> ClientId { get; } = ImmutableCollectionsMarshal.AsImmutableArray(["i_client_id"]);
    public static ImmutableArray<string> ClientDescription { get; } = ImmutableCollectionsMarshal.AsImmutableArray(["s_sortname"]);
    public static ImmutableArray<string> MatterId { get; } = ImmutableCollectionsMarshal.AsImmutableArray(["i_mtr_id"]);
    public static ImmutableArray<string> MatterDescription { get; } = ImmutableCollectionsMarshal.AsImmutableArray(["s_shortdiscr"]);
    public static ImmutableArray<string> MatterType { get; } = ImmutableCollectionsMarshal.AsImmutableArray(["s_mtrtype"]);
}
