/*
 * Reads the dbo.TimeEntryDef table into TimeEntryTemplate records built on __ReferenceBase, one
 * per row, through LegacyParser.ListAsync with Parser as the row factory.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal record TimeEntryTemplate : __ReferenceBase
{
	public required string? ReferenceCode { get; init; }

	public required bool IsInactive { get; init; }

	public required TimeEntryCategoryType TimeEntryCategoryType { get; init; }

	public required decimal? Rate { get; init; }

	/// <summary>
	/// Column names differ from property names here: TimeEntryDefID fills Id, IsDisabled fills
	/// IsInactive and Code fills ReferenceCode. The category text is mapped by
	/// TimeEntryCategoryTypes.Parse.
	/// </summary>
	private static TimeEntryTemplate Parser(DataReaderParserContext Context)
	{
		return new TimeEntryTemplate
		{
			Id = Context.CodeLong("TimeEntryDefID"),
			IsInactive = Context.TryParseBool("IsDisabled"),
			TimeEntryCategoryType = TimeEntryCategoryTypes.Parse(Context.TryParseString("TimeEntryCategoryType", nullWhenWhitespace: true)),
			ReferenceCode = Context.TryParseString("Code", nullWhenWhitespace: true),
			Description = Context.Description("Description"),
			Rate = Context.TryParseDecimal("Rate").DefaultIsNull(0.0m)
		};
	}

	/// <summary>
	/// The new modifier hides the ListAsync inherited from __ReferenceBase, so a call made through
	/// TimeEntryTemplate runs this TimeEntryDef query.
	/// </summary>
	public new static IAsyncEnumerable<TimeEntryTemplate> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default(CancellationToken)
	)
	{
		string command = "SELECT TimeEntryDefID,IsDisabled,TimeEntryCategoryType,Code,Description,Rate FROM dbo.TimeEntryDef";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<TimeEntryTemplate, DataReaderParserContext>)Parser, command, Token);
	}
}
