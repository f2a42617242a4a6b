/*
 * Describes a user account through its access and authentication types, expiry type, name parts,
 * user name and verified and unverified email addresses. The debugger display lists both email
 * fields as data, shows the full name as a postfix and sets the enabled status from Active.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Egnyte;

/// <remarks>
/// <see href="https://developers.egnyte.com/docs/Content_Core_Authorization/Users#Get-User-Info"/>
/// </remarks>
public record UserJson : JsonRecord<long>
{
    public string? AccessType { get; init; }

    /// <summary>
    /// Active and CreationDate are non-nullable, so values absent from the JSON leave false and the
    /// default DateTimeOffset.
    /// </summary>
    public bool Active { get; init; }

    public string? AuthType { get; init; }

    public DateTimeOffset CreationDate { get; init; }

    public string? Email { get; init; }

    public string? ExpiryType { get; init; }

    public string? FirstName { get; init; }

    public string? FullName { get; init; }

    public string? LastName { get; init; }

    public string? TypeName { get; init; }

    public string? UnverifiedEmailAddress { get; init; }

    public string? UserName { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        => base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add([Email, UnverifiedEmailAddress])
            .Postfix.Add(FullName)
            .Status.IsEnabled(Active)
        ;
}
