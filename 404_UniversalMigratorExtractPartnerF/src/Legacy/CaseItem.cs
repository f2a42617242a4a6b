/*
 * Extracts case items from the legacy CaseItem table, each a child of ParentId with a display
 * order, a subject and optional creation and completion times. ListAsync gives LegacyParser the
 * query and Parser and produces an async sequence ordered by Id.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal record CaseItem:LegacyRecord<long>
{
	public required long ParentId { get; init; }
	public required long DisplayOrder { get; init; }
	public required string Subject { get; init; }
	public required DateTime? Created_At { get; init; }
	public required DateTime? Completed_At { get; init; }

	/// <summary>
	/// The debugger view shows the subject, then ParentId and DisplayOrder as labelled postfix
	/// expressions.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject)
			.Postfix.AddExpression(ParentId,nameof(ParentId))
			.Postfix.AddExpression(DisplayOrder,nameof(DisplayOrder));

	/// <summary>
	/// Each column is looked up by the property's nameof, so the underscored names Created_At and
	/// Completed_At must match the SELECT list exactly; both timestamps are nullable and pass
	/// through OldIsNull after parsing.
	/// </summary>
	private static CaseItem Parser(DataReaderParserContext Context)
		=> new()
		{
			Id=Context.TryParseLong(nameof(Id)),
			ParentId=Context.TryParseLong(nameof(ParentId)),
			DisplayOrder=Context.TryParseLong(nameof(DisplayOrder)),
			Subject=Context.CodeString(nameof(Subject)),
			Created_At=Context.TryParseDateTime(nameof(Created_At)).OldIsNull(),
			Completed_At=Context.TryParseDateTime(nameof(Completed_At)).OldIsNull(),
		};

	public static IAsyncEnumerable<CaseItem> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType,CancellationToken Token=new())
		=> LegacyParser.ListAsync(ConnectionString,ConnectionType,Parser,"""
		SELECT Id,ParentId,DisplayOrder,Subject,Created_At,Completed_At
		FROM CaseItem
		ORDER BY Id
		""",Token);
}
