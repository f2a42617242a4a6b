/*
 * Immutable record for a contact person linked to a client company by id reference, holding title,
 * first and last name, email, office and mobile phone, and fax.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Data.Rules;

namespace UniversalMigrator.Connectivity.Harvest;

public record PersonJson : JsonBase
{
    public required IdReference<CompanyJson> Client { get; init; }

    public required string? Title { get; init; }

    public required string? First_Name { get; init; }

    public required string? Last_Name { get; init; }

    public required string? Email { get; init; }

    public required string? Phone_Office { get; init; }

    public required string? Phone_Mobile { get; init; }

    public required string? Fax { get; init; }

    /// <summary>
    /// Adds first and last name together to the data section and the email as a postfix, after the
    /// base builder's output.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(First_Name, Last_Name)
            .Postfix.Add(Email);
}
