/*
 * Type definition record that adds the parent type id to the shared definition fields; ToString
 * prints under its own name and PrintMembers appends ParentId after the inherited members.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Alfresco;

public record TypeDefinitionJson : DefinitionJson
{
    public string? ParentId { get; init; }

    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append($"{nameof(TypeDefinitionJson)} {{ ");
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');
        return Builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append($"{nameof(ParentId)} = ");
        builder.Append((object?)ParentId);
        return true;
    }
}
