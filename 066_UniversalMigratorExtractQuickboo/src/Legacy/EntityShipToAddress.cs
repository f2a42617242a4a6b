using System.Collections.Immutable;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

/// <summary>
/// The addresses, phones and emails that one customer or job row carries: its bill-to and ship-to
/// addresses, each also in its printed block form, the customer's own ship-to address, and the
/// numbered custom address slots.
/// </summary>
internal record EntityShipToAddress : LegacyBase
{
	/// <summary>
	/// The entity (customer or job) the addresses belong to, in the same key form as Entity.Id.
	/// </summary>
	public required string Entity_Id { get; init; }

	public required EntityShipToAddressLines BillingAddress { get; init; }
	public required EntityShipToAddressLines BillingAddressBlock { get; init; }
	public required EntityShipToAddressLines ShipAddress { get; init; }
	public required EntityShipToAddressLines ShipAddressBlock { get; init; }
	public required EntityShipToAddressLines ShipToAddress { get; init; }

	public required string Phone { get; init; }
	public required string Altphone { get; init; }
	public required string Fax { get; init; }
	public required string Email { get; init; }
	public required string Cc { get; init; }

	/// <summary>
	/// The custom address slots, indexed from 1 in the order the row lists them.
	/// </summary>
	public required ImmutableArray<CustomAddressField> CustomAddresses { get; init; }

	/// <summary>
	/// How many custom address slots a row carries.
	/// </summary>
	public const int CustomAddressCount = 8;

	/// <summary>
	/// Reads one address of the row; every line is trimmed, and a missing one reads as empty.
	/// </summary>
	static EntityShipToAddressLines ParseAddress(DataReaderParserContext Context, EntityShipToAddressColumns.Address Columns)
		=> new()
		{
			Description = Context.TryParseString(Columns.Description, true) ?? string.Empty,
			Street_1 = Context.TryParseString(Columns.Street_1, true) ?? string.Empty,
			Street_2 = Context.TryParseString(Columns.Street_2, true) ?? string.Empty,
			Street_3 = Context.TryParseString(Columns.Street_3, true) ?? string.Empty,
			Street_4 = Context.TryParseString(Columns.Street_4, true) ?? string.Empty,
			Street_5 = Context.TryParseString(Columns.Street_5, true) ?? string.Empty,
			City = Context.TryParseString(Columns.City, true) ?? string.Empty,
			State = Context.TryParseString(Columns.State, true) ?? string.Empty,
			Province = Context.TryParseString(Columns.Province, true) ?? string.Empty,
			County = Context.TryParseString(Columns.County, true) ?? string.Empty,
			PostalCode = Context.TryParseString(Columns.PostalCode, true) ?? string.Empty,
			Country = Context.TryParseString(Columns.Country, true) ?? string.Empty,
		};

	static EntityShipToAddress Parser(DataReaderParserContext Context)
	{
		// Always eight slots, indexed 1 to 8, as the customer rows carry them.
		var CustomAddresses = ImmutableArray.CreateBuilder<CustomAddressField>(CustomAddressCount);
		for (var I = 1; I <= CustomAddressCount; I++)
		{
			CustomAddresses.Add(new CustomAddressField
			{
				Index = I,
				Name = Context.TryParseString(EntityShipToAddressColumns.CustomAddressName(I), true) ?? string.Empty,
				Value = Context.TryParseString(EntityShipToAddressColumns.CustomAddressValue(I), true) ?? string.Empty,
			});
		}

		return new EntityShipToAddress
		{
			Id = Context.TryParseString(EntityShipToAddressColumns.Id, true)!,
			Entity_Id = Context.TryParseString(EntityShipToAddressColumns.Entity_Id, true)!,
			BillingAddress = ParseAddress(Context, EntityShipToAddressColumns.BillingAddress),
			BillingAddressBlock = ParseAddress(Context, EntityShipToAddressColumns.BillingAddressBlock),
			ShipAddress = ParseAddress(Context, EntityShipToAddressColumns.ShipAddress),
			ShipAddressBlock = ParseAddress(Context, EntityShipToAddressColumns.ShipAddressBlock),
			ShipToAddress = ParseAddress(Context, EntityShipToAddressColumns.ShipToAddress),
			Phone = Context.TryParseString(EntityShipToAddressColumns.Phone, true)!,
			Altphone = Context.TryParseString(EntityShipToAddressColumns.Altphone, true)!,
			Fax = Context.TryParseString(EntityShipToAddressColumns.Fax, true)!,
			Email = Context.TryParseString(EntityShipToAddressColumns.Email, true)!,
			Cc = Context.TryParseString(EntityShipToAddressColumns.Cc, true)!,
			CustomAddresses = CustomAddresses.MoveToImmutable(),
			Created_At = Context.Created_At(EntityShipToAddressColumns.Created_At),
			Updated_At = Context.Updated_At(EntityShipToAddressColumns.Updated_At),
		};
	}

	/// <summary>
	/// Rows with a blank id or no owning entity are dropped.
	/// </summary>
	public static IAsyncEnumerable<EntityShipToAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, EntityShipToAddressColumns.SELECT, Token)
			.Where(x => x.Id.IsNotBlank() && x.Entity_Id.IsNotBlank());
}

/// <summary>
/// One address of an entity row.
/// </summary>
internal sealed record EntityShipToAddressLines
{
	public required string Description { get; init; }
	public required string Street_1 { get; init; }
	public required string Street_2 { get; init; }
	public required string Street_3 { get; init; }
	public required string Street_4 { get; init; }
	public required string Street_5 { get; init; }
	public required string City { get; init; }
	public required string State { get; init; }
	public required string Province { get; init; }
	public required string County { get; init; }
	public required string PostalCode { get; init; }
	public required string Country { get; init; }
}
