/*
 * Streams the CONTACT rows of ASIXVIEW, ordered by VIEWNAME, as CustomFieldView records. ListAsync
 * builds the query and hands it with Parser to LegacyParser.ListAsync, which calls Parser for each
 * row. Parser reads trimmed string columns and derives ParentType from the row's TABLENAME through
 * CustomFieldParentTypes.Parse.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.GoldMine.Legacy
{
	internal partial record CustomFieldView : UniversalMigrator.Storage.Legacy.LegacyRecord<string>
	{
		public required CustomFieldParentType ParentType { get; init; }

		public required string ViewId { get; init; }

		public required string Label { get; init; }

		public required string Column { get; init; }

		public required string Expression { get; init; }

		/// <summary>
		/// Debugger text shows the parent type, then the DBFIELD column as prefix and the label as
		/// data.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
			=> base
				.GetDebuggerDisplayBuilder(Builder)
					.Type.Add(ParentType)
					.Prefix.Add(Column)
					.Data.Add(Label);

		private static CustomFieldView Parser(System.Data.DataReaderParserContext Context)
		{
			const string COLUMN_VIEW_TABLE		= "TABLENAME";
			const string COLUMN_VIEW_ID			= "VIEWNAME";
			const string COLUMN_VIEW_LABEL		= "LABEL";
			const string COLUMN_VIEW_COLUMN		= "DBFIELD";
			const string COLUMN_VIEW_EXPRESSION	= "EXPRESSION";

			// TABLENAME is trimmed before parsing, so a padded value such as "CONTACT  " still
			// gives Contact.
			var parentTable 	= Context.TryParseString(COLUMN_VIEW_TABLE, trimWhitespace: true);
			var parentType		= CustomFieldParentTypes.Parse(parentTable!);

			return new CustomFieldView
			{
				Id = Context.RecordId(COLUMN_FIELD_ID),
				ViewId = Context.TryParseString(COLUMN_VIEW_ID, trimWhitespace: true)!,
				Label = Context.TryParseString(COLUMN_VIEW_LABEL, trimWhitespace: true)!,
				Column = Context.TryParseString(COLUMN_VIEW_COLUMN, trimWhitespace: true)!,
				Expression = Context.TryParseString(COLUMN_VIEW_EXPRESSION, trimWhitespace: true)!,
				ParentType = parentType
			};
		}

		public static System.Collections.Generic.IAsyncEnumerable<CustomFieldView> ListAsync(
			string ConnectionString,
			UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
			System.Threading.CancellationToken Token = default
		) {
			// The WHERE clause limits rows to CONTACT, so each view returned here resolves to
			// Contact.
			var Query = @$"
SELECT
	*

FROM ASIXVIEW
WHERE
	TABLENAME = 'CONTACT'

ORDER BY
	VIEWNAME
";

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
