namespace UniversalMigrator.Connectivity.ZenleVik;

using System.Collections.Immutable;
using System.Dynamic;

/// <summary>
/// Clients are appended after the audit fields from Command; a null list adds nothing to the body.
/// </summary>
public record CompanyContactCommand : Command
{
    /// <summary>Optional list of clients attached to the company.</summary>
    public ImmutableList<IdCommand>? Clients { get; init; }

    /// <inheritdoc />
    protected override ExpandoObject GetNextContent() => base.GetNextContent().McAdd(Clients, a.ay.ahg());
}
