/*
 * Represents a payment method read from JSON: its name, type and active flag, which are also shown
 * in the debugger display text.
 */
using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record PaymentMethodJson : JsonBase
{
    [JsonPropertyName("Name")]
    public string Name { get; init; }

    [JsonPropertyName("Type")]
    public PaymentMethodType Type { get; init; }

    /// <summary>
    /// The JSON key "Active" is read into the property IsActive.
    /// </summary>
    [JsonPropertyName("Active")]
    public bool IsActive { get; init; }

    /// <summary>Returns a <see cref="DisplayBuilder"/> instance to use in iterative display building chains.</summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type)
        .Data.Add(Name);
}
