/*
 * Loads the activities table as ActivityBase records. ListAsync passes Parser and the table to
 * LegacyParser.ListAsync, which builds one record per row. Parser reads the audit fields, then the
 * activity's text, progress and date fields, and turns each of the four multi-line id fields into
 * an array through ParseIds. ExtendedById is never null, because a missing value becomes the empty
 * string, so code that checks how it starts can run on any record.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

/// <summary>
/// One activity of the main activity table; the start of <see cref="ExtendedById"/> tells which
/// kind of activity (event, letter, message, phone call or task) extends it. The contact and account
/// links are lists of ids, one a line, as the legacy fields keep them.
/// </summary>
internal record ActivityBase : AuditRecord
{
	public required bool IsActive { get; init; }
	public required string ExtendedById { get; init; }
	public required string? Subject { get; init; }
	public required string? Description { get; init; }
	public required string? Location { get; init; }
	public required string? Priority { get; init; }
	public required decimal PercentComplete { get; init; }
	public required DateTime? Date_From { get; init; }
	public required DateTime? Date_Till { get; init; }
	public required DateTime? Due_At { get; init; }
	public required ImmutableArray<string> ContactId { get; init; }
	public required ImmutableArray<string> TF_ContactId { get; init; }
	public required ImmutableArray<string> CC_ContactId { get; init; }
	public required ImmutableArray<string> AccountId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Subject);

	/// <summary>
	/// Splits on both carriage return and line feed, trims each piece and drops empty ones, so a
	/// null or blank field gives an empty array, never null. For example, "C1\r\n C2 \r\n" gives
	/// ["C1", "C2"], because the empty entry between \r and \n is removed and " C2 " is trimmed.
	/// </summary>
	static ImmutableArray<string> ParseIds(DataReaderParserContext Context, string Column) =>
		[.. (Context.TryParseString(Column) ?? string.Empty).Split(['\r', '\n'], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)];

	/// <summary>
	/// Description is read without the second argument the other text fields pass. The three dates
	/// pass through OldIsNull before being stored as nullable values.
	/// </summary>
	static ActivityBase Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(),
		Created_At = Context.Created_At(),
		Updated_At = Context.Updated_At(),
		Created_By = Context.Created_By(),
		Updated_By = Context.Updated_By(),
		IsActive = Context.IsActive(),
		ExtendedById = Context.TryParseString(Activities.ExtendedById, true) ?? string.Empty,
		Subject = Context.TryParseString(Activities.Subject, true),
		Description = Context.TryParseString(Activities.Description),
		Location = Context.TryParseString(Activities.Location, true),
		Priority = Context.TryParseString(Activities.Priority, true),
		PercentComplete = Context.TryParseDecimal(Activities.PercentComplete),
		Date_From = Context.TryParseDateTime(Activities.Date_From).OldIsNull(),
		Date_Till = Context.TryParseDateTime(Activities.Date_Till).OldIsNull(),
		Due_At = Context.TryParseDateTime(Activities.Due_At).OldIsNull(),
		ContactId = ParseIds(Context, Activities.ContactId),
		TF_ContactId = ParseIds(Context, Activities.TF_ContactId),
		CC_ContactId = ParseIds(Context, Activities.CC_ContactId),
		AccountId = ParseIds(Context, Activities.AccountId),
	};

	public static IAsyncEnumerable<ActivityBase> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Activities._.Table, Token);
}
