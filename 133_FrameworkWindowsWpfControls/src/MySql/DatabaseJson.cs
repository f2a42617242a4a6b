using System.Collections.Frozen;
using System.Data;

namespace MySql;

/// <summary>
/// One row of SHOW DATABASES.
/// </summary>
public record DatabaseJson : DisplayRecord
{
    /// <summary>
    /// The schemas that the server keeps for itself; the lookup ignores case.
    /// </summary>
    private static FrozenSet<string> SystemDatabases { get; } = new[] { "information_schema", "mysql", "performance_schema", "sys" }.ToFrozenSet(StringComparer.InvariantCultureIgnoreCase);

    public required string Name { get; init; }

    public required MySqlDatabaseType Type { get; init; }

    internal static DatabaseJson Parser(DataReaderParserContext Context)
    {
        string Name = Context.TryParseString("Database");

        return new()
        {
            Name = Name,
            Type = SystemDatabases.Contains(Name) ? MySqlDatabaseType.System : MySqlDatabaseType.NonSystem,
        };
    }
}
