namespace UniversalMigrator.Extract.TelteFen.Legacy;

using System.Collections.Generic;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

/// <summary>
/// Represents a phone number of a contact.
/// </summary>
internal record ContactPhoneNumber : LegacyBase
{
	/// <summary>
	/// The kind of contact being referenced.
	/// </summary>
	public required ContactKind ContactKind { get; init; }

	/// <summary>
	/// The contact that owns this phone number.
	/// </summary>
	public required long? ContactId { get; init; }

	/// <summary>
	/// The phone number category.
	/// </summary>
	public required long? PhoneNumberTypeId { get; init; }

	/// <summary>
	/// The phone number.
	/// </summary>
	public required string? PhoneNumber { get; init; }

	/// <summary>
	/// The extension, if any, to the phone number.
	/// </summary>
	public required string? Extension { get; init; }

	/// <summary>
	/// Whether this phone number is the primary phone number.
	/// </summary>
	public required bool IsPrimary { get; init; }

	/// <summary>
	/// A description of the phone number.
	/// </summary>
	public required string? Caption { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
.Data.Add(this.ContactKind);

	/// <summary>
	/// Maps one row into a phone number by alias. Unlike the note parser, a zero contact id is kept
	/// as zero here rather than turned into null, so callers that match contacts must allow for it.
	/// The contact kind comes from the ContactTypeID column. IsPrimary goes through TryParseBool
	/// into a non-nullable bool, so no null can reach that property. Both timestamps pass through
	/// OldIsNull and can therefore be null even when the column holds a value.
	/// </summary>
	private static ContactPhoneNumber Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong("ContactPhoneID"),
			ContactKind = Context.ParseContactKind("ContactTypeID"),
			ContactId = Context.TryParseLong("ContactID"),
			PhoneNumberTypeId = Context.TryParseLong("ContactPhoneTypeID"),
			PhoneNumber = Context.TryParseString("PhoneNum"),
			Extension = Context.TryParseString("PhoneExt"),
			IsPrimary = Context.TryParseBool("IsPrimary"),
			Caption = Context.TryParseString("Description"),
			Created_ById = Context.TryParseLong("CreatedBy"),
			Created_At = Context.TryParseDateTime("CreatedDate").OldIsNull(),
			Updated_ById = Context.TryParseLong("UpdatedBy"),
			Updated_At = Context.TryParseDateTime("UpdatedDate").OldIsNull(),
		};

	/// <summary>
	/// Queries records from the database as an asynchronous enumerable.
	/// </summary>
	/// <param name="ConnectionString">The connection string to use when connecting to the database.</param>
	/// <param name="ConnectionType">The type of database being connected to.</param>
	/// <param name="Token">Optional. A cancellation token that can be used to cancel the work.</param>
	/// <returns>An asynchronous enumerable that can be traversed to retrieve the rows from the query as they arrive from the database.</returns>
	public static IAsyncEnumerable<ContactPhoneNumber> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
	{
		// The aliases repeat the column names so the parser's lookups stay tied to them. There is
		// no WHERE clause, so every contact's phone numbers come back together in one unordered
		// stream.
		const string query = """
			SELECT
				[ContactPhone].[ContactPhoneID] AS [ContactPhoneID],
				[ContactPhone].[ContactTypeID] AS [ContactTypeID],
				[ContactPhone].[ContactID] AS [ContactID],
				[ContactPhone].[ContactPhoneTypeID] AS [ContactPhoneTypeID],
				[ContactPhone].[PhoneNum] AS [PhoneNum],
				[ContactPhone].[PhoneExt] AS [PhoneExt],
				[ContactPhone].[IsPrimary] AS [IsPrimary],
				[ContactPhone].[Description] AS [Description],
				[ContactPhone].[CreatedBy] AS [CreatedBy],
				[ContactPhone].[CreatedDate] AS [CreatedDate],
				[ContactPhone].[UpdatedBy] AS [UpdatedBy],
				[ContactPhone].[UpdatedDate] AS [UpdatedDate]
			FROM [ContactPhone]
			""";

		// The returned sequence is consumed row by row, and the token is forwarded so a long read
		// can be cancelled.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
