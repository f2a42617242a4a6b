/*
 * Finds the cabinet's comment attribute, which must be a non-lookup attribute of Character or
 * MemoCharacter type. It searches by the configured name, or by the default comment names when
 * none is set. It also builds the error raised when no attribute is found. Unlike the category
 * caches, it reads the cabinet attributes directly.
 */
namespace UniversalMigrator.Common.NetDocuments.Agents;

public class CommentAttributeApiCache
    : AttributeApiCacheBase
{
    public required Configure_CustomCommentAttributeName Options
    {
        protected get;
        init;
    }

    public required CabinetAttributesApiCache CabinetAttributes
    {
        protected get;
        init;
    }

    protected override async Task<CabinetAttributeDefinitionJson?> GetValueAsync()
    {
        CabinetAttributeDefinitionJson? Attribute = null;

        // A configured name disables the default names entirely, so a configured name that matches
        // nothing gives null even if a default-named attribute exists.
        if (Options.TryGetValue().IsNotBlank())
        {
            if(Attribute is null)
            {
                Attribute = CabinetAttributes.Values
                    .Where(x => x.IsLookup() is false
                        && x.GetAttributeDefinitionType() is 
                            AttributeDefinitionType.Character 
                            or AttributeDefinitionType.MemoCharacter
                        && x.Name!.AsText().Equals(Options.TryGetValue()))
                    .OnlyOrDefault();
            }
        }
        else
        {
            var Names = DefaultAttributeNames.Comment;

            if (Attribute is null)
            {
                // Here the attribute name has its whitespace removed before it is compared with
                // each default name, whereas the configured name above is matched as written.
                Attribute = CabinetAttributes.Values
                    .Where(x => x.IsLookup() is false
                        && x.GetAttributeDefinitionType() is
                            AttributeDefinitionType.Character
                            or AttributeDefinitionType.MemoCharacter)
                    .Where(Attribute => Names.Any(Name => Name.AsText().Equals(Attribute.Name!.WithoutWhitespace())))
                    .OnlyOrDefault();
            }
        }

        return Attribute;
    }

    protected override Exception GetMissingAttributeException()
    {
        // The configured name is listed ahead of the defaults, and blank entries are filtered out
        // so an unset option adds nothing to the message.
        List<string> AttributeNames =
        [
            Options.TryGetValue()!,
            ..DefaultAttributeNames.Comment
        ];

        string AttributeNamesText = AttributeNames
            .WhereIsNotBlank()
            .JoinComma();

        return new InvalidOperationException(
        new[]
        {
            "Missing required Comments attribute in NetDocuments.",
            $"Configure or add the Comments attribute using one of the attribute names: ",
            $"{AttributeNamesText}.",
        }
        .JoinLine());
    }
}
