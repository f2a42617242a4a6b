/*
 * Builds the JSON body for a resource, the shared form that the document and folder commands
 * delegate to. Plain fields are added through AddCustom, looked up by property name in the
 * JsonFields.ResourceJson map. The parent and resource ids take a separate path: they are written
 * as relationship entries under JsonFields.RelationshipsField, and only when both are present.
 * ToString and PrintMembers print the base members and all seven properties.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ResourceCommand :
    JsonCommandBase
{
    public Optional<string> Name { get; init; } = new();

    public Optional<string> ResourceType { get; init; } = new();

    public Optional<string> ParentResourceId { get; init; } = new();

    public Optional<string> ResourceId { get; init; } = new();

    public Optional<string> S3ObjKey { get; init; } = new();

    public Optional<long> Size { get; init; } = new();

    public Optional<string> UrlRefLink { get; init; } = new();

    protected override ExpandoObject GetNextContent()
    {
        // One map drives both the AddCustom calls and the relationship-name lookup further down,
        // so its entries decide the keys on both paths.
        var fieldNames = JsonFields.ResourceJson;
        var content =
            base.GetNextContent().
            AddCustom(Name, fieldNames, $"{nameof(Name)}").
            AddCustom(ResourceType, fieldNames, $"{nameof(ResourceType)}").
            AddCustom(S3ObjKey, fieldNames, $"{nameof(S3ObjKey)}").
            AddCustom(Size, fieldNames, $"{nameof(Size)}").
            AddCustom(UrlRefLink, fieldNames, $"{nameof(UrlRefLink)}");

        // Both ids must be present, or no relationship is written at all. For example, a
        // ResourceId set without a ParentResourceId produces no relationship entries.
        if (ParentResourceId.IsPresent && ResourceId.IsPresent)
        {
            var customRelationships = new (string Name, string Value)[]
            {
                (Name: $"{nameof(ParentResourceId)}", Value: ParentResourceId.Value),
                (Name: $"{nameof(ResourceId)}", Value: ResourceId.Value)
            };
            var name = $"{JsonFields.RelationshipsField}";
            // Each pair is checked on its own. It is written only if the map has a target name for
            // the property and the value is not blank, so a present but blank ParentResourceId is
            // dropped while ResourceId can still be written.
            foreach (var (sourceName, value) in customRelationships)
            {
                if
                (
                    fieldNames.TryGetValue
                    (
                        equalValue: sourceName,
                        actualValue: out var targetName
                    ) &&
                    value.IsNotBlank()
                )
                {
                    // The entry name joins the relationships field and the mapped target name with
                    // Constants.Period into one path string, which AddProperty receives as the
                    // property name.
                    var entry = $"{name}{Constants.Period}{targetName}";
                    content.AddProperty
                    (
                        value,
                        entry
                    );
                }
            }
        }

        return content;
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(value: $"{nameof(ResourceCommand)}");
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
        // The comma goes in only when the base printed something, so output with no base members
        // starts directly with Name.
        if (base.PrintMembers(builder: builder))
        {
            builder.Append(value: ", ");
        }
        builder.Append(value: $"{nameof(Name)} = ");
        builder.Append(value: $"{Name}");
        builder.Append(value: $", {nameof(ResourceType)} = ");
        builder.Append(value: $"{ResourceType}");
        builder.Append(value: $", {nameof(ParentResourceId)} = ");
        builder.Append(value: $"{ParentResourceId}");
        builder.Append(value: $", {nameof(ResourceId)} = ");
        builder.Append(value: $"{ResourceId}");
        builder.Append(value: $", {nameof(S3ObjKey)} = ");
        builder.Append(value: $"{S3ObjKey}");
        builder.Append(value: $", {nameof(Size)} = ");
        builder.Append(value: $"{Size}");
        builder.Append(value: $", {nameof(UrlRefLink)} = ");
        builder.Append(value: $"{UrlRefLink}");
        return true;
    }
}
