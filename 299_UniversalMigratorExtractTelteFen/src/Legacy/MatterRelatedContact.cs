/*
 * Turns "RELATEDCONTACTS" rows into MatterRelatedContact records through LegacyParser.ListAsync,
 * which invokes Parser once per row.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

record MatterRelatedContact : MatterParticipantBase
{
	/// <summary>
	/// ContactId goes through ZeroOrLessIsNull rather than the ZeroIsNull the other participant
	/// parsers use. ContactRoleId is kept as TryParseLong returns it, with no such call.
	/// ContactKind is read per row from "ContactKindId", and the date range is fixed to null.
	/// </summary>
	static MatterRelatedContact Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("RelatedContactsId"),
		MatterId = Context.TryParseLong("MatterId"),
		ContactKind = Context.ParseContactKind("ContactKindId"),
		ContactId = Context.TryParseLong("ContactId").ZeroOrLessIsNull(),
		ContactRoleId = Context.TryParseLong("ContactRoleId"),
		IsPrimary = false,
		// NOTE Missing in legacy.
		DateFrom = null,
		DateTill = null,
		Created_ById = Context.TryParseLong("CreatedByUserId"),
		Created_At = Context.TryParseDateTime("CreatedDate").OldIsNull(),
		Updated_ById = Context.TryParseLong("UpdatedByUserId"),
		Updated_At = Context.TryParseDateTime("UpdatedDate").OldIsNull()
	};

	public static IAsyncEnumerable<MatterRelatedContact> ListAsync(
		string ConnectionString
		, DatabaseConnectionType ConnectionType
		, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "RELATEDCONTACTS", Token);
}
