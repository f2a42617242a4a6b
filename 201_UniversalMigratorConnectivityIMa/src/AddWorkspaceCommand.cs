/*
 * Describes a request to add a workspace as seven optional string fields, each starting from a
 * parameterless Optional. GetNextContent starts from CommandBase's content and passes every field
 * through AddCustom under its lower-case wire key, in declaration order.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;
public record AddWorkspaceCommand : CommandBase
{
    public Optional<string> Author { get; init => field = value; } = new();
    public Optional<string> Owner { get; init => field = value; } = new();
    public Optional<string> Name { get; init => field = value; } = new();
    public Optional<string> Description { get; init => field = value; } = new();
    public Optional<string> Default_Security { get; init => field = value; } = new();
    public Optional<string> Custom1 { get; init => field = value; } = new();
    public Optional<string> Custom2 { get; init => field = value; } = new();
    /// <summary>
    /// The key strings here, not the property names, set the names in the output; Default_Security,
    /// for instance, goes out as default_security.
    /// </summary>
    protected override ExpandoObject GetNextContent()
    {
        return base.GetNextContent().AddCustom(Author, "author")
                                    .AddCustom(Owner, "owner")
                                    .AddCustom(Name, "name")
                                    .AddCustom(Description, "description")
                                    .AddCustom(Default_Security, "default_security")
                                    .AddCustom(Custom1, "custom1")
                                    .AddCustom(Custom2, "custom2");
    }
}
