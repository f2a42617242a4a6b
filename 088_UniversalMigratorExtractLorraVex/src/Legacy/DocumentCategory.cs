using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
///     <para>A document category.</para>
/// </summary>
internal record DocumentCategory: AuditRecord {
    /// <summary>
    ///     <para>Indicates the 'name' of the category.</para>
    /// </summary>
    public required string Subject { get; init; }

    /// <summary>
    ///     <para>Indicates whether or not the category is active.</para>
    /// </summary>
    public required bool IsActive { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

    private static DocumentCategory Parser(DataReaderParserContext Context) => new() {
        Id = Context.Id(),
        Subject = Context.TryParseString(Names.Columns.Subject, true),
        IsActive = Context.TryParseBool(Names.Columns.IsActive),
        Created_At = Context.Created_At(),
        Created_By_StaffId = Context.Created_By_StaffId(),
        Updated_At = Context.Updated_At(),
        Updated_By_StaffId = Context.Updated_By_StaffId(),
    };

    /// <summary>
    ///     <para>
    ///         Reads all records from
    ///         <c>DocumentCategories</c>
    ///         table.
    ///     </para>
    /// </summary>
    /// <param name="ConnectionString">
    ///     <para>Database connection string.</para>
    /// </param>
    /// <param name="ConnectionType">
    ///     <para>Database provider to use for database connection.</para>
    /// </param>
    public static IAsyncEnumerable<DocumentCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
#if DEBUG
        const string sql = $"SELECT [Id], {Names.Columns.Subject}, {Names.Columns.IsActive}, {Names.Columns.Created_At}, {Names.Columns.Updated_At}, {Names.Columns.Created_By_StaffId}, {Names.Columns.Updated_By_StaffId} FROM [{Names.Tables.DocumentCategories}]";
        Debug.WriteLine(sql, nameof(DocumentCategory));
        return LegacyParser.ListAsync<DocumentCategory>(ConnectionString, ConnectionType, Parser, sql, Token);
#else
        return LegacyParser.ListAsync<DocumentCategory>(ConnectionString, ConnectionType, Parser, $"SELECT [Id], {Names.Columns.Subject}, {Names.Columns.IsActive}, {Names.Columns.Created_At}, {Names.Columns.Updated_At}, {Names.Columns.Created_By_StaffId}, {Names.Columns.Updated_By_StaffId} FROM [{Names.Tables.DocumentCategories}]", Token);
#endif
    }
}
