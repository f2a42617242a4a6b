/*
 * Reads custom field types from the legacy database: ListAsync passes the query and Parser to
 * LegacyParser, which builds one record per row from trimmed column values.
 */
using C = UniversalMigrator.Extract.TorviLia.Legacy.TorviLiaQueries.Columns;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// One type of custom field: its name and the kind of value it holds.
/// </summary>
internal record CustomFieldType : LegacyRecord<string>
{
	public required string? Subject { get; init; }
	public required CustomFieldKind Kind { get; init; }

	/// <summary>
	/// Extends the base debugger display by appending Subject to its data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

	/// <summary>
	/// A null kind column reaches CustomFieldKinds.Parse as an empty string, while a null subject
	/// stays null.
	/// </summary>
	private static CustomFieldType Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseString(C.Id, TrimResult: true)!,
		Subject = Context.TryParseString(C.Subject, TrimResult: true),
		Kind = CustomFieldKinds.Parse(Context.TryParseString(C.Field_Kind, TrimResult: true) ?? ""),
	};

	public static IAsyncEnumerable<CustomFieldType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TorviLiaQueries.CustomFieldType_ListAsync, Token);
}
