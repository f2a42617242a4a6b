/*
 * Holds fixed groups of attribute names for clients, matters, categories and legacy NetDocuments
 * IDs. Each group is kept as an ordered immutable list and as an immutable set built from that
 * list, so callers can either enumerate the names in order or test membership without regard to
 * case.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.NetDocuments;

public static class AttributeNames {

    public static ImmutableList<String> ClientList { get; }
    public static ImmutableList<String> MatterList { get; }
    public static ImmutableList<String> CategoryList { get; }
    public static ImmutableList<String> LegacyIdList { get; }

    public static ImmutableHashSet<String> ClientSet { get; }
    public static ImmutableHashSet<String> MatterSet { get; }
    public static ImmutableHashSet<String> CategorySet { get; }
    public static ImmutableHashSet<String> LegacyIdSet { get; }

    /// <summary>
    /// Runs once, before any member is first used.
    /// </summary>
    static AttributeNames() {
        ClientList = ImmutableList.Create([
            "Client Name",
            "Client Number",
            "Client OpenDate",
        ]);
    
        MatterList = ImmutableList.Create([
            "Matter Name",
            "Matter Number",
        ]);
    
        CategoryList = ImmutableList.Create([
            "Cabinet",
            "E-Mail Category",
            "Security Rights",
            "Document Type",
            "E-Mail Message ID",
            "E-Mail Thread Topic",
        ]);
    
        LegacyIdList = ImmutableList.Create([
            "NetDocuments Doc ID",
            "NetDocuments Container Doc ID",
            "NetDocuments Vault ID",
            "NetDocuments E-Mail Parent Doc ID",
        ]);

        // The sets are copied from the lists, so they must be built after them;
        // InvariantCultureIgnoreCase lets "matter name" match "Matter Name".
        ClientSet = ClientList.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
        MatterSet = MatterList.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
        CategorySet = CategoryList.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
        LegacyIdSet = LegacyIdList.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
    }
}
