/*
 * Reads BelriNix billing entries, one record per row, each linked to a parent and a container by
 * polymorphic id. The parser casts the stored type and rate-type numbers to enums and keeps the
 * ids, amounts and description as read. ListAsync streams the rows through that parser.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

/// <summary>
/// One billing entry of a matter or contact: time or an expense, billed by the hour or as a flat
/// fee, with its category, invoice, units, rate and billed total.
/// </summary>
internal record Activity : PolymorphicRecord
{
	/// <summary>
	/// Both enums are cast straight from the column's number, so a value with no named member still
	/// yields an enum holding that number, without an error.
	/// </summary>
	public required ActivityType Type { get; init; }
	public required ActivityRateType RateType { get; init; }
	public required string TimeActivityCategoryId { get; init; }
	public required string ExpenseActvitityCategoryId { get; init; }
	public required string InvoiceId { get; init; }
	public required DateTime? Date { get; init; }
	public required decimal Rate { get; init; }
	public required decimal Units_Billed { get; init; }
	public required decimal Total_Billed { get; init; }
	public required string UserId { get; init; }
	/// <summary>
	/// Never null: a missing description becomes an empty string.
	/// </summary>
	public required string Description { get; init; }
	public required string DescriptionNoteId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Type).Data.Add(Description);

	/// <summary>
	/// Parent and Container are each built the same way, by combining an id column with a type
	/// column into one polymorphic id.
	/// </summary>
	private static Activity Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseId(__ActivityColumns.Id),
		Parent = Context.PolymorphicId(__ActivityColumns.ParentId, __ActivityColumns.ParentType),
		Container = Context.PolymorphicId(__ActivityColumns.ContainerId, __ActivityColumns.ContainerType),
		Type = (ActivityType)Context.TryParseLong(__ActivityColumns.Type),
		RateType = (ActivityRateType)Context.TryParseLong(__ActivityColumns.RateType),
		TimeActivityCategoryId = Context.TryParseId(__ActivityColumns.TimeActivityCategoryId),
		ExpenseActvitityCategoryId = Context.TryParseId(__ActivityColumns.ExpenseActvitityCategoryId),
		InvoiceId = Context.TryParseId(__ActivityColumns.InvoiceId),
		Date = Context.TryParseDateTime(__ActivityColumns.Date).OldIsNull(),
		Rate = Context.TryParseDecimal(__ActivityColumns.Rate),
		Units_Billed = Context.TryParseDecimal(__ActivityColumns.Units_Billed),
		Total_Billed = Context.TryParseDecimal(__ActivityColumns.Total_Billed),
		UserId = Context.TryParseId(__ActivityColumns.UserId),
		Description = Context.TryParseString(__ActivityColumns.Description, true) ?? string.Empty,
		DescriptionNoteId = Context.TryParseId(__ActivityColumns.DescriptionNoteId),
	};

	/// <summary>
	/// Runs the query text from __ActivityColumns and lets the compiler infer the record type from
	/// Parser.
	/// </summary>
	public static IAsyncEnumerable<Activity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, __ActivityColumns.Query, Token);
}
