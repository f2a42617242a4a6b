/*
 * Holds one address-type entry from JSON, pairing a numeric AddressId with its Type text, which
 * defaults to ContactAddressTypes.ClassName when absent.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record ContactAddressTypeJson : JsonRecord
{
    public long AddressId { get; init; }
    public string Type { get; init; } = ContactAddressTypes.ClassName;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
         .Id.Add(AddressId)
       .Data.Add(Type);

    public ContactAddressTypeJson() { }
}
