/*
 * Extension methods that build request content on an ExpandoObject. Each method adds a property
 * only when a value is present, and names it with the caller's argument text in lowercase, so
 * McAdd(Email) writes "email". The command and command-list overloads first turn commands into
 * content with GetContent, then pass it to the generic Optional overload.
 */
using System.Collections.Immutable;
using System.Data;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik;

internal static class ExpandoObjectExtensions
{
	public static ExpandoObject McAdd<TCommand>(this ExpandoObject This, ImmutableList<TCommand>? Value, [CallerArgumentExpression(nameof(Value))] string? key = null)
	where TCommand : CommandBase
	{
		ExpandoObject output = This;

		if( Value != null )
		{
			Optional<List<ExpandoObject>> value =
				Optional.Create(
					Value
						.Select(x => x.GetContent())
						.ToList()
				);
			// The key is passed on by hand; otherwise the inner call would take "value" as the
			// property name.
			output = output.McAdd(value, key);
		}
	
		return output;
	}
	
	public static ExpandoObject McAdd(this ExpandoObject This, CommandBase? Value, [CallerArgumentExpression(nameof(Value))] string? key = null)
	{
		ExpandoObject output = This;

		if( Value != null )
		{
			Optional<ExpandoObject> value =
				Optional.Create(Value.GetContent());
			output = output.McAdd(value, key);
		}
	
		return output;
	}
	
	public static ExpandoObject McAdd<T>(this ExpandoObject This, Optional<T> Value, [CallerArgumentExpression(nameof(Value))] string? key = null)
	{
		ExpandoObject output = This;

		if( Value.IsPresent )
		{
			string name = key?.ToLowerInvariant() ?? string.Empty;
			object? value = Value.Value;
			// An enum value becomes its lowercase name, so a member Open is sent as "open". A
			// present null is passed on as null.
			if( value?.GetType()?.IsEnum == true )
				value = $"{value}".ToLowerInvariant();
			output = This.AddProperty(value, name);
		}
	
		return output;
	}

	public static ExpandoObject McAdd<T>
	(
		this ExpandoObject This,
		Optional<T> Value,
		Func<T,string> GetStringValue,
		[CallerArgumentExpression(nameof(Value))] string? key = null
	)
	{
		ExpandoObject output = This;

		if( Value.IsPresent )
		{
			string name = key?.ToLowerInvariant() ?? string.Empty;
			T value = Value.Value;
			// The caller's function supplies the text, so enum values are not lowercased here.
			string nextValue = GetStringValue(value);
			output = This.AddProperty(nextValue, name);
		}
	
		return output;
	}
}
