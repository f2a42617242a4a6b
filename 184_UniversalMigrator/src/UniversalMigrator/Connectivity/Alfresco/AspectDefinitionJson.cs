/*
 * Aspect definition record that adds no fields to DefinitionJson; its ToString prints the
 * inherited members under its own record name, and PrintMembers simply defers to the base.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Alfresco;

public record AspectDefinitionJson : DefinitionJson
{
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append($"{nameof(AspectDefinitionJson)} {{ ");
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');
        return Builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }
}
