/*
 * Builds the JSON body for a document by handing its values to a ResourceCommand whose resource
 * type is fixed to the document type. The name, the parent and resource ids, the S3 object key,
 * the size and the two dates inherited from the base are copied across. As a result,
 * ResourceCommand's field-name map and relationship rules apply unchanged. ToString prints the
 * base members plus this type's five properties.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record DocumentCommand :
    JsonCommandBase
{
    public Optional<string> Name { get; init; } = new();

    public Optional<string> ParentResourceId { get; init; } = new();

    public Optional<string> ResourceId { get; init; } = new();

    public Optional<string> S3ObjKey { get; init; } = new();

    public Optional<long> Size { get; init; } = new();

    /// <summary>
    /// If the ResourceCommand's GetContent returns null, the base content is used instead. That
    /// base content carries none of the document fields set here, because only this override adds
    /// them.
    /// </summary>
    protected override ExpandoObject GetNextContent() =>
        new ResourceCommand
        {
            Name = Name,
            ResourceType = $"{ResourceType.TypeDoc}",
            ParentResourceId = ParentResourceId,
            ResourceId = ResourceId,
            S3ObjKey = S3ObjKey,
            Size = Size,
            DateCreated = DateCreated,
            DateModified = DateModified
        }.GetContent() ?? base.GetNextContent();

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(value: $"{nameof(DocumentCommand)}");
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
        builder.Append(value: $", {nameof(S3ObjKey)} = ");
        builder.Append(value: $"{S3ObjKey}");
        builder.Append(value: $", {nameof(Size)} = ");
        builder.Append(value: $"{Size}");
        return true;
    }
}
