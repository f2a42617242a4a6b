/*
 * Builds the body of a command that adds a custom entry by extending the base content with five
 * optional fields, each keyed by its lowercased property name.
 */
using System;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;
public record AddCustomCommand : CommandBase
{
    public Optional<string> Id { get; init; } = new Optional<string>();
    public Optional<string> Description { get; init; } = new Optional<string>();
    public Optional<bool> Hipaa { get; init; } = new Optional<bool>();
    public Optional<bool> Enabled { get; init; } = new Optional<bool>();
    public Optional<string> Parent_Id { get; init; } = new Optional<string>();
    /// <summary>
    /// Each field is appended after whatever the base content already holds, and the key comes from
    /// nameof lowercased, so Parent_Id becomes "parent_id".
    /// </summary>
    protected override ExpandoObject GetNextContent()
    {
        return base.GetNextContent().AddProperty(Id, nameof(Id).ToLower())
                                    .AddProperty(Description, nameof(Description).ToLower())
                                    .AddProperty(Hipaa, nameof(Hipaa).ToLower())
                                    .AddProperty(Enabled, nameof(Enabled).ToLower())
                                    .AddProperty(Parent_Id, nameof(Parent_Id).ToLower());
    }


}
