using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// A user (staff member) of the firm; <see cref="Groups"/> holds the ids of the groups the user
/// belongs to.
/// </summary>
public record UserJson : JsonBase
{
    public string? FullName { get; init; }

    public string? DisplayName { get; init; }

    public string? EMail { get; init; }

    public string? Phone { get; init; }

    public string? EmployeeNumber { get; init; }

    public bool Disabled { get; init; }

    public string? Password { get; init; }

    public bool PasswordNeverExpires { get; init; }

    public bool CanRecordTime { get; init; }

    public string? GLFeeName { get; init; }

    public ImmutableList<string>? Groups { get; init; }

    public UserJsonAccountsPayableInfo? AccountsPayableInfo { get; init; }

    /// <summary>
    /// Shows the full name as data and the e-mail after it as a postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName).Postfix.Add(EMail);
}
