/*
 * Loads matter statuses from the legacy database, each with a reference code, five Can_ flags and
 * audit stamps. ListAsync passes the stored select statement and the private Parser to
 * LegacyParser, which turns each row into one record. The properties are required and init-only,
 * so a record cannot change once Parser has built it.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record MatterStatus : LegacyRecord<long>, ICreated_At, ICreated_By, IUpdated_At, IUpdated_By
{
	public required string ReferenceCode { get; init; }
	public required bool Can_CreateTimeEntry { get; init; }
	public required bool Can_ModifyDocuments { get; init; }
	public required bool Can_CreateApp { get; init; }
	public required bool Can_CreateAssociations { get; init; }
	public required bool Can_ManageTasks { get; init; }
	public required DateTime? Created_At { get; init; }
	public required DateTime? Updated_At { get; init; }
	public required long? Created_By { get; init; }
	public required long? Updated_By { get; init; }

	/// <summary>
	/// Appends the reference code to the base display so that statuses can be told apart in the
	/// debugger.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(ReferenceCode);

	/// <summary>
	/// Reads the five Can_ flags through TryParseBool. The audit values come from the context's
	/// Created, Updated, CreatedBy and UpdatedBy helpers rather than from named fields, and they
	/// stay nullable.
	/// </summary>
	private static MatterStatus Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong(DataRecordFieldNames.MatterStatus__Id),
			ReferenceCode = Context.TryParseString(DataRecordFieldNames.MatterStatus__ReferenceCode),
			Can_CreateTimeEntry = Context.TryParseBool(DataRecordFieldNames.MatterStatus__Can_CreateTimeEntry),
			Can_ModifyDocuments = Context.TryParseBool(DataRecordFieldNames.MatterStatus__Can_ModifyDocuments),
			Can_CreateApp = Context.TryParseBool(DataRecordFieldNames.MatterStatus__Can_CreateApp),
			Can_CreateAssociations = Context.TryParseBool(DataRecordFieldNames.MatterStatus__Can_CreateAssociations),
			Can_ManageTasks = Context.TryParseBool(DataRecordFieldNames.MatterStatus__Can_ManageTasks),
			Created_At = Context.Created(),
			Updated_At = Context.Updated(),
			Created_By = Context.CreatedBy(),
			Updated_By = Context.UpdatedBy()
		};

	public static IAsyncEnumerable<MatterStatus> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		var SQL = SQLStatements.SelectMatterStatus;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
