/*
 * Provides the base for readers that turn a schema into frames of custom field definitions and
 * picklist items, plus the id helpers subclasses share. A picklist item id is built in two steps:
 * first find which controller picklist indexes the item is valid for, then join schema, field,
 * type, value and that index set into one aggregate id.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.SalesForceBase.Caching;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Extract.SalesForceBase.Agents;

public abstract class SchemaReader : DisplayClass
{
	public abstract IEnumerable<Frame<CustomFieldPresetPacket>> GetCustomFieldPicklistItems(TableApiCacheBase Tables, TableNameResolverBase TableNames, SchemaJson Schema);
	public abstract IEnumerable<Frame<CustomFieldDefinitionPacket>> GetCustomFieldDefinition(TableApiCacheBase Tables, TableNameResolverBase TableNames, SchemaJson Schema);

	protected static string GetCustomFieldId(string ParentType, string? KeyPrefix, string FieldName, string? FieldType)
	{
		return Frame.AggregateId(ParentType, KeyPrefix.Coalesce(), FieldName, FieldType.Coalesce());
	}

	protected static string GetCustomItemId(SchemaJson Schema, FieldJson? Field, string? FieldType, string? Value, IHasJsonExtensionData Values)
	{
		// Stays null unless a matching dependent picklist entry shares an index with the record's
		// controller value.
		var valid_for = default(ImmutableHashSet<int>);
		var controller_name = Field?.ControllerName;
		if (controller_name is not null && controller_name.IsNotBlank())
		{
			var controller = Schema.Fields.TryGetValue(controller_name, default(FieldJson));
			// The record's controller value, read from its JSON extension data, is formatted to a
			// string so it can be compared with picklist values.
			var controller_value = $"{Values.JsonExtensionData.TryGetValue(controller_name, default(JsonElement?))}";
			// These are the positions in the controller's picklist that hold the current value.
			// For example, controller values [A,B,A] with current value A give {0,2}.
			var controller_indexes = (controller?.PicklistValues).EmptyIfNull().WithIndexes().Where(_ => _.Item.Value == controller_value).Select(_ => _.Index).ToImmutableHashSet();

			foreach (var item in (Field?.PicklistValues).EmptyIfNull().Where(_ => _.Value == Value).ToList())
			{
				var indexes = item.ValidForParentPicklistIndexes;
				// The first entry whose valid-parent indexes overlap those positions wins. Its
				// whole index set is used, not just the overlap.
				if (indexes is not null && indexes.Intersect(controller_indexes) is { } common && common.Any())
				{
					valid_for = indexes;
					break;
				}
			}
		}
		return GetCustomItemId(Schema.Name, Field?.Name, FieldType, Value, valid_for);
	}

	protected static string GetCustomItemId(string SchemaName, string? FieldName, string? FieldType, string? Value, ImmutableHashSet<int>? ValidFor)
	{
		// The index set is converted to a string so it can be aggregated with the other id parts.
		var valid_for = SalesforceValidForConverter.ToBase64String(ValidFor);
		return Frame.AggregateId(SchemaName, FieldName, FieldType.Coalesce(), Value, valid_for);
	}
}
