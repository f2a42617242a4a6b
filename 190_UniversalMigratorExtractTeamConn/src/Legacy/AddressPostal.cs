/*
 * Reads postal addresses from the legacy store through LegacyParser.ListAsync, with the private
 * Parser building each AddressPostal from a reader context. Besides the shared base keys, a record
 * carries a current flag, a country key, and street, city, region, county and postal code texts.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal record AddressPostal : AddressBase
{
	public required bool IsCurrent { get; init; }
	public required string Street_1 { get; init; }
	public required string City { get; init; }
	public required string Region { get; init; }
	public required string County { get; init; }
	public required long? Country_Id { get; init; }
	public required string PostalCode { get; init; }

	/// <summary>
	/// Unlike the email, fax and phone records, this debugger display adds no address text. It
	/// shows only the contact key, as a postfix expression labelled by __Resources.Contact_Id.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Postfix.AddExpression(Contact_Id, __Resources.Contact_Id);

	/// <summary>
	/// IsCurrent is a non-nullable bool, so TryParseBool's result is stored directly. Country_Id is
	/// read with plain TryParseLong instead of a named key helper. The five text columns all go
	/// through TryParseString with true.
	/// </summary>
	private static AddressPostal Parser(DataReaderParserContext Context)
		=> new AddressPostal()
		{
			Id = Context.Id(__Resources.AddressPostal_Id),
			IsCurrent = Context.TryParseBool(__Resources.AddressPostal_IsCurrent),
			VersionId = Context.VersionId(__Resources.AddressPostal_VersionId),
			Contact_Id = Context.ContactId(__Resources.AddressPostal_Contact_Id),
			Country_Id = Context.TryParseLong(__Resources.AddressPostal_Country_Id),
			Type_Id = Context.Type_Id(__Resources.AddressPostal_Type_Id),
			Street_1 = Context.TryParseString(__Resources.AddressPostal_Street_1, true),
			City = Context.TryParseString(__Resources.AddressPostal_City, true),
			Region = Context.TryParseString(__Resources.AddressPostal_Region, true),
			County = Context.TryParseString(__Resources.AddressPostal_County, true),
			PostalCode = Context.TryParseString(__Resources.AddressPostal_PostalCode, true),
		};

	public static IAsyncEnumerable<AddressPostal> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<AddressPostal>(ConnectionString, ConnectionType, Parser, __Resources.AddressPostal_Statement_List, Token);
}
