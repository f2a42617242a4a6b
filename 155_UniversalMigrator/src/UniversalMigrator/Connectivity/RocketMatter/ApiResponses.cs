/*
 * Records that describe contact data deserialized from JSON with System.Text.Json. ContactJson
 * holds one contact: its scalar fields, its addresses, relationships, custom field values and
 * tags. It builds on LongJsonBase and adds to the debugger display that base builds.
 * ContactCustomFieldDefinitionItemResponseJson reuses the generic item response and only changes
 * the JSON name its payload is read from.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record ContactJson : LongJsonBase
{
    /// <summary>
    /// The nullable ImmutableArray stays null when the property is absent, so callers must check
    /// HasValue before reading it, and a null list differs from an empty one.
    /// </summary>
    public ImmutableArray<CustomFieldValueJson>? CustomFields { get; init; }

    public ContactAddressJson? WorkAddress { get; init; }

    public ContactAddressJson? HomeAddress { get; init; }

    public ImmutableArray<ContactRelatedContactJson>? Relationships { get; init; }

    public string? Name { get; init; }

    public string? MiddleName { get; init; }

    public string? FullName { get; init; }

    public string? LastName { get; init; }

    public bool IsCompany { get; init; }

    public string? WorkEmail { get; init; }

    public string? WorkPhone { get; init; }

    public string? WorkPhoneExt { get; init; }

    public string? WorkFax { get; init; }

    public string? WorkAddressLine1 { get; init; }

    public string? WorkAddressLine2 { get; init; }

    public string? WorkCity { get; init; }

    public string? WorkState { get; init; }

    public string? WorkPostalCode { get; init; }

    public string? WorkCountry { get; init; }

    public long? ClientId { get; init; }

    public string? HomeEmail { get; init; }

    public string? HomePhone { get; init; }

    public string? HomeAddressLine1 { get; init; }

    public string? HomeAddressLine2 { get; init; }

    public string? HomeCity { get; init; }

    public string? HomeState { get; init; }

    public string? HomePostalCode { get; init; }

    public string? HomeCountry { get; init; }

    public string? MobilePhone { get; init; }

    public string? ExternalID2 { get; init; }

    /// <summary>
    /// This is not nullable, so a missing date becomes DateTime.MinValue instead of null.
    /// </summary>
    public DateTime LastModifiedDate { get; init; }

    /// <summary>
    /// A missing type id reads as 0, not null.
    /// </summary>
    public long ContactTypeId { get; init; }

    public long? CompanyId { get; init; }

    public string? CompanyName { get; init; }

    public string? Initials { get; init; }

    public string? Notes { get; init; }

    public long? UserId { get; init; }

    public long? PrimaryContactId { get; init; }

    public ImmutableArray<string>? Tags { get; init; }

    /// <summary>
    /// Extends the base display by showing IsCompany with the type and FullName with the data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.AddExpression(IsCompany)
            .Data.Add(FullName);
}

public record ContactCustomFieldDefinitionItemResponseJson : ItemResponseJson<CustomFieldDefinitionJson>
{
    /// <summary>
    /// Reads the payload from the "ContactGlobalField" property instead of the name the base record
    /// uses.
    /// </summary>
    [JsonPropertyName("ContactGlobalField")]
    public override CustomFieldDefinitionJson Data { get; init; }
}
