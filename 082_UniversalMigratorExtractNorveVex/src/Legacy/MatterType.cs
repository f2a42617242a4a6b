using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.NorveVex.Legacy;

/// <summary>
/// A matter type picklist entry. It adds no fields to the shared picklist shape.
/// </summary>
internal record MatterType : PicklistItem
{
	static MatterType Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(Schema.MatterTypes.Id),
		DisplayOrder = Context.TryParseLong(Schema.MatterTypes.DisplayOrder),
		Subject = Context.TryParseString(Schema.MatterTypes.Subject, true),
	};

	public static IAsyncEnumerable<MatterType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Schema.MatterTypes.SelectStatement, Token);
}
