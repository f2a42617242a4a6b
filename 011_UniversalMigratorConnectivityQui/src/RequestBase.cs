/*
 * Base record for request bodies that supply their payload through ICustomContent. Derived records
 * implement the protected GetNextContent, and the explicit interface member forwards to it.
 * NumericEnumConverter helps them emit enum values as numbers.
 */
using System;
using System.CodeDom;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public abstract record RequestBase : DisplayRecord, ICustomContent<ExpandoObject>
{

    protected abstract object GetNextContent();

    object ICustomContent<ExpandoObject>.GetNextContent()
    {
        return GetNextContent();
    }

    protected static long NumericEnumConverter<T>(T Input) where T : struct,IConvertible
    {
        if (!typeof(T).IsEnum)
        {
            throw new ArgumentException($"{nameof(Input)} must be an enumerated type");
        }

        // Non-enum structs throw ArgumentException above; the enum is converted to int and widened
        // to long.
        return Convert.ToInt32(Input);
    }
}
