/*
 * Describes a party related to a matter, keyed by a string id from JsonBase<string>. The contact
 * lists are nullable arrays, so null means absent, unlike an empty array.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.FirmCentral.Contacts;

namespace UniversalMigrator.Connectivity.FirmCentral.Matters.Item;

public record RelatedIdentityJson : JsonBase<string>
{
    public RelatedIdentityJson()
    {
    }

    public string? Name { get; init; }
    public bool? SelfRepresented { get; init; }
    public ImmutableArray<PhoneNumberJson>? PhoneNumbers { get; init; }
    public ImmutableArray<EmailAddressJson>? EmailAddresses { get; init; }
    public ImmutableArray<AddressJson>? Addresses { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Name);
}
