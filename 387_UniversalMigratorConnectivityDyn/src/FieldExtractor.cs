/*
 * Builds, once per JSON record type, the field names to request from the service, using each
 * property's JSON name. The generic static constructor runs on first access to a given TJson and
 * caches three lists: the id field, the names as written, and the names in lower case. The
 * non-generic helpers just return the lower-case list in its different forms.
 */
using System.Collections.Immutable;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public static class FieldExtractor
{
	public static FieldExtractorValues Values<TJson>()
	{
		return FieldExtractor<TJson>.LowerCase;
	}
	public static ImmutableArray<string> FieldList<TJson>()
	{
		return FieldExtractor<TJson>.LowerCase.AsList;
	}
	public static string FieldString<TJson>()
	{
		return FieldExtractor<TJson>.LowerCase.AsString;
	}
}

public static class FieldExtractor<TJson>
{
	public static FieldExtractorValues Id { get; }
	public static FieldExtractorValues LowerCase { get; }
	public static FieldExtractorValues ExactCase { get; }

	/// <summary>
	/// Runs once for each TJson, so a change to the type's properties shows only after restart.
	/// </summary>
	static FieldExtractor()
	{
		var FieldList = new HashSet<string>();
		var IdField = "";
		foreach (var Property in typeof(TJson).GetProperties())
		{
			var FirstTime = true;
			// Extension-data properties collect unknown JSON keys and are not real columns, so
			// they are left out of the list.
			if (Property.GetCustomAttribute<JsonExtensionDataAttribute>() != null)
			{
				FirstTime = false;
			}
			if (FirstTime)
			{
				var PropertyName = GetPropertyName(Property);
				FieldList.Add(PropertyName);
				// The id is found by CLR property name, not JSON name; with no Id property IdField
				// stays "" and Id holds that one entry.
				if (Property.Name == nameof(CrmBaseEntity.Id))
				{
					IdField = PropertyName;
				}
			}
		}
		Id = FieldExtractorValues.Create([IdField]);

		// For Id renamed to activityid plus Subject, ExactCase sorts to activityid, Subject, and
		// LowerCase gives activityid, subject, merging names that differ only by case.
		ExactCase = FieldExtractorValues.Create(FieldList.WhereIsNotBlank().Order().Distinct().ToImmutableArray());
		LowerCase = FieldExtractorValues.Create(FieldList.Select(x => x.ToLowerInvariant()).WhereIsNotBlank().Order().Distinct().ToImmutableArray());
	}

	private static string GetPropertyName(PropertyInfo Property)
	{
		// Base case
		var ReturnValue = Property.Name;

		// Are we renamed?
		var RenamedProperty = Property.GetCustomAttribute<JsonPropertyNameAttribute>();
		if (RenamedProperty != null)
		{
			ReturnValue = RenamedProperty.Name;
		}

		// This is important for expand sets
		ReturnValue = ReturnValue.Split(".").Coalesce();
		return ReturnValue;
	}
}

public record FieldExtractorValues : DisplayRecord
{
	public static FieldExtractorValues Create(ImmutableArray<string> FieldList)
	{
		return new FieldExtractorValues()
		{
			AsList = FieldList,
			AsString = FieldList.JoinComma(),
		};
	}
	public required ImmutableArray<string> AsList { get; init; }
	public required string AsString { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(AsString);
	}
}
