/*
 * Reads bankruptcy cases from the legacy database as immutable records. ListAsync hands the
 * MatterBankruptcies query and Parser to the shared LegacyParser.ListAsync, which calls Parser to
 * turn each row into one record. Parser reads every column under the name of the property it
 * fills. The debugger display builds on the base record's text and adds the case's own fields.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

/// <summary>
/// One bankruptcy case, linked to its account through AccountId and to its debtor through ContactId.
/// </summary>
internal record MatterBankruptcy : LegacyRecord<string>
{
	public required string ReferenceCode { get; init; }
	public required string Subject { get; init; }
	public required string AccountId { get; init; }
	public required string ContactId { get; init; }
	/// <summary>
	/// Each of the three dates is nullable, and its raw value is passed through OldIsNull before it
	/// is stored.
	/// </summary>
	public required DateTime? Date_Opened { get; init; }
	public required DateTime? Date_Closed { get; init; }
	public required string Custom_Matter_BankruptcyStatus { get; init; }
	public required string Custom_Matter_BankruptcyLocation { get; init; }
	public required string Custom_Matter_CourtName { get; init; }
	public required string Custom_Matter_Division { get; init; }
	public required string Custom_Matter_District { get; init; }
	public required DateTime? Custom_Matter_BankruptcyHearingDate { get; init; }

	/// <summary>
	/// Adds ReferenceCode and Subject as plain data after whatever the base record shows, then
	/// AccountId as a postfix labelled with its property name.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(new[] { ReferenceCode, Subject })
			.Postfix.AddExpression(AccountId, nameof(AccountId));
	}

	/// <summary>
	/// Columns are looked up by property name, as in MatterJmtDate.
	/// </summary>
	private static MatterBankruptcy Parser(DataReaderParserContext Context)
	{
		// Every column name comes from nameof, so renaming a property also renames the column it
		// reads, and the query must then return a column of the new name. All string columns are
		// read with the same second argument, true.
		return new MatterBankruptcy
		{
			Id = Context.TryParseString(nameof(Id), true),
			ReferenceCode = Context.TryParseString(nameof(ReferenceCode), true),
			Subject = Context.TryParseString(nameof(Subject), true),
			AccountId = Context.TryParseString(nameof(AccountId), true),
			ContactId = Context.TryParseString(nameof(ContactId), true),
			Date_Opened = Context.TryParseDateTime(nameof(Date_Opened)).OldIsNull(),
			Date_Closed = Context.TryParseDateTime(nameof(Date_Closed)).OldIsNull(),
			Custom_Matter_BankruptcyStatus = Context.TryParseString(nameof(Custom_Matter_BankruptcyStatus), true),
			Custom_Matter_BankruptcyLocation = Context.TryParseString(nameof(Custom_Matter_BankruptcyLocation), true),
			Custom_Matter_CourtName = Context.TryParseString(nameof(Custom_Matter_CourtName), true),
			Custom_Matter_Division = Context.TryParseString(nameof(Custom_Matter_Division), true),
			Custom_Matter_District = Context.TryParseString(nameof(Custom_Matter_District), true),
			Custom_Matter_BankruptcyHearingDate = Context.TryParseDateTime(nameof(Custom_Matter_BankruptcyHearingDate)).OldIsNull(),
		};
	}

	public static IAsyncEnumerable<MatterBankruptcy> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The connection string, connection type and cancellation token go through unchanged to
		// the shared reader, together with this type's parser and query.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Queries.MatterBankruptcies, Token);
	}
}
