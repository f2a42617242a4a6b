namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// A recorded phone number.
/// </summary>
/// <remarks>
/// Maps directly to the undocumented legacy table PhoneData.
/// </remarks>
internal partial record PhoneData : LegacyRecord<long>
{
	/// <summary>
	/// The content of the phone number.
	/// </summary>
	public required string Number { get; init; }
	/// <summary>
	/// The extension of the phone number, if it has one.
	/// </summary>
	public required string Extension { get; init; }
	/// <summary>
	/// The type of the phone number.
	/// </summary>
	public required PhoneType Type { get; init; }
	/// <summary>
	/// Record creation timestamp.
	/// </summary>
	public required DateTime Created_At { get; init; }
	/// <summary>
	/// Record modification timestamp.
	/// </summary>
	public required DateTime Updated_At { get; init; }
}

partial record PhoneData
{
	/// <summary>
	/// Adds the phone type and number to the debugger display after the base fields.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type)
			.Data.Add(Number);
	}
}

partial record PhoneData
{
	static PhoneData Parser(DataReaderParserContext Context)
	{
		// The type is resolved first; any unreadable or unknown type becomes PhoneType.Unknown
		// rather than failing the row.
		var Type = PhoneTypes.Parse(Context.TryParseString("Type", true));
		return new()
		{
			Id = Context.Id("id"),
			Type = Type,
			Number = Context.TryParseString("Number", true)!,
			Extension = Context.TryParseString("Extension", true)!,
			Created_At = Context.Created_At("createdat"),
			Updated_At = Context.Updated_At("updatedat"),
		};
	}
	/// <summary>
	/// Produces an asynchronous sequence of every <see cref="PhoneData"/> record found in the specified CasePeer .sqlite file.
	/// </summary>
	/// <param name="ConnectionString">The connection string for the CasePeer database.</param>
	/// <param name="ConnectionType">The type of connection being used for the .sqlite database.</param>
	/// <returns>A sequence of <see cref="PhoneData"/> records found in the provided database.</returns>
	public static IAsyncEnumerable<PhoneData> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The type column is cast to TEXT so that PhoneTypes.Parse always receives a string,
		// whatever the stored type. The aliases give the exact names the parser reads.
		const string Query =
			"""
			SELECT
				id,
				CAST(type AS TEXT) AS Type,
				number as Number,
				extension as Extension,
				createdat,
				updatedat
			FROM
				PhoneData;
			""";
		// Lazy sequence; the query runs on enumeration and can be cancelled through the token.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
