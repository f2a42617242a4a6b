/*
 * Reads the legacy view that links contacts to postal addresses, one AddressPostalContact_Relate
 * per row, through LegacyParser.ListAsync with the static Parser. The record's Id is the tuple of
 * contact, address and address type ids, so two links with the same contact and address but
 * different types get different keys. IsPrimary carries the row's primary flag.
 */
namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record AddressPostalContact_Relate : LegacyRecord<(string ContactId, string AddressId, string AddressTypeId)>
{
	public required string AddressId { get; init; }
	public required string ContactId { get; init; }
	public required string AddressTypeId { get; init; }
	public required bool IsPrimary { get; init; }

	/// <summary>
	/// Shows all three ids as expressions, followed by the primary status flag.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddExpression(AddressId)
			.Data.AddExpression(ContactId)
			.Data.AddExpression(AddressTypeId)
			.Status.IsPrimary(IsPrimary);
	}

	static AddressPostalContact_Relate Parser(DataReaderParserContext Context)
	{
		// The three ids go into locals first because each is used twice: once inside the composite
		// Id tuple and once in its own property.
		var ContactId = Context.TryParseString("Contact_Id");
		var AddressId = Context.TryParseString("Address_Id");
		var AddressTypeId = Context.TryParseString("AddressType_Id");

		return (new AddressPostalContact_Relate {
			Id = (ContactId, AddressId, AddressTypeId),
			ContactId = ContactId,
			AddressId = AddressId,
			AddressTypeId = AddressTypeId,
			IsPrimary = Context.TryParseBool("IsPrimary")
		});
	}

	public static IAsyncEnumerable<AddressPostalContact_Relate> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		const string SQL = @"
SELECT *
FROM oow.vAddressPostalContact_Relate";

		return (LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token));
	}
}
