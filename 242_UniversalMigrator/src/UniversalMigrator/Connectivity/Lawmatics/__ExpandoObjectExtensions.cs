/*
 * Writes Optional values into ExpandoObject request content and names each property after the
 * caller's argument expression in lower case. An absent value leaves the object unchanged. A
 * present value, even a null one, goes through AddProperty.
 */
using System.Collections.Immutable;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Tasks;

namespace UniversalMigrator.Connectivity.Lawmatics;

internal static class __ExpandoObjectExtensions
{
	/// <summary>
	/// Replaces each sub-command with its content and drops any whose content is null. It then
	/// passes on the caller's PropertyPath, so the key comes from the caller's argument and not
	/// from the name converted.
	/// </summary>
	public static ExpandoObject AddCustom(
			this ExpandoObject This,
			Optional<ImmutableList<CustomFieldSubCommand>> Value,
			[CallerArgumentExpression("Value")] string? PropertyPath = null)
	{
		Optional<ImmutableList<ExpandoObject>> converted = new Optional<ImmutableList<ExpandoObject>>();
		
		if(Value.GetValue(out var valueSub))
		{
			converted = valueSub
				.Select(x => new
					{
						x,
						c = x.GetContent()
					})
				.Where(x => x.c != null)
				.Select(x => x.c!)
				.ToImmutableList();
		}
		
		return AddCustom(
			This,
			converted,
			PropertyPath);
	}
	
	public static ExpandoObject AddCustom<T>(
			this ExpandoObject This,
			Optional<T> Value,
			[CallerArgumentExpression("Value")] string? PropertyPath = null)
	{
		var result = This;

		if(Value.IsPresent)
		{
			var propertyName = PropertyPath?.ToLowerInvariant() ?? String.Empty;
			object? value = Value.Value;

			if(value is not null)
			{
				// An enum is written as its lowercased name, so a member named Checking becomes
				// checking.
				if(value.GetType()?.IsEnum == true)
				{
					value = $"{value}".ToLowerInvariant();
				}
			}

			result = This.AddProperty(
				value,
				propertyName);
		}
		
		return result;
	}

	/// <summary>
	/// A two-step path writes the value into a nested object: ("assets", "custom_field_id") gives
	/// assets.custom_field_id.
	/// </summary>
	public static ExpandoObject AddCustom<T>(
			this ExpandoObject This,
			Optional<T> Value,
			(string Parent, string Name) PropertyPath)
	{
		// The joined path is passed in explicitly, so it takes the place of the argument text and
		// is lowercased like any other key.
		return AddCustom(
			This,
			Value,
			$"{PropertyPath.Parent}.{PropertyPath.Name}");
	}
}
