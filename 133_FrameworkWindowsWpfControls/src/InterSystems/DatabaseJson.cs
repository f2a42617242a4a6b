using System.Collections.Frozen;
using System.Data;

namespace InterSystems.Data.CacheClient;

/// <summary>
/// One row of the namespace list (%SYS.Namespace_List).
/// </summary>
public record DatabaseJson : DisplayRecord
{
    /// <summary>
    /// The namespaces that the installation brings; the lookup ignores case.
    /// </summary>
    private static FrozenSet<string> SystemNamespaces { get; } = new[] { "%SYS", "DOCBOOK", "SAMPLES", "ENSLIB", "ENSDEMO" }.ToFrozenSet(StringComparer.InvariantCultureIgnoreCase);

    public required string Name { get; init; }

    public required InterSystemsCacheDatabaseType Type { get; init; }

    internal static DatabaseJson Parser(DataReaderParserContext Context)
    {
        string Name = Context.TryParseString("Nsp");

        return new()
        {
            Name = Name,
            Type = SystemNamespaces.Contains(Name) ? InterSystemsCacheDatabaseType.System : InterSystemsCacheDatabaseType.User,
        };
    }
}
