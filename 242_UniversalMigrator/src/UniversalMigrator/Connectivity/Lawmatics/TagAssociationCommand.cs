/*
 * Builds request content for tagging a matter, contact, company or task. GetNextContent starts
 * from the base Command content and adds each optional field through AddCustom.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record TagAssociationCommand : Command
{
    public Optional<string> Matter_Id { get; init; }

    public Optional<string> Contact_Id { get; init; }

    public Optional<string> Company_Id { get; init; }

    public Optional<string> Task_Id { get; init; }

    /// <summary>
    /// Tags is both Optional and nullable, so an unset value stays distinct from an explicit null.
    /// </summary>
    public Optional<ImmutableArray<string>?> Tags { get; init; }

    protected override ExpandoObject GetNextContent()
        => base.GetNextContent()
            .AddCustom(Matter_Id)
            .AddCustom(Contact_Id)
            .AddCustom(Company_Id)
            .AddCustom(Task_Id)
            .AddCustom(Tags);
}
