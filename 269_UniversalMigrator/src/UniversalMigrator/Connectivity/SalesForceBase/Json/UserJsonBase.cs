/*
 * Holds a user read from JSON on top of NamedJsonBase, adding profile, locale, contact and address
 * fields. The constructor starts Extension and UserType as empty strings. The debugger display
 * takes the base display and adds the user type, first and last names, and active status.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record UserJsonBase : NamedJsonBase
{
    public string? ProfileId { get; init; }
    /// <summary>
    /// The attribute fixes the JSON name to this exact spelling, whatever naming policy the
    /// serializer applies.
    /// </summary>
    [JsonPropertyName("LanguageLocaleKey")]
    public string? LanguageLocaleKey { get; init; }
    [JsonPropertyName("LocaleSidKey")]
    public string? LocaleSidKey { get; init; }
    [JsonPropertyName("EmailEncodingKey")]
    public string? EmailEncodingKey { get; init; }
    [JsonPropertyName("TimeZoneSidKey")]
    public string? TimeZoneSidKey { get; init; }

    /// <summary>
    /// A plain bool, so when the input has no value it keeps the default false.
    /// </summary>
    public bool IsActive { get; init; }
    public string? Alias { get; init; }
    public string? CommunityNickname { get; init; }
    public string? CompanyName { get; init; }
    public string? Division { get; init; }
    public string? EmployeeNumber { get; init; }
    public string? FirstName { get; init; }
    public string? LastName { get; init; }
    public string? Title { get; init; }
    public string? Fax { get; init; }
    public string? MobilePhone { get; init; }
    public string? Phone { get; init; }
    public string? Extension { get; init; }
    public string? Email { get; init; }
    public string? UserName { get; init; }
    public AddressJson? Address { get; init; }
    public string? UserType { get; init; }

    /// <summary>
    /// Init-only setters run after the constructor, so these empty strings remain only when the
    /// input sets no value.
    /// </summary>
    public UserJsonBase() : base()
    {
        Extension = string.Empty;
        UserType = string.Empty;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(UserType)
            .Data.Add([FirstName, LastName])
            .Status.IsEnabled(IsActive);
    }
}
