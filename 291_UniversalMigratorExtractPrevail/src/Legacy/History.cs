using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

/// <summary>
/// One row of the history list query: an entry of a matter's history with its date and duration,
/// subject, description, deleted flag and the distinct files it links to.
/// </summary>
internal record History : EditableRecord
{
	public required String? MatterId { get; init; }

	public required String? Type { get; init; }

	public required DateTime? Date { get; init; }

	public required TimeSpan? Duration { get; init; }

	public required String? Subject { get; init; }

	public required String? Description { get; init; }

	public required Boolean IsDeleted { get; init; }

	public required ImmutableArray<String> Files { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Subject);

	private static History Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseId(HISTORY.ID),
		MatterId = Context.TryParseString(HISTORY.MATTER_ID, true),
		Type = Context.TryParseString(HISTORY.TYPE, true),
		Date = Context.TryParseDateTime(HISTORY.DATE).OldIsNull(),
		Duration = Context.TryParseTimeSpan(HISTORY.DURATION, TimeSpanFormat.ISO_8601),
		Subject = Context.TryParseString(HISTORY.SUBJECT, true),
		Description = Context.TryParseString(HISTORY.DESCRIPTION, true),
		IsDeleted = Context.TryParseBool(HISTORY.IS_DELETED),
		Files = Context.TryParseString(HISTORY.FILES, true)
			.SplitSemicolon(StringSplitOptions.RemoveEmptyEntries)
			.Distinct(StringComparer.InvariantCultureIgnoreCase)
			.ToImmutableArray(),
		Created_By = Context.TryParseCreatedBy(HISTORY.CREATED_BY),
		Updated_By = Context.TryParseUpdatedBy(HISTORY.UPDATED_BY),
		Created_At = Context.TryParseCreatedAt(HISTORY.CREATED_AT),
		Updated_At = Context.TryParseUpdatedAt(HISTORY.UPDATED_AT),
	};

	/// <summary>
	/// Rows are read lazily from the history list query as the caller enumerates.
	/// </summary>
	public static IAsyncEnumerable<History> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, HISTORY.LIST, Token);
}
