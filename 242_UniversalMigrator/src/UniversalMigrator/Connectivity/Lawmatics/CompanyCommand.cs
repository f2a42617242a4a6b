/*
 * Company command built on ContactCommand: GetNextContent takes the contact body and adds the
 * company name, the list of contact ids and the primary contact. The constructor starts all three
 * from new Optional values.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record CompanyCommand : ContactCommand
{
    public Optional<string?> Name { get; init; }
    public Optional<ImmutableList<string>?> Contact_Ids { get; init; }
    public Optional<string?> Primary_Contact { get; init; }

    protected override ExpandoObject GetNextContent() =>
        base.GetNextContent()
            .AddCustom(Name, nameof(Name))
            .AddCustom(Contact_Ids, nameof(Contact_Ids))
            .AddCustom(Primary_Contact, nameof(Primary_Contact));

    public CompanyCommand() =>
        (Name, Contact_Ids, Primary_Contact) =
            (new(), new(), new());
}
