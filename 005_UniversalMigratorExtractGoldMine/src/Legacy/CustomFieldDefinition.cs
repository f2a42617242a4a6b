using System.Collections.Generic;

namespace UniversalMigrator.Extract.GoldMine.Legacy
{
	/// <summary>
	/// Definition of a custom field on GoldMine tables.
	///
	/// Custom fields are anything that has FIELD 1-150.
	/// </summary>
	internal partial record CustomFieldDefinition : UniversalMigrator.Storage.Legacy.LegacyRecord<string>
	{
		/// <summary>What type of item is the parent.</summary>
		public required CustomFieldParentType ParentType { get; init; }

		/// <summary>
		/// Table the custom field is on.
		/// </summary>
		public required string Table { get; init; }

		/// <summary>Specific column the custom field is on.</summary>
		public required string Column { get; init; }

		/// <summary>Custom field type.</summary>
		public required CustomFieldDefinitionType Type { get; init; }

		/// <summary>Default name of the custom field.</summary>
		public required string DefaultName { get; init; }

		/// <summary>Custom name of the custom field.</summary>
		public required string CustomName { get; init; }

		/// <summary>User-defined name of the custom field.</summary>
		public required string VisibleName { get; init; }

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
			=> base
				.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(Type)
				.Data.AddNamespace(
					Table,
					Column
				)
				.Postfix.Add(
					DefaultName,
					CustomName
				);

		/// <summary>
		/// Builds one definition from a single row. Type, names, table and column are trimmed, and
		/// each is asserted non-null.
		/// </summary>
		private static CustomFieldDefinition Parser(System.Data.DataReaderParserContext Context)
		{
			const string COLUMN_FIELD_TYPE = "FIELDTYPE";
			const string COLUMN_FIELD_DEFINED = "FIELDDEF";
			const string COLUMN_FIELD_DEFINED_1 = "FIELDDEF1";
			const string COLUMN_FIELD_LABEL = "FIELDLABEL";

			// The type code is upper-cased before matching, so case in the stored code does not
			// matter. Codes that are not recognised become Unknown rather than failing.
			var type		= CustomFieldDefinitionTypes.Parse(Context.TryParseString(COLUMN_FIELD_TYPE, true)!);
			var defaultName = Context.TryParseString(COLUMN_FIELD_DEFINED, true)!;
			var customName	= Context.TryParseString(COLUMN_FIELD_DEFINED_1, true)!;
			// The visible name prefers the custom name and falls back to the default name when the
			// custom name is blank. For example, custom "" and default "FIELD1" gives "FIELD1".
			var visibleName	= new List<string>{customName, defaultName}.WhereIsNotBlank().Coalesce();

			return new CustomFieldDefinition {
				Id = Context.RecordId(COLUMN_FIELD_ID),
				ParentType = CustomFieldParentType.Contact,
				Table = Context.TryParseString(COLUMN_FIELD_TABLE, true)!,
				Column = Context.TryParseString(COLUMN_FIELD_COLUMN, true)!,
				Type = type,
				DefaultName = defaultName,
				CustomName = customName,
				VisibleName = visibleName
			};
		}

		/// <summary>
		/// Streams every row of ACODEREF whose field number is non-zero. Rows come back in
		/// field-number order.
		/// </summary>
		public static System.Collections.Generic.IAsyncEnumerable<CustomFieldDefinition> ListAsync(
			string ConnectionString,
			UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
			System.Threading.CancellationToken Token = default
		) {
			// This column is used only to filter and order the query. It is not read into the
			// record.
			const string COLUMN_FIELD_NUMBER = "FIELDNUMBER";

			// Rows with a field number of 0 are excluded, so only numbered fields are parsed.
			var Query = $"""
				SELECT
					*
				FROM ACODEREF
				WHERE
					{COLUMN_FIELD_NUMBER} != 0
				ORDER BY
					{COLUMN_FIELD_NUMBER}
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
