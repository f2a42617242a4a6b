/*
 * Loads phone address types by passing Parser and the phone type list statement to
 * LegacyParser.ListAsync.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal record AddressPhoneType : AddressTypeBase
{
	/// <summary>
	/// This parser uses the shared AddressType_* column names, identical to the email and fax type
	/// parsers. Its statement must expose columns under those names, and Name is stored as Subject.
	/// </summary>
	private static AddressPhoneType Parser(DataReaderParserContext Context)
		=> new AddressPhoneType()
		{
			Id = Context.Id(__Resources.AddressType_Id),
			IsActive = Context.IsActive(__Resources.AddressType_IsActive),
			DisplayOrder = Context.DisplayOrder(__Resources.AddressType_DisplayOrder),
			VersionId = Context.VersionId(__Resources.AddressType_VersionId),
			Subject = Context.Name(__Resources.AddressType_Name),
			Parent_Id = Context.Parent_Id(__Resources.AddressType_Parent_Id),
		};

	public static IAsyncEnumerable<AddressPhoneType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<AddressPhoneType>(ConnectionString, ConnectionType, Parser, __Resources.AddressPhoneType_Statement_List, Token);
}
