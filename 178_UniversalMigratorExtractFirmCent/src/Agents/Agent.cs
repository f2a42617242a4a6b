/*
 * Base class for FirmCentral extractor agents, giving subclasses the shared API client info and
 * target time zone plus small helpers used while turning API records into packets. Both settings
 * must be set at initialisation and can only be read by derived agents. Concurrent item processing
 * is capped at AgentConcurrency.WebRequests. The helpers build contact role ids, custom field
 * values and map phone, email and address types onto packet locations.
 */
using System;
using System.Runtime;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FirmCentral.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Contacts;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

abstract class Agent<TData, TOptions>
    : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    // These are used by all FirmCentral agents.
    public required ApiClientInfoResults ApiClients { protected get; init; }
    public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

    protected static string OpposingParty { get; } = "OpposingParty";

    protected static string Serialize<T>(T Content) => ConfiguredJsonSerializers.Default.Serialize(Content);

    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

    protected static string ContactRoleId(string Role) => Frame.PrefixId(Frame.InternalPrefix, Role);

    /// <summary>
    /// For a TypeOption field with a non-blank value, the result is Frame.AggregateId of the field
    /// id and the raw Input.Value, so equal option text under different fields stays distinct; any
    /// other field returns the coalesced value unchanged.
    /// </summary>
    protected string GetCustomFieldValue(CustomFieldValueJson Input)
    {
        var TypeOptionValue = Input.Value.Coalesce();
        // We prefix the option value with its own ID to prevent possible collisions.
        if (Input.FieldType == CustomFieldDefinitionJsonFieldType.TypeOption && TypeOptionValue.IsNotBlank()) TypeOptionValue = Frame.AggregateId(Input.Id, Input.Value);
        return TypeOptionValue;
    }

    /// <summary>
    /// Maps a phone type to a location and kind, so Cell gives Private and Phone while BusinessFax
    /// gives Business and Fax; null or any unlisted type falls back to Unknown and Phone.
    /// </summary>
    protected static void GetAddressType(PhoneType? Input, out AddressPacketLocation Location, out PhoneAddressPacketKind Type)
        => (Location, Type) = Input switch
        {
            PhoneType.Business => (AddressPacketLocation.Physical, PhoneAddressPacketKind.Phone),
            PhoneType.BusinessFax => (AddressPacketLocation.Business, PhoneAddressPacketKind.Fax),
            PhoneType.Cell => (AddressPacketLocation.Private, PhoneAddressPacketKind.Phone),
            PhoneType.Pager => (AddressPacketLocation.Business, PhoneAddressPacketKind.Pager),
            _ => (AddressPacketLocation.Unknown, PhoneAddressPacketKind.Phone)
        };

    /// <summary>
    /// Null or any email type other than Email and WebSite maps to Unknown.
    /// </summary>
    protected static AddressPacketLocation GetLocation(EmailType? Input) => Input switch
    {
        EmailType.Email => AddressPacketLocation.Physical,
        EmailType.WebSite => AddressPacketLocation.Business,
        _ => AddressPacketLocation.Unknown
    };

    /// <summary>
    /// Only Business and Home are mapped; null or any other address type yields Unknown.
    /// </summary>
    protected static AddressPacketLocation GetLocation(AddressType? Input) => Input switch
    {
        AddressType.Business => AddressPacketLocation.Physical,
        AddressType.Home => AddressPacketLocation.Home,
        _ => AddressPacketLocation.Unknown
    };
}
