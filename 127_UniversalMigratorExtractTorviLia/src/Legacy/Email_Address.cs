using C = UniversalMigrator.Extract.TorviLia.Legacy.TorviLiaQueries.Columns;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// One e-mail address of an attorney (user), a client or a vendor; the parent's id has one part
/// for users and vendors and two for clients.
/// </summary>
internal record Email_Address : LegacyRecord<long>
{
	public required EmailParent Parent { get; init; }
	public required string Parent_Id_1 { get; init; }
	public required string Parent_Id_2 { get; init; }
	public required string? Address { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Address);

	/// <summary>
	/// The parent is stored as its number; numbers that name no parent read as Unknown.
	/// </summary>
	private static Email_Address Parser(DataReaderParserContext Context)
	{
		var Parent = (EmailParent)Context.TryParseLong(C.Parent);

		return new()
		{
			Id = Context.TryParseLong(C.Id),
			Parent = Enum.IsDefined(Parent) ? Parent : EmailParent.Unknown,
			Parent_Id_1 = Context.TryParseString(C.Parent_Id_1, TrimResult: true) ?? "",
			Parent_Id_2 = Context.TryParseString(C.Parent_Id_2, TrimResult: true) ?? "",
			Address = Context.TryParseString(C.Address, TrimResult: true),
		};
	}

	public static IAsyncEnumerable<Email_Address> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TorviLiaQueries.Email_Address_ListAsync, Token);
}
