/*
 * Reads the links between matters and contacts from the legacy database into immutable records.
 * ListAsync picks the stored select statement and hands it, together with the private Parser, to
 * LegacyParser. LegacyParser maps each row through Parser into one record that carries the matter,
 * the contact, the link type and the audit stamps.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record MatterParticipatingContact : LegacyRecord<long>, ICreated_At, ICreated_By, IUpdated_At, IUpdated_By
{
	public required long MatterId { get; init; }
	public required long ContactId { get; init; }
	public required string MatterParticipatingContactTypeId { get; init; }
	public required DateTime? Created_At { get; init; }
	public required long? Created_By { get; init; }
	public required DateTime? Updated_At { get; init; }
	public required long? Updated_By { get; init; }

	/// <summary>
	/// Adds nothing to the base display, so the debugger shows only what the base record puts
	/// there.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// Maps one row to one record. Every required property must be set in this initializer or it
	/// will not compile, so a new required property also needs a line here.
	/// </summary>
	private static MatterParticipatingContact Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong(DataRecordFieldNames.MatterParticipatingContact__Id),
			MatterId = Context.TryParseLong(DataRecordFieldNames.MatterParticipatingContact__MatterId),
			ContactId = Context.TryParseLong(DataRecordFieldNames.MatterParticipatingContact__ContactId),
			MatterParticipatingContactTypeId =
				Context.TryParseString(DataRecordFieldNames.MatterParticipatingContact__MatterParticipatingContactTypeId),
			Created_At = Context.Created(),
			Created_By = Context.CreatedBy(),
			Updated_At = Context.Updated(),
			Updated_By = Context.UpdatedBy()
		};

	public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var SQL = SQLStatements.SelectMatterParticipatingContact;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
