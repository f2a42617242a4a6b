/*
 * Reads every row of the legacy activity-tag table into ActivityTag records. ListAsync builds a
 * SELECT naming three columns and hands it, with Parser as the row mapper, to
 * LegacyParser.ListAsync, which yields records asynchronously.
 */
using UniversalMigrator.Elite.Constants;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.Elite.Legacy;

internal record ActivityTag
	: LegacyRecord
{
	public required string ActivityTagCategoryId { get; init; }
	public required string ReferenceCode { get; init; }
	public required string Subject { get; init; }

	/// <summary>
	/// Appends Subject to whatever display data the base record already adds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);

	/// <summary>
	/// Sets all three required properties, so the initializer compiles. Each column it reads must
	/// also appear in the SELECT in ListAsync.
	/// </summary>
	private static ActivityTag Parser(DataReaderParserContext Context)
		=> new()
		{
			ActivityTagCategoryId = Context.TryParseString(Table.ActivityTag.ActivityTagCategoryId, true),
			ReferenceCode = Context.TryParseString(Table.ActivityTag.ReferenceCode, true),
			Subject = Context.TryParseString(Table.ActivityTag.Subject, true),
		};

	public static IAsyncEnumerable<ActivityTag> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// The column list here matches the ones Parser reads.
		var command = $"""
			SELECT
				 {Table.ActivityTag.ActivityTagCategoryId}
				,{Table.ActivityTag.ReferenceCode}
				,{Table.ActivityTag.Subject}
			FROM {Table.ActivityTag}
			""";

		return LegacyParser.ListAsync(
			ConnectionString,
			ConnectionType,
			Parser,
			command,
			Token);
	}
}
