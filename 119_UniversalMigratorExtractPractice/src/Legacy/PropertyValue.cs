/*
 * Loads stored property values as PropertyValue records, one per row of the property value table.
 * ListAsync sends an unfiltered SELECT with the private Parser to LegacyParser.ListAsync. Parser
 * fills the link to the owning definition, an optional parent value, the labels, the raw value and
 * the five typed value slots inherited from PropertyValueBase, each read through its own context
 * helper, plus the audit fields.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy
{
	internal record PropertyValue : PropertyValueBase
	{
		public required long? ParentPropertyValueId { get; init; }

		public required string? Subject { get; init; }

		public required string? Description { get; init; }

		/// <summary>
		/// Calls the base first, so the display lists the five typed values before Subject.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Subject);
		}

		static PropertyValue Parser( DataReaderParserContext Context )
		{
			// PropertyId comes from this table's id_pydef column, the same column name Property
			// reads its Id from, which ties each value to its definition; id_parent_pyval goes
			// through ZeroIsNull just as the parent definition id does in Property.
			return new PropertyValue()
			{
				Id = Context.TryParseLong( $"{Maps.Tables.PropertyValue}.id_pyval" ),
				PropertyId = Context.TryParseLong( $"{Maps.Tables.PropertyValue}.id_pydef" ),

				ParentPropertyValueId = Context.TryParseLong( $"{Maps.Tables.PropertyValue}.id_parent_pyval" ).ZeroIsNull(),
				Value = Context.TryParseString( $"{Maps.Tables.PropertyValue}.value_pyval", true ),
				Subject = Context.TryParseString( $"{Maps.Tables.PropertyValue}.label_pyval", true ),
				Description = Context.ParseString( $"{Maps.Tables.PropertyValue}.description_pyval", true ),

				StringValue = Context.StringValue( $"{Maps.Tables.PropertyValue}.string_value_pyval" ),
				DateTimeValue = Context.DateTimeValue( $"{Maps.Tables.PropertyValue}.date_value_pyval" ),
				BooleanValue = Context.BooleanValue( $"{Maps.Tables.PropertyValue}.boolean_value_pyval" ),
				DecimalValue = Context.DecimalValue( $"{Maps.Tables.PropertyValue}.decimal_value_pyval" ),
				LongValue = Context.LongValue( $"{Maps.Tables.PropertyValue}.number_value_pyval" ),

				UniqueId = Context.UniqueId( $"{Maps.Tables.PropertyValue}.{Maps.Columns.UniqueId}" ),
				Created_At = Context.CreatedOn( $"{Maps.Tables.PropertyValue}.created_date_pyval" ),
				Updated_At = Context.LastUpdatedOn( $"{Maps.Tables.PropertyValue}.last_updated_date_pyval" ),
				Created_By_UserName = Context.CreatedBy( $"{Maps.Tables.PropertyValue}.created_by_pyval" ),
				Updated_By_UserName = Context.LastUpdatedBy( $"{Maps.Tables.PropertyValue}.last_updated_by_pyval" ),
			};
		}

		public static IAsyncEnumerable<PropertyValue> ListAsync( string ConnectionString,
			DatabaseConnectionType ConnectionType, CancellationToken Token = default )
		{
			string Command = $"SELECT {Maps.Tables.PropertyValue}.* FROM {Maps.Tables.PropertyValue}";
			return LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, Command, Token );
		}
	}
}
