/*
 * Reads time entry description templates from the legacy database into TimeEntryTemplate records.
 * ListAsync passes the Database.TimeEntryDescriptionTemplate query and the private Parser to
 * LegacyParser.ListAsync.
 */
namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal record TimeEntryTemplate : LegacyBase
{
    public required System.String ReferenceCode { get; init; }
    public required System.String ReferenceCodeSub { get; init; }
    public required System.String Subject { get; init; }
    public required System.Boolean IsBillable { get; init; }
    /// <summary>
    /// Appends Subject to the base debugger display data, so templates can be told apart while
    /// debugging.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(
        System.DisplayBuilder Builder
    ) => base.GetDebuggerDisplayBuilder(
        Builder: Builder
    ).Data.Add(this.Subject);
    /// <summary>
    /// Subject comes from the TimeEntryNarrativeTemplate column. Id comes from the same column that
    /// TimeEntry reads into TemplateId, which is what links the two records.
    /// </summary>
    private static TimeEntryTemplate Parser(
        System.Data.DataReaderParserContext Context
    ) => new()
    {
        Id = Context.TryParseString(Column.TimeEntryDescriptionTemplateId, Trim: true),
        ReferenceCode = Context.TryParseString(Column.ReferenceCode, Trim: true),
        ReferenceCodeSub = Context.TryParseString(Column.ReferenceCodeSub, Trim: true),
        Subject = Context.TryParseString(Column.TimeEntryNarrativeTemplate, Trim: true),
        IsBillable = Context.TryParseBool(Column.IsBillable),
        Updated_At = Context.Updated_At(Column.Updated_At),
    };
    public static new System.Collections.Generic.IAsyncEnumerable<TimeEntryTemplate> ListAsync(
        System.String ConnectionString,
        UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
        System.Threading.CancellationToken Token = default
    )
    {
        var query = Database.TimeEntryDescriptionTemplate;
        return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<TimeEntryTemplate>(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
