/*
 * Builds the JSON body for a folder by passing the name, the parent and resource ids, and the
 * inherited dates to a ResourceCommand tagged with the folder resource type. The S3 key and size
 * are never passed, so they keep their default Optionals in that ResourceCommand. ToString prints
 * the base members and the three folder properties.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record FolderCommand :
    JsonCommandBase
{
    public Optional<string> Name { get; init; } = new();

    public Optional<string> ParentResourceId { get; init; } = new();

    public Optional<string> ResourceId { get; init; } = new();

    /// <summary>
    /// A null result from GetContent falls back to the base content, which has none of the folder's
    /// name or ids.
    /// </summary>
    protected override ExpandoObject GetNextContent() =>
        new ResourceCommand
        {
            Name = Name,
            ResourceType = $"{ResourceType.TypeFolder}",
            ParentResourceId = ParentResourceId,
            ResourceId = ResourceId,
            DateCreated = DateCreated,
            DateModified = DateModified
        }.GetContent() ?? base.GetNextContent();

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(value: $"{nameof(FolderCommand)}");
        builder.Append(value: $" {{");
        if (PrintMembers(builder: builder))
        {
            builder.Append(value: ' ');
        }
        builder.Append(value: '}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder: builder))
        {
            builder.Append(value: ", ");
        }
        builder.Append(value: $"{nameof(Name)} = ");
        builder.Append(value: $"{Name}");
        builder.Append(value: $", {nameof(ParentResourceId)} = ");
        builder.Append(value: $"{ParentResourceId}");
        builder.Append(value: $", {nameof(ResourceId)} = ");
        builder.Append(value: $"{ResourceId}");
        return true;
    }
}
