/*
 * Describes one user as received in JSON, for reading with System.Text.Json into an immutable
 * record derived from JsonRecord<string>. Each property is bound only through its JsonPropertyName
 * key and has an init accessor, so values are set during deserialization or in an object
 * initializer and never changed afterwards. Record equality compares every property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

public record UserGetJson : JsonRecord<string>
{
    /// <summary>
    /// Non-nullable bool and long properties fall back to false or 0 when their key is missing, so
    /// an absent key cannot be told apart from an explicit false or 0.
    /// </summary>
    [JsonPropertyName("active")]
    public bool Active
    {
        get;
        init;
    }

    [JsonPropertyName("loggedIn")]
    public bool LoggedIn
    {
        get;
        init;
    }

    [JsonPropertyName("email")]
    public string? Email
    {
        get;
        init;
    }

    /// <summary>
    /// Several keys are all lowercase while others are camelCase. Matching is case-sensitive unless
    /// the serializer options turn that off, so each attribute string has to match the payload
    /// exactly.
    /// </summary>
    [JsonPropertyName("fullname")]
    public string? FullName
    {
        get;
        init;
    }

    /// <summary>
    /// The three numbered bar slots are separate, independent keys, and any that are missing stay
    /// null.
    /// </summary>
    [JsonPropertyName("barNumber1")]
    public string? BarNumber1
    {
        get;
        init;
    }

    [JsonPropertyName("barNumber2")]
    public string? BarNumber2
    {
        get;
        init;
    }

    [JsonPropertyName("barNumber3")]
    public string? BarNumber3
    {
        get;
        init;
    }

    [JsonPropertyName("barState1")]
    public string? BarState1
    {
        get;
        init;
    }

    [JsonPropertyName("barState2")]
    public string? BarState2
    {
        get;
        init;
    }

    [JsonPropertyName("barState3")]
    public string? BarState3
    {
        get;
        init;
    }

    [JsonPropertyName("businessphone")]
    public string? BusinessPhone
    {
        get;
        init;
    }

    [JsonPropertyName("extension")]
    public string? Extension
    {
        get;
        init;
    }

    [JsonPropertyName("faxNumber")]
    public string? FaxNumber
    {
        get;
        init;
    }

    [JsonPropertyName("firstname")]
    public string? FirstName
    {
        get;
        init;
    }

    /// <summary>
    /// Typed as long, so a JSON string here, even one holding digits, makes deserialization throw
    /// instead of converting.
    /// </summary>
    [JsonPropertyName("gender")]
    public long Gender
    {
        get;
        init;
    }

    [JsonPropertyName("initials")]
    public string? Initials
    {
        get;
        init;
    }

    [JsonPropertyName("jobTitle")]
    public string? JobTitle
    {
        get;
        init;
    }

    [JsonPropertyName("lastname")]
    public string? LastName
    {
        get;
        init;
    }

    [JsonPropertyName("middlename")]
    public string? MiddleName
    {
        get;
        init;
    }

    [JsonPropertyName("mobilephone")]
    public string? MobilePhone
    {
        get;
        init;
    }

    [JsonPropertyName("twoFactorEnabled")]
    public bool TwoFactorEnabled
    {
        get;
        init;
    }

    [JsonPropertyName("emailSignature")]
    public string? EmailSignature
    {
        get;
        init;
    }

    [JsonPropertyName("staffcode")]
    public string? StaffCode
    {
        get;
        init;
    }

    [JsonPropertyName("alternatestaffcode")]
    public string? AlternateStaffCode
    {
        get;
        init;
    }

    [JsonPropertyName("suffixtitle")]
    public string? SuffixTitle
    {
        get;
        init;
    }

    [JsonPropertyName("suffixid")]
    public string? SuffixId
    {
        get;
        init;
    }

    [JsonPropertyName("prefixtitle")]
    public string? PrefixTitle
    {
        get;
        init;
    }

    [JsonPropertyName("prefixid")]
    public string? PrefixId
    {
        get;
        init;
    }

    [JsonPropertyName("supervisor")]
    public string? Supervisor
    {
        get;
        init;
    }

    [JsonPropertyName("color")]
    public long Color
    {
        get;
        init;
    }

    [JsonPropertyName("loginUser")]
    public bool LoginUser
    {
        get;
        init;
    }

    /// <summary>
    /// Because the type is a nullable struct, a missing key or JSON null gives null rather than an
    /// empty array. Elements typed as object come back as JsonElement values. Record equality on
    /// this property compares the wrapped array reference, so two separately deserialized users
    /// with identical groups are not equal.
    /// </summary>
    [JsonPropertyName("staffGroups")]
    public ImmutableArray<object>? StaffGroups
    {
        get;
        init;
    }

    /// <summary>
    /// Nested object read into its own type, and null when the key is missing or null.
    /// </summary>
    [JsonPropertyName("staffPreferences")]
    public UserGetJsonStaffPreferences? StaffPreferences
    {
        get;
        init;
    }

    [JsonPropertyName("staffTasks")]
    public ImmutableArray<object>? StaffTasks
    {
        get;
        init;
    }

    [JsonPropertyName("isRegisteredWithOffice365")]
    public bool IsRegisteredWithOffice365
    {
        get;
        init;
    }

    [JsonPropertyName("isOfficeIntegrationActive")]
    public bool IsOfficeIntegrationActive
    {
        get;
        init;
    }

    [JsonPropertyName("timeZoneId")]
    public string? TimeZoneId
    {
        get;
        init;
    }

    [JsonPropertyName("timeZoneTitle")]
    public string? TimeZoneTitle
    {
        get;
        init;
    }

    /// <summary>
    /// The name does not enforce UTC. The resulting DateTime Kind depends on the text, so a
    /// trailing Z gives Utc and a value with no offset gives Unspecified.
    /// </summary>
    [JsonPropertyName("lastLoginUtc")]
    public DateTime? LastLoginUtc
    {
        get;
        init;
    }

    [JsonPropertyName("worksOnCases")]
    public bool WorksOnCases
    {
        get;
        init;
    }

    [JsonPropertyName("equityPartner")]
    public bool EquityPartner
    {
        get;
        init;
    }

    [JsonPropertyName("isSystemStaff")]
    public bool IsSystemStaff
    {
        get;
        init;
    }

    [JsonPropertyName("hasSignature")]
    public bool HasSignature
    {
        get;
        init;
    }
}
