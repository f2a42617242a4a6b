/*
 * Reads matter notes from the PM00201 source table. ListAsync builds a three-column SELECT and
 * passes it, with Parser, to LegacyParser.ListAsync, which returns the records as an async stream.
 * Parser turns each row into a MatterNote. Each note is keyed by a composite of its matter id and
 * its subject.
 */
#nullable enable
namespace UniversalMigrator.Extract.Juris.Legacy;
using System;
using Storage;
using Storage.Legacy;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Represents a matter note.
/// </summary>
internal record MatterNote : LegacyRecord<(Int64 MatterId, String Subject)> {
	/// <summary>
	/// The key reads the same two columns as MatterId and Subject, so they always match; a row with
	/// MATTNOTE 42 and NOTEINDX Intake gets Id (42, Intake).
	/// </summary>
	private static MatterNote Parser(DataReaderParserContext Context) => new MatterNote {
		Id = (MatterId: Context.TryParseLong(SourceLegacyCategories.PM00201.MATTNOTE), Subject: Context.TryParseString(SourceLegacyCategories.PM00201.NOTEINDX, true)),
		MatterId = Context.TryParseLong(SourceLegacyCategories.PM00201.MATTNOTE),
		Subject = Context.TryParseString(SourceLegacyCategories.PM00201.NOTEINDX, true),
		Description = Context.TryParseString(SourceLegacyCategories.PM00201.NOTE_200, true),
	};

	/// <summary>
	/// The matter internal id.
	/// </summary>
	public required Int64 MatterId { get; init; }

	/// <summary>
	/// The subject.
	/// </summary>
	public required String Subject { get; init; }

	/// <summary>
	/// The description.
	/// </summary>
	public required String Description { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(MatterId).Data.Add(Subject, Description);
	public static IAsyncEnumerable<MatterNote> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
		var query = $"SELECT MATTNOTE, NOTEINDX, NOTE_200 FROM {SourceLegacyCategories.PM00201}";
		return LegacyParser.ListAsync<MatterNote>(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
