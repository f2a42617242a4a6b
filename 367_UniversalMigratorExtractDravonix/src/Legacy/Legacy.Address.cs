using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy;

/// <summary>
/// Represents a row in the ADDRESS table in the Dravonix 4.x database.
/// </summary>
internal record Address : LegacyRecord<long>
{
    /// <summary>
    /// The surrogate key used to select the parent record for this POI.
    /// </summary>
    public required long ParentId { get; init; }

    /// <summary>
    /// The discriminator indicating which type of parent record this POI representss.
    /// </summary>
    public required PolymorphicObjectType ParentType { get; init; }

    /// <summary>
    /// The type of address represented by this POI.
    /// </summary>
    public required AddressType Type { get; init; }

    /// <summary>
    /// The label identifying this POI.
    /// </summary>
    public required string Label { get; init; }

    /// <summary>
    /// The street name for this POI.
    /// </summary>
    public required string Street1 { get; init; }

    /// <summary>
    /// The street name for this POI.
    /// </summary>
    public required string Street2 { get; init; }

    /// <summary>
    /// The street name for this POI.
    /// </summary>
    public required string Street3 { get; init; }

    /// <summary>
    /// The city name for this POI.
    /// </summary>
    public required string City { get; init; }

    /// <summary>
    /// The postal code for this POI.
    /// </summary>
    public required string PostalCode { get; init; }

    /// <summary>
    /// The region name for this POI.
    /// </summary>
    public required string Region { get; init; }

    /// <summary>
    /// The country name for this POI.
    /// </summary>
    public required string Country { get; init; }

    /// <summary>
    /// The attention name for this POI.
    /// </summary>
    public required string AttentionTo { get; init; }

    /// <summary>
    /// The phone number for this POI.
    /// </summary>
    public required string Phone { get; init; }

    /// <summary>
    /// The fax number for this POI.
    /// </summary>
    public required string Fax { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // @formatter:off

        return base.GetDebuggerDisplayBuilder(Builder)
            .Type
                .Add(Type)
            .Data
                .Add(Street1)
        ;

        // @formatter:on
    }

    /// <summary>
    /// Builds one Address from the current reader row. Columns are read by the names listed in
    /// ListAsync, so a column used here must also appear in that SELECT list.
    /// </summary>
    private static Address? Parser(DataReaderParserContext Context)
    {
        // The parent and address type codes are decoded before the object initializer runs. A code
        // with no mapping never throws; for the address type, any value other than 0, 1 or 2
        // becomes AddressType.Unknown.
        PolymorphicObjectType parentType = PolymorphicObjectTypes.Parse(Context.TryParseLong(EntityAddress.ParentType));
        // Example: a stored 1 maps to Billing, and 7 maps to Unknown.
        AddressType type = AddressTypes.Parse(Context.TryParseLong(EntityAddress.AddressType));

        // Label is read through Description rather than TryParseString, so it may be normalised
        // differently from the street and contact fields below.
        return new Address
        {
            Id = Context.RecordId(EntityAddress.Oid),

            ParentId = Context.TryParseLong(EntityAddress.ParentId),
            ParentType = parentType,

            Type = type,

            Label = Context.Description(EntityAddress.Label),
            Street1 = Context.TryParseString(EntityAddress.Street1),
            Street2 = Context.TryParseString(EntityAddress.Street2),
            Street3 = Context.TryParseString(EntityAddress.Street3),
            City = Context.TryParseString(EntityAddress.City),
            Region = Context.TryParseString(EntityAddress.Region),
            PostalCode = Context.TryParseString(EntityAddress.PostalCode),
            Country = Context.TryParseString(EntityAddress.Country),
            AttentionTo = Context.TryParseString(EntityAddress.AttentionTo),
            Phone = Context.TryParseString(EntityAddress.Phone),
            Fax = Context.TryParseString(EntityAddress.Fax),
        };
    }

    /// <summary>
    /// Returns all POIs in the current database.
    /// </summary>
    public static IAsyncEnumerable<Address> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // @formatter:off

        string commandText = $@"
SELECT
    {EntityAddress.Oid},
    {EntityAddress.ParentId},
    {EntityAddress.ParentType},
    {EntityAddress.AddressType},
    {EntityAddress.Label},
    {EntityAddress.Street1},
    {EntityAddress.Street2},
    {EntityAddress.Street3},
    {EntityAddress.City},
    {EntityAddress.Region},
    {EntityAddress.PostalCode},
    {EntityAddress.Country},
    {EntityAddress.AttentionTo},
    {EntityAddress.Phone},
    {EntityAddress.Fax}

FROM    {EntityAddress.TableName}
";

        // The query is run and parsed lazily through the shared legacy parser. No rows are read
        // until the sequence is enumerated, and the token cancels that enumeration.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);

        // @formatter:on
    }
}

/// <summary>
/// Maps the numeric address-type codes stored in ADDRESS to AddressType.
/// </summary>
internal static class AddressTypes
{
    /// <summary>
    /// Only 0, 1 and 2 are recognised. Every other code, including negatives, falls through to
    /// Unknown instead of raising an error.
    /// </summary>
    public static AddressType Parse(long Input) => Input switch
    {
        0 => AddressType.Primary,
        1 => AddressType.Billing,
        2 => AddressType.Other,
        _ => AddressType.Unknown
    };
}
