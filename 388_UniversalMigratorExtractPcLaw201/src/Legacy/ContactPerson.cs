/*
 * Loads people from the PEOPLE table as ContactPerson records, each with up to four address ids.
 * ListAsync passes its query and Parser to LegacyParser.ListAsync. Parser reads the four address
 * slots once and reuses them for both the numbered properties and the combined AddressIds list.
 */
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2014.Legacy;

internal record ContactPerson : LegacyRecord<long>
{
	public required RecordStatus Status { get; init; }
	public required string DisplayName { get; init; }
	public required long? AddressId1 { get; init; }
	public required long? AddressId2 { get; init; }
	public required long? AddressId3 { get; init; }
	public required long? AddressId4 { get; init; }
	/// <summary>
	/// Holds the non-null slot values in slot order with duplicates dropped. Slots 5, null, 5, 7
	/// give [5, 7], and four null slots give an empty array.
	/// </summary>
	public required ImmutableArray<long> AddressIds { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayName);

	private static ContactPerson Parser(DataReaderParserContext Context)
	{
		// Each slot goes through ZeroIsNull once here, so the numbered properties and AddressIds
		// always hold the same values.
		var addressId1 = Context.TryParseLong("ADDRESSID1_ADDRESSES").ZeroIsNull();
		var addressId2 = Context.TryParseLong("ADDRESSID2_ADDRESSES").ZeroIsNull();
		var addressId3 = Context.TryParseLong("ADDRESSID3_ADDRESSES").ZeroIsNull();
		var addressId4 = Context.TryParseLong("ADDRESSID4_ADDRESSES").ZeroIsNull();
		return new()
		{
			Id = Context.TryParseLong("PERSONNO"),
			DisplayName = Context.TryParseString("ABBREV", notNull: true),
			Status = PcLawParser.TryParseRecordStatus(Context, "STATUS"),
			AddressId1 = addressId1,
			AddressId2 = addressId2,
			AddressId3 = addressId3,
			AddressId4 = addressId4,
			AddressIds = new long?[] { addressId1, addressId2, addressId3, addressId4 }
				.WhereIsNotNull()
				.Distinct()
				.ToImmutableArray(),
		};
	}

	public static IAsyncEnumerable<ContactPerson> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		var command = "SELECT PERSONNO AS [PERSONNO_PEOPLE], * FROM PEOPLE";
		return LegacyParser.ListAsync<ContactPerson>(
			ConnectionString: ConnectionString,
			ConnectionType: ConnectionType,
			Parser: Parser,
			Query: command,
			Token: Token
		);
	} // ListAsync()
}
