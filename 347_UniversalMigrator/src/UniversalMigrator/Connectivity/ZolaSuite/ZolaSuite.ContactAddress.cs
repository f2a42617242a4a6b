/*
 * Holds one contact address from JSON, tied to its owner by AddressTable and AddressRefId.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record ContactAddressJson : JsonRecord<long>
{
    public string Address1 { get; init; }
    public string Address2 { get; init; }
    public string AddressName { get; init; }
    public string City { get; init; }
    public string State { get; init; }
    public string Zip { get; init; }

    public long Country { get; init; }
    public string CountryName { get; init; }

    public ContactAddressType AddressType { get; init; }
    /// <summary>
    /// Keeps ContactAddressTypes.ClassName unless the JSON supplies a value.
    /// </summary>
    public string AddressTypeName { get; init; } = ContactAddressTypes.ClassName;

    public ContactReferenceTable AddressTable { get; init; }
    public long AddressRefId { get; init; }

    public bool? IsDeleted { get; init; }

    /// <summary>
    /// Summarises id, type, first address line and status; Id comes from the JsonRecord&lt;long&gt;
    /// base, and a null IsDeleted shows as not deleted.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
          .Id.Add(Id)
       .Type.Add(AddressType)
       .Data.Add(Address1)
     .Status.IsDeleted(IsDeleted ?? false);

    public ContactAddressJson() { }
}
