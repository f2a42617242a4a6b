/*
 * Models one custom attribute value as an immutable record keyed by the inherited long Id. Its
 * Value and Description start as empty strings. The debugger view shows all three.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.NetDocuments;

[System.Diagnostics.CodeAnalysis.SuppressMessage("csharpsquid", "S3218")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("csharpsquid", "S4035")]
public record CustomAttributeValueJson : JsonRecord<long>
{
    public string Value { get; init; } = System.String.Empty;

    public string Description { get; init; } = System.String.Empty;

    [UnconditionalSuppressMessage("ReSharper", "RedundantStringFormatCall", Justification = "AOT")]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base output comes first, then the Id, Value and Description, each in its own display
        // section.
        return base.GetDebuggerDisplayBuilder(Builder)
              .Id.Add(Id)
              .Data.Add(Value)
              .Postfix.Add(Description);
    }

    public CustomAttributeValueJson()
    {
        Value = System.String.Empty;
        Description = System.String.Empty;
    }
}
