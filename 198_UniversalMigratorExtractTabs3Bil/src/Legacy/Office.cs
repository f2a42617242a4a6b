/*
 * Reads office rows and turns each one into an Office record, which holds a code and a name.
 * ListAsync feeds the query and Parser to LegacyParser.ListAsync.
 */
using System.Data.Common;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

internal record Office : LegacyRecord<long>
{
	public required string? ReferenceCode { get; init; }
	public required string? Subject { get; init; }
	/// <summary>
	/// Extends the base debugger text by adding ReferenceCode as data and Subject as a postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(ReferenceCode).Postfix.Add(Subject);
		
	
	
	
	private static Office Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(nameof(Id)),
		
		ReferenceCode = Context.TryParseString(nameof(ReferenceCode), true),
		Subject = Context.TryParseString(nameof(Subject), true)
	};
	
	
	
	
	
	public static IAsyncEnumerable<Office> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The aliases ReferenceCode and Subject are the names Parser reads.
		const string SQL = /*lang=sqlite*/ """
			SELECT
				offices.id,
				offices.OfficeCode AS ReferenceCode,
				offices.officename AS Subject
			FROM offices /* compCursor */;
			""";
		
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
