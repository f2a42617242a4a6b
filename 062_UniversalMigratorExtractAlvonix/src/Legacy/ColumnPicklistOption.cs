/*
 * Reads one picklist row into an Id, Subject and Code from chosen column names, and lists a
 * table's rows through a supplied parser. ParserBase builds a base-typed instance, and derived
 * parsers copy its values into their own type.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal record ColumnPicklistOption : LegacyRecord<long> {
    public ColumnPicklistOption() : base() {
        Subject = "";
        Code = "";
    }
    /// <summary>
    /// Lets with-expressions copy Subject and Code after the base copy constructor has copied its
    /// own state.
    /// </summary>
    [SetsRequiredMembers]
    protected ColumnPicklistOption(ColumnPicklistOption original) : base(original) {
        Subject = original.Subject;
        Code = original.Code;
    }
    public required string Subject { get; init; }
    public required string Code { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }

    protected static ColumnPicklistOption ParserBase(DataReaderParserContext Context, string? Id_Column, string? Subject_Column, string? Code_Column) {
        Id_Column ??= "Picklist_ID";
        Subject_Column ??= "Description";
        // Code is read only when a caller names its column. A blank name skips the read and leaves
        // the value empty, just as a blank Id name leaves Id at 0.
        Code_Column ??= "";

        long _ID = 0;
        string _Subject = "";
        string _Code = "";

        if (Id_Column.IsNotBlank()) _ID = Context.TryParseLong(Id_Column);
        if (Subject_Column.IsNotBlank()) _Subject = Context.TryParseString(Subject_Column, true);
        if (Code_Column.IsNotBlank()) _Code = Context.TryParseString(Code_Column, true);

        return new ColumnPicklistOption() {
            Id = _ID,
            Subject = _Subject,
            Code = _Code,
        };
    }

    protected static IAsyncEnumerable<T> List<T>(string ConnectionString, DatabaseConnectionType ConnectionType, string Table, DataReaderParserFactory<T, DataReaderParserContext> Parser, CancellationToken Token = default) {
        // The table name goes straight into the query text, and rows always come back sorted by
        // Description, then by Code.
        var _sql = "SELECT * FROM " + Table + " ORDER BY Description, Code";
        return LegacyParser.ListAsync<T>(ConnectionString, ConnectionType, Parser, _sql, Token);
    }
}
