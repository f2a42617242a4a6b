/*
 * Reads the legacy postal address type lookup view into AddressPostal_Type records, each keyed by
 * AddressType_Id and holding its Subject text, through LegacyParser.ListAsync with the static
 * Parser.
 */
namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record AddressPostal_Type : LegacyRecord<string>
{
	public required string Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	}

	static AddressPostal_Type Parser(DataReaderParserContext Context)
	{
		return (new AddressPostal_Type {
			Id = Context.TryParseString("AddressType_Id"),
			Subject = Context.TryParseString("Subject")
		});
	}

	public static IAsyncEnumerable<AddressPostal_Type> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		const string SQL = @"
SELECT *
FROM oow.vAddressPostal_Type";

		return (LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token));
	}
}
