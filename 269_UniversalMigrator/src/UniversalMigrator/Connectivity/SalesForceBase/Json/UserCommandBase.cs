/*
 * Holds the user fields of a command as init-only properties on top of CommandBase; every field is
 * nullable, so a field that is never set stays null and can be told apart from an empty string or
 * false.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record UserCommandBase : CommandBase
{
    public string? ProfileId { get; init; }
    public string? LanguageLocaleKey { get; init; }
    public string? LocaleSidKey { get; init; }
    public string? EmailEncodingKey { get; init; }
    public string? TimeZoneSidKey { get; init; }
    /// <summary>
    /// Nullable here, unlike IsActive in UserJsonBase, so an unset value stays distinct from false.
    /// </summary>
    public bool? IsActive { get; init; }
    public string? Alias { get; init; }
    public string? CommunityNickname { get; init; }
    public string? CompanyName { get; init; }
    public string? Division { get; init; }
    public string? EmployeeNumber { get; init; }
    public string? FirstName { get; init; }
    public string? LastName { get; init; }
    public string? Name { get; init; }
    public string? Title { get; init; }
    public string? Fax { get; init; }
    public string? MobilePhone { get; init; }
    public string? Phone { get; init; }
    public string? Extension { get; init; }
    public string? Email { get; init; }
    public string? UserName { get; init; }
}
