using System.Collections.Generic;

namespace UniversalMigrator.Extract.GoldMine.Legacy
{
	/// <summary>
	/// A simple option in a list of picklist values.
	///
	/// Multi-line is supported.
	/// </summary>
	internal partial record PicklistOption : UniversalMigrator.Storage.Legacy.LegacyRecord<string>
	{
		/// <summary>Name of the parent picklist.</summary>
		public required string Name { get; init; }

		/// <summary>
		/// Column the picklist is linked to.
		///
		/// This is actually the expected prefix for the Value records.
		/// </summary>
		public required string Column { get; init; }

		/// <summary>Picklist option type.</summary>
		public required PicklistOptionType Type { get; init; }

		/// <summary>Simple value that magically has the prefix.</summary>
		public required string Value { get; init; }

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
			=> base
				.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(Type)
				.Prefix.Add(Name)
				.Data.Add(Value);

		/// <summary>
		/// Splits the label into a type and a column. Headers keep the full label as their column.
		/// Other rows drop the label's last character and trim the rest.
		/// </summary>
		private static PicklistOption Parser(System.Data.DataReaderParserContext Context)
		{
			// Okay, this one needs parsing.
			var Label			= Context.TryParseString(COLUMN_PICKLIST_LABEL, true)!;
			// The type is decided from the label with its last character removed, the same cut
			// that is applied to Column below.
			var Type			= PicklistOptionTypes.Parse(Label);
			var Column			= Label;
			if (Type != PicklistOptionType.Header) {
				// This assumes the label has at least one character, since the range cannot be
				// taken on an empty string. For example, "ABC1" gives "ABC".
				Column = Label[..^1].Trim();
			}

			return new PicklistOption {
				Id = Context.RecordId(COLUMN_PICKLIST_ID),
				Name = Label,
				Type = Type,
				Column = Column,
				Value = Context.TryParseString(COLUMN_PICKLIST_VALUE, true)!
			};
		}

		/// <summary>
		/// Streams every ACFIELD row, ordered by picklist id.
		/// </summary>
		public static System.Collections.Generic.IAsyncEnumerable<PicklistOption> ListAsync(
			string ConnectionString,
			UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
			System.Threading.CancellationToken Token = default
		) {
			var Query = $"""
				SELECT
					*

				FROM ACFIELD

				ORDER BY
					{COLUMN_PICKLIST_ID}
				""";

			return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser,
				Query,
				Token
			);
		}
	}
}
