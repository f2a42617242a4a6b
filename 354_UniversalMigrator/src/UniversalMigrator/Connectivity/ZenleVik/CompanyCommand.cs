/*
 * Builds the write request for a company: it takes the contact-level body from the base chain,
 * then passes the optional name and main phone number to McAdd.
 */
namespace UniversalMigrator.Connectivity.ZenleVik;

using System;
using System.Dynamic;
using System.Text.Json;

/// <summary>
/// Company write command; the GetNextContent override calls base first, so the contact and shared
/// command fields are in the expando before the company fields.
/// </summary>
public record CompanyCommand : ContactCommand
{
    /// <summary>Optional company name override.</summary>
    public Optional<String> Name { get; init; } = new();

    /// <summary>Optional main phone number override.</summary>
    public Optional<String> Main_Phone_Number { get; init; } = new();

    /// <inheritdoc />
    protected override ExpandoObject GetNextContent()
        => base.GetNextContent()
            .McAdd(Name, a.ay.agz())
            .McAdd(Main_Phone_Number, a.ay.ajv());
}
