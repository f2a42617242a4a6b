/*
 * Reads every row of the rate-class table into records that hold the rate code and its
 * description, and who created and last changed it, and when.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MireLia.Legacy;

/// <summary>
/// One rate class (a billing rate code) with its description.
/// </summary>
internal record RateClass : LegacyRecord<long>
{
	public required string ReferenceCode { get; init; }
	public required string? Description { get; init; }
	public required DateTime? Created_At { get; init; }
	public required string? Created_By { get; init; }
	public required DateTime? Updated_At { get; init; }
	public required string? Updated_By { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(ReferenceCode);

	/// <summary>
	/// Id and ReferenceCode come from the rate-class columns, while the description and audit
	/// fields use the shared column names. A missing code becomes an empty string, so ReferenceCode
	/// is never null, though the other texts may be.
	/// </summary>
	private static RateClass Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(RateClassFieldNames.Id),
		ReferenceCode = Context.TryParseString(RateClassFieldNames.ReferenceCode, true) ?? string.Empty,
		Description = Context.TryParseString(FieldNames.Description),
		Created_At = Context.TryParseDateTime(FieldNames.CreatedDate).OldIsNull(),
		Created_By = Context.TryParseString(FieldNames.CreatedName),
		Updated_At = Context.TryParseDateTime(FieldNames.ModifiedDate).OldIsNull(),
		Updated_By = Context.TryParseString(FieldNames.ModifiedName),
	};

	/// <summary>
	/// Streams the whole table through the shared parser with a SELECT of all columns and runs
	/// Parser once per row.
	/// </summary>
	public static IAsyncEnumerable<RateClass> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync<RateClass>(ConnectionString, ConnectionType, Parser, $"SELECT * FROM {TableNames.RateClass}", Token);
}
