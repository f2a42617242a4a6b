/*
 * Loads deceased defendant entries from the "DECEASEDDEFENDANT" source as
 * MatterRelatedDeceasedDefendant records, with LegacyParser.ListAsync calling Parser for each row.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

record MatterRelatedDeceasedDefendant : MatterParticipantBase
{
	/// <summary>
	/// ContactKind is read per row from "ContactKindId", and the contact id goes through
	/// ZeroIsNull. No role or date columns are read, so ContactRoleId, DateFrom and DateTill stay
	/// null and IsPrimary stays false.
	/// </summary>
	static MatterRelatedDeceasedDefendant Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("DeceasedDefendantId"),
		MatterId = Context.TryParseLong("MatterId"),
		ContactKind = Context.ParseContactKind("ContactKindId"),
		ContactId = Context.TryParseLong("ContactId").ZeroIsNull(),
		ContactRoleId = null,
		IsPrimary = false,
		// NOTE Missing in legacy.
		DateFrom = null,
		DateTill = null,
		Created_ById = Context.TryParseLong("CreatedByUserId"),
		Created_At = Context.TryParseDateTime("CreatedDate").OldIsNull(),
		Updated_ById = Context.TryParseLong("UpdatedByUserId"),
		Updated_At = Context.TryParseDateTime("UpdatedDate").OldIsNull()
	};

	public static IAsyncEnumerable<MatterRelatedDeceasedDefendant> ListAsync(
		string ConnectionString
		, DatabaseConnectionType ConnectionType
		, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "DECEASEDDEFENDANT", Token);
}
