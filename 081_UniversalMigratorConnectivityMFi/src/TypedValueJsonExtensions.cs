using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.MFiles;

/// <summary>
///     Useful methods on <see cref="PropertyValueJson" />
/// </summary>
public static class TypedValueJsonExtensions
{
    /// <summary>
    ///     Get the value from the typed value of the property value and return it as its C# <see cref="DataType" /> equivalent
    /// </summary>
    /// <param name="This">
    ///     The <see cref="PropertyValueJson" /> on which this extension operates
    /// </param>
    /// <returns>
    ///     The value of the <see cref="TypedValueJson" /> modelled in its native C# type
    /// </returns>
    public static object? GetValue(this PropertyValueJson? This)
        => This?.TypedValue.GetValue();

    /// <summary>
    /// A null property value yields an empty sequence rather than null, so callers can enumerate
    /// the result directly.
    /// </summary>
    public static IEnumerable<LookupJson> GetLookupValues(this PropertyValueJson? This)
        => This?.TypedValue.GetLookupValues() ?? [];

    /// <summary>
    ///     Get the lookup values from a property value
    /// </summary>
    /// <param name="This">
    ///     The <see cref="TypedValueJson" /> on which this extension operates
    /// </param>
    /// <returns>
    ///     The lookup values of the <see cref="TypedValueJson" /> modelled in its native C# type
    /// </returns>
    public static IEnumerable<LookupJson> GetLookupValues(this TypedValueJson This)
    {
        // Lookups are taken from the decoded value, so this depends on GetValue mapping Lookup and
        // MultiSelectLookup to these two shapes.
        var value = GetValue(This);
        // Any other data type, and a missing value, falls through both cases and produces an empty
        // sequence.
        switch (value)
        {
            case LookupJson l:
                yield return l;
                break;
            // A multi-select property arrives as an immutable array and is flattened one lookup at
            // a time.
            case ImmutableArray<LookupJson> ls:
                foreach (var l in ls)
                    yield return l;
                break;
        }
    }

    /// <summary>
    ///     Get the value from the typed value and return it as its C# <see cref="DataType" /> equivalent
    /// </summary>
    /// <param name="This">
    ///     The <see cref="TypedValueJson" /> on which this extension operates
    /// </param>
    /// <returns>
    ///     The value of the <see cref="TypedValueJson" /> modelled in its native C# type
    /// </returns>
    public static object? GetValue(this TypedValueJson? This)
    {
        // Stays null when the typed value is null or reports no value, so the Value payload is
        // never read in that case.
        object? rv = null;
        if (This is { HasValue: true, Value: var value })
        {
            // Integer and Long both come back as long; Date and Timestamp both come back as
            // DateTimeOffset. Time, FILETIME and ACL throw instead of returning, and unlisted
            // types return the raw payload unchanged.
            rv = This.DataType switch
                 {
                     DataType.TextLine => StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<string>(value),
                     DataType.Integer => StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<long>(value),
                     DataType.Double => StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<double>(value),
                     DataType.Date => StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<DateTimeOffset>(value),
                     DataType.Time => throw new NotImplementedException(),
                     DataType.Timestamp => StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<DateTimeOffset>(value),
                     DataType.Boolean => StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<bool>(value),
                     DataType.Lookup => This.Lookup,
                     DataType.MultiSelectLookup => This.Lookups,
                     DataType.Long => StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<long>(value),
                     DataType.FILETIME => throw new NotImplementedException(),
                     DataType.TextArea => StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<string>(value),
                     DataType.ACL => throw new NotImplementedException(),
                     _ => value
                 };
        }

        return rv;
    }
}
