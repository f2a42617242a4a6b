using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dalriro.Legacy;
    
/// <summary>
/// Represents a single <see cref="Department"/>.
/// </summary>
internal record Department
    : LegacyRecord<long>
{

    #region Properties

    /// <inheritdoc cref="IndustrySector.ReferenceCode" />
    public required string ReferenceCode { get; init; }

    /// <summary>
    /// Gets the user defined name of this <see cref="Department"/>.
    /// </summary>
    public required string Description { get; init; }

    /// <inheritdoc cref="Client.IsActive" />
    public required bool IsActive { get; init; }
    
    /// <inheritdoc cref="Office.DisplayOrder" />
    public required long? DisplayOrder { get; init; }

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
    /// Returns a new <see cref="Department"/> instance based upon the specified
    /// <see cref="DataReaderParserContext"/>.
    /// </summary>
    /// <param name="Context"><see cref="DataReaderParserContext"/> instance.
    /// </param>
    /// <returns>A new <see cref="Department"/> instance.</returns>
    private static Department Parser(
        DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id(@"departmentid"),
            DisplayOrder = Context.DisplayOrder(@"sequence"),
            ReferenceCode = Context.ReferenceCode(@"ReferenceCode"),
            Description = Context.Name(@"Description"),
            IsActive = Context.IsActive(@"IsActive"),
        };

    /// <summary>
    /// Iterates through every <see cref="Department"/> defined within
    /// the source.
    /// </summary>
    /// <param name="ConnectionString">Connection string.</param>
    /// <param name="ConnectionType"><see cref="DatabaseConnectionType">Database
    /// provider</see>.</param>
    /// <param name="Token">Optional <see cref="CancellationToken" />
    /// (defaults to <see cref="CancellationToken.None" />).</param>
    /// <returns>A new asynchronous sequence of <see cref="Department"/>
    /// values.</returns>
    public static IAsyncEnumerable<Department> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Row zero and rows with a nonzero ConfidentialityFlag are never emitted. Ordering by
        // departmentid keeps the sequence stable across runs, and distinct collapses rows that
        // repeat every selected column.
        var commandText = """
            select distinct
              departmentid
            , ReferenceCode
            , Description
            , sequence
            , IsActive
            from Department
            where departmentid != 0 and ConfidentialityFlag = 0
            order by departmentid asc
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

        // The output has the form "Department { ReferenceCode = X, Description = Y, IsActive =
        // True, DisplayOrder = 3 }", plus any members the base record prints first.
        builder.Append(nameof(Department));
        builder.Append(@" { ");

        // PrintMembers here always returns true, so the padding space before the closing brace is
        // always written.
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

        // The members are written in declaration order. A null DisplayOrder prints as an empty
        // value, because Nullable<T>.ToString() returns an empty string when there is no value.
        builder.Append(nameof(ReferenceCode));
        builder.Append(@" = ");
        builder.Append(ReferenceCode);

        builder.Append(@", ");

        builder.Append(nameof(Description));
        builder.Append(@" = ");
        builder.Append(Description);

        builder.Append(@", ");

        builder.Append(nameof(IsActive));
        builder.Append(@" = ");
        builder.Append(IsActive.ToString());

        builder.Append(@", ");

        builder.Append(nameof(DisplayOrder));
        builder.Append(@" = ");
        builder.Append(DisplayOrder.ToString());

        return true;
    }
    
    #endregion
}
