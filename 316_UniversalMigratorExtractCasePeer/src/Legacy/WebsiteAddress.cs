/*
 * Reads two CasePeer tables. WebsiteAddressData holds the text of each address, and
 * WebsiteAddressToContact pairs a ContactId with a WebsiteAddressId that names a
 * WebsiteAddressData Id. Each type gives its own private Parser and query to
 * LegacyParser.ListAsync.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// A recorded website address; contacts point at it through <see cref="WebsiteAddressToContact"/>.
/// </summary>
internal partial record WebsiteAddressData : LegacyRecord<long>
{
	public required string? Value { get; init; }

	/// <summary>
	/// Shows the address text after the base record's debugger data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Value);

	[Parser]
	private static WebsiteAddressData Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.Id(),
			Value = Context.TryParseString(Column.WebsiteAddressData_Value, true),
		};

	public static IAsyncEnumerable<WebsiteAddressData> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL_WebsiteAddressData, Token);
}

/// <summary>
/// Link between one website address and one contact; an address shared by several contacts
/// appears on several rows.
/// </summary>
internal partial record WebsiteAddressToContact : LegacyRecord<long>
{
	/// <summary>
	/// Read by the shared ContactId helper with its default column.
	/// </summary>
	public required long ContactId { get; init; }

	/// <summary>
	/// Read with the plain TryParseLong, since this column belongs to this table alone and has no
	/// shared helper.
	/// </summary>
	public required long WebsiteAddressId { get; init; }

	[Parser]
	private static WebsiteAddressToContact Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.Id(),
			ContactId = Context.ContactId(),
			WebsiteAddressId = Context.TryParseLong(Column.WebsiteAddressToContact_WebsiteAddressId),
		};

	/// <summary>
	/// The link rows come as their own stream, apart from the address rows.
	/// </summary>
	public static IAsyncEnumerable<WebsiteAddressToContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL_WebsiteAddressToContact, Token);
}
