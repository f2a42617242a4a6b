/*
 * Reads email addresses from the legacy store. ListAsync passes the private Parser and the email
 * list statement to LegacyParser.ListAsync. Parser then builds each AddressEmail from a reader
 * context, using column names kept in __Resources.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal record AddressEmail : AddressBase
{
	public required string EmailAddressname { get; init;}
	/// <summary>
	/// The debugger view appends the email text to whatever data the base display already holds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(EmailAddressname);

	private static AddressEmail Parser(DataReaderParserContext Context)
		=> new AddressEmail()
		{
			Id = Context.Id(__Resources.AddressEmail_Id),
			VersionId = Context.VersionId(__Resources.AddressEmail_VersionId),
			Type_Id = Context.Type_Id(__Resources.AddressEmail_Type_Id),
			Contact_Id = Context.ContactId(__Resources.AddressEmail_Contact_Id),
			EmailAddressname = Context.TryParseString(__Resources.AddressEmail_EmailAddressname, true),
		};

	/// <summary>
	/// The token defaults to none and is forwarded unchanged to LegacyParser, so callers can stop
	/// the async stream.
	/// </summary>
	public static IAsyncEnumerable<AddressEmail> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<AddressEmail>(ConnectionString, ConnectionType, Parser, __Resources.AddressEmail_Statement_List, Token);
}
