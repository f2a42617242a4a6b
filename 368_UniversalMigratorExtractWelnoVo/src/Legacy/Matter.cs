/*
 * Reads matter rows from the legacy database into immutable Matter records: ListAsync passes the
 * private Parser and the Queries.Matters query to LegacyParser, which builds one record per row
 * with it. The three dates are nullable and pass through OldIsNull before they are stored; the
 * other columns are read as strings.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

/// <summary>
/// One matter (a collection case), linked to its account through ARootId and to its client through
/// ClientId.
/// </summary>
internal record Matter : LegacyRecord<string>
{
	/// <summary>
	/// Every property is required, so any object initializer must set each one; Parser sets all
	/// eleven together with Id.
	/// </summary>
	public required string ReferenceCode { get; init; }
	public required string Subject { get; init; }
	public required string ARootId { get; init; }
	public required string ClientId { get; init; }
	public required string MatterStageId { get; init; }
	public required string RateClassId { get; init; }
	/// <summary>
	/// Required and nullable at once: the initializer must name it, yet null is an allowed value.
	/// </summary>
	public required DateTime? Date_Opened { get; init; }
	public required string Custom_Matter_FileNumber { get; init; }
	public required DateTime? Custom_Matter_BeginDate { get; init; }
	public required DateTime? Custom_Matter_CurrentDate { get; init; }
	public required string Custom_Matter_Court { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds the reference code and then the subject to the base display.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(new[] { ReferenceCode, Subject });
	}

	/// <summary>
	/// Columns are looked up by property name, as in MatterJmtDate.
	/// </summary>
	private static Matter Parser(DataReaderParserContext Context)
	{
		// Because the keys come from nameof, renaming a property here also changes which column it
		// reads.
		return new Matter
		{
			Id = Context.TryParseString(nameof(Id), true),
			ReferenceCode = Context.TryParseString(nameof(ReferenceCode), true),
			Subject = Context.TryParseString(nameof(Subject), true),
			ARootId = Context.TryParseString(nameof(ARootId), true),
			ClientId = Context.TryParseString(nameof(ClientId), true),
			MatterStageId = Context.TryParseString(nameof(MatterStageId), true),
			RateClassId = Context.TryParseString(nameof(RateClassId), true),
			Date_Opened = Context.TryParseDateTime(nameof(Date_Opened)).OldIsNull(),
			Custom_Matter_FileNumber = Context.TryParseString(nameof(Custom_Matter_FileNumber), true),
			Custom_Matter_BeginDate = Context.TryParseDateTime(nameof(Custom_Matter_BeginDate)).OldIsNull(),
			Custom_Matter_CurrentDate = Context.TryParseDateTime(nameof(Custom_Matter_CurrentDate)).OldIsNull(),
			Custom_Matter_Court = Context.TryParseString(nameof(Custom_Matter_Court), true),
		};
	}

	public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Token defaults to CancellationToken.None, so a caller that passes none cannot cancel the
		// listing.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Queries.Matters, Token);
	}
}
