using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Extensions.Debuggers;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

using Columns = ColumnDefinitions.Location;

/// <summary>
/// Legacy record representing a Location record.
/// </summary>
internal record Location : Storage.Legacy.LegacyRecord<string>
{
    /// <inheritdoc cref="ColumnDefinitions.Location.LKUP"/>
    public required string ReferenceCode { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Location.NAME"/>
    public required string Description { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Location.isactive"/>
    public required bool IsActive { get; init; }

    /// <inheritdoc/>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        // Appends the description as data and shows the active flag as an enabled or disabled
        // status after whatever the base builder writes.
        return base.GetDebuggerDisplayBuilder(
            Builder: Builder)

            .Data.Add(Description)
            .Status.IsEnabled(IsActive);
    }

    /// <summary>
    /// Parses a database row into a legacy Location record.
    /// </summary>
    /// <param name="Context">Reader context used for parsing column values.</param>
    /// <returns>
    /// A populated <see cref="Location"/> instance.
    /// </returns>
    private static Location Parser(DataReaderParserContext Context)
    {
        // The lookup code is read with the flag set to false, unlike the description; that same
        // value serves as both Id and ReferenceCode.
        string LocationCode = Context.TryParseString(Columns.LKUP, false);

        // IsActive comes from a "not inactive" reading of the isactive column, so the stored flag
        // is interpreted through that helper rather than read directly as a boolean.
        return new()
        {
            Id = LocationCode,
            ReferenceCode = LocationCode,
            Description = Context.Description(Columns.NAME),
            IsActive = Context.NotInactive(Columns.isactive)
        };
    }

    /// <summary>
    /// Asynchronously lists all <see cref="Location"/> records.
    /// </summary>
    /// <param name="ConnectionString">Database connection string.</param>
    /// <param name="ConnectionType">Type of database connection (e.g., SQL Server).</param>
    /// <param name="Token">Cancellation token (optional).</param>
    /// <returns>
    /// An asynchronous enumerable of <see cref="Location"/> records.
    /// </returns>
    public static IAsyncEnumerable<Location> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The SQL is taken from the column definitions so that the selected columns match the
        // names passed to the parser.
        string SqlStatement = Columns._listAsync_sql;

        return LegacyParser.ListAsync<Location>(
            ConnectionString: ConnectionString,
            ConnectionType: ConnectionType,
            Parser: Parser,
            Query: SqlStatement,
            Token: Token);
    }
}
