/*
 * Reads the matter_types table and turns each row into a PracticeArea record. ListAsync passes the
 * query and Parser to LegacyParser.ListAsync, which returns the records as an async stream.
 */
using System.Data.Common;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

internal record PracticeArea : LegacyRecord<long>
{
	/// <summary>
	/// This reference code is numeric and read with TryParseLong, unlike the string codes of Office
	/// and Matter.
	/// </summary>
	public required long ReferenceCode { get; init; }
	public required string? Subject { get; init; }
	public required string? Code_set { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);
		
	
	
	
	private static PracticeArea Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(nameof(Id)),
		
		ReferenceCode = Context.TryParseLong(nameof(ReferenceCode)),
		Subject = Context.TryParseString(nameof(Subject), true),
		Code_set = Context.TryParseString(nameof(Code_set), true)
	};
	
	
	
	
	
	public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The misc$set column has to be quoted because of the dollar sign. Its alias Code_set must
		// match the property name that Parser looks up.
		const string SQL = /*lang=sqlite*/ """
			SELECT
				matter_types.id,
				matter_types.TypeCode AS "ReferenceCode",
				matter_types.TypeName AS "Subject",
				matter_types."misc$set" AS "Code_set"
			FROM matter_types /* compCursor */;
			""";
		
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
