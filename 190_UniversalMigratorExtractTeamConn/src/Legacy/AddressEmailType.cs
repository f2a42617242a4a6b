/*
 * Loads email address types by passing Parser and the email type list statement to
 * LegacyParser.ListAsync. Parser maps each reader context to an AddressEmailType.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal record AddressEmailType : AddressTypeBase
{
	/// <summary>
	/// Column names come from the shared AddressType_* resources, the same ones the fax and phone
	/// type parsers use. The email type statement therefore has to return columns under those
	/// names. The Name column fills Subject.
	/// </summary>
	private static AddressEmailType Parser(DataReaderParserContext Context)
		=> new AddressEmailType()
		{
			Id = Context.Id(__Resources.AddressType_Id),
			IsActive = Context.IsActive(__Resources.AddressType_IsActive),
			DisplayOrder = Context.DisplayOrder(__Resources.AddressType_DisplayOrder),
			VersionId = Context.VersionId(__Resources.AddressType_VersionId),
			Subject = Context.Name(__Resources.AddressType_Name),
			Parent_Id = Context.Parent_Id(__Resources.AddressType_Parent_Id),
		};

	public static IAsyncEnumerable<AddressEmailType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<AddressEmailType>(ConnectionString, ConnectionType, Parser, __Resources.AddressEmailType_Statement_List, Token);
}
