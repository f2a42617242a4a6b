using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
///     <para>A date type label.</para>
/// </summary>
internal record DateLabel: AuditRecord {
    /// <summary>
    ///     <para>Indicates the 'name' of the date type.</para>
    /// </summary>
    public required string Subject { get; init; }

    /// <summary>
    ///     <para>Indicates whether or not the date type is active.</para>
    /// </summary>
    public required bool IsActive { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    private static DateLabel Parser(DataReaderParserContext Context) => new() {
        Id = Context.Id(),
        Subject = Context.TryParseString(Names.Columns.Subject, true),
        IsActive = Context.IsActive(),
        Created_At = Context.Created_At(),
        Updated_At = Context.Updated_At(),
        Created_By_StaffId = Context.Created_By_StaffId(),
        Updated_By_StaffId = Context.Updated_By_StaffId(),
    };

    /// <summary>
    ///     <para>
    ///         Reads all records from
    ///         <c>DateLabels</c>
    ///         table.
    ///     </para>
    /// </summary>
    /// <param name="ConnectionString">
    ///     <para>Database connection string.</para>
    /// </param>
    /// <param name="ConnectionType">
    ///     <para>Database provider to use for database connection.</para>
    /// </param>
    public static IAsyncEnumerable<DateLabel> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
#if DEBUG
        const string sql = $"SELECT [Id], {Names.Columns.Subject}, {Names.Columns.IsActive}, {Names.Columns.Created_At}, {Names.Columns.Updated_At}, {Names.Columns.Created_By_StaffId}, {Names.Columns.Updated_By_StaffId} FROM [{Names.Tables.DateLabels}]";
        Debug.WriteLine(sql, nameof(DateLabel));
        return LegacyParser.ListAsync<DateLabel>(ConnectionString, ConnectionType, Parser, sql, Token);
#else
        return LegacyParser.ListAsync<DateLabel>(ConnectionString, ConnectionType, Parser, $"SELECT [Id], {Names.Columns.Subject}, {Names.Columns.IsActive}, {Names.Columns.Created_At}, {Names.Columns.Updated_At}, {Names.Columns.Created_By_StaffId}, {Names.Columns.Updated_By_StaffId} FROM [{Names.Tables.DateLabels}]", Token);
#endif
    }
}
