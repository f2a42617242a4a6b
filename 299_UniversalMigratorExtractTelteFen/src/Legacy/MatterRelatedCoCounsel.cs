/*
 * Extracts co-counsel entries from the "COCOUNSEL" source as MatterRelatedCoCounsel records, with
 * LegacyParser.ListAsync feeding each row to Parser.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

record MatterRelatedCoCounsel : MatterParticipantBase
{
	/// <summary>
	/// The contact is always a company whose id comes from "CoCounselCompanyId". The role id and
	/// the date range are not read here and are fixed to null, and IsPrimary is fixed to false.
	/// </summary>
	static MatterRelatedCoCounsel Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("CoCounselId"),
		MatterId = Context.TryParseLong("MatterId"),
		ContactKind = ContactKind.Company,
		ContactId = Context.TryParseLong("CoCounselCompanyId").ZeroIsNull(),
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

	public static IAsyncEnumerable<MatterRelatedCoCounsel> ListAsync(
		string ConnectionString
		, DatabaseConnectionType ConnectionType
		, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "COCOUNSEL", Token);
}
