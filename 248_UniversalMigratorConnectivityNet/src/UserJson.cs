/*
 * Holds one user's profile, contact details, role flags and group links as an immutable record.
 * The user is identified by the Guid string and shown in the debugger by Guid and email.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.NetDocuments;

[System.Diagnostics.CodeAnalysis.SuppressMessage("csharpsquid", "S3218")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("csharpsquid", "S4035")]
public record UserJson : DisplayRecord, IHasId<string>
{
    /// <summary>
    /// As with the other string members, default! leaves this null until it is set. The ! only
    /// silences the nullable warning.
    /// </summary>
    public string Guid { get; init; } = default!;

    public string FirstName { get; init; } = default!;

    public string MiddleName { get; init; } = default!;

    public string LastName { get; init; } = default!;

    public string Email { get; init; } = default!;

    public string Username { get; init; } = default!;

    public bool IsInternal { get; init; } = default!;

    public long RepositoryAdminType { get; init; } = default!;

    /// <summary>
    /// GroupIds and Groups are typed as object, so any use needs a runtime type check or cast.
    /// </summary>
    public object GroupIds { get; init; } = default!;

    public object Groups { get; init; } = default!;

    public string Phone { get; init; } = default!;

    public string Organization { get; init; } = default!;

    public DateTimeOffset RegistrationDate { get; init; } = default!;

    public bool IsServiceAccount { get; init; } = default!;

    public bool IsCabinetAdmin { get; init; } = default!;

    public bool InactivateUser { get; init; } = default!;

    public bool IsFederated { get; init; } = default!;

    public string Options { get; init; } = default!;

    public bool IsFirmUser { get; init; } = default!;

    public bool CanBeLinkedWithIdentityProvider { get; init; } = default!;

    /// <summary>
    /// Falls back to an empty string because Guid can still be null, for example when it was never
    /// set.
    /// </summary>
    string IHasId<string>.Id => Guid 
                                ?? System.String.Empty;

    [UnconditionalSuppressMessage("ReSharper", "RedundantStringFormatCall", Justification = "AOT")]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
              .Id.Add(Guid)
              .Data.Add(Email);
    }

    /// <summary>
    /// Does nothing, so each member keeps its initializer: null for strings and objects, and false
    /// or zero for the rest.
    /// </summary>
    public UserJson()
    {
    }
}
