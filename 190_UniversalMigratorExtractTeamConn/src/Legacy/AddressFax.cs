/*
 * Reads fax addresses. ListAsync hands Parser and the fax list statement to
 * LegacyParser.ListAsync. Parser fills the base keys plus the fax text from a reader context.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal record AddressFax : AddressBase
{
	public required string FaxAddressname { get; init; }

	/// <summary>
	/// Only the fax text is added to the base debugger data, so the contact and type keys stay out
	/// of the view.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(FaxAddressname);

	/// <summary>
	/// Each column name is a resource entry, so renaming a legacy column means editing __Resources,
	/// not this initializer. The text column goes through TryParseString with true, as in the other
	/// address parsers.
	/// </summary>
	private static AddressFax Parser(DataReaderParserContext Context)
		=> new AddressFax()
		{
			Id = Context.Id(__Resources.AddressFax_Id),
			VersionId = Context.VersionId(__Resources.AddressFax_VersionId),
			Type_Id = Context.Type_Id(__Resources.AddressFax_Type_Id),
			Contact_Id = Context.ContactId(__Resources.AddressFax_Contact_Id),
			FaxAddressname = Context.TryParseString(__Resources.AddressFax_FaxAddressname, true),
		};

	public static IAsyncEnumerable<AddressFax> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<AddressFax>(ConnectionString, ConnectionType, Parser, __Resources.AddressFax_Statement_List, Token);
}
