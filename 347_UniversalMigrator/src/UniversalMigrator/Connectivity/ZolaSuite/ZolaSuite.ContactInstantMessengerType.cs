/*
 * Holds one messenger-type lookup entry from JSON: numeric Id plus Type text, which defaults to
 * ContactAddressTypes.ClassName when the JSON omits it.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record ContactInstantMessengerTypeJson : JsonRecord
{
    public long Id { get; init; }
    public string Type { get; init; } = ContactAddressTypes.ClassName;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
         .Id.Add(Id)
       .Data.Add(Type);

    public ContactInstantMessengerTypeJson() { }
}
