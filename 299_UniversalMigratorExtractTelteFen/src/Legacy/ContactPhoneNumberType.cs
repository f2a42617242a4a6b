namespace UniversalMigrator.Extract.TelteFen.Legacy;

using System.Collections.Generic;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Represents a phone number category.
/// </summary>
internal record ContactPhoneNumberType : LegacyRecord<long>
{
	/// <summary>
	/// The kind of contact this category is visible on.
	/// </summary>
	public required ContactKind ContactKind { get; init; }

	/// <summary>
	/// Reference code of the phone category.
	/// </summary>
	public required string? ReferenceCode { get; init; }

	/// <summary>
	/// Text used to describe the phone number category to the user.
	/// </summary>
	public required string? Subject { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
.Data.Add(this.ContactKind);

	/// <summary>
	/// The parser asks for "ContactPhoneTypeId" and "ContactTypeId" while the query aliases end in
	/// "ID". The two spellings differ only in letter case, so matching on these columns depends on
	/// the reader comparing names without regard to case. Whether the reader does that is decided
	/// by the parsing context and the database type, not by this method.
	/// </summary>
	private static ContactPhoneNumberType Parser(DataReaderParserContext Context)
		=> new()
{
			Id = Context.TryParseLong("ContactPhoneTypeId"),
			ContactKind = Context.ParseContactKind("ContactTypeId"),
			ReferenceCode = Context.TryParseString("PhoneTypeCode"),
			Subject = Context.TryParseString("PhoneType"),
		};

	/// <summary>
	/// Queries records from the database as an asynchronous enumerable.
	/// </summary>
	/// <param name="ConnectionString">The connection string to use when connecting to the database.</param>
	/// <param name="ConnectionType">The type of database being connected to.</param>
	/// <param name="Token">Optional. A cancellation token that can be used to cancel the work.</param>
	/// <returns>An asynchronous enumerable that can be traversed to retrieve the rows from the query as they arrive from the database.</returns>
	public static IAsyncEnumerable<ContactPhoneNumberType> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
	{
		// ContactTypeID records which kind of contact the category applies to, and PhoneTypeCode
		// is carried over as the category's reference code.
		const string query = """
			SELECT
				[ContactPhoneType].[ContactPhoneTypeID] AS [ContactPhoneTypeID],
				[ContactPhoneType].[ContactTypeID] AS [ContactTypeID],
				[ContactPhoneType].[PhoneTypeCode] AS [PhoneTypeCode],
				[ContactPhoneType].[PhoneType] AS [PhoneType]
			FROM [ContactPhoneType]
			""";

		// Like the other lists, rows are parsed only as the caller enumerates, and the token is
		// forwarded so the read can be cancelled.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
