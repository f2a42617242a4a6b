/*
 * Reads every row of the legacy matter table into immutable Matter records. ListAsync passes the
 * SELECT query and the private Parser delegate to LegacyParser.ListAsync, which returns the async
 * sequence of records. Parser maps one row's named columns onto the properties. It sends the raw
 * status text through MatterStatuses.Parse and reads the three dates with TryParseDateTime.
 */
using System.Data.Common;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

/// <summary>
/// Id is inherited from LegacyRecord&lt;string&gt; and is filled from the matter_id column. Every
/// other property is required, so any object initializer, Parser's included, must set all of them
/// or the code will not compile.
/// </summary>
internal record Matter : LegacyRecord<string>
{
	public required MatterStatus Status { get; init; }
	public required string Subject { get; init; }
	public required string ClosedReferenceCode { get; init; }
	public required string ReferenceCode { get; init; }
	public required string ClientReferenceCode { get; init; }
	public required string LocationId { get; init; }
	public required string FileRelIdMgr1 { get; init; }
	public required string FileRelIdMgr2 { get; init; }
	public required string FileRelIdMgr3 { get; init; }
	public required string CostCenterId { get; init; }
	public required string ReasonClosedId { get; init; }
	public required string DefenseCode { get; init; }
	public required string PracticeArea1Id { get; init; }
	public required string PracticeArea2Id { get; init; }
	public required string PracticeArea3Id { get; init; }
	public required string ReferredBy_ContactId { get; init; }
	public required string OfficeReferenceCode { get; init; }
	/// <summary>
	/// The three dates are nullable so a record can hold no opened, closed or update date, while
	/// the text and id fields are non-nullable strings.
	/// </summary>
	public required DateTime? Date_Opened { get; init; }
	public required DateTime? Date_Closed { get; init; }
	public required DateTime? Updated_At { get; init; }
	public required string Updated_By { get; init; }

	/// <summary>
	/// Adds Subject and ReferenceCode to the base record's debugger text.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add([Subject, ReferenceCode]);

	/// <summary>
	/// Initializer order differs from the property order; it only changes the order in which the
	/// columns are read. Updated_At is looked up under the two column names timestamp and timestmp.
	/// </summary>
	private static Matter Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseId("matter_id"),
		Status = MatterStatuses.Parse(Context.TryParseString("status", true)),
		Subject = Context.TryParseString("subject", true),
		ReferenceCode = Context.TryParseString("matterreferencecode", true),
		ClientReferenceCode = Context.TryParseString("clientreferencecode", true),
		ClosedReferenceCode = Context.TryParseString("closedreferencecode", true),
		LocationId = Context.TryParseId("LocationID"),
		PracticeArea1Id = Context.TryParseId("practicearea1id"),
		PracticeArea2Id = Context.TryParseId("practicearea2id"),
		PracticeArea3Id = Context.TryParseId("practicearea3id"),
		FileRelIdMgr1 = Context.TryParseId("filerelidmgr1"),
		FileRelIdMgr2 = Context.TryParseId("filerelidmgr2"),
		FileRelIdMgr3 = Context.TryParseId("filerelidmgr3"),
		CostCenterId = Context.TryParseId("costcenterid"),
		ReasonClosedId = Context.TryParseId("reasonclosedid"),
		DefenseCode = Context.TryParseString("defensecode", true),
		ReferredBy_ContactId = Context.TryParseId("referredby_ContactId"),
		OfficeReferenceCode = Context.TryParseId("officereferencecode"),
		Date_Opened = Context.TryParseDateTime("date_opened").OldIsNull(default(DateTime?)),
		Date_Closed = Context.TryParseDateTime("date_closed").OldIsNull(default(DateTime?)),
		Updated_At = Context.TryParseDateTime("timestamp", "timestmp").OldIsNull(default(DateTime?)),
		Updated_By = Context.TryParseId("updated_by"),
	};

	/// <summary>
	/// Token is passed straight to LegacyParser.ListAsync. Columns are selected with *, so Parser's
	/// lookups by column name decide which values are kept.
	/// </summary>
	public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var Query = @"SELECT * FROM matter";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
