/*
 * Holds the optional fields of an activity command and turns them into a dynamic body:
 * GetNextContent extends the base command's ExpandoObject with user, invoice, contactable, billing
 * and description entries.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record ActivityCommand : Command
{
    public Optional<string?> User_Id { get; init; }
    public Optional<string?> Invoice_Id { get; init; }
    public Optional<string?> Contactable_Id { get; init; }
    public Optional<JsonType> Contactable_Type { get; init; }
    public Optional<bool> Billable { get; init; }
    public Optional<string?> Description { get; init; }

    protected override ExpandoObject GetNextContent() =>
        base.GetNextContent()
            .AddCustom(User_Id, nameof(User_Id))
            .AddCustom(Invoice_Id, nameof(Invoice_Id))
            .AddCustom(Contactable_Id, nameof(Contactable_Id))
            .AddCustom(Contactable_Type, nameof(Contactable_Type))
            .AddCustom(Billable, nameof(Billable))
            .AddCustom(Description, nameof(Description));

    /// <summary>
    /// Every property starts from a new Optional value, and values set in an object initializer
    /// replace these afterwards.
    /// </summary>
    public ActivityCommand() =>
        (User_Id, Invoice_Id, Contactable_Id, Contactable_Type, Billable, Description) =
            (new(), new(), new(), new(), new(), new());
}
