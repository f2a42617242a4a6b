/*
 * Reads the legacy postal address view and turns each row into an AddressPostal record keyed by
 * the address id string. ListAsync passes the query and the static Parser to
 * LegacyParser.ListAsync, which returns the records as an async sequence. Parser reads one row's
 * columns by name from the DataReaderParserContext.
 */
namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record AddressPostal : LegacyRecord<string>
{
	public required string Address_Line1 { get; init; }
	public required string Address_Line2 { get; init; }
	public required string Address_Line3 { get; init; }
	public required string City { get; init; }
	public required string County { get; init; }
	public required string PostalCode { get; init; }
	public required string Country { get; init; }

	/// <summary>
	/// Adds only the first address line to the base display; the other lines, city, county, postal
	/// code and country stay out of it.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Address_Line1);
	}

	static AddressPostal Parser(DataReaderParserContext Context)
	{
		return (new AddressPostal {
			Id = Context.TryParseString("Address_Id"),
			Address_Line1 = Context.TryParseString("Address_Line1"),
			Address_Line2 = Context.TryParseString("Address_Line2"),
			Address_Line3 = Context.TryParseString("Address_Line3"),
			City = Context.TryParseString("City"),
			County = Context.TryParseString("County"),
			PostalCode = Context.TryParseString("PostalCode"),
			Country = Context.TryParseString("Country")
		});
	}

	public static IAsyncEnumerable<AddressPostal> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		// SELECT * leaves it to the view to expose every column Parser reads by name, from
		// Address_Id through Country.
		const string SQL = @"
SELECT *
FROM oow.vAddressPostal";

		return (LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token));
	}
}
