/*
 * Reads matter notes from a legacy database. ListAsync gives LegacyParser the MatterNote_List SQL
 * together with the Parser below, which maps each row to a note record.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy
{
	using System.Text.Json.Serialization;
	using System.Runtime.CompilerServices;
	using System.Diagnostics.CodeAnalysis;
	using System.Collections.Generic;
	using System.Threading;
	using System;
	using UniversalMigrator.Storage;
	using UniversalMigrator.Storage.Legacy;
	/// <summary>
	/// Keyed by a trimmed string taken from the cnId column, unlike the long-keyed matter records.
	/// It carries a MatterId but does not implement IHasMatterId.
	/// </summary>
	internal record MatterNote : LegacyRecord<string>
	{
		public required long MatterId { get; init; }
		public required string? NoteCategory { get; init; }
		public required string? Description { get; init; }
		/// <summary>
		/// Non-nullable, and stored straight from TryParseDateTime without the OldIsNull step that
		/// the accident dates go through.
		/// </summary>
		public required DateTime Date { get; init; }
		public required long? UserId { get; init; }
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
		private static MatterNote Parser(DataReaderParserContext Context) => new MatterNote
		{
			Id = Context.TryParseString(DataColumnName.cnId, trim: true),
			MatterId = Context.CaseId(DataColumnName.id),
			Date = Context.TryParseDateTime(DataColumnName.cndToucheDate),
			NoteCategory = Context.TryParseString(DataColumnName.noteCategory, trim: true),
			Description = Context.TryParseString(DataColumnName.fullNote, trim: true),
			UserId = Context.TryParseLong(DataColumnName.userID).ZeroIsNull(),
		};
		public static IAsyncEnumerable<MatterNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string sQL = SqlStrings.MatterNote_List;
			// No WhereIdIsValid filter is applied here, so the stream from LegacyParser is
			// returned as it is.
			return LegacyParser.ListAsync<MatterNote>(ConnectionString, ConnectionType, Parser, sQL, Token);
		}
	}
}
