/*
 * Shared base for command records that adds creation and update timestamps and creator and updater
 * ids to the dynamic body. Derived commands call base.GetNextContent first and then add their own
 * fields to the returned ExpandoObject, so subclasses such as ActivityCommand receive these four
 * entries before their own.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawmatics;

public abstract record Command : CommandBase
{
    public Optional<DateTimeOffset> Created_At { get; init; }
    public Optional<DateTimeOffset> Updated_At { get; init; }
    public Optional<string?> Created_By_Id { get; init; }
    public Optional<string?> Updated_By_Id { get; init; }

    protected override ExpandoObject GetNextContent() =>
        base.GetNextContent()
            .AddCustom(Created_At, nameof(Created_At))
            .AddCustom(Updated_At, nameof(Updated_At))
            .AddCustom(Created_By_Id, nameof(Created_By_Id))
            .AddCustom(Updated_By_Id, nameof(Updated_By_Id));

    protected Command() =>
        (Created_At, Updated_At, Created_By_Id, Updated_By_Id) =
            (new(), new(), new(), new());
}
