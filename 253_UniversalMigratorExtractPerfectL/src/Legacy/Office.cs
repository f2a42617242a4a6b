/*
 * Loads office entries from PL_VOActionedAt and maps each one into a record whose Id and
 * ReferenceCode are both the PV_KeyCombo value. ListAsync passes the query and Parser to
 * LegacyParser.ListAsync.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record Office : LegacyRecord<string>
	{
	public required	string					ReferenceCode { get; init; }
	public required string					Description { get; init; }
	public required bool					IsActive { get; init; }

	/// <summary>
	/// The debugger display shows the description plus an enabled status taken from IsActive.
	/// </summary>
	public override DisplayBuilder			GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Description).Status.IsEnabled(this.IsActive);

	static Office							Parser(DataReaderParserContext Context)
		{
		var				Code = Context.TryParseString("PV_KeyCombo");
		return new()
			{
			Id = Code,

			ReferenceCode = Code,
			Description = Context.Description("PV_Value"),
			IsActive = Context.NotInactive("PV_IsInactive"),
			};
		}

	public static IAsyncEnumerable<Office>	ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
		// Rows missing either a key or a value are filtered out here, and PV_Array sets the order
		// in which offices are streamed.
		var				SQL = $"""
SELECT		PV_KeyCombo
			,PV_Value
			,PV_UserField1
			,PV_IsInactive
			,PV_Identifier 
FROM        PL_VOActionedAt
WHERE		(PV_KeyCombo is not null and PV_Value is not null)
ORDER BY	PV_Array
""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);	
		}
	}
