/*
 * Holds one instant-messenger account from JSON, declaring its own Id since its base is the
 * non-generic JsonRecord, tied to its owner by RefTable and RefId.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record ContactInstantMessengerJson : JsonRecord
{
    public long Id { get; init; }
    public long MessengerType { get; init; }
    /// <summary>
    /// Keeps ContactAddressTypes.ClassName unless the JSON supplies a name.
    /// </summary>
    public string MessengerTypeName { get; init; } = ContactAddressTypes.ClassName;
    public ContactReferenceTable RefTable { get; init; }
    public long RefId { get; init; }
    public string Username { get; init; }
    public bool? IsDeleted { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
           .Id.Add(Id)
         .Type.Add(MessengerType)
         .Data.Add(Username)
       .Status.IsDeleted(IsDeleted ?? false);

    public ContactInstantMessengerJson() { }
}
