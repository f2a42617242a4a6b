/*
 * Base for the JSON request types: subclasses build their body in GetNextContent, which the
 * explicit ICustomContent member forwards.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Data;
public abstract class RequestBase
    : DisplayClass
    , ICustomContent<ExpandoObject>
{
    protected abstract object GetNextContent();
    object? ICustomContent<ExpandoObject>.GetNextContent() => GetNextContent();
    protected static string LowerStringValue<T>(T Value) => $"{Value}".ToLowerInvariant();
    
    /// <summary>
    /// Truncates toward zero, so 90.7 seconds gives 90; null gives null.
    /// </summary>
    protected static long? DuationInSeconds(TimeSpan? Input) =>
        (Input is null
            ? default(double?)
            : Input.Value.TotalSeconds)
            is { } x
            ? (long)x
            : default(long?)
            ;
}
