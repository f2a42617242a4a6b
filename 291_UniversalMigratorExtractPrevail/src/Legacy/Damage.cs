/*
 * Maps legacy damage rows into editable Damage records tied to a matter. Parser reads one row's
 * columns, including the created and updated audit fields. ListAsync passes Parser and the DAMAGES
 * table name to LegacyParser.ListAsync and returns the resulting sequence.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

// ReSharper disable IdentifierTypo
internal record Damage : EditableRecord
{
	public required string MatterId { get; init; }
	public required string Type { get; init; }
	public required string Subject { get; init; }
	public required string Description { get; init; }
	public required DateOnly? Date_From { get; init; }
	public required DateOnly? Date_Till { get; init; }
	public required decimal Amount_Total { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type);
	}

	private static Damage Parser(DataReaderParserContext Context)
	{
		// MatterId comes from FILEINDEX. Both dates pass through OldIsNull and fill nullable
		// DateOnly properties, while AMOUNT fills a non-nullable decimal.
		return new Damage
		{
			Id = Context.TryParseId(),
			// ReSharper disable once StringLiteralTypo
			MatterId = Context.TryParseString("FILEINDEX"),
			Type = Context.TryParseString("CATEGORY"),
			Subject = Context.TryParseString("DAMCODE"),
			Description = Context.TryParseString("DESCRIP"),
			Date_From = Context.TryParseDateOnly("DATEFROM").OldIsNull(),
			Date_Till = Context.TryParseDateOnly("DATETILL").OldIsNull(),
			Amount_Total = Context.TryParseDecimal("AMOUNT"),
			Created_At = Context.TryParseCreatedAt(),
			Created_By = Context.TryParseCreatedBy(),
			Updated_At = Context.TryParseUpdatedAt(),
			Updated_By = Context.TryParseUpdatedBy()
		};
	}

	/// <summary>
	/// Returns LegacyParser's sequence as is, built from Parser and the DAMAGES table name.
	/// </summary>
	public static IAsyncEnumerable<Damage> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// ReSharper disable once StringLiteralTypo
		var SqlTable = "DAMAGES";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlTable, Token);
	}
}
