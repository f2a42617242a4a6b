/*
 * Reads the address type lookup rows from the legacy database. ListAsync gives LegacyParser the
 * type query and Parser, and Parser maps each row's id and subject columns onto a record keyed by
 * that id.
 */
using static UniversalMigrator.Extract.ValmeTia.Legacy.Sources;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

/// <summary>
/// Lookup row naming a phone or e-mail address type. Its Id matches AddressTypeId on the
/// contact-address links.
/// </summary>
internal record AddressPhoneEmail_Type : LegacyRecord<string>
{
	public required string Subject { get; init; }

	/// <summary>
	/// Adds Subject to whatever the base display shows, so a type can be told apart by its name
	/// while debugging.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	}

	static AddressPhoneEmail_Type Parser(DataReaderParserContext Context)
	{
		return (new AddressPhoneEmail_Type {
			Id = Context.TryParseString(AddressPhoneEmail_Type_Id),
			Subject = Context.TryParseString(AddressPhoneEmail_Type_Subject)
		});
	}

	public static IAsyncEnumerable<AddressPhoneEmail_Type> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		return (LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, AddressPhoneEmail_Type_Query, Token));
	}
}
