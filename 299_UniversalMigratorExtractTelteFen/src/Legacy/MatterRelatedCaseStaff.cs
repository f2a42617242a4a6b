/*
 * Reads case staff rows from the legacy source into MatterRelatedCaseStaff records. ListAsync
 * passes the connection settings, the Parser delegate and the "RELATEDCASESTAFF" name to
 * LegacyParser.ListAsync, which hands each row to Parser as a DataReaderParserContext.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

record MatterRelatedCaseStaff : MatterParticipantBase
{
	/// <summary>
	/// Every record is tagged ContactKind.Person and IsPrimary false, whatever the row holds.
	/// DateTill is read from the "DateTo" column, not from a column named "DateTill".
	/// </summary>
	static MatterRelatedCaseStaff Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("RelatedcasestaffId"),
		MatterId = Context.TryParseLong("MatterId"),
		ContactKind = ContactKind.Person,
		ContactId = Context.TryParseLong("ContactId").ZeroIsNull(),
		ContactRoleId = Context.TryParseLong("ContactRoleId").ZeroIsNull(),
		IsPrimary = false,
		DateFrom = Context.TryParseDateTime("DateFrom").OldIsNull(),
		DateTill = Context.TryParseDateTime("DateTo").OldIsNull(),
		Created_ById = Context.TryParseLong("CreatedByUserId"),
		Created_At = Context.TryParseDateTime("CreatedDate").OldIsNull(),
		Updated_ById = Context.TryParseLong("UpdatedByUserId"),
		Updated_At = Context.TryParseDateTime("UpdatedDate").OldIsNull()
	};

	public static IAsyncEnumerable<MatterRelatedCaseStaff> ListAsync(
		string ConnectionString
		, DatabaseConnectionType ConnectionType
		, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "RELATEDCASESTAFF", Token);
}
