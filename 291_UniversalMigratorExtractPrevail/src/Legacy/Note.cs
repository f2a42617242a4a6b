/*
 * Reads note rows into Note records through LegacyParser.ListAsync with the SqlListNotes query.
 * Each note points at a parent record through ParentId and carries creation and update audit
 * fields.
 */
using UniversalMigrator.Extract.Prevail.Legacy.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy
{
	internal record Note : EditableRecord
	{
		/// <summary>
		/// Read as a boolean from the IsMatter00 column, alongside the ForeignId column that fills
		/// ParentId.
		/// </summary>
		public required Boolean IsMatter { get; init; }

		public required String? ParentId { get; init; }

		public required String? Description { get; init; }

		/// <inheritdoc />
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// The debugger display appends Description to whatever the base record shows.
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
		}

		private static Note Parser(DataReaderParserContext Context)
		{
			// Id is read from the Medical_ID column.
			return new Note
			{
				Id = Context.TryParseId(Resources.Medical_ID),
				ParentId = Context.TryParseString(Resources.ForeignId, true),
				IsMatter = Context.TryParseBool(Resources.IsMatter00),
				Description = Context.TryParseString(Resources.Description, true),
				Created_At = Context.TryParseCreatedAt(Resources.CreatedAt),
				Created_By = Context.TryParseCreatedBy (Resources.CreatedBy),
				Updated_At = Context.TryParseUpdatedAt(Resources.ChangedAt),
				Updated_By = Context.TryParseUpdatedBy (Resources.ChangedBy),
			};
		}

		public static IAsyncEnumerable<Note> ListAsync(
			String ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token = default)
		{
			var Sql = Resources.SqlListNotes;
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
		}
	}
}
