/*
 * Callers reach a request's body through the explicit interface member, which forwards to the
 * overridable GetNextContent; the base returns null, while CursorRequest sends only its cursor.
 */
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.DropBox;


public abstract class RequestBase : DisplayClass, ICustomContent<ExpandoObject>
{
    object ICustomContent<ExpandoObject>.GetNextContent() => GetNextContent();


    protected virtual object GetNextContent() => null;


    /// <summary>
    /// Turns true into "true", for example.
    /// </summary>
    protected static string LowerStringValue<T>(T Value) => $"{Value}".ToLowerInvariant();
}



public class CursorRequest : RequestBase
{
    public Optional<string> Cursor { get; set; } = new();


    /// <inheritdoc/>
    protected override object GetNextContent() => new ExpandoObject()
        .AddProperty(Cursor, nameof(Cursor));
}
