/*
 * Streams every ANTRAG row as an ArTransaction record through LegacyParser.ListAsync. The SELECT
 * aliases each source column to a property name, so Parser can read columns with nameof(...). Two
 * numeric codes are turned into enums by the converters in ConverterUtility.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static System.Data.IDataReaderParserContextExtensionsSafe;

namespace UniversalMigrator.Extract.TimeSlips.Legacy;

internal record ArTransaction : LegacyRecord<long>
{
	public required long TransactionId { get; init; }

	public required long MatterId { get; init; }

	public required long RawInvoiceNumber { get; init; }

	public required ArTransactionType Type { get; init; }

	public required ArTransactionClassification Classification { get; init; }

	public required DateTime Date { get; init; }

	public required decimal Value { get; init; }

	public required string? Description { get; init; }

	public required long LinkedTransactionId { get; init; }

	public required long LinkedInvoiceId { get; init; }
	/// <summary>
	/// Shows the transaction type and the description after the base display text.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Description);
	/// <summary>
	/// Column lookups use nameof, so renaming a property also changes the column it reads. The
	/// matching alias in ListAsync must be renamed with it, or the lookup will no longer find that
	/// column.
	/// </summary>
	static ArTransaction Parser(DataReaderParserContext Context) =>
	new()
	{
		Id = TSConvert.TryParseRecordId(Context, nameof(Id)),
		TransactionId = Context.TryParseLong(nameof(TransactionId)),
		MatterId = Context.TryParseLong(nameof(MatterId)),
		RawInvoiceNumber = Context.TryParseLong(nameof(RawInvoiceNumber)),
		Type = ArTransactionTypes.Parse(Context.TryParseLong(nameof(Type))),
		Classification = ArTransactionClassifications.Parse(Context.TryParseLong(nameof(Classification))),
		Date = TSConvert.TryParseDate(Context, nameof(Date)),
		Value = Context.TryParseDecimal(nameof(Value)),
		Description = TSConvert.TsDescription(Context, nameof(Description)),
		LinkedInvoiceId = Context.TryParseLong(nameof(LinkedInvoiceId)),
		LinkedTransactionId = Context.TryParseLong(nameof(LinkedTransactionId)),
	};

	/// <summary>
	/// Note the cross-wiring: ANMandantNr feeds LinkedInvoiceId and ANMandantAuszug feeds
	/// LinkedTransactionId.
	/// </summary>
	public static IAsyncEnumerable<ArTransaction> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "SELECT \"ANZeitpunktZeile\" AS \"Id\", \"ANAuszug\" AS \"TransactionId\", \"ANAkte\" AS \"MatterId\", \"ANRechnung\" AS \"RawInvoiceNumber\", \"ANAntragClass\" AS \"Type\", \"ANSpecClass\" AS \"Classification\", \"ANDatum\" AS \"Date\", \"ANBetrag\" AS \"Value\", \"ANBeschreibung\" AS \"Description\", \"ANMandantNr\" AS \"LinkedInvoiceId\", \"ANMandantAuszug\" AS \"LinkedTransactionId\" FROM \"ANTRAG\"", Token);
}
