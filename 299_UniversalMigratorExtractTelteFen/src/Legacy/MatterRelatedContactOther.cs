/*
 * Produces MatterRelatedContactOther records from the "RELATEDCONTACTSOTHER" source. It reads the
 * same id, kind, contact and audit columns as MatterRelatedContact but no role column.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

record MatterRelatedContactOther : MatterParticipantBase
{
	/// <summary>
	/// Id still comes from a column named "RelatedContactsId". ContactRoleId, IsPrimary and both
	/// dates have no source column and are set to null, false and null, so only the ids,
	/// ContactKind and the audit fields vary between records.
	/// </summary>
	static MatterRelatedContactOther Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("RelatedContactsId"),
		MatterId = Context.TryParseLong("MatterId"),
		ContactKind = Context.ParseContactKind("ContactKindId"),
		ContactId = Context.TryParseLong("ContactId").ZeroOrLessIsNull(),
		// NOTE Missing in legacy.
		ContactRoleId = null,
		// NOTE Missing in legacy.
		IsPrimary = false,
		// NOTE Missing in legacy.
		DateFrom = null,
		DateTill = null,
		Created_ById = Context.TryParseLong("CreatedByUserId"),
		Created_At = Context.TryParseDateTime("CreatedDate").OldIsNull(),
		Updated_ById = Context.TryParseLong("UpdatedByUserId"),
		Updated_At = Context.TryParseDateTime("UpdatedDate").OldIsNull()
	};

	public static IAsyncEnumerable<MatterRelatedContactOther> ListAsync(
		string ConnectionString
		, DatabaseConnectionType ConnectionType
		, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "RELATEDCONTACTSOTHER", Token);
}
