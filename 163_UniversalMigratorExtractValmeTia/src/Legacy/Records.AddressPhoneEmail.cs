using static UniversalMigrator.Extract.ValmeTia.Legacy.Sources;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

/// <summary>
/// One phone number or e-mail address row, keyed by its address id; its type link says which it is.
/// </summary>
internal record AddressPhoneEmail : LegacyRecord<string>
{
	public required string Value { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Value);
	}

	static AddressPhoneEmail Parser(DataReaderParserContext Context)
	{
		return (new AddressPhoneEmail {
			Id = Context.TryParseString(AddressPhoneEmail_Id),
			Value = Context.TryParseString(AddressPhoneEmail_Value)
		});
	}

	public static IAsyncEnumerable<AddressPhoneEmail> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		return (LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, AddressPhoneEmail_Query, Token));
	}
}
