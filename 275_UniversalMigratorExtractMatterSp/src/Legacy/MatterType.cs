/*
 * Loads matter types, keyed by a string code rather than a number, through LegacyParser using the
 * stored select statement and the private Parser.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record MatterType : LegacyRecord<string>
{
	public required string ReferenceCode { get; init; }
	public required string DepartmentId { get; init; }
	public required bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// Id and ReferenceCode are both read from the Code field, so in every record they hold the
	/// same value. No audit stamps are read for this type.
	/// </summary>
	private static MatterType Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseString(DataRecordFieldNames.MatterType__Code),
			ReferenceCode = Context.TryParseString(DataRecordFieldNames.MatterType__Code),
			DepartmentId = Context.TryParseString(DataRecordFieldNames.MatterType__DepartmentId),
			IsActive = Context.TryParseBool(DataRecordFieldNames.MatterType__IsActive)
		};

	public static IAsyncEnumerable<MatterType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		var SQL = SQLStatements.SelectMatterType;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
