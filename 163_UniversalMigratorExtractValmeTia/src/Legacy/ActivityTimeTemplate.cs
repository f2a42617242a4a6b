/*
 * Reads time activity templates from the legacy database. ListAsync gives LegacyParser the
 * connection, the template query from Sources and Parser. Parser then builds one record per row
 * from four columns named in Sources.
 */
using static UniversalMigrator.Extract.ValmeTia.Legacy.Sources;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

/// <summary>
/// A time activity template: its code, its text and whether it is still in use.
/// </summary>
internal record ActivityTimeTemplate : LegacyRecord<string>
{
	public required bool IsActive { get; init; }
	public required string ReferenceCode { get; init; }
	public required string Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(ReferenceCode, Subject);
	}

	/// <summary>
	/// Parser is static and private, so it is reached only through ListAsync. Id comes from the
	/// template's id column and ReferenceCode from its own column, so the two are separate values.
	/// </summary>
	static ActivityTimeTemplate Parser(DataReaderParserContext Context)
	{
		return (new ActivityTimeTemplate {
			Id = Context.TryParseString(ActivityTimeTemplate_Id),
			IsActive = Context.TryParseBool(ActivityTimeTemplate_IsActive),
			ReferenceCode = Context.TryParseString(ActivityTimeTemplate_ReferenceCode),
			Subject = Context.TryParseString(ActivityTimeTemplate_Subject)
		});
	}

	public static IAsyncEnumerable<ActivityTimeTemplate> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		return (LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, ActivityTimeTemplate_Query, Token));
	}
}
