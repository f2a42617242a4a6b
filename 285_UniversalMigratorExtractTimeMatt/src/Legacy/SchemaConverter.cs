/*
 * Turns a custom field schema into view objects by walking its header, its three tabs and each
 * tab's areas. Each element gets its definition by looking up its PropertyId in the one Properties
 * dictionary that is passed down every call. Each overload returns null only when its input is
 * null.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;

internal static class SchemaConverter
{
	[return: NotNullIfNotNull(nameof(This))]
	public static CustomFieldView? ToView(this CustomFieldSchema? This, string Code, ImmutableDictionary<long, CustomFieldDefinition> Properties)
	{
		CustomFieldView? Output = default;
		if (This is not null)
		{
			Output = new()
			{
				Code = Code,
				Header = ToView(This.Header, Properties),
				Tab01 = ToView(This.Tab01, Properties),
				Tab02 = ToView(This.Tab02, Properties),
				Tab03 = ToView(This.Tab03, Properties)
			};
		}
		return Output;
	}

	[return: NotNullIfNotNull(nameof(This))]
	public static TabView? ToView(this TabSchema? This, ImmutableDictionary<long, CustomFieldDefinition> Properties)
	{
		TabView? Output = default;
		if (This is not null)
		{
			Output = new()
			{
				Definition = Properties.TryGetValue(This.PropertyId, default(CustomFieldDefinition?)),
				Schema = This,
				Areas = This.Areas.Select(x => x.ToView(Properties)).WhereIsNotNull().ToImmutableArray()
			};
		}
		return Output;
	}

	[return: NotNullIfNotNull(nameof(This))]
	public static CustomColumnView? ToView(this CustomColumnSchema? This, ImmutableDictionary<long, CustomFieldDefinition> Properties)
	{
		CustomColumnView? Output = default;
		if (This is not null)
		{
			// The definition is fetched once because it feeds both Definition and the parsed
			// DataType.
			CustomFieldDefinition? Definition = Properties.TryGetValue(This.PropertyId, default(CustomFieldDefinition?));
			// If FieldDataTypes.Parse yields null, GetValueOrDefault leaves DataType at the enum's
			// default value.
			Output = new()
			{
				Definition = Definition,
				Schema = This,
				DataType = FieldDataTypes.Parse(Definition?.DataType).GetValueOrDefault()
			};
		}
		return Output;
	}
}
