namespace Microsoft.Data.SqlClient;

/// <summary>
/// One row of sys.databases.
/// </summary>
public record DatabaseJson : DisplayRecord
{
    public required string Name { get; init; }

    /// <summary>
    /// The system databases carry their own value from <see cref="SystemDatabases.All"/>; any other
    /// database is User.
    /// </summary>
    public required SqlDatabaseType Type { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type)
        .Data.Add(Name)
        ;

    internal static DatabaseJson Parser(DataReaderParserContext Context)
    {
        string Name = Context.TryParseString("name");

        return new()
        {
            Name = Name,
            Type = SystemDatabases.All.TryGetValue(Name, out var SystemType) ? SystemType : SqlDatabaseType.User,
        };
    }
}
