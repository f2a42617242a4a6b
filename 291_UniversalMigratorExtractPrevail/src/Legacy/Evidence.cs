using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

/// <summary>
/// One row of the evidence list query: the evidence of a matter with its dates, subject,
/// description and the distinct files it links to.
/// </summary>
internal record Evidence : EditableRecord
{
	public required String? MatterId { get; init; }

	public required String? Type { get; init; }

	public required String? Subject { get; init; }

	public required String? Description { get; init; }

	public required DateOnly? Date_From { get; init; }

	public required DateOnly? Date_Till { get; init; }

	public required DateOnly? Date_Requested { get; init; }

	public required DateOnly? Date_Received { get; init; }

	public required DateOnly? Date_Submitted { get; init; }

	public required ImmutableArray<String> Files { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Subject);

	/// <summary>
	/// The files column is split on semicolons, empty pieces dropped and duplicates removed ignoring
	/// case, as the medical and employment records read theirs.
	/// </summary>
	private static Evidence Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseId(EVIDENCE.ID),
		MatterId = Context.TryParseString(EVIDENCE.MATTER_ID, true),
		Type = Context.TryParseString(EVIDENCE.TYPE, true),
		Subject = Context.TryParseString(EVIDENCE.SUBJECT, true),
		Description = Context.TryParseString(EVIDENCE.DESCRIPTION, true),
		Date_From = Context.TryParseDateOnly(EVIDENCE.DATE_FROM).OldIsNull(),
		Date_Till = Context.TryParseDateOnly(EVIDENCE.DATE_TILL).OldIsNull(),
		Date_Requested = Context.TryParseDateOnly(EVIDENCE.DATE_REQUESTED).OldIsNull(),
		Date_Received = Context.TryParseDateOnly(EVIDENCE.DATE_RECEIVED).OldIsNull(),
		Date_Submitted = Context.TryParseDateOnly(EVIDENCE.DATE_SUBMITTED).OldIsNull(),
		Files = Context.TryParseString(EVIDENCE.FILES, true)
			.SplitSemicolon(StringSplitOptions.RemoveEmptyEntries)
			.Distinct(StringComparer.InvariantCultureIgnoreCase)
			.ToImmutableArray(),
		Created_By = Context.TryParseCreatedBy(EVIDENCE.CREATED_BY),
		Updated_By = Context.TryParseUpdatedBy(EVIDENCE.UPDATED_BY),
		Created_At = Context.TryParseCreatedAt(EVIDENCE.CREATED_AT),
		Updated_At = Context.TryParseUpdatedAt(EVIDENCE.UPDATED_AT),
	};

	/// <summary>
	/// Rows are read lazily from the evidence list query as the caller enumerates.
	/// </summary>
	public static IAsyncEnumerable<Evidence> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, EVIDENCE.LIST, Token);
}
