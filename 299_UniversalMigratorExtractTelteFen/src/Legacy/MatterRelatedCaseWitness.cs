/*
 * Builds MatterRelatedCaseWitness records from the "CASEWITNESS" source by passing Parser to
 * LegacyParser.ListAsync, which supplies each row as a DataReaderParserContext.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

record MatterRelatedCaseWitness : MatterParticipantBase
{
	/// <summary>
	/// Unlike case staff, ContactKind is read per row from "ContactKindId", and the role id comes
	/// from the "ContactTypeId" column. Both ends of the date range stay null because nothing is
	/// read for them.
	/// </summary>
	static MatterRelatedCaseWitness Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("CaseWitnessId"),
		MatterId = Context.TryParseLong("MatterId"),
		ContactKind = Context.ParseContactKind("ContactKindId"),
		ContactId = Context.TryParseLong("ContactId").ZeroIsNull(),
		ContactRoleId = Context.TryParseLong("ContactTypeId").ZeroIsNull(),
		IsPrimary = false,
		// NOTE Missing in legacy.
		DateFrom = null,
		DateTill = null,
		Created_ById = Context.TryParseLong("CreatedByUserId"),
		Created_At = Context.TryParseDateTime("CreatedDate").OldIsNull(),
		Updated_ById = Context.TryParseLong("UpdatedByUserId"),
		Updated_At = Context.TryParseDateTime("UpdatedDate").OldIsNull()
	};

	public static IAsyncEnumerable<MatterRelatedCaseWitness> ListAsync(
		string ConnectionString
		, DatabaseConnectionType ConnectionType
		, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "CASEWITNESS", Token);
}
