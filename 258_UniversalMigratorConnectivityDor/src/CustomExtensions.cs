/*
 * Extension helpers for building Dordelio request payloads. The date overloads all end in the
 * DateTime one, which floors the value to whole seconds, formats it as ISO 8601 and strips any
 * trailing "Z" or "+00:00", so the text carries no zone marker. The AddCustom overloads add a
 * property to an ExpandoObject only when the Optional holds a value. The property name comes from
 * the caller's argument expression, so the caller's source text must match an allowed field name,
 * or a NotImplementedException is thrown.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public static class __CustomExtensions
{
    /// <summary>
    /// Offsets are converted to their UTC DateTime first, so the text shows UTC time.
    /// </summary>
    public static string ToDordelioDate(this DateTimeOffset? This) => ((DateTime?)This?.UtcDateTime).ToDordelioDate();

    public static string? ToDordelioDate(this DateTime? This)
    {
        string? Result = default;
        if (This.HasValue)
            Result = This.Value.ToDordelioDate();
        return Result;
    }

    public static string ToDordelioDate(this DateTimeOffset This) => This.UtcDateTime.ToDordelioDate();

    public static string ToDordelioDate(this DateTime This) => Math2.Floor(This, TimeSpans.OneSecond).Format().AsIso8601().Replace("Z", "", StringComparison.InvariantCultureIgnoreCase).Replace("+00:00", "", StringComparison.InvariantCultureIgnoreCase);
}

internal static class __ExpandoObjectExtensions
{
    /// <summary>
    /// The property is named with the caller's literal argument text, for example "Request.Status"
    /// for AddCustom(Request.Status), and nothing is checked against a field list.
    /// </summary>
    public static ExpandoObject AddCustom<T>(this ExpandoObject This, Optional<T> Value, [CallerArgumentExpression(nameof(Value))] string? PropertyPath = default)
    {
        var Result = This;
        if (Value.IsPresent && PropertyPath.IsNotBlank())
        {
            Result = This.AddProperty(Value, PropertyPath);
        }
        return Result;
    }

    public static ExpandoObject AddCustom<T>(this ExpandoObject This, Optional<T> Value, ImmutableHashSet<string> JsonFields, [CallerArgumentExpression(nameof(Value))] string? PropertyPath = default)
    {
        var Result = This;
        // Enum values are routed through the overload with the enum's member names as the value
        // set, so they are written by name.
        if (Value.Value?.GetType()?.IsEnum == true)
            Result = This.AddCustom(Value, JsonFields, Enum.GetNames(Value.Value.GetType()).ToImmutableHashSet(), PropertyPath: PropertyPath);
        else if (Value.IsPresent)
        {
            // TryGetValue yields the set's own stored string, and that string becomes the property
            // name.
            if (PropertyPath.IsNotBlank() && JsonFields.TryGetValue(PropertyPath, out var Name))
            {
                object? Content = Value.Value;
                Result = This.AddProperty(Content, Name);
            }
            else
            {
                // A present value whose argument text is not an allowed field is an error, not a
                // silent skip.
                throw InvalidProperty(PropertyPath, JsonFields);
            }
        }
        return Result;
    }

    public static ExpandoObject AddCustom<T>(this ExpandoObject This, Optional<T> Value, ImmutableHashSet<string> JsonFields, ImmutableHashSet<string> ValueFields, [CallerArgumentExpression(nameof(Value))] string? PropertyPath = default)
    {
        var Result = This;
        if (Value.IsPresent)
        {
            if (PropertyPath.IsNotBlank() && JsonFields.TryGetValue(PropertyPath, out var Name))
            {
                // For an enum, interpolation gives its member name, for example Color.Red gives
                // "Red", so it matches the names that Enum.GetNames supplied.
                string ValueName = $"{Value.Value}";
                if (ValueFields.TryGetValue(ValueName, out var JsonValue))
                {
                    Result = This.AddProperty(JsonValue, Name);
                }
                else
                {
                    throw InvalidValue(Name, ValueName, ValueFields);
                }
            }
            else
            {
                throw InvalidProperty(PropertyPath, JsonFields);
            }
        }
        return Result;
    }

    private static Exception InvalidProperty(string? Name, ImmutableHashSet<string> NameFields) => new NotImplementedException($"""Key '{Name}' must be one of {NameFields.JoinComma()}""");

    private static Exception InvalidValue(string Name, string Value, ImmutableHashSet<string> ValueFields) => new NotImplementedException($"""Key '{Name}' was '{Value}' but must be one of {ValueFields.JoinComma()}""");
}
