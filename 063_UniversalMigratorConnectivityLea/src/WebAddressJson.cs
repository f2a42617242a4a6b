/*
 * Holds one web address read from JSON, with its type mapped to WebAddressType and the address
 * text defaulting to empty.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Leap;

using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

public record WebAddressJson : DisplayRecord
{
    [JsonPropertyName("type")] public WebAddressType Type { get; init; }
    [JsonPropertyName("address")] public string Address { get; init; } = "";

    /// <summary>
    /// The debugger view shows the address type followed by the address text.
    /// </summary>
    [DebuggerStepThrough]
    [ExcludeFromCodeCoverage]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Address);
}
