/*
 * Supplies a single "name" argument, formatted by ArgRequests.GetString, and Name should be set
 * because it defaults to null.
 */
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Connectivity.IManageWork;
public record FolderArgRequest : ArgRequest
{
    public string Name { get; init; } = null!;

    public override List<(string Element, string Value)> GetArgs() => new()
    {
        ("name", ArgRequests.GetString(Name))
    };
}
