/*
 * Reads petition type presets from a legacy database into immutable records. ListAsync passes the
 * private Parser, which maps one reader context to a PetitionTypePreset, to LegacyParser.ListAsync
 * together with its own name, and the records come back as an async stream.
 */
namespace UniversalMigrator.Extract.InsZoom.Legacy;

using UniversalMigrator.Storage.Legacy;

internal record PetitionTypePreset : LegacyBase<string>
{
	public required string Subject { get; init; }

	public required string Description { get; init; }

	public required string Note { get; init; }

	public required string CountryId { get; init; }

	public required string VisaProcessTime { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject, Description);
	}

	private static PetitionTypePreset Parser(DataReaderParserContext Context)
	{
		// Every text column is trimmed. CountryId is read from the column named Country rather
		// than one matching the property name, and the audit fields come from the context's shared
		// helpers.
		PetitionTypePreset Output = new()
		{
			Id = Context.TryParseString(nameof(Id), Trim: true),
			Subject = Context.TryParseString(nameof(Subject), Trim: true),
			Description = Context.TryParseString(nameof(Description), Trim: true),
			CountryId = Context.TryParseString("Country", Trim: true),
			VisaProcessTime = Context.TryParseString(nameof(VisaProcessTime), Trim: true),
			Note = Context.TryParseString(nameof(Note), Trim: true),
			Created_At = Context.Created_At(),
			Created_By = Context.Created_By(),
			Updated_At = Context.Updated_At(),
			Updated_By = Context.Updated_By(),
		};
		return Output;
	}

	public static IAsyncEnumerable<PetitionTypePreset> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string MemberName = nameof(ListAsync);
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, MemberName, Token);
	}
}
