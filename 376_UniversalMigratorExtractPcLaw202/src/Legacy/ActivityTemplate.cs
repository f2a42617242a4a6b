/*
 * Reads activity template rows into immutable records holding a status, a flag set, a reference
 * code and a subject. ActivityTemplateFlags.Parse decodes the flag set from one numeric column.
 * ListAsync passes its query and Parser to LegacyParser.ListAsync.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

internal record ActivityTemplate : LegacyRecord<long>
{
	public required RecordStatus Status { init; get; }

	public required ImmutableHashSet<ActivityTemplateFlag> Flags { init; get; }

	public required string ReferenceCode { init; get; }

	public required string Subject { init; get; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Subject);
	}

	/// <summary>
	/// Replaces every occurrence of one fixed text with another, matching case-insensitively under
	/// the invariant culture. Input without a match comes back unchanged.
	/// </summary>
	private static string FixReferenceCode(string Input)
	{
		return Input.Replace(B.AEDTN11, B.AEDTN12, StringComparison.InvariantCultureIgnoreCase);
	}

	private static ActivityTemplate Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong(B.AEDTN13),
			Status = Context.TryParseRecordStatus(B.AEDTN14),
			Flags = ActivityTemplateFlags.Parse(Context.TryParseLong(B.AEDTN15)),
			ReferenceCode = FixReferenceCode(Context.TryParseString(B.AEDTN16)),
			Subject = Context.TryParseString(B.AEDTN17),
		};
	}

	public static new IAsyncEnumerable<ActivityTemplate> ListAsync(
		string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string SqlQuery = B.AEDTN18;
		return LegacyParser.ListAsync<ActivityTemplate>(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
	}
}
