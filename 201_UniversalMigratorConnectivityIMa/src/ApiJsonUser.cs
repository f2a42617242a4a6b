/*
 * Holds a user record returned by the API, with customer number, email, id and name; its debugger
 * display adds the id.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;

public record ApiJsonUser : JsonRecord
{
    public long Customer_Id { get; init; }

    public string Email { get; init; }

    public string Id { get; init; }

    public string Name { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(Id);
}
