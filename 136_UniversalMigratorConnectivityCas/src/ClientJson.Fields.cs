/*
 * Maps a client's JSON attributes and relationships onto init-only records for System.Text.Json.
 * The attributes cover names, up to two emails, three phones, a birth date, two addresses and
 * timestamps. The relationships record links the client to a language by a string id reference.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePeer;

public record ClientJsonAttributes : JsonRecord, ICreated, IModified
{
    [JsonPropertyName("FirstName")]
    public string FirstName { get; init; }
    [JsonPropertyName("MiddleName")]
    public string MiddleName { get; init; }
    [JsonPropertyName("LastName")]
    public string LastName { get; init; }
    [JsonPropertyName("Email")]
    public string Email { get; init; }
    [JsonPropertyName("Email2")]
    public string Email2 { get; init; }
    [JsonPropertyName("Phone1")]
    public string Phone1 { get; init; }
    /// <summary>
    /// The hyphenated JSON name cannot be a C# identifier, so the attribute binds it to Phone1Ext;
    /// the other -Ext and -Type fields work the same way.
    /// </summary>
    [JsonPropertyName("Phone1-Ext")]
    public string Phone1Ext { get; init; }
    [JsonPropertyName("Phone1-Type")]
    public string Phone1Type { get; init; }
    [JsonPropertyName("Phone2")]
    public string Phone2 { get; init; }
    [JsonPropertyName("Phone2-Ext")]
    public string Phone2Ext { get; init; }
    [JsonPropertyName("Phone2-Type")]
    public string Phone2Type { get; init; }
    [JsonPropertyName("Phone3")]
    public string Phone3 { get; init; }
    [JsonPropertyName("Phone3-Ext")]
    public string Phone3Ext { get; init; }
    [JsonPropertyName("Phone3-Type")]
    public string Phone3Type { get; init; }
    [JsonPropertyName("PreferredPhone")]
    public string PreferredPhone { get; init; }
    /// <summary>
    /// Being nullable, this lets a JSON null or a missing date deserialize to null instead of
    /// throwing.
    /// </summary>
    [JsonPropertyName("DoB")]
    public DateTimeOffset? DoB { get; init; }
    [JsonPropertyName("Gender")]
    public string Gender { get; init; }
    [JsonPropertyName("Pronouns")]
    public string Pronouns { get; init; }
    /// <summary>
    /// This is a nullable value type, so an absent or null address type stays null.
    /// </summary>
    [JsonPropertyName("AddressType1")]
    public ClientJsonAddressType? AddressType1 { get; init; }
    [JsonPropertyName("Street1Address1")]
    public string Street1Address1 { get; init; }
    [JsonPropertyName("Street2Address1")]
    public string Street2Address1 { get; init; }
    [JsonPropertyName("AddressCity1")]
    public string AddressCity1 { get; init; }
    [JsonPropertyName("AddressState1")]
    public string AddressState1 { get; init; }
    [JsonPropertyName("Zip1")]
    public string Zip1 { get; init; }
    [JsonPropertyName("AddressType2")]
    public ClientJsonAddressType? AddressType2 { get; init; }
    [JsonPropertyName("Street1Address2")]
    public string Street1Address2 { get; init; }
    [JsonPropertyName("Street2Address2")]
    public string Street2Address2 { get; init; }
    [JsonPropertyName("AddressCity2")]
    public string AddressCity2 { get; init; }
    [JsonPropertyName("AddressState2")]
    public string AddressState2 { get; init; }
    [JsonPropertyName("Zip2")]
    public string Zip2 { get; init; }
    [JsonPropertyName("PreferredAddress")]
    public string PreferredAddress { get; init; }
    [JsonPropertyName("Created")]
    public DateTimeOffset? Created { get; init; }
    [JsonPropertyName("Modified")]
    public DateTimeOffset? Modified { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        // Appends the first, middle and last name after whatever the base builder adds, so the
        // client's name shows when the record is inspected.
        return base.GetDebuggerDisplayBuilder( Builder ).Data.Add( [ FirstName, MiddleName, LastName ] );
    }
}

public record ClientJsonRelationships : JsonRecord
{
    /// <summary>
    /// Holds only a reference to the related language item by its string id, not the language
    /// record itself.
    /// </summary>
    [JsonPropertyName("Language")]
    public ItemIdReferenceJson<string> Language { get; init; }
}
