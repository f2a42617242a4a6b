/*
 * Loads property definitions from the property definition table as Property records. ListAsync
 * passes an unfiltered SELECT and the private Parser to LegacyParser.ListAsync, and Parser maps
 * each row's table-qualified columns, turning the numeric type and data type codes into enums
 * through PropertyTypes.Parse and PropertyDataTypes.Parse. A definition can point at a parent
 * definition through ParentCustomFieldDefinitionId, and its Id is what PropertyValue.PropertyId
 * refers to through the shared id_pydef column name.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy
{
	internal record Property : AuditRecord<long>
	{
		public required PropertyType PropertyType { get; init; }

		public required PropertyDataType DataType { get; init; }

		public required long? ParentCustomFieldDefinitionId { get; init; }

		public required string? ReferenceCode { get; init; }

		public required string? Subject { get; init; }

		public required string? Description { get; init; }

		public required bool IsPicklist { get; init; }

		/// <summary>
		/// Adds only Subject to the base display data; the property type and data type are not
		/// shown.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Subject);
		}

		static Property Parser( DataReaderParserContext Context )
		{
			// Codes outside the switch ranges, including a null code, become Unknown rather than
			// failing: proptype_id 3 gives ClientProperty and 8 gives Unknown; data_type 2 gives
			// Decimal and 7 gives Unknown.
			return new Property()
			{
				Id = Context.TryParseLong( $"{Maps.Tables.PropertyDefinition}.id_pydef" ),

				ParentCustomFieldDefinitionId = Context.TryParseLong( $"{Maps.Tables.PropertyDefinition}.id_parent_pydef" ).ZeroIsNull(),
				ReferenceCode = Context.TryParseString( $"{Maps.Tables.PropertyDefinition}.propnum_pydef", true ),
				Subject = Context.TryParseString( $"{Maps.Tables.PropertyDefinition}.label_pydef", true ),
				Description = Context.ParseString( $"{Maps.Tables.PropertyDefinition}.description_pydef", true ),

				PropertyType = PropertyTypes.Parse( Context.TryParseLong( $"{Maps.Tables.PropertyDefinition}.proptype_id_pydef" ) ),
				DataType = PropertyDataTypes.Parse( Context.TryParseLong( $"{Maps.Tables.PropertyDefinition}.data_type_pydef" ) ),
				IsPicklist = Context.TryParseBool( $"{Maps.Tables.PropertyDefinition}.picklist_pydef" ),

				UniqueId = Context.UniqueId( $"{Maps.Tables.PropertyDefinition}.{Maps.Columns.UniqueId}" ),
				Created_At = Context.CreatedOn( $"{Maps.Tables.PropertyDefinition}.created_date_pydef" ),
				Updated_At = Context.LastUpdatedOn( $"{Maps.Tables.PropertyDefinition}.last_updated_date_pydef" ),
				Created_By_UserName = Context.CreatedBy( $"{Maps.Tables.PropertyDefinition}.created_by_pydef" ),
				Updated_By_UserName = Context.LastUpdatedBy( $"{Maps.Tables.PropertyDefinition}.last_updated_by_pydef" ),
			};
		}

		public static IAsyncEnumerable<Property> ListAsync( string ConnectionString,
			DatabaseConnectionType ConnectionType, CancellationToken Token = default )
		{
			string Command = $"SELECT {Maps.Tables.PropertyDefinition}.* FROM {Maps.Tables.PropertyDefinition}";
			return LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, Command, Token );
		}
	}
}
