using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

/// <summary>
/// Represents a single <see cref="Entity" />.
/// </summary>
internal record Entity
    : LegacyRecord<long>
{

    #region Properties
    
    /// <summary>
    /// Gets the <see cref="EntityType" /> of this <see cref="Entity" />.
    /// </summary>
    public required EntityType Type { get; init; }
    
    #endregion
    
    #region Operations

    /// <inheritdoc cref="LegacyRecord{T}.GetDebuggerDisplayBuilder(DisplayBuilder)" />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type);

    /// <summary>
    /// Returns a new <see cref="Entity" /> instance based upon the specified
    /// <see cref="DataReaderParserContext" />.
    /// </summary>
    /// <param name="Context"><see cref="DataReaderParserContext" /> instance.
    /// </param>
    /// <returns>A new <see cref="Entity" /> instance.</returns>
    private static Entity Parser(
        DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(@"Id"),
            Type = EntityTypes.Parse(Context.TryParseString(@"Type", NullOnEmpty: true)),
        };

    /// <summary>
    /// Iterates through every <see cref="Entity" /> defined within the
    /// source.
    /// </summary>
    /// <param name="ConnectionString">Connection string.</param>
    /// <param name="ConnectionType"><see cref="DatabaseConnectionType">Database
    /// provider</see>.</param>
    /// <param name="Token">Optional <see cref="CancellationToken" />
    /// (defaults to <see cref="CancellationToken.None" />).</param>
    /// <returns>A new asynchronous sequence of <see cref="Entity" />
    /// values.</returns>
    public static IAsyncEnumerable<Entity> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Every user row is read, with no filter and no ordering, so the sequence order is
        // whatever the provider returns. SecurityMode is aliased to Type so that the parser can
        // read it by that name.
        var commandText = """
            select UserID as Id, SecurityMode as [Type]
            from [User]
            """;

        // Invokes method overload.
        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            commandText,
            Token);
    }

    #endregion

    #region Object

    /// <inheritdoc />
    public override string ToString()
    {
        var builder = new StringBuilder();

        // The output has the form "Entity { Type = User }", plus any base members.
        builder.Append(nameof(Entity));
        builder.Append(@" { ");

        // PrintMembers always returns true here, so the separating space is always appended.
        if (PrintMembers(builder))
            builder.Append(@" ");

        builder.Append(@"}");

        return builder.ToString();
    }

    #endregion
    
    #region DisplayRecord
    
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Ensures base handling occurs...
        if (base.PrintMembers(builder))
            builder.Append(@", ");

        // Type is the parsed enum. Any SecurityMode other than "USER" (compared
        // case-insensitively), including null or empty, prints as Unknown.
        builder.Append(nameof(Type));
        builder.Append(@" = ");
        builder.Append(Type.ToString());

        return true;
    }
    
    #endregion
}
