/*
 * Maps "COURT" rows to MatterRelatedCourt records, a participant variant that adds a Comment.
 * LegacyParser.ListAsync drives Parser once per row.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

record MatterRelatedCourt : MatterParticipantBase
{
	/// <summary>
	/// Because Comment is required, any object initializer for this record must set it or the code
	/// does not compile. Parser fills it from "AdditionalInfo".
	/// </summary>
	required public string Comment { get; init; }

	/// <summary>
	/// MatterId is read from "CaseId", not "MatterId" as in the other parsers. The COIFiledDate and
	/// COIReceivedDate columns fill DateFrom and DateTill.
	/// </summary>
	static MatterRelatedCourt Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("CourtId"),
		MatterId = Context.TryParseLong("CaseId"),
		Comment = Context.TryParseString("AdditionalInfo", true),
		// NOTE This is fixed set, but there is no column in legacy database.
		ContactKind = ContactKind.Company,
		ContactId = Context.TryParseLong("CourtCompanyId").ZeroIsNull(),
		ContactRoleId = null,
		IsPrimary = false,
		DateFrom = Context.TryParseDateTime("COIFiledDate").OldIsNull(),
		DateTill = Context.TryParseDateTime("COIReceivedDate").OldIsNull(),
		Created_ById = Context.TryParseLong("CreatedByUserId"),
		Created_At = Context.TryParseDateTime("CreatedDate").OldIsNull(),
		Updated_ById = Context.TryParseLong("UpdatedByUserId"),
		Updated_At = Context.TryParseDateTime("UpdatedDate").OldIsNull()
	};

	public static IAsyncEnumerable<MatterRelatedCourt> ListAsync(
		string ConnectionString
		, DatabaseConnectionType ConnectionType
		, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "COURT", Token);
}
