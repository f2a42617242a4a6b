/*
 * Reads phone numbers from the legacy store. ListAsync gives Parser and the phone list statement
 * to LegacyParser.ListAsync. Parser builds each AddressPhone from a reader context.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal record AddressPhone : AddressBase
{
	public required string PhoneNumber { get; init; }
	/// <summary>
	/// The phone number is the only value this record adds to the debugger data built by the base.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(PhoneNumber);

	/// <summary>
	/// The base keys use named context helpers such as ContactId and Type_Id. The number itself is
	/// read with TryParseString with true, matching the email and fax parsers.
	/// </summary>
	private static AddressPhone Parser(DataReaderParserContext Context)
		=> new AddressPhone()
		{
			Id = Context.Id(__Resources.AddressPhone_Id),
			VersionId = Context.VersionId(__Resources.AddressPhone_VersionId),
			Type_Id = Context.Type_Id(__Resources.AddressPhone_Type_Id),
			Contact_Id = Context.ContactId(__Resources.AddressPhone_Contact_Id),
			PhoneNumber = Context.TryParseString(__Resources.AddressPhone_PhoneNumber, true),
		};

	public static IAsyncEnumerable<AddressPhone> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<AddressPhone>(ConnectionString, ConnectionType, Parser, __Resources.AddressPhone_Statement_List, Token);
}
