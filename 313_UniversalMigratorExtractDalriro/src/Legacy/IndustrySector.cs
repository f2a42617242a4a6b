using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

/// <summary>
/// Represents a single <see cref="IndustrySector"/>.
/// </summary>
internal record IndustrySector
    : LegacyRecord<long>
{

    #region Properties

    /// <inheritdoc cref="Office.ReferenceCode" />
    public required string ReferenceCode { get; init; }

    /// <summary>
    /// Gets the subject of this <see cref="IndustrySector"/>.
    /// </summary>
    public required string Subject { get; init; }

    /// <summary>
    /// Gets the user defined name of this <see cref="IndustrySector"/>.
    /// </summary>
    public required string Description { get; init; }

    #endregion
    
    #region Operations

    /// <inheritdoc cref="LegacyRecord{T}.GetDebuggerDisplayBuilder(DisplayBuilder)" />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(
            ReferenceCode,
            Description
        );

    /// <summary>
    /// Returns a new <see cref="IndustrySector"/> instance based upon the specified
    /// <see cref="DataReaderParserContext"/>.
    /// </summary>
    /// <param name="Context"><see cref="DataReaderParserContext"/> instance.
    /// </param>
    /// <returns>A new <see cref="IndustrySector"/> instance.</returns>
    private static IndustrySector Parser(
        DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id(@"industrysectorid"),
            ReferenceCode = Context.ReferenceCode(@"ReferenceCode"),
            Subject = Context.TryParseString(@"Subject", NullOnEmpty: true),
            Description = Context.Name(@"Description"),
        };

    /// <summary>
    /// Iterates through every <see cref="IndustrySector"/> defined within
    /// the source.
    /// </summary>
    /// <param name="ConnectionString">Connection string.</param>
    /// <param name="ConnectionType"><see cref="DatabaseConnectionType">Database
    /// provider</see>.</param>
    /// <param name="Token">Optional <see cref="CancellationToken" />
    /// (defaults to <see cref="CancellationToken.None" />).</param>
    /// <returns>A new asynchronous sequence of <see cref="IndustrySector"/>
    /// values.</returns>
    public static IAsyncEnumerable<IndustrySector> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Unlike the other queries, this one has no order by clause, so row order is not
        // guaranteed. Row zero and confidential rows are excluded, and distinct collapses exact
        // duplicate rows.
        var commandText = """
            select distinct
              industrysectorid
            , ReferenceCode
            , Subject
            , Description
            from IndustrySector
            where IndustrySectorId != 0 and ConfidentialityFlag = 0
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

        // The output has the form "IndustrySector { ReferenceCode = X, Subject = Y, Description =
        // Z }".
        builder.Append(nameof(IndustrySector));
        builder.Append(@" { ");

        // PrintMembers always returns true, so the trailing space is always written.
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

        // Subject is read with NullOnEmpty, so an empty column can leave it null even though it is
        // declared as a non-nullable string. StringBuilder.Append(string?) writes nothing for
        // null, so the value after "Subject = " is blank in that case.
        builder.Append(nameof(ReferenceCode));
        builder.Append(@" = ");
        builder.Append(ReferenceCode);

        builder.Append(@", ");

        builder.Append(nameof(Subject));
        builder.Append(@" = ");
        builder.Append(Subject);

        builder.Append(@", ");

        builder.Append(nameof(Description));
        builder.Append(@" = ");
        builder.Append(Description);

        return true;
    }
    
    #endregion
}
