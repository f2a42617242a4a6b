/*
 * Reads the links between contacts, addresses and address types from the legacy database.
 * ListAsync gives LegacyParser the link query and Parser. Parser reads each row's three ids once
 * and uses them both as the record's key and as its own properties.
 */
using static UniversalMigrator.Extract.ValmeTia.Legacy.Sources;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

/// <summary>
/// Links a contact to a phone or e-mail address under a type, keyed by the three ids together.
/// </summary>
internal record AddressPhoneEmailContact_Relate : LegacyRecord<(string ContactId, string AddressId, string AddressTypeId)>
{
	public required string AddressId { get; init; }
	public required string ContactId { get; init; }
	public required string AddressTypeId { get; init; }
	public required bool IsPrimary { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddExpression(AddressId)
			.Data.AddExpression(ContactId)
			.Data.AddExpression(AddressTypeId)
			.Status.IsPrimary(IsPrimary);
	}

	static AddressPhoneEmailContact_Relate Parser(DataReaderParserContext Context)
	{
		// The ids go into locals first so the Id tuple and the three properties hold the same
		// values. A row with contact c1, address a7 and type t2 gets Id (c1, a7, t2), so two rows
		// differ as keys only when one of the three ids differs.
		var ContactId = Context.TryParseString(AddressPhoneEmailContact_Relate_ContactId);
		var AddressId = Context.TryParseString(AddressPhoneEmailContact_Relate_AddressId);
		var AddressTypeId = Context.TryParseString(AddressPhoneEmailContact_Relate_AddressTypeId);

		return (new AddressPhoneEmailContact_Relate {
			Id = (ContactId, AddressId, AddressTypeId),
			ContactId = ContactId,
			AddressId = AddressId,
			AddressTypeId = AddressTypeId,
			IsPrimary = Context.TryParseBool(AddressPhoneEmailContact_Relate_IsPrimary)
		});
	}

	public static IAsyncEnumerable<AddressPhoneEmailContact_Relate> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		return (LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, AddressPhoneEmailContact_Relate_Query, Token));
	}
}
