/*
 * Reads rows of the legacy Supplier table into immutable Supplier records that hold an entity
 * link, bank account details, reference, tax and external codes, a business type, notes and a
 * deleted flag. ListAsync passes the query from Records.__Internals and the private Parser to
 * LegacyParser.ListAsync, which calls Parser with a DataReaderParserContext for each row. Parser
 * reads the supplier columns, then fills the Id and audit fields declared by AuditRecord<long>.
 */
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal record Supplier :
	AuditRecord<long>
{
	public required long EntityId { get; init; }

	public required string BsbCode { get; init; }

	public required string AccountNumber { get; init; }

	public required string AccountName { get; init; }

	public required string FinancialInstitution { get; init; }

	public required string Notes { get; init; }

	public required bool IsDeleted { get; init; }

	public required string ReferenceCode { get; init; }

	public required string TaxFileNumber { get; init; }

	public required string ExternalId { get; init; }

	public required string BusinessType { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder([ImplicitParameterValue] DisplayBuilder Builder)
	{
		// Adds nothing to the base display, so a Supplier in the debugger shows only what
		// AuditRecord<long> contributes.
		return
			base.GetDebuggerDisplayBuilder(Builder: Builder);
	}

	private static Supplier Parser(DataReaderParserContext Context)
	{
		// Most columns are found by nameof of the matching property, so renaming a property
		// renames the column it reads. Notes, IsDeleted and ExternalId instead use Records
		// constants and their own context helpers. The initializer sets TaxFileNumber after
		// ExternalId, unlike the declaration order.
		return
			new Supplier
			{
				Id = Context.TryParseLong(FieldName: Records.Id),

				EntityId = Context.TryParseLong(FieldName: nameof(EntityId)),
				BsbCode = Context.TryParseString(FieldName: nameof(BsbCode), AllowNoWhitespace: true),
				AccountNumber = Context.TryParseString(FieldName: nameof(AccountNumber), AllowNoWhitespace: true),
				AccountName = Context.TryParseString(FieldName: nameof(AccountName), AllowNoWhitespace: true),
				FinancialInstitution = Context.TryParseString(FieldName: nameof(FinancialInstitution), AllowNoWhitespace: true),
				Notes = Context.Notes(FieldName: Records.Notes),
				IsDeleted = Context.IsDeleted(FieldName: Records.IsDeleted),
				ReferenceCode = Context.TryParseString(FieldName: nameof(ReferenceCode), AllowNoWhitespace: true),
				ExternalId = Context.ExternalId(FieldName: Records.ExternalId),
				TaxFileNumber = Context.TryParseString(FieldName: nameof(TaxFileNumber), AllowNoWhitespace: true),
				BusinessType = Context.TryParseString(FieldName: nameof(BusinessType), AllowNoWhitespace: true),

				UniqueId = Context.UniqueId(FieldName: Records.UniqueId),
				Created_At = Context.CreatedOn(FieldName: Records.Created_At),
				Updated_At = Context.LastUpdatedOn(FieldName: Records.Updated_At),
				Created_By_UserName = Context.CreatedBy(FieldName: Records.Created_By_UserName),
				Updated_By_UserName = Context.LastUpdatedBy(FieldName: Records.Updated_By_UserName),
			};
	}

	public static IAsyncEnumerable<Supplier> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// The query is taken from Records.__Internals, not from the caller, so callers choose only
		// the connection string, the connection type and the cancellation token.
		var Query = Records.__Internals.RecordSetQuery;

		return
			LegacyParser.ListAsync(
				ConnectionString: ConnectionString,
				ConnectionType: ConnectionType,
				Parser: Parser,
				Query: Query,
				Token: Token);
	}
}
